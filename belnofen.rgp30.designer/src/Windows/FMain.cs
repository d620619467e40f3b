/*
 * Menu and toolbar handlers of the main designer window, most of which forward a command to the
 * screen editor in _activeUVScreenEditor. When that field is null, the editor commands do nothing.
 * Most handlers trace the call, and on failure they log the exception and show its innermost
 * message in an error box. The zoom handlers keep the editor's Ratio and the zoom up-down control
 * showing the same value. Build and transfer disable the controls, run CheckError and then
 * WebContents.Build inside DWait.Execute, and report the outcome in uvOutput. The table windows
 * get the Updated callback, which redraws the active editor after a table changes.
 */
using RGPUTIL = belnofen.rgp30.RGPUtil;
using RGPDATA = belnofen.rgp30.RGPData;
using RGPOBJ = belnofen.rgp30.RGPObject;
using PARTSOBJ = belnofen.rgp30.RGPAddinParts;
using C1.Win.C1Command;
using System;
using System.Windows.Forms;
using System.Linq;
using belnofen.rgp30.designer.Util;
using belnofen.rgp30.designer.Web;
using belnofen.rgp30.designer.Properties;
using System.Windows.Forms.VisualStyles;
using System.Runtime.ConstrainedExecution;
using belnofen.rgp30.designer.RGPDObject;

namespace belnofen.rgp30.designer.Windows
{
    public partial class FMain : FBase
    {
        /// <summary>
        /// Undo on the active editor; the null-conditional call makes this a no-op when no screen
        /// editor is active.
        /// </summary>
        private void undoUToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                _activeUVScreenEditor?.Undo();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                // GetBaseException surfaces the innermost cause, so the box shows the underlying
                // message rather than that of a wrapping exception.
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Redo on the active editor, with the same null handling and error reporting as Undo.
        /// </summary>
        private void redoBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                _activeUVScreenEditor?.Redo();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Cut on the active editor; any exception it throws is logged and shown rather than left
        /// to escape the click handler.
        /// </summary>
        private void cutTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                _activeUVScreenEditor?.Cut();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copy is called without a try/catch, so an exception from it is neither logged nor shown
        /// by this handler.
        /// </summary>
        private void copyCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            _activeUVScreenEditor?.Copy();
        }

        private void pastePToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                _activeUVScreenEditor?.Paste();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes the selection and then rebuilds the parts list from the editor's tree view, so
        /// the list no longer shows the removed parts.
        /// </summary>
        private void deleteDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                // An explicit null check replaces the null-conditional call because both calls
                // below need the same editor.
                if (_activeUVScreenEditor != null)
                {
                    _activeUVScreenEditor.Delete();
                    // This must run after Delete; run before it, the list would still show the
                    // deleted parts.
                    uvPartsList.ShowPartsList(_activeUVScreenEditor.TreeView);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Selects every part on the active screen; no-op without an editor.
        /// </summary>
        private void selectAllLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                _activeUVScreenEditor?.SelectAll();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Group and UnGroup below are forwarded as-is; the editor decides what the current
        /// selection allows.
        /// </summary>
        private void groupEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                _activeUVScreenEditor?.Group();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void unGroupUToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                _activeUVScreenEditor?.UnGroup();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Bring-to-front and send-to-back change the drawing order of the selection in the active
        /// editor.
        /// </summary>
        private void bringToFrontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                _activeUVScreenEditor?.BringToFront();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void sendToBackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                _activeUVScreenEditor?.SendToBack();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shared by the Align menu items and the matching toolbar buttons; the sender's identity
        /// picks the AlignType, e.g. toolStripButtonAlignTops leads to Align(AlignType.Tops). A
        /// sender not listed matches no branch and nothing happens.
        /// </summary>
        private void alignToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                if ((sender == leftsToolStripMenuItem) || (sender == toolStripButtonAlignLefts))
                {
                    _activeUVScreenEditor?.Align(AlignType.Lefts);
                }
                else if ((sender == centersToolStripMenuItem) || (sender == toolStripButtonAlignCenters))
                {
                    _activeUVScreenEditor?.Align(AlignType.Centers);
                }
                else if ((sender == rightsToolStripMenuItem) || (sender == toolStripButtonAlignRights))
                {
                    _activeUVScreenEditor?.Align(AlignType.Rights);
                }
                else if ((sender == topsToolStripMenuItem) || (sender == toolStripButtonAlignTops))
                {
                    _activeUVScreenEditor?.Align(AlignType.Tops);
                }
                else if ((sender == middlesToolStripMenuItem) || (sender == toolStripButtonAlignMiddles))
                {
                    _activeUVScreenEditor?.Align(AlignType.Middles);
                }
                else if ((sender == bottomsToolStripMenuItem) || (sender == toolStripButtonAlignBottoms))
                {
                    _activeUVScreenEditor?.Align(AlignType.Bottoms);
                }
                else if ((sender == fitToGridToolStripMenuItem) || (sender == toolStripButtonAlignFitToGrid))
                {
                    // Fit-to-grid maps to AlignType.FollowGrid rather than an edge or centre
                    // alignment.
                    _activeUVScreenEditor?.Align(AlignType.FollowGrid);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shared by the menu items and toolbar buttons for equal spacing; the sender picks
        /// horizontal or vertical, and any other sender does nothing.
        /// </summary>
        private void spacingEqualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                if ((sender == makeHorizontalSpacingEqualToolStripMenuItem) || (sender == toolStripButtonMakeHorizontalSpaceingEqual))
                {
                    _activeUVScreenEditor?.Spacing(SpacingType.MakeHorizontalSpaceingEqual);
                }
                else if ((sender == makeVerticalSpacingEqualToolStripMenuItem) || (sender == toolStripButtonMakeVerticalSpaceingEqual))
                {
                    _activeUVScreenEditor?.Spacing(SpacingType.MakeVerticalSpaceingEqual);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Resets zoom to 100 in both the control and the editor; without an editor the control is
        /// left unchanged.
        /// </summary>
        private void toolStripButtonZoomReset_Click(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                if (_activeUVScreenEditor != null)
                {
                    toolStripNumericUpDownZoomSize.Value = 100;
                    // Ratio is set directly as well, so the editor ends at 100 whether or not the
                    // control's ValueChanged handler runs.
                    _activeUVScreenEditor.Ratio = 100;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Zoom in by the control's Increment; e.g. Ratio 100 with Increment 10 becomes 110.
        /// </summary>
        private void toolStripButtonZoomIn_Click(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                if (_activeUVScreenEditor != null)
                {
                    _activeUVScreenEditor.Ratio = _activeUVScreenEditor.Ratio + (int)toolStripNumericUpDownZoomSize.Increment;
                    // The control is set from Ratio as read back, so it shows the value the editor
                    // holds after the assignment.
                    toolStripNumericUpDownZoomSize.Value = _activeUVScreenEditor.Ratio;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A value typed into the zoom control becomes the editor's Ratio; the int cast drops any
        /// fraction, e.g. 110.7 gives 110.
        /// </summary>
        private void toolStripNumericUpDownZoomSize_ValueChanged(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                if (_activeUVScreenEditor != null)
                {
                    _activeUVScreenEditor.Ratio = (int)toolStripNumericUpDownZoomSize.Value;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Zoom out by the control's Increment; e.g. Ratio 110 with Increment 10 becomes 100, then
        /// the control is set from Ratio.
        /// </summary>
        private void toolStripButtonZoomOut_Click(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                if (_activeUVScreenEditor != null)
                {
                    _activeUVScreenEditor.Ratio = _activeUVScreenEditor.Ratio - (int)toolStripNumericUpDownZoomSize.Increment;
                    toolStripNumericUpDownZoomSize.Value = _activeUVScreenEditor.Ratio;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each perspective menu item's Checked state shows or hides its docking tab page; the
        /// sender picks which page is affected.
        /// </summary>
        private void perspectiveToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                if (sender == perspectivePprojectExploereJToolStripMenuItem)
                {
                    ChangePerspectiveTabPage(c1DockingTabPageProjectExplorer, perspectivePprojectExploereJToolStripMenuItem.Checked);
                }
                else if (sender == perspectivePpartsBoxBToolStripMenuItem)
                {
                    ChangePerspectiveTabPage(c1DockingTabPagePartsBox, perspectivePpartsBoxBToolStripMenuItem.Checked);
                }
                else if (sender == perspectivePartsListLToolStripMenuItem)
                {
                    ChangePerspectiveTabPage(c1DockingTabPagePartsList, perspectivePartsListLToolStripMenuItem.Checked);
                }
                else if (sender == perspectivePropertyPToolStripMenuItem)
                {
                    // The property page sets TabVisible directly instead of going through
                    // ChangePerspectiveTabPage.
                    c1DockingTabPageProperty.TabVisible = perspectivePropertyPToolStripMenuItem.Checked;
                }
                else if (sender == perspectiveOutputOToolStripMenuItem)
                {
                    ChangePerspectiveTabPage(c1DockingTabPageOutput, perspectiveOutputOToolStripMenuItem.Checked);
                }
                else if (sender == perspectiveAddressListAToolStripMenuItem)
                {
                    ChangePerspectiveTabPage(c1DockingTabPageAddressList, perspectiveAddressListAToolStripMenuItem.Checked);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Toolbar visibility is flipped rather than set from Checked, so each menu item's check
        /// state and its toolbar's visibility must start out in step.
        /// </summary>
        private void toolBarToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                if (sender == toolBarStandardSToolStripMenuItem)
                {
                    toolStripStandard.Visible = !toolStripStandard.Visible;
                }
                else if (sender == toolBarEditEToolStripMenuItem)
                {
                    toolStripEdit.Visible = !toolStripEdit.Visible;
                }
                else if (sender == toolBarToolTToolStripMenuItem)
                {
                    toolStripTool.Visible = !toolStripTool.Visible;
                }
                else if (sender == toolBarPartsStatePToolStripMenuItem)
                {
                    toolStripPartsState.Visible = !toolStripPartsState.Visible;
                }
                else if (sender == toolBarWindowWToolStripMenuItem)
                {
                    toolStripWindow.Visible = !toolStripWindow.Visible;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Runs CheckError under DWait.Execute with the controls disabled; the boolean it returns
        /// is not used here, since CheckError writes its own output.
        /// </summary>
        private void errorCheckCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                // Controls are re-enabled both after the check and in the catch block, so a
                // failure does not leave the window locked.
                EnableControls(false);
                uvOutput.Clear();
                uvOutput.AppendText(Resources.MSG_OUT_CHECKING);
                DWait.Execute(() =>
                {
                    CheckError();
                });
                EnableControls(true);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Matching re-enable for the failure path.
                EnableControls(true);
            }
        }

        /// <summary>
        /// Build: errors stays null when CheckError fails, so null means "check failed", an empty
        /// array means success, and a non-empty array holds the build's error lines.
        /// </summary>
        private void buildBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();

            // Disabled outside the try and re-enabled after the catch, which does not rethrow, so
            // controls come back on every path.
            EnableControls(false);
            try
            {
                uvOutput.Clear();
                // Assigned inside the lambda; when the check fails it keeps this null as the
                // failure marker.
                string[] errors = null;
                uvOutput.AppendText(Resources.MSG_OUT_BUILDING);
                DWait.Execute(() =>
                {
                    uvOutput.AppendText(Resources.MSG_OUT_CHECKING);
                    if (CheckError())
                    {
                        errors = WebContents.Build(_ws.GetContentsPath(), _ws);
                    }
                });
                // Only after Build ran: a failed check writes nothing.
                if (errors != null)
                {
                    // Runs whenever Build ran, including when it returned error lines; the 80 is
                    // passed through as given.
                    RGPOBJ.RGPWorkspace.OutputSupportXML(_ws.GetContentsPath(), 80);
                }

                if (errors == null)
                {
                    uvOutput.AppendText(Resources.MSG_OUT_BUILD_FAILED);
                }
                else if (errors.Length == 0)
                {
                    uvOutput.AppendText(Resources.MSG_OUT_BUILD_COMPLETED);
                }
                else
                {
                    // Error lines are joined one per line into a single plain message box.
                    MessageBox.Show(string.Join(Environment.NewLine, errors));
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            EnableControls(true);
        }

        /// <summary>
        /// Same check-and-build sequence as Build; only a build with an empty error array goes on
        /// to the transfer dialog.
        /// </summary>
        private void transferTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();

            EnableControls(false);
            try
            {
                uvOutput.Clear();
                // Null after DWait.Execute means CheckError failed and Build never ran.
                string[] errors = null;
                uvOutput.AppendText(Resources.MSG_OUT_BUILDING);
                DWait.Execute(() =>
                {
                    uvOutput.AppendText(Resources.MSG_OUT_CHECKING);
                    if (CheckError())
                    {
                        errors = WebContents.Build(_ws.GetContentsPath(), _ws);
                    }
                });
                // Only after Build ran: a failed check writes nothing.
                if (errors != null)
                {
                    // Written after any completed Build, before the outcome is reported.
                    RGPOBJ.RGPWorkspace.OutputSupportXML(_ws.GetContentsPath(), 80);
                }

                if (errors == null)
                {
                    uvOutput.AppendText(Resources.MSG_OUT_BUILD_FAILED);
                }
                else if (errors.Length == 0)
                {
                    uvOutput.AppendText(Resources.MSG_OUT_BUILD_COMPLETED);

                    // The dialog takes the contents path, the temporary path, Transfer mode and
                    // the project model as an int; using disposes it after it closes.
                    using (var transfer = new RGPTransfer.FTransferContents(_ws.GetContentsPath(), _ws.GetTmpPath(), RGPTransfer.FTransferContents.DialogTypeEnum.Transfer, (int)_ws.Project.Model))
                    {
                        // Only OK counts as a completed transfer; any other dialog result is
                        // reported as canceled.
                        if (transfer.ShowDialog(this) == DialogResult.OK)
                        {
                            uvOutput.AppendText(Resources.MSG_OUT_TRANS_COMPLETED);
                        }
                        else
                        {
                            uvOutput.AppendText(Resources.MSG_OUT_TRANS_CANCELED);
                        }
                    }
                }
                else
                {
                    // Build returned error lines, so no transfer is offered.
                    MessageBox.Show(string.Join(Environment.NewLine, errors));
                }

            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            EnableControls(true);
        }

        /// <summary>
        /// Builds a preview of the active screen only; with no editor open it returns before
        /// building anything.
        /// </summary>
        private void previewPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();

            try
            {
                if (_activeUVScreenEditor == null)
                {
                    return;
                }

                // Starts empty so that if PreviewBuild is not reached or returns null or empty, no
                // preview dialog opens.
                string url = "";
                DWait.Execute(() =>
                {
                    url = WebContents.PreviewBuild(_ws.GetContentsPath(), _ws, _activeUVScreenEditor.RGPScreen);
                });
                if (!string.IsNullOrEmpty(url))
                {
                    // ShowDialog is called without an owner here, unlike the transfer and setup
                    // dialogs.
                    using (var preview = new belnofen.rgp30.designer.Windows.DPreview(_ws.GetContentsPath(), url))
                    {
                        preview.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// GetForm supplies the account window; Show is called only when it is not already visible,
        /// so a repeated click does not show it again.
        /// </summary>
        private void userAccountMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();

            try
            {
                var w = RGPOBJ.FAccount.GetForm(_ws);
                if (!w.Visible)
                {
                    w.Show(this);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void stringTableMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();

            try
            {
                // Updated is passed in so that edits made in the string table window can redraw
                // the active screen editor.
                var w = RGPOBJ.FStringTable.GetForm(_ws, Updated);
                if (!w.Visible)
                {
                    w.Show(this);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnuPictureTable_Click(object sender, EventArgs e)
        {
            Log.Trace();

            try
            {
                // Same pattern as the string table: show when hidden, and pass Updated for redraws
                // after picture changes.
                var w = RGPOBJ.FPictureTable.GetForm(_ws, Updated);
                if (!w.Visible)
                {
                    w.Show(this);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Callback for the table windows: reapplies the editor's own Value and then refreshes its
        /// buffer with true, so parts using changed table entries are redrawn.
        /// </summary>
        private void Updated()
        {
            try
            {
                if (_activeUVScreenEditor != null)
                {
                    _activeUVScreenEditor?.SetValue(_activeUVScreenEditor.Value);
                    _activeUVScreenEditor?.RefreshBuffer(true);
                }
            }
            catch { }
        }

        /// <summary>
        /// Opens the symbol window through GetForm with true as the second argument.
        /// </summary>
        private void symbolMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();

            try
            {
                var w = RGPOBJ.FSymbol.GetForm(_ws, true);
                if (!w.Visible)
                {
                    w.Show(this);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmdExpression_Click(object sender, EventArgs e)
        {
            Log.Trace();

            try
            {
                // Same window type as the symbol menu, but GetForm gets false as the second
                // argument.
                var w = RGPOBJ.FSymbol.GetForm(_ws, false);
                if (!w.Visible)
                {
                    w.Show(this);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs the setup dialog modally; only an OK result writes a message to the output, and a
        /// cancel leaves the output unchanged.
        /// </summary>
        private void rgp30toolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();

            try
            {
                using (var setup = new RGPTransfer.FSetupRGP())
                {
                    if (setup.ShowDialog(this) == DialogResult.OK)
                    {
                        uvOutput.AppendText(Resources.MSG_OUT_SETUP_COMPLETED);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    }
}
