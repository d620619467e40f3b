/*
 * Turns mouse, scrollbar, menu and focus events of the editor into editing operations on _screen
 * and its parts. A double-click either opens a property dialog for the top-selected part or, while
 * a polygon is being drawn, finishes it from _linePoints. Scrolling moves _screenClipBounds and
 * shifts the drawn buffer. Menu items call the editor's own Undo, Cut, Align and similar methods,
 * or add and delete vertices of a selected path at _mouseDownLocation. Most handlers log the
 * exception and show its base message in an error box instead of letting it escape the event.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using belnofen.rgp30.designer.RGPDObject;
using belnofen.rgp30.designer.Util;
using belnofen.rgp30.RGPObject;

namespace belnofen.rgp30.designer.Controls
{
    public partial class UVScreenEditor : UserControl
    {
        #region Event Handlers
        /// <summary>
        /// 左ダブルクリックでプロパティ編集画面を表示する
        /// </summary>
        private void pictureBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Log.Trace();

            try
            {
                // Only the None and AddPolygon states act on a double-click; in any other state
                // the double-click is ignored.
                switch (_status)
                {
                    case MouseOperationStatus.None:
                        Log.Info(string.Format("[{0}] show property dialog.", _screen));
                        // The second argument keeps only parts whose TopSelected is set; when
                        // several match, only the first one is edited.
                        var selectedRGPDParts = from c in _screen.Find<RGPDParts>(true, c => c.TopSelected) select c;
                        if (selectedRGPDParts.FirstOrDefault() != null)
                        {
                            var target = selectedRGPDParts.FirstOrDefault();
                            // Add-in parts show their own dialog through IAddinParts, while other
                            // parts use the generic DProperty dialog built on RGPBase.
                            if (target is RGPDAddin)
                            {
                                // Only an OK result raises the change notification; a cancelled
                                // dialog leaves nothing reported.
                                if ((target.RGPParts as RGPAddinParts.IAddinParts).ShowPropertyDialog(this) == DialogResult.OK)
                                {
                                    DoChangeRGPPartstProperties();  // 変更を通知する
                                }
                            }
                            else
                            {
                                // The using block disposes the modal dialog once it closes,
                                // whatever result it returned.
                                using (var gpd = new DProperty(target.RGPBase))
                                {
                                    if (gpd.ShowDialog(this) == DialogResult.OK)
                                    {
                                        DoChangeRGPPartstProperties();  // 変更を通知する
                                    }
                                }
                            }
                        }
                        break;

                    case MouseOperationStatus.AddPolygon:
                        Log.Info(string.Format("[{0}] do status {1}", _screen, _status));
                        // A polygon needs at least three collected points. For example, two clicks
                        // followed by a double-click add nothing, and the points are still cleared
                        // below.
                        if (_linePoints.Count >= 3)
                        {
                            AddNewParts(AdditionalParts, Rectangle.Empty);
                        }
                        _linePoints.Clear();

                        // Resetting PartsType before the event is raised means any listener
                        // already sees that no part is pending.
                        AdditionalParts.PartsType = AdditionalPartsType.None;
                        // 描画判定をクリアするイベントを通知する。
                        AdditionalPartsCleared?.Invoke(this);
                        Log.Info(string.Format("[{0}] end staus {1}", _screen, _status));
                        // The state returns to None before the scrollbars are recalculated and the
                        // buffer is refreshed.
                        _status = MouseOperationStatus.None;
                        AdjustScrollbars();
                        RefreshBuffer(false);
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Properties.Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void scrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            // The control's Scroll processing runs first, even when the value did not change.
            base.OnScroll(e);

            Log.Trace();
            // An unchanged value would mean a zero shift and a pointless dummy mouse move, so the
            // handler returns early.
            if (e.OldValue == e.NewValue)
                return;

            try
            {
                // The cursor position is read once, in client coordinates, so the synthetic mouse
                // move can replay it.
                var mouse = this.PointToClient(Cursor.Position);

                // The clip origin is the negated scroll value, and the shift passed to DrawBuffer
                // is the difference. For example, a horizontal scroll from 40 to 100 sets X to
                // -100 and shifts the drawing by -60.
                if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
                {
                    // 横方向
                    // クリッピング領域を移動
                    _screenClipBounds.X = -e.NewValue;

                    // 表示内容を移動
                    DrawBuffer(-e.NewValue + e.OldValue, Orientation.Horizontal);

                    // ScrollBarで掴んでスクロールすると表示内容が追従しないため、
                    // ダミーのマウス移動イベントを投げて表示更新させる
                    pictureBox_MouseMove(this, new MouseEventArgs(MouseButtons.None, 0, mouse.X, mouse.Y, 0));
                }
                else
                {
                    // 縦方向
                    // クリッピング領域を移動
                    _screenClipBounds.Y = -e.NewValue;

                    // 表示内容を移動
                    DrawBuffer(-e.NewValue + e.OldValue, Orientation.Vertical);

                    // ScrollBarで掴んでスクロールすると表示内容が追従しないため、
                    // ダミーのマウス移動イベントを投げて表示更新させる
                    pictureBox_MouseMove(this, new MouseEventArgs(MouseButtons.None, 0, mouse.X, mouse.Y, 0));
                }

                // The refresh runs for both orientations, after the clip bounds and the shifted
                // buffer are updated.
                RefreshBuffer(false);

            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Properties.Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each of the following menu handlers calls one editor operation; a failure in it is
        /// logged and shown without closing the editor.
        /// </summary>
        private void undoUToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();

            try
            {
                Undo();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Properties.Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void redoBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();

            try
            {
                Redo();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Properties.Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cutTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();

            try
            {
                Cut();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Properties.Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void copyCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();

            try
            {
                Copy();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Properties.Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void pastePToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();

            try
            {
                Paste();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Properties.Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void deleteDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();

            try
            {
                Delete();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Properties.Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void selectAllLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();

            try
            {
                SelectAll();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Properties.Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void groupEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();

            try
            {
                Group();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Properties.Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void unGroupUToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();

            try
            {
                UnGroup();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Properties.Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void bringToFrontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();

            try
            {
                BringToFront();

            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Properties.Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void sendToBackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();

            try
            {
                SendToBack();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Properties.Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// One handler serves every align item and picks the AlignType by comparing the sender with
        /// each menu item; a sender that matches none does nothing.
        /// </summary>
        private void alignToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();

            try
            {
                if (sender == leftsToolStripMenuItem)
                {
                    Align(AlignType.Lefts);
                }
                else if (sender == centersToolStripMenuItem)
                {
                    Align(AlignType.Centers);
                }
                else if (sender == rightsToolStripMenuItem)
                {
                    Align(AlignType.Rights);
                }
                else if (sender == topsToolStripMenuItem)
                {
                    Align(AlignType.Tops);
                }
                else if (sender == middlesToolStripMenuItem)
                {
                    Align(AlignType.Middles);
                }
                else if (sender == bottomsToolStripMenuItem)
                {
                    Align(AlignType.Bottoms);
                }
                else if (sender == fitToGridToolStripMenuItem)
                {
                    Align(AlignType.FollowGrid);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Properties.Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The spacing items share this handler in the same way, so only the two listed senders do
        /// anything.
        /// </summary>
        private void spacingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();

            try
            {
                if (sender == makeHorizontalSpacingEqualToolStripMenuItem)
                {
                    Spacing(SpacingType.MakeHorizontalSpaceingEqual);
                }
                else if (sender == makeVerticalSpacingEqualToolStripMenuItem)
                {
                    Spacing(SpacingType.MakeVerticalSpaceingEqual);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Properties.Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void addVertexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();

            try
            {
                // The search uses the same Find call as the property dialog, but keeps Selected
                // parts of type RGPDShapePath and takes only the first one.
                var selectedPath = (from c in _screen.Find<RGPDShapePath>(true, c => c.Selected) select c).FirstOrDefault();
                if (selectedPath != null)
                {
                    // The same path is passed to DrawBuffer before and after its points change, as
                    // the vertex deletion below also does.
                    DrawBuffer(false, new List<RGPDParts> { selectedPath });

                    // When the screen has FollowGrid set, the new vertex is snapped with FitToGrid
                    // instead of using the raw mouse-down point.
                    var p = _screen.RGPScreen.FollowGrid ? FitToGrid(_mouseDownLocation) : _mouseDownLocation;

                    // A copy is made so that adding the closing point does not change PathPoints
                    // itself.
                    var points = new List<Point>(selectedPath.PathPoints);
                    // For a closed path, the first point is added again at the end, so that the
                    // closing segment from the last point back to the first is also a candidate.
                    if ((selectedPath.RGPParts as RGPShapePath).IsClose)    // 終端を足すことでForeach？でポリゴンを処理できる
                        points.Add(points.First());

                    var pA = new List<dynamic>();
                    int pc = 0;
                    // Each pair points[i-1], points[i] is a segment (pc is always i-1). Index i is
                    // where the new point would be inserted to fall between them. For example, for
                    // closed A,B,C the list is A,B,C,A, and the indexes are 1 for A–B, 2 for B–C
                    // and 3 for C–A.
                    for (int i = 1; i < points.Count; i++)
                    {
                        var pB = points[pc];
                        var pT = points[i];

                        pA.Add(new { Index = i, Distance = GetDistance(p.X, p.Y, pB.X, pB.Y, pT.X, pT.Y) });
                        ++pc;
                    }
                    // OrderBy is stable, so on equal distances the earlier segment wins. If the
                    // path has fewer than two points, pA is empty and First throws, which ends in
                    // the error box.
                    pA = pA.OrderBy(i => i.Distance).ToList();
                    var pC = pA.First();
                    // The insert goes into the real PathPoints. Index 2 in the example gives
                    // A,B,p,C. Index 3 equals the original count, so it appends p after C, which
                    // places it on the closing segment.
                    selectedPath.PathPoints.Insert(pC.Index, p);
                    DrawBuffer(false, new List<RGPDParts> { selectedPath });
                    // Bounds listeners are told after the redraw, because adding a vertex can
                    // change the path's extent.
                    DoChangeRGPDPartsBounds();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Properties.Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void deleteVertexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();

            try
            {
                // The selected path is found in the same way as for adding a vertex.
                var selectedPath = (from c in _screen.Find<RGPDShapePath>(true, c => c.Selected) select c).FirstOrDefault();
                if (selectedPath != null)
                {
                    DrawBuffer(false, new List<RGPDParts> { selectedPath });

                    // 頂点に近い頂点を削除
                    selectedPath.DeletePoint(_mouseDownLocation);

                    DrawBuffer(false, new List<RGPDParts> { selectedPath });
                }
                // The bounds notification is sent even when no path was selected.
                DoChangeRGPDPartsBounds();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Properties.Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void contextMenuStripEdit_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Log.Trace();

            try
            {
                // 選択要素が一つで、ShapePath派生要素か
                var selecteddParts = _screen.Find<RGPDParts>(true, c => c.Selected);

                // Vertex editing is offered only for exactly one selected part that is a ShapePath
                // but not a ShapeLine.
                if (selecteddParts.Count == 1 && selecteddParts[0] is RGPDShapePath && !(selecteddParts[0] is RGPDShapeLine))
                {
                    editVerticesToolStripMenuItem.Visible = true;
                    var selectedPath = selecteddParts[0] as RGPDShapePath;

                    // Deleting is enabled only if more than three points would remain afterwards
                    // minus one, and only if the path reports the NoMove2D cursor at
                    // _mouseDownLocation. For example, a four-point path can drop to three, but a
                    // three-point path keeps all its points.
                    deleteVertexToolStripMenuItem.Enabled = selectedPath.PathPoints.Count > 3 && selectedPath.GetCursor(_mouseDownLocation) == Cursors.NoMove2D;
                }
                else
                {
                    // e.Cancel is never set, so the menu still opens; only the vertex submenu is
                    // hidden.
                    editVerticesToolStripMenuItem.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Properties.Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion Event Handlers

        #region Event Methods

        /// <summary>
        /// PictureBoxフォーカスイベント
        /// </summary>
        private void PictureBox_GotFocus(object sender, EventArgs e)
        {
            // The editor re-raises the event with itself as the sender, so subscribers see the
            // editor and not the inner PictureBox.
            GotFocus?.Invoke(this, e);
        }

        /// <summary>
        /// PictureBoxフォーカス解除イベント
        /// </summary>
        private void PictureBox_LostFocus(object sender, EventArgs e)
        {
            LostFocus?.Invoke(this, e);
        }

        /// <summary>
        /// ScrollBarフォーカスイベント
        /// </summary>
        private void ScrollBar_GotFocus(object sender, EventArgs e)
        {
            // Focus is passed from the scrollbar to the editor, so that focus listeners and
            // keyboard handling stay on the control.
            Focus();
        }

        private void UVScreenEditor_Disposed(object sender, EventArgs e)
        {
            Log.Trace();

            try
            {
                // A null predicate makes Find return every part. Their backups are cleared first,
                // then the screen is closed, and only after that are the screen and both buffers
                // disposed.
                ClearBackupProperties(_screen.Find<RGPDParts>(true, null));

                RGPScreen.Close();
                _screen.Dispose();
                _bufferbg.Dispose();
                _bufferfg.Dispose();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Properties.Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The selected uids are not read here; the editor's NotifyAfterSelect works out the new
        /// selection itself.
        /// </summary>
        private void TreeView_AfterSelect(object sender, string[] uids)
        {
            Log.Trace();

            try
            {
                NotifyAfterSelect();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Properties.Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion Event Methods

    }
}
