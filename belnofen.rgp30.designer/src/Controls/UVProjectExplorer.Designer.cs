namespace belnofen.rgp30.designer.Controls
{
    partial class UVProjectExplorer
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、それ以外の場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UVProjectExplorer));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStripScreens = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemAddScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripScreen = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemDeleteScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.screenPropertyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripDevice = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.devicePropertyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.treeView = new belnofen.rgp30.designer.Controls.ProjectExplorerTreeView();
            this.contextMenuStripScreens.SuspendLayout();
            this.contextMenuStripScreen.SuspendLayout();
            this.contextMenuStripDevice.SuspendLayout();
            this.SuspendLayout();
            //
            // imageList
            //
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // The images and their names are set in the constructor; under Mono the stream holds none to name.
            //
            // contextMenuStripScreens
            //
            this.contextMenuStripScreens.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAddScreen,
            this.pasteToolStripMenuItem});
            this.contextMenuStripScreens.Name = "contextMenuStripScreens";
            resources.ApplyResources(this.contextMenuStripScreens, "contextMenuStripScreens");
            //
            // toolStripMenuItemAddScreen
            //
            this.toolStripMenuItemAddScreen.Name = "toolStripMenuItemAddScreen";
            resources.ApplyResources(this.toolStripMenuItemAddScreen, "toolStripMenuItemAddScreen");
            this.toolStripMenuItemAddScreen.Click += new System.EventHandler(this.addScreenToolStripMenuItem_Click);
            //
            // pasteToolStripMenuItem
            //
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            //
            // contextMenuStripScreen
            //
            this.contextMenuStripScreen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDeleteScreen,
            this.copyToolStripMenuItem,
            this.screenPropertyToolStripMenuItem});
            this.contextMenuStripScreen.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStripScreen, "contextMenuStripScreen");
            //
            // toolStripMenuItemDeleteScreen
            //
            this.toolStripMenuItemDeleteScreen.Name = "toolStripMenuItemDeleteScreen";
            resources.ApplyResources(this.toolStripMenuItemDeleteScreen, "toolStripMenuItemDeleteScreen");
            this.toolStripMenuItemDeleteScreen.Click += new System.EventHandler(this.deleteScreenToolStripMenuItem_Click);
            //
            // copyToolStripMenuItem
            //
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            //
            // screenPropertyToolStripMenuItem
            //
            this.screenPropertyToolStripMenuItem.Name = "screenPropertyToolStripMenuItem";
            resources.ApplyResources(this.screenPropertyToolStripMenuItem, "screenPropertyToolStripMenuItem");
            this.screenPropertyToolStripMenuItem.Click += new System.EventHandler(this.propertyToolStripMenuItem_Click);
            //
            // contextMenuStripDevice
            //
            this.contextMenuStripDevice.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.devicePropertyToolStripMenuItem});
            this.contextMenuStripDevice.Name = "contextMenuStripDevice";
            resources.ApplyResources(this.contextMenuStripDevice, "contextMenuStripDevice");
            //
            // devicePropertyToolStripMenuItem
            //
            this.devicePropertyToolStripMenuItem.Name = "devicePropertyToolStripMenuItem";
            resources.ApplyResources(this.devicePropertyToolStripMenuItem, "devicePropertyToolStripMenuItem");
            this.devicePropertyToolStripMenuItem.Click += new System.EventHandler(this.propertyToolStripMenuItem_Click);
            //
            // treeView
            //
            this.treeView.AllowDrop = true;
            resources.ApplyResources(this.treeView, "treeView");
            this.treeView.FullRowSelect = true;
            this.treeView.ImageList = this.imageList;
            this.treeView.MultiSelect = true;
            this.treeView.Name = "treeView";
            this.treeView.ShowLines = false;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseDoubleClick);
            this.treeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView_DragDrop);
            this.treeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDown);
            //
            // UVProjectExplorer
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView);
            this.DoubleBuffered = true;
            this.Name = "UVProjectExplorer";
            this.contextMenuStripScreens.ResumeLayout(false);
            this.contextMenuStripScreen.ResumeLayout(false);
            this.contextMenuStripDevice.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripScreens;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddScreen;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripScreen;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDeleteScreen;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem screenPropertyToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDevice;
        private System.Windows.Forms.ToolStripMenuItem devicePropertyToolStripMenuItem;
        public ProjectExplorerTreeView treeView;
    }
}
