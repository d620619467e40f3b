namespace belnofen.rgp30.RGPObject
{
    partial class FPictureTable
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FPictureTable));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblDscription = new System.Windows.Forms.Label();
            this.tbarMain = new System.Windows.Forms.ToolStrip();
            this.tbtnImport = new System.Windows.Forms.ToolStripButton();
            this.tbtnExport = new System.Windows.Forms.ToolStripButton();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.dlgFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this.lvMain = new belnofen.rgp30.RGPObject.UI.ListViewEx();
            this.cPicture = new System.Windows.Forms.ColumnHeader();
            this.cID = new System.Windows.Forms.ColumnHeader();
            this.cNumber = new System.Windows.Forms.ColumnHeader();
            this.cComment = new System.Windows.Forms.ColumnHeader();
            this.tbarMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblDscription
            // 
            this.lblDscription.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblDscription, "lblDscription");
            this.lblDscription.Name = "lblDscription";
            // 
            // tbarMain
            // 
            this.tbarMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtnImport,
            this.tbtnExport});
            resources.ApplyResources(this.tbarMain, "tbarMain");
            this.tbarMain.Name = "tbarMain";
            // 
            // tbtnImport
            // 
            resources.ApplyResources(this.tbtnImport, "tbtnImport");
            this.tbtnImport.Name = "tbtnImport";
            this.tbtnImport.Click += new System.EventHandler(this.tbtnImport_Click);
            // 
            // tbtnExport
            // 
            resources.ApplyResources(this.tbtnExport, "tbtnExport");
            this.tbtnExport.Name = "tbtnExport";
            this.tbtnExport.Click += new System.EventHandler(this.tbtnExport_Click);
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "mask.png");
            // 
            // dlgFolder
            // 
            this.dlgFolder.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // lvMain
            // 
            this.lvMain.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cPicture,
            this.cID,
            this.cNumber,
            this.cComment});
            resources.ApplyResources(this.lvMain, "lvMain");
            this.lvMain.FullRowSelect = true;
            this.lvMain.GridLines = true;
            this.lvMain.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvMain.Items")))});
            this.lvMain.Name = "lvMain";
            this.lvMain.SmallImageList = this.imgList;
            this.lvMain.UseCompatibleStateImageBehavior = false;
            this.lvMain.View = System.Windows.Forms.View.Details;
            this.lvMain.DoubleClick += new System.EventHandler(this.lvMain_DoubleClick);
            this.lvMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvMain_KeyDown);
            // 
            // cPicture
            // 
            resources.ApplyResources(this.cPicture, "cPicture");
            // 
            // cID
            // 
            resources.ApplyResources(this.cID, "cID");
            // 
            // cNumber
            // 
            resources.ApplyResources(this.cNumber, "cNumber");
            // 
            // cComment
            // 
            resources.ApplyResources(this.cComment, "cComment");
            // 
            // FPictureTable
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lvMain);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblDscription);
            this.Controls.Add(this.tbarMain);
            this.Name = "FPictureTable";
            this.tbarMain.ResumeLayout(false);
            this.tbarMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblDscription;
        private System.Windows.Forms.ToolStrip tbarMain;
        private System.Windows.Forms.ToolStripButton tbtnImport;
        private System.Windows.Forms.ToolStripButton tbtnExport;
        private belnofen.rgp30.RGPObject.UI.ListViewEx lvMain;
        private System.Windows.Forms.ColumnHeader cNumber;
        private System.Windows.Forms.ColumnHeader cComment;
        private System.Windows.Forms.ImageList imgList;
        private System.Windows.Forms.ColumnHeader cPicture;
        private System.Windows.Forms.ColumnHeader cID;
        private System.Windows.Forms.FolderBrowserDialog dlgFolder;
        private System.Windows.Forms.OpenFileDialog dlgOpen;
        private System.Windows.Forms.SaveFileDialog dlgSave;
    }
}
