/*
 * Runs the designer's main window for the workspace's project and its screen editors. New, Open,
 * Save and closing all go through ConfirmSave, and replacing the project closes every editor tab
 * before ShowProject refills the explorer, the property grid and the title. Each screen gets at
 * most one editor tab in the main docking tab. The editor of the selected tab is
 * _activeUVScreenEditor, and ActivateEditor points the parts list, property grid, zoom box and
 * state value at it. Check, build and compare run on a worker thread under DWait, and the dock
 * layout is passed as comma-separated text between GetLayout, SetLayout and AppConfig.
 */
using belnofen.rgp30.designer.Controls;
using belnofen.rgp30.designer.Properties;
using belnofen.rgp30.designer.Util;
using belnofen.rgp30.designer.Web;
using belnofen.rgp30.RGPConfig;
using belnofen.rgp30.RGPObject;
using belnofen.rgp30.RGPTransfer;
using C1.Win.C1Command;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace belnofen.rgp30.designer.Windows
{
    public partial class FMain
    {
        #region - Fields -
        /// <summary>
        /// The workspace shared by all commands. NewProject and OpenProject replace its Project, so
        /// the code reads _ws.Project each time it needs it.
        /// </summary>
        private RGPWorkspace _ws;
        /// <summary>
        /// The settings that the preferences dialog edits and writes back with SaveCfg.
        /// </summary>
        private Config _cfg;
        /// <summary>
        /// The editor of the selected main tab; the edit, zoom and state commands act on it.
        /// </summary>
        private UVScreenEditor _activeUVScreenEditor;
        /// <summary>
        /// The layout the window starts with, given back by Reset layout.
        /// </summary>
        private string _defaultLayout;
        /// <summary>
        /// The caption set by InitializeComponent, kept before UpdateTitle prefixes it with the
        /// project name; the version box and the information list also use it.
        /// </summary>
        private string _title;
        #endregion

        #region - Constructor -
        public FMain(RGPWorkspace ws, Config cfg)
        {
            _ws = ws;
            _cfg = cfg;
            InitializeComponent();
            _title = Text;
            // Mono's tool strip gives this text box no width; keep the designed 50.
            toolStripTextBoxPartsStateValue.TextBox.MinimumSize = new Size(50, 0);
            // Mono's tool strip panel ignores the strips' Locations: it fills its rows in TabIndex order,
            // opens a row only for a strip that does not fit or a stretched one, and misplaces a strip
            // that it must widen. Give it the designed rows (Standard, Tool, Window / Edit / State)
            // and the strips' own widths.
            if (Type.GetType("Mono.Runtime") != null)
            {
                // The array order becomes the TabIndex order that Mono fills rows by. Giving each
                // strip its preferred size means the panel never has to widen it.
                ToolStrip[] strips = { toolStripStandard, toolStripTool, toolStripWindow, toolStripEdit, toolStripPartsState };
                for (int i = 0; i < strips.Length; i++)
                {
                    strips[i].TabIndex = i;
                    strips[i].Size = strips[i].GetPreferredSize(Size.Empty);
                }
                // A stretched strip makes Mono open a new row, so Standard, Tool and Window share
                // the first row while Edit and State form the second.
                toolStripEdit.Stretch = true;
            }
            // A selected tab without an editor, or no selected tab, passes null, which turns the
            // grid back to the project's properties.
            c1DockingTabMain.SelectedIndexChanged += (s, e) => ActivateEditor((c1DockingTabMain.SelectedTab as C1DockingTabPage)?.Controls.OfType<UVScreenEditor>().FirstOrDefault());
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the designer's non-control components; the child controls are
            // disposed by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region - Form -
        private void FMain_Load(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                // Taken before anything else changes the docks, so that Reset layout goes back to
                // the designed sizes and pages.
                _defaultLayout = GetLayout();
                uvPartsBox.Initialize();
                ShowProject();
                // The timer starts last; each tick refreshes the memory label and the title.
                tmr.Start();
            }
            catch (Exception ex)
            {
                // A failure here is logged and shown, and the window still opens.
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing asks to save a changed project first; Cancel keeps the window open.
            if (!ConfirmSave())
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        private void tmr_Tick(object sender, EventArgs e)
        {
            // PrivateMemorySize64 is in bytes, and dividing by 1024 twice gives MB; for example,
            // 52,428,800 bytes shows as 50.0 MB.
            toolStripStatusLabelMemory.Text = string.Format("{0:F1} MB", Process.GetCurrentProcess().PrivateMemorySize64 / 1024.0 / 1024.0);
            // The title is polled here, so a change of Dirty made anywhere shows within one tick.
            UpdateTitle();
        }

        /// <summary>
        /// Keys of a focused screen editor (WinMessageFilter sends them here) run the edit commands.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Handlers of the base event run first. The key is left alone if one of them marked it
            // handled, if there is no active editor, or if the focus is outside that editor.
            base.OnKeyDown(e);
            UVScreenEditor editor = _activeUVScreenEditor;
            if (e.Handled || editor == null || !editor.ContainsFocus)
            {
                return;
            }
            // Holding Shift moves the selection by 10 per arrow press instead of 1.
            int step = e.Shift ? 10 : 1;
            e.Handled = true;
            // Shift is masked out so that Shift+Left still matches Keys.Left, with the step above
            // carrying the difference.
            switch (e.KeyData & ~Keys.Shift)
            {
                case Keys.Delete: deleteDToolStripMenuItem_Click(this, e); break;
                case Keys.Control | Keys.Z: undoUToolStripMenuItem_Click(this, e); break;
                case Keys.Control | Keys.Y: redoBToolStripMenuItem_Click(this, e); break;
                case Keys.Control | Keys.X: cutTToolStripMenuItem_Click(this, e); break;
                case Keys.Control | Keys.C: copyCToolStripMenuItem_Click(this, e); break;
                case Keys.Control | Keys.V: pastePToolStripMenuItem_Click(this, e); break;
                // Select all gives the focus to the editor's page; the keys that follow are the editor's.
                case Keys.Control | Keys.A: selectAllLToolStripMenuItem_Click(this, e); editor.Focus(); break;
                case Keys.Escape: editor.CancelMouseOperation(); break;
                case Keys.Left: editor.Offset(-step, 0); break;
                case Keys.Right: editor.Offset(step, 0); break;
                case Keys.Up: editor.Offset(0, -step); break;
                case Keys.Down: editor.Offset(0, step); break;
                default:
                    // The filter took the key before the menu saw it: it goes to the shortcuts (Ctrl+N/O/S).
                    Message msg = Message.Create(Handle, 0x100, (IntPtr)e.KeyCode, IntPtr.Zero);
                    e.Handled = ProcessCmdKey(ref msg, e.KeyData);
                    break;
            }
        }
        #endregion

        #region - Project -
        /// <summary>
        /// Shows the workspace's project: the explorer, the property grid, the title.
        /// </summary>
        private void ShowProject()
        {
            // The editors of the previous project are closed first, since each was built on one of
            // its screens.
            CloseAllEditors();
            uvProjectExplorer.Initialize(_ws);
            uvAddressList.Clear();
            // With no project this is null and the grid shows nothing.
            propertyGrid.SelectedObject = _ws.Project?.RGPProperty;
            UpdateTitle();
        }

        private void UpdateTitle()
        {
            // Without a project, the title and the path label keep their last text.
            RGPProject project = _ws.Project;
            if (project == null)
            {
                return;
            }
            // For example, a project shown as Demo with unsaved changes and the caption X gives
            // "Demo * - X"; the mark goes away once Dirty is cleared.
            string text = string.Format("{0}{1} - {2}", project, project.Dirty ? " *" : "", _title);
            // The timer calls this on every tick, so the caption is assigned only when it differs.
            if (Text != text)
            {
                Text = text;
            }
            // An unsaved project has no path and shows an empty label.
            toolStripStatusLabelProjectFilePath.Text = project.path ?? "";
        }

        /// <summary>
        /// Asks whether to save a changed project.
        /// </summary>
        /// <returns>false when the user cancels (or the save fails)</returns>
        private bool ConfirmSave()
        {
            // With no project or no change there is nothing to ask, and the caller goes on.
            if (_ws.Project == null || !_ws.Project.Dirty)
            {
                return true;
            }
            switch (MessageBox.Show(this, Resources.MSG_SAVE_CONFIRMATION, Resources.CAP_QUESTION, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    // A cancelled Save As dialog or a failed save returns false, so the caller
                    // stops too.
                    return Save();
                case DialogResult.No:
                    return true;
                // Cancel, including closing the message box with Esc.
                default:
                    return false;
            }
        }

        /// <summary>
        /// プロジェクトを開く
        /// </summary>
        /// <returns>OpenProject's result: 1 opened, 2 aborted, 0 failed</returns>
        internal int OpenProject(string path)
        {
            // The editors are closed before the workspace replaces its project.
            CloseAllEditors();
            int ret = _ws.OpenProject(path);
            if (ret != 1)
            {
                // The failed open has closed the project; an empty one takes its place.
                _ws.NewProject();
                // A result of 2 shows the aborted message; any other result except 1 shows the
                // open error.
                MessageBox.Show(this, ret == 2 ? Resources.ERR_ABORTED : Resources.ERR_OPEN_PROJECT, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Whatever was opened, or the empty project put in its place, is marked clean and open
            // for editing, then shown.
            _ws.IsAfterLoadProject = true;
            _ws.Project.Dirty = false;
            ShowProject();
            // The caller gets the workspace's code unchanged, for example to tell an abort from a
            // failure.
            return ret;
        }

        /// <summary>
        /// プロジェクトを保存する
        /// </summary>
        internal bool SaveProject(string path)
        {
            // SaveAsProject reports the reason for a failure through msg, which is shown under the
            // standard error text.
            string msg;
            bool ret = _ws.SaveAsProject(path, out msg);
            if (!ret)
            {
                MessageBox.Show(this, Resources.ERR_SAVE_FAILURE + Environment.NewLine + msg, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // This runs after a failure too, so the explorer's project node and the title match
            // the project as it now is.
            uvProjectExplorer.UpdateProjectNode();
            UpdateTitle();
            return ret;
        }

        /// <summary>
        /// Saves to the project's path, or asks for one when the project has none yet.
        /// </summary>
        private bool Save()
        {
            // A project that was never saved has a null or empty path.
            if (string.IsNullOrEmpty(_ws.Project.path))
            {
                return SaveAs();
            }
            return SaveProject(_ws.Project.path);
        }

        private bool SaveAs()
        {
            // The dialog starts at the current file, or empty when there is none.
            dlgSave.FileName = _ws.Project.path ?? "";
            if (dlgSave.ShowDialog(this) != DialogResult.OK)
            {
                // A cancelled dialog counts as not saved.
                return false;
            }
            return SaveProject(dlgSave.FileName);
        }

        private void newNToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                if (!ConfirmSave())
                {
                    return;
                }
                // The editors are closed before the project is replaced.
                CloseAllEditors();
                if (!_ws.NewProject())
                {
                    // The failure is only reported; whatever project the workspace then holds is
                    // shown.
                    MessageBox.Show(this, Resources.ERR_NEW_PROJECT, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // The new project is open for editing like a loaded one.
                _ws.IsAfterLoadProject = true;
                ShowProject();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void openOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                // ConfirmSave runs first, and choosing Cancel there skips the file dialog.
                if (ConfirmSave() && dlgOpen.ShowDialog(this) == DialogResult.OK)
                {
                    OpenProject(dlgOpen.FileName);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void saveSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                // The result is not used here, because SaveProject has already shown any failure.
                Save();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void saveAsAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                SaveAs();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void exitXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            // Closing goes through OnFormClosing, which asks whether to save.
            Close();
        }
        #endregion

        #region - Tool -
        /// <summary>
        /// Checks the project and lists each problem in the output panel as a link to its object.
        /// Runs off the UI thread (DWait): it waits for CheckProject's final callback.
        /// </summary>
        /// <returns>true when the project has no error</returns>
        private bool CheckError()
        {
            // Written by the final callback and read after the wait.
            bool success = false;
            // WaitOne blocks the calling thread until the final callback sets this event,
            // whichever thread CheckProject calls back on.
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                _ws.Project.CheckProject((reason, uid, ex) =>
                {
                    // The last call carries no UID and tells the overall result.
                    if (string.IsNullOrEmpty(uid) && (reason == ReasonEnum.Success || reason == ReasonEnum.HasError))
                    {
                        // Success means no problem was found; HasError makes the method return
                        // false.
                        success = reason == ReasonEnum.Success;
                        uvOutput.AppendText(success ? Resources.MSG_OUT_SUCCESS : Resources.MSG_OUT_HAS_ERROR);
                        done.Set();
                        return;
                    }
                    string text;
                    switch (reason)
                    {
                        case ReasonEnum.InvalidDriverParam: text = Resources.MSG_OUT_INVALID_DRIVER_PARAM; break;
                        case ReasonEnum.InvalidExpression: text = Resources.MSG_OUT_INVALID_EXP; break;
                        default: text = Resources.MSG_OUT_OTHER; break;
                    }
                    // Each line reads "reason : object", followed by " : " and the exception's
                    // message when ex is set, and ends with a new line.
                    text = string.Format("{0} : {1}{2}{3}", text, RGPWorkspace.GetRGPObject(uid), ex == null ? "" : " : " + ex.Message, Environment.NewLine);
                    // The line is added on the output panel's thread and linked to the UID, so
                    // double-clicking it opens the object through ShowObject.
                    uvOutput.Invoke(new MethodInvoker(() => uvOutput.AppendLink(text, uid)));
                });
                done.WaitOne();
            }
            return success;
        }

        /// <summary>
        /// Enables or disables the window's commands and panels while a long job runs.
        /// </summary>
        private void EnableControls(bool enable)
        {
            // Disabling the menu, the tool strip panel and the main panel blocks new commands
            // while a long job runs.
            menuStrip.Enabled = enable;
            toolStripPanel.Enabled = enable;
            panel.Enabled = enable;
        }

        private void toolStripButtonInfo_Click(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                // The dialog works on the contents path and the temporary path for the project's
                // model, and only OK leads to the information being listed.
                using (var dlg = new FTransferContents(_ws.GetContentsPath(), _ws.GetTmpPath(), FTransferContents.DialogTypeEnum.Information, (int)_ws.Project.Model))
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // The unit's project beside this one.
                        uvOutput.Clear();
                        AppendInformation(Resources.CAP_RGP, dlg._piServer);
                        AppendInformation(_title, dlg._piLocal);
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
        /// Writes a project information (name, comment, dates, version, modules, drivers) to the output panel.
        /// </summary>
        private void AppendInformation(string caption, ProjectInformation pi)
        {
            // Two header lines come first, then one line per module and per driver, with the
            // modules first.
            uvOutput.AppendText(string.Format("[{0}] {1} : {2}", caption, pi.ProjectName, pi.ProjectComment));
            uvOutput.AppendText(string.Format("  {0} - {1}  Ver.{2}", pi.ProjectCreate, pi.ProjectLastUpdate, pi.ApplicationVersion));
            foreach (FileInformation fi in pi.ModuleList.Concat(pi.DriverList))
            {
                uvOutput.AppendText(string.Format("  {0} {1}", fi.Name, fi.Ver));
            }
        }

        /// <summary>
        /// Builds the project as Transfer does and compares it with the one transferred to the unit.
        /// </summary>
        private void compareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            // The controls are disabled before the try and enabled again after the catch, so the
            // window comes back whether the build succeeds, fails or throws.
            EnableControls(false);
            try
            {
                uvOutput.Clear();
                // Stays null when CheckError finds a problem. A non-empty array lists the build's
                // errors, and an empty one means the build succeeded.
                string[] errors = null;
                uvOutput.AppendText(Resources.MSG_OUT_BUILDING);
                // The check and the build run on DWait's worker thread; an exception from them is
                // thrown again here and reaches the catch below.
                DWait.Execute(() =>
                {
                    uvOutput.AppendText(Resources.MSG_OUT_CHECKING);
                    if (CheckError())
                    {
                        errors = WebContents.Build(_ws.GetContentsPath(), _ws);
                    }
                });
                if (errors == null)
                {
                    uvOutput.AppendText(Resources.MSG_OUT_BUILD_FAILED);
                }
                else if (errors.Length > 0)
                {
                    // The build's errors are shown together in one message box, one per line.
                    MessageBox.Show(string.Join(Environment.NewLine, errors));
                }
                else
                {
                    // Written only after a build with no errors, before the comparison dialog
                    // opens on the same contents path.
                    RGPWorkspace.OutputSupportXML(_ws.GetContentsPath(), 80);
                    uvOutput.AppendText(Resources.MSG_OUT_BUILD_COMPLETED);
                    using (var dlg = new FTransferContents(_ws.GetContentsPath(), _ws.GetTmpPath(), FTransferContents.DialogTypeEnum.Confirm, (int)_ws.Project.Model))
                    {
                        if (dlg.ShowDialog(this) == DialogResult.OK)
                        {
                            // The result of the comparison (same or not same project), then the end.
                            uvOutput.AppendText(dlg.ConfirmString);
                            uvOutput.AppendText(Resources.MSG_OUT_COMP_COMPLETED);
                        }
                        else
                        {
                            // If the comparison dialog is cancelled, the output ends with the
                            // cancelled message.
                            uvOutput.AppendText(Resources.MSG_OUT_COMP_CANCELED);
                        }
                    }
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
        /// Edits the settings (Config.RO) in a property grid; OK saves them.
        /// </summary>
        private void preferenceOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                RO ro = _cfg.RO;
                // The four settings are copied into a separate object for editing, so Cancel
                // leaves _cfg.RO untouched and only OK copies them back.
                RO edit = new RO { RequireComp = ro.RequireComp, PathWork = ro.PathWork, ModelDefault = ro.ModelDefault, LangApp = ro.LangApp };
                // The title is the menu item's text without its & mnemonic and its trailing dots;
                // for example, "&Preferences..." becomes "Preferences".
                using (Form dlg = new Form { Text = preferenceOToolStripMenuItem.Text.Replace("&", "").TrimEnd('.'), ClientSize = new Size(420, 260), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
                {
                    Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                    // The Fill grid is added first because WinForms docks the later-added controls
                    // first, so both buttons take the bottom before the grid fills the rest.
                    dlg.Controls.Add(new PropertyGrid { SelectedObject = edit, Dock = DockStyle.Fill, ToolbarVisible = false });
                    Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
                    dlg.Controls.Add(ok);
                    dlg.Controls.Add(cancel);
                    dlg.AcceptButton = ok;
                    dlg.CancelButton = cancel;
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        ro.RequireComp = edit.RequireComp;
                        ro.PathWork = edit.PathWork;
                        ro.ModelDefault = edit.ModelDefault;
                        ro.LangApp = edit.LangApp;
                        // Saved only on OK, after all four values have been copied back.
                        _cfg.SaveCfg();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region - Screen editors -
        /// <summary>
        /// The editor tabs of the main docking tab.
        /// </summary>
        private UVScreenEditor[] Editors
        {
            // Built anew from every tab page on each read. The array is a snapshot, so callers can
            // close editors and remove pages while looping over it.
            get { return c1DockingTabMain.TabPages.Cast<TabPage>().SelectMany(p => p.Controls.OfType<UVScreenEditor>()).ToArray(); }
        }

        /// <summary>
        /// Opens (or brings forward) the editor tab of a screen.
        /// </summary>
        internal UVScreenEditor OpenScreenEditor(RGPScreen screen)
        {
            // Editors are matched by screen reference, so opening a screen again brings its tab
            // forward instead of adding a second one.
            UVScreenEditor editor = Editors.FirstOrDefault(ed => ed.RGPScreen == screen);
            if (editor == null)
            {
                editor = new UVScreenEditor(screen) { Dock = DockStyle.Fill };
                // Each handler reads from the editor it was created for, not from whichever editor
                // is active when the event fires.
                editor.AfterSelect += (s, uids) => { propertyGrid.SelectedObjects = editor.SelectedRGPProperties; };
                editor.PartsPropertyValueChanged += (s, uids) => { propertyGrid.Refresh(); uvPartsList.ShowPartsList(editor.TreeView); };
                editor.ScreenPropertyValueChanged += (s, uids) => { propertyGrid.Refresh(); uvProjectExplorer.UpdateAllNodes(); UpdateTabTexts(); };
                // A zoom change made inside the editor shows in the tool strip's zoom box.
                editor.RatioChanged += (s, ratio) => { toolStripNumericUpDownZoomSize.Value = ratio; };
                editor.AdditionalPartsCleared += s => uvPartsBox.ResetSelection();
                // Focusing an editor makes it active even when the tab selection has not changed.
                editor.GotFocus += (s, e) => ActivateEditor(editor);
                C1DockingTabPage page = new C1DockingTabPage { Text = screen.ToString() };
                page.Controls.Add(editor);
                c1DockingTabMain.TabPages.Add(page);
            }
            // Selecting a different tab also raises SelectedIndexChanged, which activates the
            // editor; the direct call covers a tab that was already selected.
            c1DockingTabMain.SelectedTab = editor.Parent as TabPage;
            ActivateEditor(editor);
            return editor;
        }

        /// <summary>
        /// The editor tabs show their screens' current names.
        /// </summary>
        private void UpdateTabTexts()
        {
            foreach (UVScreenEditor editor in Editors)
            {
                // The page is the editor's parent, so its tab shows the screen's current ToString.
                editor.Parent.Text = editor.RGPScreen.ToString();
            }
        }

        /// <summary>
        /// Makes an editor the one the commands act on and shows its parts and selection.
        /// </summary>
        private void ActivateEditor(UVScreenEditor editor)
        {
            // The early return stops repeated calls from focus and tab events from resetting the
            // grid and the tool strip.
            if (editor == _activeUVScreenEditor)
            {
                return;
            }
            UVScreenEditor previous = _activeUVScreenEditor;
            _activeUVScreenEditor = editor;
            if (editor == null)
            {
                // No editor left: the last one's tree leaves the parts list.
                if (previous != null)
                {
                    uvPartsList.HidePartsList(previous.TreeView);
                }
                propertyGrid.SelectedObject = _ws.Project?.RGPProperty;
                return;
            }
            // The new editor's tree, selection, zoom ratio and state value are shown.
            uvPartsList.ShowPartsList(editor.TreeView);
            propertyGrid.SelectedObjects = editor.SelectedRGPProperties;
            toolStripNumericUpDownZoomSize.Value = editor.Ratio;
            toolStripTextBoxPartsStateValue.Text = editor.Value.ToString();
        }

        private void CloseEditor(UVScreenEditor editor)
        {
            // Read before Dispose, because a disposed control is removed from its parent's
            // controls.
            TabPage page = editor.Parent as TabPage;
            // The editor first: disposing the page disposes it, and a second Dispose fails.
            editor.Dispose();
            if (page != null)
            {
                c1DockingTabMain.TabPages.Remove(page);
                page.Dispose();
            }
            // When the closed editor was the active one, the editor of whichever tab is now
            // selected takes over, or null when none is left.
            if (editor == _activeUVScreenEditor)
            {
                ActivateEditor((c1DockingTabMain.SelectedTab)?.Controls.OfType<UVScreenEditor>().FirstOrDefault());
            }
        }

        private void CloseAllEditors()
        {
            // Editors returns a copy, so closing tabs inside this loop does not change what is
            // being iterated.
            foreach (UVScreenEditor editor in Editors)
            {
                CloseEditor(editor);
            }
        }

        /// <summary>
        /// Opens the editor of the object a UID names (a screen, or the screen of a part) and
        /// selects the part.
        /// </summary>
        private void ShowObject(string uid)
        {
            RGPBase obj = RGPWorkspace.GetRGPObject(uid);
            RGPBase screen = obj;
            // Walks up the Parent chain: a part's UID reaches its screen, and a UID outside any
            // screen ends at null.
            while (screen != null && !(screen is RGPScreen))
            {
                screen = screen.Parent;
            }
            if (screen == null)
            {
                // An object that is not on a screen is only shown in the property grid, and an
                // unknown UID gives null, which clears the grid.
                propertyGrid.SelectedObject = obj?.RGPProperty;
                return;
            }
            UVScreenEditor editor = OpenScreenEditor((RGPScreen)screen);
            // When the UID names the screen itself, the editor keeps its current selection.
            if (obj != screen)
            {
                editor.Select(uid);
                propertyGrid.SelectedObjects = editor.SelectedRGPProperties;
            }
        }

        private void uvProjectExplorer_NodeMouseDoubleClick(object sender, string uid)
        {
            Log.Trace();
            try
            {
                // Only screens open an editor on a double click.
                if (RGPWorkspace.GetRGPObject(uid) is RGPScreen)
                {
                    ShowObject(uid);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void uvProjectExplorer_AfterSelect(object sender, string uid)
        {
            // The root node is the project itself, which GetRGPObject (its children) does not find.
            RGPBase obj = uid == _ws.Project?.UID ? _ws.Project : RGPWorkspace.GetRGPObject(uid);
            // A null object clears the grid.
            propertyGrid.SelectedObject = obj?.RGPProperty;
        }

        private void uvProjectExplorer_NodeAdded(object sender, string uid)
        {
            // Adding, removing or moving a node changes the project, so the title's change mark is
            // refreshed at once.
            UpdateTitle();
        }

        private void uvProjectExplorer_NodeRemoved(object sender, string[] uids)
        {
            // The editors of removed screens close.
            foreach (UVScreenEditor editor in Editors.Where(ed => uids.Contains(ed.RGPScreen.UID)))
            {
                CloseEditor(editor);
            }
            UpdateTitle();
        }

        private void uvProjectExplorer_NodeMoved(object sender, string[] uids)
        {
            UpdateTitle();
        }

        private void uvPartsList_AfterSelect(object sender, string[] uids)
        {
            // Only the first UID is selected in the editor, and an empty selection changes
            // nothing.
            if (_activeUVScreenEditor != null && uids.Length > 0)
            {
                _activeUVScreenEditor.Select(uids[0]);
                propertyGrid.SelectedObjects = _activeUVScreenEditor.SelectedRGPProperties;
            }
        }

        private void uvOutput_LinkDoubleClicked(object sender, string uid)
        {
            // Each output link carries the UID of the object that the checked line refers to.
            ShowObject(uid);
        }

        private void uvAddressList_AddressDoubleClicked(object sender, string uid)
        {
            ShowObject(uid);
        }

        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            Log.Trace();
            try
            {
                RGPBase owner = (propertyGrid.SelectedObject as RGPPropertyBase)?.Owner;
                // Changes to the active editor's screen, or to any part, are recorded as an undo
                // step and redrawn.
                if (_activeUVScreenEditor != null && (owner == _activeUVScreenEditor.RGPScreen || owner is RGPParts))
                {
                    // A change made while the screen itself is shown goes to the screen's undo step.
                    if (propertyGrid.SelectedObject == _activeUVScreenEditor.RGPScreen.RGPProperty)
                    {
                        _activeUVScreenEditor.DoChangeRGPScreenProperties();
                    }
                    else
                    {
                        _activeUVScreenEditor.DoChangeRGPPartstProperties();
                    }
                    // Redraws the editor's buffer with the new values.
                    _activeUVScreenEditor.RefreshBuffer(true);
                }
                else if (owner is RGPDevice)
                {
                    // A device or a screen outside the active editor changed: its node (and the
                    // screen's tab) take the new text, the selection stays.
                    uvProjectExplorer.UpdateDeviceNodes();
                }
                else if (owner is RGPScreen)
                {
                    // The screen's parent is the screens collection whose nodes are rebuilt.
                    uvProjectExplorer.UpdateScreenNodes((RGPScreens)owner.Parent);
                    UpdateTabTexts();
                }
                else
                {
                    // A folder or the project: Mono's grid reads again the rows a value shows or hides.
                    propertyGrid.Refresh();
                }
                // The change may have set Dirty, so the title is refreshed without waiting for the
                // timer.
                UpdateTitle();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void toolStripRadioButtonPartsState_CheckChanged(object sender, EventArgs e)
        {
            // This handler also runs for the button that loses its check; only the newly checked
            // button acts.
            ToolStripRadioButton button = (ToolStripRadioButton)sender;
            if (button.Checked)
            {
                // The buttons 0 to F stand for the values 0 to 15.
                int value = Convert.ToInt32(button.Text, 16);
                // For example, the button "A" puts 10 in the text box and in the editor.
                toolStripTextBoxPartsStateValue.Text = value.ToString();
                _activeUVScreenEditor?.SetValue(value);
                _activeUVScreenEditor?.RefreshBuffer(true);
            }
        }

        private void toolStripTextBoxPartsStateValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits only.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        private void toolStripTextBoxPartsStateValue_KeyDown(object sender, KeyEventArgs e)
        {
            int value;
            // Enter applies the text only when it parses as an int; empty text or a number too
            // large for an int is ignored.
            if (e.KeyCode == Keys.Enter && int.TryParse(toolStripTextBoxPartsStateValue.Text, out value))
            {
                e.Handled = true;
                _activeUVScreenEditor?.SetValue(value);
                _activeUVScreenEditor?.RefreshBuffer(true);
                // Only the button whose hex text equals the value stays checked: 12 checks C, and
                // 16 or more checks none.
                foreach (ToolStripRadioButton button in toolStripPartsState.Items.OfType<ToolStripRadioButton>())
                {
                    button.Checked = Convert.ToInt32(button.Text, 16) == value;
                }
            }
        }
        #endregion

        #region - Docking -
        private void c1DockingManager_TabPageClosed(object sender, TabPageEventArgs e)
        {
            // A closed editor tab disposes its editor.
            UVScreenEditor editor = e.TabPage?.Controls.OfType<UVScreenEditor>().FirstOrDefault();
            if (editor != null)
            {
                CloseEditor(editor);
            }
        }

        private void c1DockingManager_FloatingWindowCreated(object sender, FloatingWindowCreatedEventArgs e)
        {
            // A floating panel stays over the main window (which is TopMost).
            e.FloatingWindow.TopMost = TopMost;
        }

        private void c1DockingManager_QueryEnabledAnchors(object sender, DockingAnchorsEventArgs e)
        {
            // The side panels do not dock into the editor area.
            e.CenterEnabled = e.Source == c1DockingTabMain;
        }

        /// <summary>
        /// The panel pages and the menu items of View > Perspective.
        /// </summary>
        private (C1DockingTabPage page, ToolStripMenuItem item)[] Perspectives
        {
            get
            {
                // The order sets each page's digit position in the layout text that GetLayout
                // writes and SetLayout reads.
                return new[]
                {
                    (c1DockingTabPageProjectExplorer, perspectivePprojectExploereJToolStripMenuItem),
                    (c1DockingTabPagePartsBox, perspectivePpartsBoxBToolStripMenuItem),
                    (c1DockingTabPagePartsList, perspectivePartsListLToolStripMenuItem),
                    (c1DockingTabPageProperty, perspectivePropertyPToolStripMenuItem),
                    (c1DockingTabPageOutput, perspectiveOutputOToolStripMenuItem),
                    (c1DockingTabPageAddressList, perspectiveAddressListAToolStripMenuItem),
                };
            }
        }

        private void ChangePerspectiveTabPage(C1DockingTabPage page, bool visible)
        {
            // Hides or shows the panel page's tab.
            page.TabVisible = visible;
        }

        private void c1DockingTabPage_TabVisibleChanged(object sender, EventArgs e)
        {
            // The menu check follows a page closed by its close box.
            foreach (var p in Perspectives.Where(p => p.page == sender))
            {
                p.item.Checked = p.page.TabVisible;
            }
        }

        /// <summary>
        /// The layout as text: the sizes of the side docks and the shown panel pages.
        /// </summary>
        private string GetLayout()
        {
            // For example, dock sizes 220, 260 and 150, a top-right height of 300, and the
            // explorer hidden with the rest shown give "220,260,150,300,011111".
            return string.Join(",", c1CommandDockLeft.Width, c1CommandDockRight.Width, c1CommandDockBottom.Height, c1DockingTabTopRight.Height,
                string.Concat(Perspectives.Select(p => p.page.TabVisible ? "1" : "0")));
        }

        private void SetLayout(string layout)
        {
            // Expects at least five comma-separated fields with at least six digits in the fifth;
            // shorter or non-numeric text throws, which the Restore handler catches.
            string[] v = layout.Split(',');
            c1CommandDockLeft.Width = int.Parse(v[0]);
            c1CommandDockRight.Width = int.Parse(v[1]);
            c1CommandDockBottom.Height = int.Parse(v[2]);
            c1DockingTabTopRight.Height = int.Parse(v[3]);
            var perspectives = Perspectives;
            for (int i = 0; i < perspectives.Length; i++)
            {
                // Digit i, "1" or "0", sets the check of the i-th menu item in Perspectives.
                perspectives[i].item.Checked = v[4][i] == '1';
            }
        }

        private void allHideHToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            // Clears every Perspective menu check, as a "0" in SetLayout's digits does.
            foreach (var p in Perspectives)
            {
                p.item.Checked = false;
            }
        }

        private void allShowSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            foreach (var p in Perspectives)
            {
                p.item.Checked = true;
            }
        }

        private void resetLayoutRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            // _defaultLayout was produced by GetLayout, so it has the format that SetLayout reads.
            SetLayout(_defaultLayout);
        }

        private void saveLayoutToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                // Stored under the form's name, the same way FBase keys the window bounds.
                AppConfig.Write(Name + ".Layout", GetLayout());
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void restoreLayoutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Log.Trace();
            try
            {
                // When no layout has been saved, the designed one is used.
                SetLayout(AppConfig.Read(Name + ".Layout", _defaultLayout));
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lists the open editors below the separator; a click brings one forward.
        /// </summary>
        private void windowWToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            ToolStripItemCollection items = windowWToolStripMenuItem.DropDownItems;
            // Removes the items after the separator that were left from the previous opening.
            while (items.Count > items.IndexOf(toolStripSeparator23) + 1)
            {
                items.RemoveAt(items.Count - 1);
            }
            foreach (UVScreenEditor editor in Editors)
            {
                UVScreenEditor ed = editor;
                ToolStripMenuItem item = new ToolStripMenuItem(ed.Parent.Text) { Checked = ed == _activeUVScreenEditor };
                // A click goes through OpenScreenEditor, which finds the existing tab and selects
                // it.
                item.Click += (s, a) => OpenScreenEditor(ed.RGPScreen);
                items.Add(item);
            }
            // The separator shows only when at least one editor is listed.
            toolStripSeparator23.Visible = items.Count > items.IndexOf(toolStripSeparator23) + 1;
        }
        #endregion

        #region - Help / Debug -
        private void versionInformationAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            using (Form dlg = new Form { Text = versionInformationAToolStripMenuItem.Text.Replace("&", "").TrimEnd('.'), ClientSize = new Size(480, 320), StartPosition = FormStartPosition.CenterParent, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
            {
                dlg.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Bounds = new Rectangle(12, 84, 456, 190), Text = RGPWorkspace.GetLisenceText() });
                dlg.Controls.Add(new PictureBox { Image = Resources.logo, SizeMode = PictureBoxSizeMode.Zoom, Bounds = new Rectangle(12, 12, 64, 64) });
                // Shows the caption and the assembly's version on two lines.
                dlg.Controls.Add(new Label { Text = string.Format("{0}{1}Version {2}", _title, Environment.NewLine, name.Version), Bounds = new Rectangle(88, 12, 380, 64) });
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(393, 284, 75, 25) };
                dlg.Controls.Add(ok);
                dlg.AcceptButton = ok;
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// Runs a garbage collection and shows the memory after it.
        /// </summary>
        private void tESTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The tick runs at once so the memory label shows the size after the collection.
            Misc.GCCollect();
            tmr_Tick(tmr, EventArgs.Empty);
        }

        /// <summary>
        /// Lists the parts of the active screen in the output panel, each a link to the part.
        /// </summary>
        private void tsMnuAnaParts_Click(object sender, EventArgs e)
        {
            Log.Trace();
            if (_activeUVScreenEditor == null)
            {
                return;
            }
            RGPScreen screen = _activeUVScreenEditor.RGPScreen;
            // A header line with the screen and its number of children, followed by one linked
            // line per child giving its type name, text and UID.
            uvOutput.AppendText(string.Format("{0}: {1}", screen, screen.Children.Count));
            foreach (RGPBase parts in screen.Children.Values)
            {
                uvOutput.AppendLink(string.Format("  {0} {1} ({2}){3}", parts.GetType().Name, parts, parts.UID, Environment.NewLine), parts.UID);
            }
        }

        private void showLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Log.Trace();
            Log.ShowDialog();
        }
        #endregion
    }
}
