/*
 * Drives the designer's main window, FMain, in the test process. Each test builds a project
 * through TestHost and opens FMain on it with a config from the work folder. It pumps the message
 * loop with Application.DoEvents and reaches the window's private handlers and controls by
 * reflection through Call and Field. The tests check what a user would see after menu clicks,
 * saving and opening, toolbar toggles, and keys and wheel messages passed through the
 * application's message filter. They also check the error-check output, property grid edits with
 * their undo steps, and the device dialog. Tests in the Drivers collection never run in parallel
 * with one another.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using belnofen.rgp30.designer.Controls;
using belnofen.rgp30.designer.Util;
using belnofen.rgp30.designer.Windows;
using belnofen.rgp30.RGPConfig;
using belnofen.rgp30.RGPObject;
using Xunit;

namespace RGP30.Tests
{
    /// <summary>The designer's main window: its start, toolbars and keys, and the File and Tool menu handlers that need no modal dialog.</summary>
    [Collection("Drivers")]
    public class DesignerTests
    {
        /// <summary>
        /// Reads the designer's own string resources from FMain's assembly, so the expected output
        /// lines match whatever culture those resources resolve to.
        /// </summary>
        static readonly System.Resources.ResourceManager Res =
            new System.Resources.ResourceManager("belnofen.rgp30.designer.Properties.Resources", typeof(FMain).Assembly);

        /// <summary>
        /// Every window gets a config at the same work-folder path, and ConfigAt creates it with
        /// defaults when it is missing.
        /// </summary>
        static Config Cfg() => TestHost.ConfigAt(Path.Combine(TestHost.WorkDir, "designer.cfg"));

        /// <summary>
        /// Finds only non-public instance methods, so a public or renamed one comes back null and
        /// the Invoke fails with NullReferenceException.
        /// </summary>
        static object Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);

        /// <summary>
        /// Reads a field of any visibility by name and casts it; a wrong type argument throws
        /// InvalidCastException.
        /// </summary>
        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>A menu item's Click handler, as the menu runs it.</summary>
        static void Click(FMain f, string handler) => Call(f, handler, f, EventArgs.Empty);

        /// <summary>The project explorer's node texts, depth first.</summary>
        static List<string> Nodes(FMain f)
        {
            // The explorer keeps its tree in a private treeView field, two reflection steps down
            // from the window.
            TreeView tv = Field<TreeView>(Field<object>(f, "uvProjectExplorer"), "treeView");
            var list = new List<string>();
            // The delegate is declared null first so that it can call itself. Each node is listed
            // before its children, so index 0 is always the root node.
            Action<TreeNodeCollection> walk = null;
            walk = ns => { foreach (TreeNode n in ns) { list.Add(n.Text); walk(n.Nodes); } };
            walk(tv.Nodes);
            return list;
        }

        static RGPScreen AddScreen(RGPWorkspace ws, string name)
        {
            // Screens go into the first folder under Applications. AddScreen's result is looked up
            // with GetChildFromName to get the screen object itself.
            RGPScreens scrs = ws.Project.Applications.Folders[0].Screens;
            return (RGPScreen)scrs.GetChildFromName(scrs.AddScreen(name));
        }

        static FMain Show(RGPWorkspace ws)
        {
            var f = new FMain(ws, Cfg());
            // DoEvents lets the load and layout messages queued by Show run before the test
            // inspects the window.
            f.Show();
            Application.DoEvents();
            return f;
        }

        /// <summary>Closes the window without the save question.</summary>
        static void Close(FMain f, RGPWorkspace ws)
        {
            // With Dirty cleared, the closing window finds nothing to save and shows no question
            // that would block the test.
            ws.Project.Dirty = false;
            f.Close();
            f.Dispose();
        }

        [Fact]
        public void Start_AsProgramMain_ShowsTheProjectOfTheArgument()
        {
            using (var t = new TempDir())
            {
                RGPWorkspace ws = TestHost.NewProject();
                AddScreen(ws, "S1");
                string path = t.File("start.rgp"), msg;
                // The message from SaveAsProject is passed as the assert text, so a failed save
                // reports its reason.
                Assert.True(ws.SaveAsProject(path, out msg), msg);

                // Program.Main's steps after the settings: a new project, the argument opened, the
                // workspace ready, the window bounds' config, then the main window.
                Assert.True(ws.NewProject());
                // OpenProject returns an int, and 1 is the result every test here treats as
                // success.
                Assert.Equal(1, ws.OpenProject(path));
                ws.IsAfterLoadProject = true;
                ws.Project.Dirty = false;
                // inInit is static, so clearing it here holds for every later test in the same
                // process.
                RGPWorkspace.inInit = false;
                // With AppConfig bound to a file in this test's temp folder, the read after Close
                // sees only what this window wrote.
                AppConfig.Initialize(t.File("app.config"));
                // (RGPWorkspace.Initialize, the drivers, ran in TestHost.NewProject.)
                FMain f = Show(ws);
                Assert.True(f.Visible);
                // The root node takes the opened file's name, and a screen's node text starts with
                // its name and a space.
                Assert.Equal("start.rgp", Nodes(f)[0]);
                Assert.Contains(Nodes(f), n => n.StartsWith("S1 "));
                Assert.Equal(path, Field<ToolStripStatusLabel>(f, "toolStripStatusLabelProjectFilePath").Text);
                Close(f, ws);
                // The window's bounds are kept for the next start.
                Assert.True(AppConfig.Read("FMain.Width", 0) > 0);
            }
        }

        [Fact]
        public void New_ClosesTheEditors_AndGivesAnEditableEmptyProject()
        {
            RGPWorkspace ws = TestHost.NewProject();
            RGPScreen scr = AddScreen(ws, "S1");
            ws.IsAfterLoadProject = true;
            FMain f = Show(ws);
            // OpenScreenEditor is private; it adds the screen's editor as a tab of
            // c1DockingTabMain.
            Call(f, "OpenScreenEditor", scr);
            TabControl main = Field<TabControl>(f, "c1DockingTabMain");
            Assert.Equal(1, main.TabCount);
            RGPProject old = ws.Project;
            // Clearing Dirty on the old project lets the New handler go on without a save
            // question.
            old.Dirty = false;

            Click(f, "newNToolStripMenuItem_Click");
            Assert.NotSame(old, ws.Project);
            Assert.Equal(0, main.TabCount);
            // New drops the handler's reference to the active editor as well as closing its tab.
            Assert.Null(Field<object>(f, "_activeUVScreenEditor"));
            // The new project's tree is there to add screens to, without the old screen.
            List<string> nodes = Nodes(f);
            Assert.Equal(ws.Project.ToString(), nodes[0]);
            Assert.Contains("GP1", nodes);
            Assert.DoesNotContain(nodes, n => n.StartsWith("S1 "));
            Close(f, ws);
        }

        [Fact]
        public void SaveAs_ThenSave_ThenOpen_GivesTheSavedProjectBack()
        {
            using (var t = new TempDir())
            {
                RGPWorkspace ws = TestHost.NewProject();
                ws.IsAfterLoadProject = true;
                FMain f = Show(ws);
                string path = t.File("saved.rgp");
                ws.Project.Comment = "first";
                // Save As with the file chosen.
                Assert.True((bool)Call(f, "SaveProject", path));
                Assert.Equal(path, ws.Project.path);
                Assert.Equal(path, Field<ToolStripStatusLabel>(f, "toolStripStatusLabelProjectFilePath").Text);
                // The root node takes the file name at once.
                Assert.Equal("saved.rgp", Nodes(f)[0]);
                // Save goes to the project's path without asking.
                ws.Project.Comment = "second";
                Click(f, "saveSToolStripMenuItem_Click");
                // Dirty false shows that Save wrote to the stored path without asking. The open
                // below then reads that file, so the comment must come back as second.
                Assert.False(ws.Project.Dirty);

                Click(f, "newNToolStripMenuItem_Click");
                // After New the project has no path, so the open below must read the file from
                // disk.
                Assert.Null(ws.Project.path);
                Assert.Equal(1, (int)Call(f, "OpenProject", path));
                Assert.Equal("second", ws.Project.Comment);
                Assert.False(ws.Project.Dirty);
                Assert.Equal("saved.rgp", Nodes(f)[0]);
                Close(f, ws);
            }
        }

        [Fact]
        public void PartsStateButton_RedrawsTheOpenScreenInThatState()
        {
            RGPWorkspace ws = TestHost.NewProject();
            ws.IsAfterLoadProject = true;
            RGPScreen scr = AddScreen(ws, "S1");
            // The lamp sits at the origin, so its centre pixel in the editor's buffer lies at half
            // its width and half its height.
            var lamp = RGPLampSwitch.DefaultParts(scr, "LS0001", new Point(0, 0), 0, "SL_LAMP");
            scr.Children.Add(lamp.UID, lamp);
            FMain f = Show(ws);
            var editor = (UVScreenEditor)Call(f, "OpenScreenEditor", scr);
            Func<Color> centre = () =>
            {
                // Waits up to about two seconds (100 rounds of 20 ms) while the editor is still
                // buffering, then reads the centre pixel from the foreground buffer.
                for (int i = 0; i < 100 && Field<bool>(editor, "_isBuffering"); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                Application.DoEvents();
                return Field<Bitmap>(editor, "_bufferfg").GetPixel(lamp.Width / 2, lamp.Height / 2);
            };
            Color off = centre();

            // The state-1 button sets the lamp's Value to 1, shows 1 in the state text box and
            // redraws the editor. The centre colour must therefore differ from the colour read
            // before the click.
            Field<ToolStripItem>(f, "toolStripRadioButtonPartsState1").PerformClick();
            Assert.Equal(1, lamp.Value);
            Assert.Equal("1", Field<ToolStripTextBox>(f, "toolStripTextBoxPartsStateValue").Text);
            Assert.NotEqual(off, centre());
            Close(f, ws);
        }

        [Fact]
        public void Toolbars_EachShowInItsRow_AndTheViewMenuTogglesItsOwn()
        {
            RGPWorkspace ws = TestHost.NewProject();
            FMain f = Show(ws);
            ToolStripPanel panel = Field<ToolStripPanel>(f, "toolStripPanel");
            ToolStrip standard = Field<ToolStrip>(f, "toolStripStandard"), edit = Field<ToolStrip>(f, "toolStripEdit");
            Action shownInRows = () =>
            {
                // Every toolbar in the panel must be visible, end within the panel's height and
                // overlap no other toolbar.
                ToolStrip[] strips = panel.Controls.Cast<ToolStrip>().ToArray();
                Assert.All(strips, s => Assert.True(s.Visible && s.Bottom <= panel.Height, s.Name));
                Assert.DoesNotContain(strips, a => strips.Any(b => a != b && a.Bounds.IntersectsWith(b.Bounds)));
                // Standard, Tool and Window share the first row, above Edit, above the parts state.
                Assert.Equal(new[] { 0, 0, 0 }, new[] { standard, Field<ToolStrip>(f, "toolStripTool"), Field<ToolStrip>(f, "toolStripWindow") }.Select(s => s.Top));
                Assert.True(edit.Top > 0 && Field<ToolStrip>(f, "toolStripPartsState").Top > edit.Top);
            };
            shownInRows();

            var item = Field<ToolStripMenuItem>(f, "toolBarStandardSToolStripMenuItem");
            // PerformClick runs the menu item as a click, and DoEvents lets the layout catch up
            // before the checks.
            item.PerformClick();
            Application.DoEvents();
            Assert.False(item.Checked);
            Assert.False(standard.Visible);
            Assert.True(edit.Visible);
            // A second click shows the standard bar again, and the rows must return to the layout
            // checked at the start.
            item.PerformClick();
            Application.DoEvents();
            Assert.True(item.Checked);
            shownInRows();
            Close(f, ws);
        }

        [Fact]
        public void EditorKeys_AndTheWheel_ReachTheirTargetsThroughTheMessageFilter()
        {
            RGPWorkspace ws = TestHost.NewProject();
            ws.IsAfterLoadProject = true;
            RGPScreen scr = AddScreen(ws, "S1");
            var lamp = RGPLampSwitch.DefaultParts(scr, "LS0001", new Point(100, 100), 0, "SL_LAMP");
            scr.Children.Add(lamp.UID, lamp);
            FMain f = Show(ws);
            var editor = (UVScreenEditor)Call(f, "OpenScreenEditor", scr);
            editor.Select(lamp.UID);
            editor.Focus();
            Application.DoEvents();
            // The filter Program.Main adds to the application.
            var filter = (IMessageFilter)Activator.CreateInstance(typeof(FMain).Assembly.GetType("belnofen.rgp30.designer.Util.WinMessageFilter"));
            Func<Control, int, IntPtr, IntPtr, bool> send = (c, msg, w, l) =>
            {
                // Message.Create addresses the message to the control's window handle, so the
                // filter sees the editor or the tree as the target.
                Message m = Message.Create(c.Handle, msg, w, l);
                return filter.PreFilterMessage(ref m);
            };

            // A key of the focused editor goes to the main window, which runs the edit command.
            Assert.True(send(editor, 0x100, (IntPtr)Keys.Right, IntPtr.Zero));
            // The Right key, sent as a key-down message (0x100) with the key code in wParam, moved
            // the selected lamp one pixel, from X 100 to 101.
            Assert.Equal(101, lamp.Location.X);
            // Copy waits in a dialog and Select all focuses the editor's page: the editor keeps the
            // focus, so the next keys still reach it (Ctrl held: its bit in the key code).
            Click(f, "copyCToolStripMenuItem_Click");
            // Ctrl+A then Delete removes the lamp, the screen's only part, from its children.
            Assert.True(send(editor, 0x100, (IntPtr)(Keys.Control | Keys.A), IntPtr.Zero));
            Assert.True(send(editor, 0x100, (IntPtr)Keys.Delete, IntPtr.Zero));
            Assert.DoesNotContain(lamp.UID, scr.Children.Keys);

            // The wheel scrolls the control under the pointer (the explorer), not the focused editor.
            TreeView tree = Field<TreeView>(Field<object>(f, "uvProjectExplorer"), "treeView");
            // Expanding every node and putting the first node at the top leaves the tree room to
            // scroll down.
            tree.ExpandAll();
            tree.TopNode = tree.Nodes[0];
            Application.DoEvents();
            // A mouse-move message (0x200) on the tree tells the filter the pointer is there
            // before the wheel message arrives.
            send(tree, 0x200, IntPtr.Zero, IntPtr.Zero);
            // The wheel message (0x20A) carries -120 in the high word of wParam, one notch toward
            // the user, which scrolls down. The tree's top node must change even though the
            // message is addressed to the editor.
            Assert.True(send(editor, 0x20A, (IntPtr)(-120 << 16), IntPtr.Zero));
            Assert.NotSame(tree.Nodes[0], tree.TopNode);
            Close(f, ws);
        }

        [Fact]
        public void CtrlS_InTheEditor_ReachesTheMenuAndSaves()
        {
            using (var t = new TempDir())
            {
                RGPWorkspace ws = TestHost.NewProject();
                ws.IsAfterLoadProject = true;
                RGPScreen scr = AddScreen(ws, "S1");
                FMain f = Show(ws);
                string path = t.File("keys.rgp");
                Assert.True((bool)Call(f, "SaveProject", path));
                // With the file deleted after the first save, only the Ctrl+S below can make it
                // exist again.
                File.Delete(path);
                var editor = (UVScreenEditor)Call(f, "OpenScreenEditor", scr);
                editor.Focus();
                Application.DoEvents();
                // Dirty is set by hand so the save has something to clear.
                ws.Project.Dirty = true;
                var filter = (IMessageFilter)Activator.CreateInstance(typeof(FMain).Assembly.GetType("belnofen.rgp30.designer.Util.WinMessageFilter"));
                Message m = Message.Create(editor.Handle, 0x100, (IntPtr)(Keys.Control | Keys.S), IntPtr.Zero);
                // Ctrl+S as a key-down on the editor is handled by the filter, and the menu's save
                // writes to the project's stored path.
                Assert.True(filter.PreFilterMessage(ref m));
                Assert.False(ws.Project.Dirty);
                Assert.True(File.Exists(path));
                Close(f, ws);
            }
        }

        /// <summary>
        /// The output pane's text, read from its private rich text box.
        /// </summary>
        static string Output(FMain f) => Field<RichTextBox>(Field<object>(f, "uvOutput"), "richTextBox").Text;

        [Fact]
        public void ErrorCheck_ListsEachProblemAsALink_ThenTheResult()
        {
            RGPWorkspace ws = TestHost.NewProject();
            ws.IsAfterLoadProject = true;
            RGPScreen scr = AddScreen(ws, "S1");
            var dd = RGPNumericDisplay.DefaultParts(scr, "DD0001", new Point(10, 10), 0, new object[] { 0 });
            scr.Children.Add(dd.UID, dd);
            FMain f = Show(ws);

            Click(f, "errorCheckCToolStripMenuItem_Click");
            // With a valid monitor address the output holds only the start line and the success
            // line; the empty strings left by the split are dropped.
            Assert.Equal(new[] { Res.GetString("MSG_OUT_CHECKING"), Res.GetString("MSG_OUT_SUCCESS") }, Output(f).Split('\n').Where(l => l != ""));

            // A device code the check rejects gives three lines: the start line, one line naming
            // DD0001, and the error result.
            dd.MonitorAddress.Device.DeviceCode = 0x7fff;
            Click(f, "errorCheckCToolStripMenuItem_Click");
            string[] lines = Output(f).Split('\n').Where(l => l != "").ToArray();
            Assert.Equal(Res.GetString("MSG_OUT_CHECKING"), lines[0]);
            Assert.Equal(3, lines.Length);
            Assert.Contains(" : DD0001", lines[1]);
            Assert.Equal(Res.GetString("MSG_OUT_HAS_ERROR"), lines.Last());
            // The problem's line is a link to the part.
            Assert.Contains(dd.UID, Field<Dictionary<int, string>>(Field<object>(f, "uvOutput"), "_idList").Values);
            // The menu strip must be enabled again once the check has finished.
            Assert.True(Field<MenuStrip>(f, "menuStrip").Enabled);
            Close(f, ws);
        }

        static ProjectExplorerTreeView Explorer(FMain f) => Field<ProjectExplorerTreeView>(Field<object>(f, "uvProjectExplorer"), "treeView");

        /// <summary>The object's node chosen in the explorer (a node's Name is its object's UID).</summary>
        static void Select(FMain f, RGPBase o) => Explorer(f).SelectedNode = (ProjectExplorerTreeNode)Explorer(f).Nodes.Find(o.UID, true)[0];

        [Fact]
        public void GridEdits_OfADeviceAndOfScreens_ShowInTheExplorerAndTheEditorTabs()
        {
            RGPWorkspace ws = TestHost.NewProject();
            ws.IsAfterLoadProject = true;
            RGPScreen s1 = AddScreen(ws, "A1"), s2 = AddScreen(ws, "A2");
            var dev = (RGPDevice)ws.Project.Devices.Children.Values[1];
            FMain f = Show(ws);
            Call(f, "OpenScreenEditor", s2);
            // s2 is opened before s1, so the tabs run A2 then A1, the order checked after
            // renaming.
            Call(f, "OpenScreenEditor", s1);
            // The grid's change handler is called directly with a null sender and null arguments,
            // as it would run after a value typed in the grid.
            Action changed = () => Call(f, "propertyGrid_PropertyValueChanged", null, null);

            // The grid shows what the explorer selects; a value typed there, then the grid's event.
            Select(f, dev);
            dev.Driver.DriverCode = 0x20001;   // MELSEC iQ-F
            changed();
            // After the driver change, the selected device node's text is rebuilt from the new
            // driver.
            Assert.Contains("S1: [MELSEC iQ-F", Explorer(f).SelectedNode.Text);
            Select(f, s2);
            s2.Name = "B2";
            changed();
            Select(f, s1);
            s1.Name = "B1";
            changed();
            Assert.Contains(s1.ToString(), Nodes(f));
            Assert.Contains(s2.ToString(), Nodes(f));
            // Renaming through the grid updates both the explorer nodes and the editor tab titles,
            // and the tabs keep their open order, s2 then s1.
            Assert.Equal(new[] { s2.ToString(), s1.ToString() }, Field<TabControl>(f, "c1DockingTabMain").TabPages.Cast<TabPage>().Select(p => p.Text));
            Close(f, ws);
        }

        // A limit set in its dialog (numeric display, gauge) and a clamped Bit number: each is one
        // undo step of the screen editor.
        [Fact]
        public void LimitDialogs_AndAClampedBitNumber_AreEachOneUndoStep()
        {
            RGPWorkspace ws = TestHost.NewProject();
            ws.IsAfterLoadProject = true;
            RGPScreen scr = AddScreen(ws, "S1");
            var nd = RGPNumericDisplay.DefaultParts(scr, "DD0001", new Point(0, 0), 0, new object[] { 0 });
            nd.EnableInput = nd.EnableInputRange = true;
            var gauge = RGPGauge.DefaultParts(scr, "GG0001", new Point(200, 0), 0, "", "GG_TANK");
            var lamp = RGPLampSwitch.DefaultParts(scr, "LS0001", new Point(400, 0), 0, "SL_LAMP");
            foreach (RGPParts p in new RGPParts[] { nd, gauge, lamp }) scr.Children.Add(p.UID, p);
            FMain f = Show(ws);
            var grid = Field<PropertyGrid>(f, "propertyGrid");
            Func<string, GridItem> row = label => TestHost.Row(grid, label);
            // Returns the value after undo, the value after the edit and the value after redo, in
            // that order, so one array shows that the edit was a single undo step.
            Func<Func<object>, object[]> undoRedo = value =>
            {
                object now = value();
                Click(f, "undoUToolStripMenuItem_Click");
                object before = value();
                Click(f, "redoBToolStripMenuItem_Click");
                return new[] { before, now, value() };
            };

            Call(f, "ShowObject", nd.UID);
            // TestHost.Edit opens the row's dialog and lets the lambda change it. Here the numeric
            // display's maximum goes from 32767 to 1000.
            TestHost.Edit(row("Limit"), dlg => ((Limit)dlg.Controls.OfType<PropertyGrid>().Single().SelectedObject).MaxValue = 1000);
            Assert.Equal(new object[] { 32767.0, 1000.0, 1000.0 }, undoRedo(() => nd.LimitF.MaxValue));

            Call(f, "ShowObject", gauge.UID);
            // The gauge's dialog takes the new maximum as text in its ntxtMax box, turning 10000
            // into 500.
            TestHost.Edit(row("Limit"), dlg => dlg.Controls.Find("ntxtMax", true).Single().Text = "500");
            Assert.Equal(new object[] { 10000m, 500m, 500m }, undoRedo(() => ((RGPGaugeProperty)gauge.RGPProperty).MaxD));

            Call(f, "ShowObject", lamp.UID);
            // Typing 9 into Bit number stores 4 instead, the clamped value, and undo brings back
            // 1, the value from before the edit.
            TestHost.TypeIn(row("Bit number"), "9");
            Assert.Equal(new object[] { 1, 4, 4 }, undoRedo(() => lamp.BitNumber));
            Close(f, ws);
        }

        [Fact]
        public void RootNode_ShowsTheProjectsProperties()
        {
            RGPWorkspace ws = TestHost.NewProject();
            ws.IsAfterLoadProject = true;
            FMain f = Show(ws);
            // Selecting the folder first makes choosing the root a real change of selection, which
            // must switch the grid to the project's own properties.
            Select(f, ws.Project.Applications.Folders[0]);
            Select(f, ws.Project);
            Assert.Same(ws.Project.RGPProperty, Field<PropertyGrid>(f, "propertyGrid").SelectedObject);
            Close(f, ws);
        }

        [Fact]
        public void UsePopup_OfAFolder_ShowsThePopupRowsAtOnce()
        {
            RGPWorkspace ws = TestHost.NewProject();
            ws.IsAfterLoadProject = true;
            RGPFolder gp1 = ws.Project.Applications.Folders[0];
            FMain f = Show(ws);
            Select(f, gp1);
            PropertyGrid grid = Field<PropertyGrid>(f, "propertyGrid");
            Func<int> rows = () =>
            {
                GridItem root = grid.SelectedGridItem;
                while (root.Parent != null) root = root.Parent;
                // Climbs from the selected item to the grid's root, then counts the rows under
                // each category one level down.
                return root.GridItems.Cast<GridItem>().Sum(c => c.GridItems.Count);
            };
            int before = rows();
            ((RGPFolderProperty)gp1.RGPProperty).EnablePopup = true;
            Call(f, "propertyGrid_PropertyValueChanged", null, null);
            // Screen, Monitor address and Popup location.
            Assert.Equal(before + 3, rows());
            Close(f, ws);
        }

        [Fact]
        public void DeviceDialog_ClosedWithOK_KeepsItsDeviceSelected()
        {
            RGPWorkspace ws = TestHost.NewProject();
            ws.IsAfterLoadProject = true;
            var dev = (RGPDevice)ws.Project.Devices.Children.Values[2];
            FMain f = Show(ws);
            Select(f, dev);
            // The dialog blocks this thread, so a 200 ms timer, ticking on the dialog's own
            // message loop, presses the last open form's accept button. The timer stops itself
            // first, so the button is pressed only once.
            using (var ok = new Timer { Interval = 200 })
            {
                ok.Tick += (s, e) => { ok.Stop(); ((IButtonControl)Application.OpenForms.OfType<Form>().Last().AcceptButton).PerformClick(); };
                ok.Start();
                Call(Field<object>(f, "uvProjectExplorer"), "OpenPropertyDialog", Explorer(f).SelectedNode);
            }
            // The node selected after the dialog closes must still belong to the device selected
            // before it opened.
            Assert.Equal(dev.UID, Explorer(f).SelectedNode.Name);
            Close(f, ws);
        }
    }
}
