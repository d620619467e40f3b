namespace belnofen.rgp30.designer.Controls
{
	partial class UVScreenEditor
	{
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.vScrollBar = new System.Windows.Forms.VScrollBar();
			this.panel4HScrollBar = new System.Windows.Forms.Panel();
			this.hScrollBar = new System.Windows.Forms.HScrollBar();
			this.contextMenuStripEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.undoUToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.redoBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.cutTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pastePToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.selectAllLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.groupGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.groupEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.unGroupUToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.orderOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bringToFrontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sendToBackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.alignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.leftsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.centersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.rightsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.topsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.middlesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.bottomsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.fitToGridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.spacingEqualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.makeHorizontalSpacingEqualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.makeVerticalSpacingEqualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.rotateFlipRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.rotateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.flipToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editVerticesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addVertexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteVertexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.panel4HScrollBar.SuspendLayout();
			this.contextMenuStripEdit.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			base.SuspendLayout();
			// 
			// vScrollBar
			// 
			this.vScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
			this.vScrollBar.Name = "vScrollBar";
			this.vScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.scrollBar_Scroll);
			// 
			// panel4HScrollBar
			// 
			this.panel4HScrollBar.Controls.Add(this.hScrollBar);
			this.panel4HScrollBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel4HScrollBar.Height = System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight;
			this.panel4HScrollBar.Name = "panel4HScrollBar";
			// 
			// hScrollBar
			// 
			this.hScrollBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.hScrollBar.Name = "hScrollBar";
			this.hScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.scrollBar_Scroll);
			// 
			// contextMenuStripEdit
			// 
			this.contextMenuStripEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.undoUToolStripMenuItem,
			this.redoBToolStripMenuItem,
			this.toolStripSeparator3,
			this.cutTToolStripMenuItem,
			this.copyCToolStripMenuItem,
			this.pastePToolStripMenuItem,
			this.deleteDToolStripMenuItem,
			this.toolStripSeparator6,
			this.selectAllLToolStripMenuItem,
			this.toolStripSeparator7,
			this.groupGToolStripMenuItem,
			this.orderOToolStripMenuItem,
			this.alignToolStripMenuItem,
			this.spacingEqualToolStripMenuItem,
			this.rotateFlipRToolStripMenuItem,
			this.editVerticesToolStripMenuItem});
			this.contextMenuStripEdit.Name = "contextMenuStripEdit";
			this.contextMenuStripEdit.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripEdit_Opening);
			// 
			// undoUToolStripMenuItem
			// 
			this.undoUToolStripMenuItem.Name = "undoUToolStripMenuItem";
			this.undoUToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Z";
			this.undoUToolStripMenuItem.Text = "元に戻す(&U)";
			this.undoUToolStripMenuItem.Click += new System.EventHandler(this.undoUToolStripMenuItem_Click);
			// 
			// redoBToolStripMenuItem
			// 
			this.redoBToolStripMenuItem.Name = "redoBToolStripMenuItem";
			this.redoBToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Y";
			this.redoBToolStripMenuItem.Text = "やり直し(&R)";
			this.redoBToolStripMenuItem.Click += new System.EventHandler(this.redoBToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			// 
			// cutTToolStripMenuItem
			// 
			this.cutTToolStripMenuItem.Name = "cutTToolStripMenuItem";
			this.cutTToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+X";
			this.cutTToolStripMenuItem.Text = "切り取り(&T)";
			this.cutTToolStripMenuItem.Click += new System.EventHandler(this.cutTToolStripMenuItem_Click);
			// 
			// copyCToolStripMenuItem
			// 
			this.copyCToolStripMenuItem.Name = "copyCToolStripMenuItem";
			this.copyCToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+C";
			this.copyCToolStripMenuItem.Text = "コピー(&C)";
			this.copyCToolStripMenuItem.Click += new System.EventHandler(this.copyCToolStripMenuItem_Click);
			// 
			// pastePToolStripMenuItem
			// 
			this.pastePToolStripMenuItem.Name = "pastePToolStripMenuItem";
			this.pastePToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+V";
			this.pastePToolStripMenuItem.Text = "貼り付け(&P)";
			this.pastePToolStripMenuItem.Click += new System.EventHandler(this.pastePToolStripMenuItem_Click);
			// 
			// deleteDToolStripMenuItem
			// 
			this.deleteDToolStripMenuItem.Name = "deleteDToolStripMenuItem";
			this.deleteDToolStripMenuItem.ShortcutKeyDisplayString = "Del";
			this.deleteDToolStripMenuItem.Text = "削除(&D)";
			this.deleteDToolStripMenuItem.Click += new System.EventHandler(this.deleteDToolStripMenuItem_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			// 
			// selectAllLToolStripMenuItem
			// 
			this.selectAllLToolStripMenuItem.Name = "selectAllLToolStripMenuItem";
			this.selectAllLToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+A";
			this.selectAllLToolStripMenuItem.Text = "すべて選択(&L)";
			this.selectAllLToolStripMenuItem.Click += new System.EventHandler(this.selectAllLToolStripMenuItem_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			// 
			// groupGToolStripMenuItem
			// 
			this.groupGToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.groupEToolStripMenuItem,
			this.unGroupUToolStripMenuItem});
			this.groupGToolStripMenuItem.Name = "groupGToolStripMenuItem";
			this.groupGToolStripMenuItem.Text = "グループ(&G)";
			// 
			// groupEToolStripMenuItem
			// 
			this.groupEToolStripMenuItem.Name = "groupEToolStripMenuItem";
			this.groupEToolStripMenuItem.Text = "グループ化(&E)";
			this.groupEToolStripMenuItem.Click += new System.EventHandler(this.groupEToolStripMenuItem_Click);
			// 
			// unGroupUToolStripMenuItem
			// 
			this.unGroupUToolStripMenuItem.Name = "unGroupUToolStripMenuItem";
			this.unGroupUToolStripMenuItem.Text = "グループ解除(&U)";
			this.unGroupUToolStripMenuItem.Click += new System.EventHandler(this.unGroupUToolStripMenuItem_Click);
			// 
			// orderOToolStripMenuItem
			// 
			this.orderOToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.bringToFrontToolStripMenuItem,
			this.sendToBackToolStripMenuItem});
			this.orderOToolStripMenuItem.Name = "orderOToolStripMenuItem";
			this.orderOToolStripMenuItem.Text = "順序(&O)";
			// 
			// bringToFrontToolStripMenuItem
			// 
			this.bringToFrontToolStripMenuItem.Name = "bringToFrontToolStripMenuItem";
			this.bringToFrontToolStripMenuItem.Text = "最前面へ移動";
			this.bringToFrontToolStripMenuItem.Click += new System.EventHandler(this.bringToFrontToolStripMenuItem_Click);
			// 
			// sendToBackToolStripMenuItem
			// 
			this.sendToBackToolStripMenuItem.Name = "sendToBackToolStripMenuItem";
			this.sendToBackToolStripMenuItem.Text = "最背面へ移動";
			this.sendToBackToolStripMenuItem.Click += new System.EventHandler(this.sendToBackToolStripMenuItem_Click);
			// 
			// alignToolStripMenuItem
			// 
			this.alignToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.leftsToolStripMenuItem,
			this.centersToolStripMenuItem,
			this.rightsToolStripMenuItem,
			this.toolStripSeparator4,
			this.topsToolStripMenuItem,
			this.middlesToolStripMenuItem,
			this.bottomsToolStripMenuItem,
			this.toolStripSeparator10,
			this.fitToGridToolStripMenuItem});
			this.alignToolStripMenuItem.Name = "alignToolStripMenuItem";
			this.alignToolStripMenuItem.Text = "整列";
			// 
			// leftsToolStripMenuItem
			// 
			this.leftsToolStripMenuItem.Name = "leftsToolStripMenuItem";
			this.leftsToolStripMenuItem.Text = "左揃え";
			this.leftsToolStripMenuItem.Click += new System.EventHandler(this.alignToolStripMenuItem_Click);
			// 
			// centersToolStripMenuItem
			// 
			this.centersToolStripMenuItem.Name = "centersToolStripMenuItem";
			this.centersToolStripMenuItem.Text = "左右中央揃え";
			this.centersToolStripMenuItem.Click += new System.EventHandler(this.alignToolStripMenuItem_Click);
			// 
			// rightsToolStripMenuItem
			// 
			this.rightsToolStripMenuItem.Name = "rightsToolStripMenuItem";
			this.rightsToolStripMenuItem.Text = "右揃え";
			this.rightsToolStripMenuItem.Click += new System.EventHandler(this.alignToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			// 
			// topsToolStripMenuItem
			// 
			this.topsToolStripMenuItem.Name = "topsToolStripMenuItem";
			this.topsToolStripMenuItem.Text = "上揃え";
			this.topsToolStripMenuItem.Click += new System.EventHandler(this.alignToolStripMenuItem_Click);
			// 
			// middlesToolStripMenuItem
			// 
			this.middlesToolStripMenuItem.Name = "middlesToolStripMenuItem";
			this.middlesToolStripMenuItem.Text = "上下中央揃え";
			this.middlesToolStripMenuItem.Click += new System.EventHandler(this.alignToolStripMenuItem_Click);
			// 
			// bottomsToolStripMenuItem
			// 
			this.bottomsToolStripMenuItem.Name = "bottomsToolStripMenuItem";
			this.bottomsToolStripMenuItem.Text = "下揃え";
			this.bottomsToolStripMenuItem.Click += new System.EventHandler(this.alignToolStripMenuItem_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			// 
			// fitToGridToolStripMenuItem
			// 
			this.fitToGridToolStripMenuItem.Name = "fitToGridToolStripMenuItem";
			this.fitToGridToolStripMenuItem.Text = "グリッドに合わせる";
			this.fitToGridToolStripMenuItem.Click += new System.EventHandler(this.alignToolStripMenuItem_Click);
			// 
			// spacingEqualToolStripMenuItem
			// 
			this.spacingEqualToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.makeHorizontalSpacingEqualToolStripMenuItem,
			this.makeVerticalSpacingEqualToolStripMenuItem});
			this.spacingEqualToolStripMenuItem.Name = "spacingEqualToolStripMenuItem";
			this.spacingEqualToolStripMenuItem.Text = "間隔";
			// 
			// makeHorizontalSpacingEqualToolStripMenuItem
			// 
			this.makeHorizontalSpacingEqualToolStripMenuItem.Name = "makeHorizontalSpacingEqualToolStripMenuItem";
			this.makeHorizontalSpacingEqualToolStripMenuItem.Text = "左右の間隔を均等にする";
			this.makeHorizontalSpacingEqualToolStripMenuItem.Click += new System.EventHandler(this.spacingToolStripMenuItem_Click);
			// 
			// makeVerticalSpacingEqualToolStripMenuItem
			// 
			this.makeVerticalSpacingEqualToolStripMenuItem.Name = "makeVerticalSpacingEqualToolStripMenuItem";
			this.makeVerticalSpacingEqualToolStripMenuItem.Text = "上下の間隔を均等にする";
			this.makeVerticalSpacingEqualToolStripMenuItem.Click += new System.EventHandler(this.spacingToolStripMenuItem_Click);
			// 
			// rotateFlipRToolStripMenuItem
			// 
			this.rotateFlipRToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.rotateToolStripMenuItem,
			this.flipToolStripMenuItem});
			this.rotateFlipRToolStripMenuItem.Name = "rotateFlipRToolStripMenuItem";
			this.rotateFlipRToolStripMenuItem.Text = "回転/反転(&R)";
			// Nothing rotates or flips parts, so the menu stays hidden.
			this.rotateFlipRToolStripMenuItem.Visible = false;
			// 
			// rotateToolStripMenuItem
			// 
			this.rotateToolStripMenuItem.Name = "rotateToolStripMenuItem";
			this.rotateToolStripMenuItem.Text = "回転";
			// 
			// flipToolStripMenuItem
			// 
			this.flipToolStripMenuItem.Name = "flipToolStripMenuItem";
			this.flipToolStripMenuItem.Text = "反転";
			// 
			// editVerticesToolStripMenuItem
			// 
			this.editVerticesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.addVertexToolStripMenuItem,
			this.deleteVertexToolStripMenuItem});
			this.editVerticesToolStripMenuItem.Name = "editVerticesToolStripMenuItem";
			this.editVerticesToolStripMenuItem.Text = "頂点の編集";
			// 
			// addVertexToolStripMenuItem
			// 
			this.addVertexToolStripMenuItem.Name = "addVertexToolStripMenuItem";
			this.addVertexToolStripMenuItem.Text = "頂点の追加";
			this.addVertexToolStripMenuItem.Click += new System.EventHandler(this.addVertexToolStripMenuItem_Click);
			// 
			// deleteVertexToolStripMenuItem
			// 
			this.deleteVertexToolStripMenuItem.Name = "deleteVertexToolStripMenuItem";
			this.deleteVertexToolStripMenuItem.Text = "頂点の削除";
			this.deleteVertexToolStripMenuItem.Click += new System.EventHandler(this.deleteVertexToolStripMenuItem_Click);
			// 
			// pictureBox
			// 
			this.pictureBox.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.pictureBox.ContextMenuStrip = this.contextMenuStripEdit;
			this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.TabStop = false;
			this.pictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Paint);
			this.pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseDown);
			this.pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseMove);
			this.pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseUp);
			this.pictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseClick);
			this.pictureBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseDoubleClick);
			this.pictureBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.pictureBox_DragEnter);
			this.pictureBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.pictureBox_DragDrop);
			// 
			// UVScreenEditor
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.pictureBox);
			this.Controls.Add(this.vScrollBar);
			this.Controls.Add(this.panel4HScrollBar);
			this.DoubleBuffered = true;
			this.Name = "UVScreenEditor";
			this.Size = new System.Drawing.Size(640, 480);
			this.Load += new System.EventHandler(this.UVScreenEditor_Load);
			this.Resize += new System.EventHandler(this.UVScreenEditor_Resize);
			this.panel4HScrollBar.ResumeLayout(false);
			this.contextMenuStripEdit.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			base.ResumeLayout(false);
		}

		#endregion
	}
}
