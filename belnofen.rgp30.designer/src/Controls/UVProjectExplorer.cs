/*
 * Shows a project as a tree: a root project node, a devices node holding each device with a
 * positive driver number, and an applications node holding folders, each with a screens node
 * listing its screens. Tree nodes are tied to model objects by UID, which is also the node's Name,
 * so Nodes.Find locates them, and GetOrCreateNode either returns the node already in the tree or
 * builds a detached one. Initialize builds the tree anew when the workspace's project changes, and
 * otherwise refreshes text, devices and screen lists in place. The context-menu handlers add,
 * paste, copy and delete screens and open property dialogs; some run their work through
 * DWait.Execute and move tree changes onto the UI thread with Invoke. The events report affected
 * UIDs to the host, and _isInitializing holds several of them back while a refresh is running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using belnofen.rgp30.designer.Properties;
using belnofen.rgp30.designer.Util;
using belnofen.rgp30.designer.Windows;
using belnofen.rgp30.RGPObject;
using belnofen.rgp30.RGPObject.UI;

namespace belnofen.rgp30.designer.Controls
{
    public partial class UVProjectExplorer : UserControl
    {
        /// <summary>
        /// Working-set ceiling in bytes (1024 × 1024 × 1024). After each pasted screen,
        /// PasteScreens collects garbage if the ceiling is passed, and throws OutOfMemoryException
        /// if it is still passed after that.
        /// </summary>
        private const long MEM_MAX = 1073741824;

        /// <summary>
        /// Taken from the first non-null workspace passed to Initialize; later calls keep it and
        /// read its current Project.
        /// </summary>
        private RGPWorkspace _ws;
        /// <summary>
        /// The project the tree was last built for; Initialize compares it with _ws.Project to
        /// choose between a full rebuild and an in-place update.
        /// </summary>
        private RGPProject _project;

        /// <summary>
        /// True while Initialize runs. AfterSelect, NodeAdded, NodeRemoved and the double-click
        /// handling check it, so selection changes made during a rebuild are not reported.
        /// </summary>
        private bool _isInitializing;

        /// <summary>
        /// Raised with the UID of a screen created through the add-screen menu.
        /// </summary>
        [Category("UVProjectExplorer")]
        public event Action<object, string> NodeAdded;

        /// <summary>
        /// Raised with the UIDs of every node that was selected when RemoveScreen started, whether
        /// or not it was a screen.
        /// </summary>
        [Category("UVProjectExplorer")]
        public event Action<object, string[]> NodeRemoved;

        /// <summary>
        /// Raised after a drop with the UIDs of all children of the destination screens node,
        /// including screens that were already there.
        /// </summary>
        [Category("UVProjectExplorer")]
        public event Action<object, string[]> NodeMoved;

        /// <summary>
        /// Carries the UID of the newly selected node. Initialize raises it with the root's UID.
        /// </summary>
        [Category("UVProjectExplorer")]
        public event Action<object, string> AfterSelect;

        /// <summary>
        /// Raised when a left double-click lands on the node that is already selected.
        /// </summary>
        [Category("UVProjectExplorer")]
        public event Action<object, string> NodeMouseDoubleClick;

        public UVProjectExplorer() {
            InitializeComponent();

            this._isInitializing = false;

            // DoubleBuffered is protected on Control, so it is set on the tree through reflection
            // with non-public binding flags.
            this.treeView.GetType().InvokeMember(
                "DoubleBuffered",
                BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.SetProperty,
                null,
                this.treeView,
                new Object[] { true }
                );

            // node icons
            this.imageList.Images.Clear();
            // The order of adds fixes the image indexes used below: 0 empty project, 1 devices, 2
            // device, 3 applications, 4 folder, 5 screens, 6 screen, 8 dialog window, 9 window, 10
            // popup, 11 and 12 the two model families. Inserting or reordering images shifts all
            // of them.
            this.imageList.Images.Add(RGPWorkspace.GetResImg("ASPNETWeb_16x"));
            this.imageList.Images.Add(RGPWorkspace.GetResImg("DependencyGraph_16x"));
            this.imageList.Images.Add(RGPWorkspace.GetResImg("DirectX3D_16x"));
            this.imageList.Images.Add(RGPWorkspace.GetResImg("Dictionary_16x"));
            this.imageList.Images.Add(RGPWorkspace.GetResImg("Folder_16x"));
            this.imageList.Images.Add(RGPWorkspace.GetResImg("ApplicationGroup_16x"));
            this.imageList.Images.Add(RGPWorkspace.GetResImg("Application_16x"));
            this.imageList.Images.Add(RGPWorkspace.GetResImg("DialogGroup_16x"));
            this.imageList.Images.Add(RGPWorkspace.GetResImg("Dialog_16x"));
            this.imageList.Images.Add(RGPWorkspace.GetResImg("Window_16x"));
            this.imageList.Images.Add(RGPWorkspace.GetResImg("Popup_16x"));
            this.imageList.Images.Add(RGPWorkspace.GetResImg("RGP_30_icon_16"));
            this.imageList.Images.Add(RGPWorkspace.GetResImg("RGP_6_icon_16"));
        }

        protected override CreateParams CreateParams {
            get {
                CreateParams cp = base.CreateParams;
                // 0x02000000 is the Win32 WS_EX_COMPOSITED extended style, which makes the window
                // paint itself and its children double-buffered.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        /// <summary>
        /// Hidden from the designer's property grid; reads straight through to the tree.
        /// </summary>
        [Browsable(false)]
        public ProjectExplorerTreeNode SelectedNode => this.treeView.SelectedNode;

        /// <summary>
        /// Rebuilds or refreshes the tree from ws.Project. A null workspace is ignored. The image
        /// index chosen from the project's model also acts as a flag: 0 means no project is loaded,
        /// and then only the root labelled "(Empty)" is shown.
        /// </summary>
        public void Initialize(RGPWorkspace ws) {
            if (ws == null) return;
            if (this._ws == null) { this._ws = ws; }

            Log.Trace();

            this._isInitializing = true;

            this.treeView.BeginUpdate();

            bool isUpdateTree = false;
            // On the first call _project is null, so any loaded project takes the rebuild path;
            // later calls rebuild only when the workspace now holds a different project object.
            if (this._ws.Project != this._project) {
                isUpdateTree = true;
                this._project = this._ws.Project;
                this.treeView.Nodes.Clear();
            }

            Log.Info($"UVProjectExplorer {(isUpdateTree ? "initialize" : "update")}");

            // The selection's UID is saved before any list is cleared, so the update path can find
            // the same object's node again afterwards.
            string selectedUID = this.treeView.SelectedNode?.UID;
            ProjectExplorerTreeNode projectNode = this.GetOrCreateNode(this._project);

            int imgIndex = 0;
            string projectName = "(Empty)";
            // Example: a project loaded with model RGP6_N2 gets image 12 and its ToString text;
            // with no project loaded, image 0 and "(Empty)".
            if (!RGPWorkspace.GetContext().IsAfterLoadProject) {
                imgIndex = 0;
                projectName = "(Empty)";
            }
            else if (this._project.Model == ModelEnum.RGP30_N || this._project.Model == ModelEnum.RGP30_G) {
                imgIndex = 11;
                projectName = this._project.ToString();
            }
            else if (this._project.Model == ModelEnum.RGP6_N || this._project.Model == ModelEnum.RGP6_G) {
                imgIndex = 12;
                projectName = this._project.ToString();
            }
            else if (this._project.Model == ModelEnum.RGP30_N2) {
                imgIndex = 11;
                projectName = this._project.ToString();
            }
            else if (this._project.Model == ModelEnum.RGP6_N2) {
                imgIndex = 12;
                projectName = this._project.ToString();
            }

            if (isUpdateTree) {
                // Icons, colours and parenting are set only when nodes are built anew; on an
                // update the found nodes keep them and only their text and child lists change.
                projectNode.ImageIndex = projectNode.SelectedImageIndex = imgIndex;
                projectNode.BackColor = Color.Transparent;
                projectNode.ForeColor = this.treeView.ForeColor;
                this.treeView.Nodes.Add(projectNode);
            }

            projectNode.Text = projectName;

            // With no project there are no device or application nodes to build, so the method
            // leaves before the selection restore, Refresh and AfterSelect.
            if (imgIndex == 0) {
                this.treeView.EndUpdate();
                this._isInitializing = false;
                return;
            }

            ProjectExplorerTreeNode deviceNode = this.GetOrCreateNode(this._project.Devices);
            if (isUpdateTree) {
                deviceNode.ImageIndex = deviceNode.SelectedImageIndex = 1;
                deviceNode.BackColor = Color.Transparent;
                deviceNode.ForeColor = this.treeView.ForeColor;
                projectNode.Nodes.Add(deviceNode);
            }
            this.UpdateDeviceNodes();

            ProjectExplorerTreeNode applicationNode = this.GetOrCreateNode(this._project.Applications);
            if (isUpdateTree) {
                applicationNode.Text = this._project.Applications.ToString();
                applicationNode.ImageIndex = applicationNode.SelectedImageIndex = 3;
                applicationNode.BackColor = Color.Transparent;
                applicationNode.ForeColor = this.treeView.ForeColor;
                projectNode.Nodes.Add(applicationNode);
            }

            // Folders are not cleared on update: each is found again by UID, and only the screens
            // lists below them are rebuilt.
            foreach (RGPFolder folder in this._project.Applications.Children.Values) {
                ProjectExplorerTreeNode folderNode = this.GetOrCreateNode(folder);
                if (isUpdateTree) {
                    folderNode.ImageIndex = folderNode.SelectedImageIndex = 4;
                    folderNode.BackColor = Color.Transparent;
                    folderNode.ForeColor = Color.Black;
                    applicationNode.Nodes.Add(folderNode);
                }

                ProjectExplorerTreeNode screensNode = this.GetOrCreateNode(folder.Screens);
                if (isUpdateTree) {
                    // Only screens nodes accept drops; screen nodes are made draggable in
                    // GetOrCreateNode, so drag and drop moves screens between screens nodes.
                    screensNode.Drop = true;
                    screensNode.ContextMenuStrip = this.contextMenuStripScreens;
                    screensNode.ImageIndex = screensNode.SelectedImageIndex = 5;
                    screensNode.BackColor = Color.Transparent;
                    screensNode.ForeColor = this.treeView.ForeColor;
                    folderNode.Nodes.Add(screensNode);
                }
                else {
                    // Clearing removes the old screen nodes from the tree, so UpdateScreenNodes
                    // cannot find them by UID and builds fresh ones.
                    screensNode.Nodes.Clear();
                }
                this.UpdateScreenNodes(folder.Screens);
            }
            // A rebuild selects the root and expands everything except the devices list. An update
            // reselects the saved UID, or the root if that node no longer exists.
            if (isUpdateTree) {
                this.treeView.SelectedNode = projectNode;
                this.treeView.ExpandAll();
                deviceNode.Collapse();
            }
            else {
                if (!string.IsNullOrEmpty(selectedUID)) {
                    var o = this.treeView.Nodes.Find(selectedUID, true);
                    if (o.Length == 0) {
                        this.treeView.SelectedNode = projectNode;
                    }
                    else {
                        this.treeView.SelectedNode = o[0] as ProjectExplorerTreeNode;
                    }
                }
            }

            this.treeView.EndUpdate();
            this.Refresh();

            // Raised directly with the root's UID, whatever node is now selected, and not held
            // back by _isInitializing.
            this.AfterSelect?.Invoke(this, (this.treeView.Nodes[0] as ProjectExplorerTreeNode).UID);

            this._isInitializing = false;
        }

        /// <summary>
        /// Reuses Initialize with the stored workspace; while the project object is unchanged this
        /// takes the in-place update path.
        /// </summary>
        public void UpdateAllNodes() { this.Initialize(this._ws); }

        /// <summary>
        /// Rebuilds the child list of one screens node from the model in SortedScreens order and
        /// reselects those selected screens that still exist in it.
        /// </summary>
        public void UpdateScreenNodes(RGPScreens screens) {
            // From the work run by DWait.Execute, the whole update runs on the UI thread, as it
            // reads the tree's selection and colours.
            if (this.treeView.InvokeRequired) {
                this.Invoke(new Action(() => this.UpdateScreenNodes(screens)));
                return;
            }
            // The selection is turned into model objects before the list is cleared. Selected
            // nodes that do not name a child of these screens map to null and are dropped.
            var selectedObjects = this.treeView.SelectedNodes.Select(n => screens.GetChildFromName(n.UID)).Where(o => o != null).ToArray();

            ProjectExplorerTreeNode screensNode = this.GetOrCreateNode(screens);
            screensNode.BackColor = Color.Transparent;
            screensNode.ForeColor = Color.Black;
            // The check at the top has already moved a call from DWait.Execute's work to the UI
            // thread, so the Invoke branch here is not taken.
            if (this.treeView.InvokeRequired) {
                this.Invoke(new Action(() => {
                    screensNode.Nodes.Clear();
                    var v = screens.SortedScreens().AsParallel().AsOrdered().Select(s => this.GetOrCreateNode(s)).ToArray();
                    screensNode.Nodes.AddRange(v);
                }));
            }
            else {
                screensNode.Nodes.Clear();
                // AsOrdered keeps the results in SortedScreens order even though the nodes are
                // looked up in parallel, so the tree order matches the sort.
                var v = screens.SortedScreens().AsParallel().AsOrdered().Select(s => this.GetOrCreateNode(s)).ToArray();
                screensNode.Nodes.AddRange(v);
            }

            // SelectNodes looks the objects up by UID, so it picks the nodes just added rather
            // than the cleared ones.
            if (selectedObjects.Length > 0) {
                if (this.treeView.InvokeRequired) {
                    this.Invoke(new Action(() => { SelectNodes(selectedObjects); }));
                }
                else {
                    this.SelectNodes(selectedObjects);
                }
            }
        }

        /// <summary>
        /// Applies the same model-to-icon mapping as Initialize to the root, taken to be Nodes[0].
        /// With no project loaded the icon becomes 0 and the text is left unchanged.
        /// </summary>
        public void UpdateProjectNode() {
            int imgIndex = 0;
            if (!RGPWorkspace.GetContext().IsAfterLoadProject) {
                imgIndex = 0;
            }
            else if (this._project.Model == ModelEnum.RGP30_N || this._project.Model == ModelEnum.RGP30_G || this._project.Model == ModelEnum.RGP30_N2) {
                imgIndex = 11;
            }
            else if (this._project.Model == ModelEnum.RGP6_N || this._project.Model == ModelEnum.RGP6_G || this._project.Model == ModelEnum.RGP6_N2) {
                imgIndex = 12;
            }
            this.treeView.Nodes[0].ImageIndex = this.treeView.Nodes[0].SelectedImageIndex = imgIndex;
            // The root takes the project's file name, which Save As may have given it.
            if (imgIndex != 0) {
                this.treeView.Nodes[0].Text = this._project.ToString();
            }
        }

        public void UpdateDeviceNodes() {
            // Captured before the clear for the same reason as in UpdateScreenNodes: the device
            // nodes are about to be replaced.
            var selectedObjects = this.treeView.SelectedNodes.Select(n => this._project.Devices.GetChildFromName(n.UID)).Where(o => o != null).ToArray();

            ProjectExplorerTreeNode deviceNode = this.GetOrCreateNode(this._project.Devices);

            // Every device node is rebuilt, so any node reference held from before this call is no
            // longer in the tree.
            deviceNode.Nodes.Clear();
            foreach (RGPDevice device in this._project.Devices.Children.Values) {
                // 非表示デバイスは表示させない
                if (device.DriverNo <= 0) continue;

                ProjectExplorerTreeNode deviceChildNode = this.GetOrCreateNode(device);
                deviceChildNode.BackColor = Color.Transparent;
                deviceChildNode.ForeColor = Color.Black;
                deviceChildNode.ContextMenuStrip = this.contextMenuStripDevice;
                deviceChildNode.ImageIndex = deviceChildNode.SelectedImageIndex = 2;
                deviceNode.Nodes.Add(deviceChildNode);
            }
            if (selectedObjects.Length > 0) {
                this.SelectNodes(selectedObjects);
            }
        }

        /// <summary>
        /// Looks the UID up across the whole tree and returns the first match. Otherwise it returns
        /// a new detached node that the caller must add; two calls before adding give two separate
        /// nodes for one object. Only screen nodes get icons, a context menu, Drag and LevelFixed
        /// here, and ScrnType is the screen type as an integer, or -1 for other objects.
        /// </summary>
        private ProjectExplorerTreeNode GetOrCreateNode(RGPBase rgpBase) {
            if (this.treeView.Nodes.Find(rgpBase.UID, true).Length > 0) {
                return this.treeView.Nodes.Find(rgpBase.UID, true)[0] as ProjectExplorerTreeNode;
            }

            ProjectExplorerTreeNode newNode = new ProjectExplorerTreeNode {
                Drag = false,
                Drop = false,
                ParentFixed = false,
                LevelFixed = false

            };
            newNode.BackColor = Color.Transparent;
            newNode.ForeColor = Color.Black;

            newNode.Name = newNode.UID = rgpBase.UID;
            newNode.Text = rgpBase.ToString();
            if (rgpBase is RGPScreen) {
                newNode.ScrnType = (Int32)(rgpBase as RGPScreen).ScreenType;
            }
            else {
                newNode.ScrnType = -1;
            }

            if (rgpBase is RGPScreen) {
                RGPScreen screen = rgpBase as RGPScreen;
                newNode.Drag = true;
                newNode.LevelFixed = true;
                newNode.ContextMenuStrip = this.contextMenuStripScreen;
                if (screen.ScreenType == ScreenTypeEnum.Screen) {
                    newNode.ImageIndex = newNode.SelectedImageIndex = 6;
                }
                else if (screen.ScreenType == ScreenTypeEnum.Window) {
                    newNode.ImageIndex = newNode.SelectedImageIndex = screen.IsDialog ? 8 : 9;
                }
                else if (screen.ScreenType == ScreenTypeEnum.Popup) {
                    newNode.ImageIndex = newNode.SelectedImageIndex = 10;
                }
            }

            return newNode;
        }

        /// <summary>
        /// Assigns null first and then the nodes found by UID for the targets. A target not yet in
        /// the tree gets a detached node from GetOrCreateNode.
        /// </summary>
        private void SelectNodes(params RGPBase[] targets) {
            this.treeView.SelectedNodes = null;
            this.treeView.SelectedNodes = targets.Select(t => this.GetOrCreateNode(t)).ToList();
            this.treeView.SelectedNode?.EnsureVisible();
        }

        /// <summary>
        /// Appends one screen node to the end of its screens node without re-sorting. It repeats
        /// the screen settings from GetOrCreateNode because the node passed in may already exist.
        /// </summary>
        private void AddScreenNode(RGPScreens screens, RGPScreen screen) {
            ProjectExplorerTreeNode screensNode = this.GetOrCreateNode(screens);
            ProjectExplorerTreeNode screenNode = this.GetOrCreateNode(screen);

            screenNode.Drag = true;
            screenNode.LevelFixed = true;

            screenNode.ContextMenuStrip = this.contextMenuStripScreen;

            screensNode.BackColor = Color.Transparent;
            screensNode.ForeColor = Color.Black;
            screenNode.BackColor = Color.Transparent;
            screenNode.ForeColor = Color.Black;

            if (screen.ScreenType == ScreenTypeEnum.Screen) {
                screenNode.ImageIndex = screenNode.SelectedImageIndex = 6;
            }
            else if (screen.ScreenType == ScreenTypeEnum.Window) {
                screenNode.ImageIndex = screenNode.SelectedImageIndex = screen.IsDialog ? 8 : 9;
            }
            else if (screen.ScreenType == ScreenTypeEnum.Popup) {
                screenNode.ImageIndex = screenNode.SelectedImageIndex = 10;
            }


            screensNode.Nodes.Add(screenNode);
        }

        /// <summary>
        /// Deletes the selected screens from the model and the tree, refreshes each affected
        /// screens list, then selects the affected screens node whose parent folder comes first.
        /// Selected nodes that are not screens are skipped.
        /// </summary>
        public void RemoveScreen() {

            Log.Trace();

            // Ordering by the parent's index groups the selection by folder. A root-level node has
            // a null parent, and the null key sorts before any index.
            List<ProjectExplorerTreeNode> selectedNodes =
                this.treeView.SelectedNodes.OrderBy(n => n.Parent?.Index).ToList();

            Dictionary<RGPScreens, ProjectExplorerTreeNode> screensInfos = new Dictionary<RGPScreens, ProjectExplorerTreeNode>();

            DWait.Execute(() => {
                foreach (ProjectExplorerTreeNode node in selectedNodes) {
                    RGPScreen screen = this._project.GetChildFromName(node.UID, true) as RGPScreen;
                    if (screen == null) continue;
                    RGPScreens screens = this._project.GetChildFromName(screen.PID, true) as RGPScreens;
                    screens.DeleteScreen(screen.UID);
                    // Keyed by the screens list, so several deletions from one list lead to a
                    // single refresh of that list; the value is that list's tree node.
                    screensInfos[screens] = node.Parent as ProjectExplorerTreeNode;
                    // The node is removed through Invoke because this work runs inside
                    // DWait.Execute.
                    this.Invoke(new Action(node.Remove));
                }
                foreach (RGPScreens screens in screensInfos.Keys) {
                    this.UpdateScreenNodes(screens);
                }

                return;
            });

            this.treeView.SelectedNode = screensInfos.Values.OrderBy(n => n.Parent.Index).First();
            this.treeView.SelectedNode.EnsureVisible();

            if (!this._isInitializing) this.NodeRemoved?.Invoke(this, selectedNodes.Select(n => n.UID).ToArray());
        }

        /// <summary>
        /// A context menu opens at the pointer, so the top-left corner of its screen bounds,
        /// converted to tree coordinates, hit-tests the node that was right-clicked.
        /// </summary>
        private ProjectExplorerTreeNode GetNodeFromMenuItem(ToolStripMenuItem menuItem) {
            Point point = this.treeView.PointToClient(menuItem.Owner.Bounds.Location);
            TreeViewHitTestInfo nodeInfo = this.treeView.HitTest(point);
            return nodeInfo.Node as ProjectExplorerTreeNode;
        }

        private ProjectExplorerTreeNode GetNodeFromUID(string uid) {
            // Searches by Name, which holds the UID; returns null when nothing matches.
            var nodes = this.treeView.Nodes.Find(uid, true);
            if (nodes.Length > 0) {
                return nodes[0] as ProjectExplorerTreeNode;
            }
            return null;
        }

        /// <summary>
        /// Rebuilds a tree of model objects: each RGPData becomes an object under rgpParent, keyed
        /// by its UID, and then receives its own children depth first.
        /// </summary>
        private void CopyRgpObject(
            RGPBase rgpParent,
            List<RGPObject.RGPData> rgpDatas
            ) {
            foreach (RGPObject.RGPData d in rgpDatas) {
                RGPBase o = d.GetRGPObject();
                rgpParent.Children.Add(o.UID, o);
                CopyRgpObject(o, d.Children);
            }
        }
        /// <summary>
        /// Puts the selected screens on the workspace clipboard, numbered from 0 in selection
        /// order. Nodes that are not screens, or screens with no data, are skipped and use no
        /// number.
        /// </summary>
        private void CopyScreens() {
            Log.Trace();

            RGPWorkspace.IsLoading = true;
            {
                // IsLoading is reset on this early exit too, so the flag never stays set after a
                // failed start.
                if (!RGPWorkspace.BeginCopyScreen()) {
                    RGPWorkspace.IsLoading = false;
                    // Runs in the work of DWait.Execute, so the box is shown on the UI thread.
                    this.Invoke(new Action(() => DProperty.ShowErrorBox(this, Resources.ERR_COPY_SCR)));
                    return;
                }

                Int32 no = 0;
                foreach (ProjectExplorerTreeNode node in this.treeView.SelectedNodes) {
                    RGPScreen screen = this._project.GetChildFromName(node.UID, true) as RGPScreen;
                    if (screen == null) continue;
                    // Relations are cleared before the screen's data is taken.
                    screen.SetRelation(null);
                    RGPObject.RGPData data = screen.GetRGPData();
                    if (data == null) continue;
                    RGPWorkspace.CopyScreen(no++, data);
                }
                RGPWorkspace.IsLoading = false;
            };
        }

        /// <summary>
        /// Adds every screen on the workspace clipboard to screens. Workspace checks and events are
        /// held off during the paste, and InhibitCheck is put back to its saved value in the
        /// finally block. On any failure, the screens already added are removed again.
        /// </summary>
        private void PasteScreens(RGPScreens screens) {
            if (screens == null) return;

            bool saveInhibitCheck = RGPWorkspace.InhibitCheck;
            RGPWorkspace.InhibitCheck = true;
            RGPWorkspace.IsLoading = true;

            List<string> pastedScreenIds = new List<string>();

            this.SuspendLayout();
            try {
                RGPWorkspace.SuspendEvent = true;
                SortedDictionary<string, string> clipList = RGPWorkspace.GetClipboardList();

                // Only a CanAdd result of 1 counts as over the limit. The exception thrown here
                // skips the inner try and is caught by the outer RGPException handler.
                if (screens.CanAdd(clipList.Count) == 1) {
                    throw new RGPException(Resources.ERR_SCREEN_NUM_LIMIT);
                }

                try {
                    foreach (string scrId in clipList.Keys) {
                        RGPObject.RGPData data = RGPWorkspace.PasteScreen(scrId);
                        data.Flatten(d => d.Children);
                        RGPScreen screen = data.GetRGPObject() as RGPScreen;
                        if (screen != null) {

                            screen.RefreshChildrenParent();
                            // The UID is recorded before the screen is added, so a failure at any
                            // later step still rolls it back.
                            pastedScreenIds.Add(screen.UID);



                            // The screen is in the list and aligned before its child objects are
                            // attached and its node is added; its relations are applied last.
                            screens.Children.Add(screen.UID, screen);

                            screens.AlignmentScreens();

                            this.CopyRgpObject(screen, data.Children);

                            this.AddScreenIV(screens, screen, true);
                            screen.ApplyRelation(null);


                            // Example: a working set of 1.2e9 bytes passes 1073741824, so
                            // GC.Collect runs; if it is still above, the exception ends the loop
                            // and every screen pasted so far is rolled back.
                            if (Environment.WorkingSet > MEM_MAX) {//1GB
                                GC.Collect();
                                if (Environment.WorkingSet > MEM_MAX) {
                                    throw new OutOfMemoryException();
                                }
                            }
                        }
                    }

                    GC.Collect();

                }
                catch (OutOfMemoryException e) {
                    Util.DebugUtil.ExceptionHolder(e);
                    this.ShowErrorBox(this, Resources.ERR_MEM_NOTENOUGH);
                    GC.Collect();
                    this.RollbackPasteScreen(screens, pastedScreenIds);
                }
                catch (Exception ex) {
                    Util.DebugUtil.ExceptionHolder(ex);
                    this.ShowErrorBox(this, Resources.ERR_ABORTED);
                    GC.Collect();
                    this.RollbackPasteScreen(screens, pastedScreenIds);
                }

                // Runs after success and after a failure caught by the inner handlers. Because it
                // rebuilds the list from the model, nodes added for rolled-back screens disappear.
                this.UpdateScreenNodes(screens);
            }
            catch (RGPException e) {
                Util.DebugUtil.ExceptionHolder(e);
                this.ShowErrorBox(this, Resources.ERR_ABORTED);
                GC.Collect();
                this.RollbackPasteScreen(screens, pastedScreenIds);
            }
            catch (OutOfMemoryException e) {
                Util.DebugUtil.ExceptionHolder(e);
                this.ShowErrorBox(this, Resources.ERR_MEM_NOTENOUGH);
                GC.Collect();
                this.RollbackPasteScreen(screens, pastedScreenIds);
            }
            catch (Exception ex) {
                Util.DebugUtil.ExceptionHolder(ex);
                this.ShowErrorBox(this, Resources.ERR_ABORTED);
                GC.Collect();
                this.RollbackPasteScreen(screens, pastedScreenIds);
            }
            finally {
                this.ResumeLayout(false);
                RGPWorkspace.SuspendEvent = false;
                RGPWorkspace.InhibitCheck = saveInhibitCheck;
                RGPWorkspace.IsLoading = false;
            }
        }

        /// <summary>
        /// Only the model is changed; callers rebuild the screens node afterwards. UIDs never added
        /// are passed to Remove as well.
        /// </summary>
        private void RollbackPasteScreen(RGPScreens screens, List<string> screenIds) {
            foreach (string screenId in screenIds) {
                screens.Children.Remove(screenId);
            }
        }

        /// <summary>
        /// Moves itself to the UI thread when called from other threads, as it is during
        /// PasteScreens.
        /// </summary>
        private void ShowErrorBox(IWin32Window owner, string msg) {
            if (this.InvokeRequired) {
                this.Invoke(new MethodInvoker(
                    () => { this.ShowErrorBox(owner, msg); }));
                return;
            }
            DProperty.ShowErrorBox(this, msg);
        }
        /// <summary>
        /// Marshals AddScreenNode to the UI thread, because PasteScreens calls it from
        /// DWait.Execute work.
        /// </summary>
        private void AddScreenIV(RGPScreens screens, RGPScreen screen, bool isFocus) {
            if (this.InvokeRequired) {
                this.Invoke(new MethodInvoker(
                    () => {
                        this.AddScreenIV(screens, screen, isFocus);
                    }));
                return;
            }
            this.AddScreenNode(screens, screen);
        }

        /// <summary>
        /// Opens the property dialog for the node's object and refreshes the tree when OK is
        /// pressed. Device nodes are reselected afterwards by their index under Nodes[0].Nodes[0],
        /// the devices node that Initialize adds first under the root.
        /// </summary>
        private void OpenPropertyDialog(ProjectExplorerTreeNode node) {
            // The index is read while the node is in the tree: a removed node has none (Mono
            // gives 0).
            int index = node.Index;
            RGPBase o = this._project.GetChildFromName(node.UID, true);
            if (o != null) {
                using (Form dialog = DProperty.CreateDialog(o)) {
                    // With no dialog for this object, the child at the same index under the
                    // devices node is selected.
                    if (dialog == null) { this.treeView.SelectedNode = (ProjectExplorerTreeNode)this.treeView.Nodes[0].Nodes[0].Nodes[index]; return; }

                    if (dialog.ShowDialog(this) == DialogResult.OK) {
                        if (o is RGPDevice) {
                            // UpdateDeviceNodes replaces every device node, so `node` is detached
                            // after this and the selection at the end is made by index instead.
                            this.UpdateDeviceNodes();
                        }
                        else {
                            this.UpdateAllNodes();
                        }
                        this.treeView.SelectedNode = node;
                        if (o is RGPDevice) {
                            (o as RGPDevice).Driver = (o as RGPDevice).Driver;//強制再表示
                        }
                    }
                }
            }
            // This lookup is correct only while the device list keeps its count and order.
            // Example: a device at index 2 is reselected as the third child of the devices node.
            if (o is RGPDevice) {
                this.treeView.SelectedNode = (ProjectExplorerTreeNode)this.treeView.Nodes[0].Nodes[0].Nodes[index];
            }
        }

        /// <summary>
        /// Creates a screen in the screens list whose node was right-clicked. Its size depends on
        /// the kind chosen: window 1920×1080, dialog 640×480 with a close switch at (0,0), popup
        /// 320×240, anything else 1920×1080.
        /// </summary>
        private void addScreenToolStripMenuItem_Click(object sender, EventArgs e) {
            Log.Trace();

            ProjectExplorerTreeNode node = this.GetNodeFromMenuItem(sender as ToolStripMenuItem);
            RGPScreens screens = this._project.GetChildFromName(node.UID, true) as RGPScreens;

            using (DInputScreen dlg = new DInputScreen(screens)) {
                if (dlg.ShowDialog(this) == DialogResult.OK) {
                    string uid = screens.AddScreen(dlg.txtScreenName.Text, dlg.ScreenType);

                    RGPScreen screen = screens.GetChildFromName(uid) as RGPScreen;

                    screen.ScreenType = dlg.ScreenType;

                    if (dlg.rbtnWindow.Checked) {
                        screen.SizeOrigin = new Size(1920, 1080);
                    }
                    else if (dlg.rbtnDialog.Checked) {
                        screen.SizeOrigin = new Size(640, 480);
                        screen.IsDialog = true;
                        RGPLampSwitch lampSw = RGPLampSwitch.DefaultParts(screen, "Close Dialog", new Point(0, 0), 0, "SL_SW_FCLOSE");
                        screen.Add(lampSw);
                    }
                    else if (dlg.rbtnPopup.Checked) {
                        screen.SizeOrigin = new Size(320, 240);
                    }
                    else {
                        screen.SizeOrigin = new Size(1920, 1080);
                    }

                    // The selection is set before the refresh so UpdateScreenNodes carries it
                    // over: it maps the selected node to the new screen's UID and reselects the
                    // rebuilt node.
                    this.SelectNodes(screen);
                    this.UpdateScreenNodes(screens);
                    if (!this._isInitializing) this.NodeAdded?.Invoke(this, uid);
                }
            }
        }

        /// <summary>
        /// The paste runs inside DWait.Execute. The list is then rebuilt on the UI thread, which
        /// also clears nodes for screens rolled back by the outer handlers in PasteScreens.
        /// </summary>
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e) {
            ProjectExplorerTreeNode node = this.GetNodeFromMenuItem(sender as ToolStripMenuItem);
            RGPScreens screens = this._project.GetChildFromName(node.UID, true) as RGPScreens;

            DWait.Execute(() => {

                this.PasteScreens(screens);

                return;
            });

            this.UpdateScreenNodes(screens);
            node.ExpandAll();
        }

        private void deleteScreenToolStripMenuItem_Click(object sender, EventArgs e) {
            Log.Trace();

            this.RemoveScreen();
        }

        /// <summary>
        /// Copying reads the selection and the model inside DWait.Execute; the tree itself is not
        /// changed.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e) {
            Log.Trace();

            DWait.Execute(() => {
                this.CopyScreens();
                return;
            });
        }


        /// <summary>
        /// Every selection change reaches AfterSelect except those made while Initialize runs.
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e) {
            Log.Trace();

            if (e.Node != null) {
                var node = e.Node as ProjectExplorerTreeNode;
                if (!this._isInitializing) this.AfterSelect?.Invoke(this, node.UID);
            }
        }

        private void treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e) {
            Log.Trace();

            if (e.Button == MouseButtons.Left && e.Node != null) {
                var node = e.Node as ProjectExplorerTreeNode;

                if (!this._isInitializing && node == this.treeView.SelectedNode) {
                    // Level 2 holds the children of the devices node and the folders under the
                    // applications node. The object lookup keeps the property dialog to devices;
                    // NodeMouseDoubleClick is raised for any node that gets this far.
                    if (node.Level == 2) {
                        RGPBase o = RGPWorkspace.GetRGPObject(node.UID);
                        if (o is RGPDevice) {
                            this.OpenPropertyDialog(node);
                        }
                    }

                    this.NodeMouseDoubleClick?.Invoke(this, node.UID);
                }
            }
        }

        private void treeView_MouseDown(object sender, MouseEventArgs e) {
            Log.Trace();

            if (e.Button == MouseButtons.Right) {
                // A right-click selects the node under the pointer, or null over empty space, so
                // the context-menu actions work on the node that was clicked.
                this.treeView.SelectedNode = this.treeView.GetNodeAt(e.X, e.Y) as ProjectExplorerTreeNode;
            }
        }
        private void treeView_DragDrop(object sender, DragEventArgs e) {
            // The destination is taken as the dragged node's current parent, so by the time this
            // runs the node is expected to sit under its new screens node.
            ProjectExplorerTreeNode node = e.Data.GetData(typeof(ProjectExplorerTreeNode)) as ProjectExplorerTreeNode;
            ProjectExplorerTreeNode dstNode = node?.Parent as ProjectExplorerTreeNode;
            if (node != null && dstNode != null) {
                RGPScreens dstScreens = this._ws.GetRGPObjectFromUID(dstNode.UID) as RGPScreens;

                // Every child of the destination is processed, not only the dragged one. Screens
                // already in the list are removed and added back into the same list.
                List<ProjectExplorerTreeNode> movedNodes = dstNode.Nodes.Cast<ProjectExplorerTreeNode>().ToList();

                //移動先へ
                DWait.Execute(() => {
                    // Each distinct screens list touched is collected once, so each is rebuilt and
                    // aligned once after all moves.
                    List<RGPScreens> updates = new List<RGPScreens>();
                    foreach (ProjectExplorerTreeNode nd in movedNodes) {

                        RGPBase child = this._ws.GetRGPObjectFromUID(nd.UID);

                        // A screen moved to another folder drops its relations there and takes them anew.
                        bool toOtherFolder = child.Parent != dstScreens;
                        // Relations are cleared before the screen leaves its old list and
                        // reapplied after it joins the new one. A move within the same list keeps
                        // them.
                        if (toOtherFolder) {
                            (child as RGPScreen).SetRelation(null);
                        }

                        if (!updates.Contains(child.Parent)) {
                            updates.Add(child.Parent as RGPScreens);
                        }

                        child.Parent.Children.Remove(child.UID);

                        //移動先で作る
                        dstScreens.Children.Add(child.UID, child);

                        if (!updates.Contains(child.Parent)) {
                            updates.Add(child.Parent as RGPScreens);
                        }

                        if (toOtherFolder) {
                            (child as RGPScreen).ApplyRelation(null);
                        }
                    }

                    foreach (RGPScreens screens in updates) {
                        this.UpdateScreenNodes(screens);
                        screens.AlignmentScreens();
                    }

                    return;
                });
                this.NodeMoved?.Invoke(this, movedNodes.Select(n => n.UID).ToArray());
            }
        }

        /// <summary>
        /// Shared by the screen and device menus; the node is the one under the opened menu.
        /// </summary>
        private void propertyToolStripMenuItem_Click(object sender, EventArgs e) {
            ProjectExplorerTreeNode node = this.GetNodeFromMenuItem(sender as ToolStripMenuItem);
            this.OpenPropertyDialog(node);
        }
    }
}
