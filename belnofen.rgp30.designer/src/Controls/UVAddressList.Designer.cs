namespace belnofen.rgp30.designer.Controls
{
    partial class UVAddressList
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UVAddressList));
            this.splc = new System.Windows.Forms.SplitContainer();
            this.lvDetail = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.cAddress = new System.Windows.Forms.ColumnHeader();
            this.Col3 = new System.Windows.Forms.ColumnHeader();
            this.toolAL = new System.Windows.Forms.ToolStrip();
            this.tbtnRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tcmbFolder = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tcmbDevice = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.tcmbType = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tbtnSearch = new System.Windows.Forms.ToolStripSplitButton();
            this.tbtnBitSrch = new System.Windows.Forms.ToolStripMenuItem();
            this.tbtnW8Srch = new System.Windows.Forms.ToolStripMenuItem();
            this.tbtnW16Srch = new System.Windows.Forms.ToolStripMenuItem();
            this.tbtnW32Srch = new System.Windows.Forms.ToolStripMenuItem();
            this.tbtnFloatSrch = new System.Windows.Forms.ToolStripMenuItem();
            this.lvAddress = new belnofen.rgp30.designer.Views.AddressListView();
            ((System.ComponentModel.ISupportInitialize)(this.splc)).BeginInit();
            this.splc.Panel1.SuspendLayout();
            this.splc.Panel2.SuspendLayout();
            this.splc.SuspendLayout();
            this.toolAL.SuspendLayout();
            this.SuspendLayout();
            // 
            // splc
            // 
            resources.ApplyResources(this.splc, "splc");
            this.splc.Name = "splc";
            // 
            // splc.Panel1
            // 
            this.splc.Panel1.Controls.Add(this.lvAddress);
            // 
            // splc.Panel2
            // 
            this.splc.Panel2.Controls.Add(this.lvDetail);
            // 
            // lvDetail
            // 
            this.lvDetail.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.cAddress,
            this.Col3});
            resources.ApplyResources(this.lvDetail, "lvDetail");
            this.lvDetail.FullRowSelect = true;
            this.lvDetail.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            // Made here, not read from the resources: Mono's deserialized ListViewGroup has no item
            // list, and adding it throws.
            new System.Windows.Forms.ListViewGroup("gScreen", "Screen"),
            new System.Windows.Forms.ListViewGroup("gSymbol", "Symbol"),
            new System.Windows.Forms.ListViewGroup("gFolder", "Folder"),
            new System.Windows.Forms.ListViewGroup("gProject", "Project"),
            new System.Windows.Forms.ListViewGroup("gParts", "Parts")});
            this.lvDetail.Name = "lvDetail";
            this.lvDetail.UseCompatibleStateImageBehavior = false;
            this.lvDetail.View = System.Windows.Forms.View.Details;
            this.lvDetail.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvDetail_MouseDoubleClick);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // cAddress
            // 
            resources.ApplyResources(this.cAddress, "cAddress");
            // 
            // Col3
            // 
            resources.ApplyResources(this.Col3, "Col3");
            // 
            // toolAL
            // 
            this.toolAL.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtnRefresh,
            this.toolStripSeparator1,
            this.toolStripLabel1,
            this.tcmbFolder,
            this.toolStripSeparator2,
            this.toolStripLabel2,
            this.tcmbDevice,
            this.toolStripSeparator3,
            this.toolStripLabel3,
            this.tcmbType,
            this.toolStripSeparator4,
            this.tbtnSearch});
            resources.ApplyResources(this.toolAL, "toolAL");
            this.toolAL.Name = "toolAL";
            // 
            // tbtnRefresh
            // 
            resources.ApplyResources(this.tbtnRefresh, "tbtnRefresh");
            this.tbtnRefresh.Name = "tbtnRefresh";
            this.tbtnRefresh.Click += new System.EventHandler(this.tbtnRefresh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // tcmbFolder
            // 
            this.tcmbFolder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tcmbFolder.Items.AddRange(new object[] {
            resources.GetString("tcmbFolder.Items"),
            resources.GetString("tcmbFolder.Items1"),
            resources.GetString("tcmbFolder.Items2"),
            resources.GetString("tcmbFolder.Items3"),
            resources.GetString("tcmbFolder.Items4"),
            resources.GetString("tcmbFolder.Items5"),
            resources.GetString("tcmbFolder.Items6"),
            resources.GetString("tcmbFolder.Items7")});
            this.tcmbFolder.Name = "tcmbFolder";
            resources.ApplyResources(this.tcmbFolder, "tcmbFolder");
            this.tcmbFolder.SelectedIndexChanged += new System.EventHandler(this.tcmbFolder_SelectedIndexChanged);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            // 
            // tcmbDevice
            // 
            this.tcmbDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tcmbDevice.Name = "tcmbDevice";
            resources.ApplyResources(this.tcmbDevice, "tcmbDevice");
            this.tcmbDevice.SelectedIndexChanged += new System.EventHandler(this.tcmbDevice_SelectedIndexChanged);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            resources.ApplyResources(this.toolStripLabel3, "toolStripLabel3");
            // 
            // tcmbType
            // 
            this.tcmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tcmbType.Name = "tcmbType";
            resources.ApplyResources(this.tcmbType, "tcmbType");
            this.tcmbType.SelectedIndexChanged += new System.EventHandler(this.tcmbType_SelectedIndexChanged);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // tbtnSearch
            // 
            this.tbtnSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tbtnSearch.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtnBitSrch,
            this.tbtnW8Srch,
            this.tbtnW16Srch,
            this.tbtnW32Srch,
            this.tbtnFloatSrch});
            resources.ApplyResources(this.tbtnSearch, "tbtnSearch");
            this.tbtnSearch.Name = "tbtnSearch";
            this.tbtnSearch.ButtonClick += new System.EventHandler(this.tbtnSearch_ButtonClick);
            // 
            // tbtnBitSrch
            // 
            this.tbtnBitSrch.Name = "tbtnBitSrch";
            resources.ApplyResources(this.tbtnBitSrch, "tbtnBitSrch");
            this.tbtnBitSrch.Click += new System.EventHandler(this.tbtnSrch_Click);
            // 
            // tbtnW8Srch
            // 
            this.tbtnW8Srch.Name = "tbtnW8Srch";
            resources.ApplyResources(this.tbtnW8Srch, "tbtnW8Srch");
            this.tbtnW8Srch.Click += new System.EventHandler(this.tbtnSrch_Click);
            // 
            // tbtnW16Srch
            // 
            this.tbtnW16Srch.Name = "tbtnW16Srch";
            resources.ApplyResources(this.tbtnW16Srch, "tbtnW16Srch");
            this.tbtnW16Srch.Click += new System.EventHandler(this.tbtnSrch_Click);
            // 
            // tbtnW32Srch
            // 
            this.tbtnW32Srch.Name = "tbtnW32Srch";
            resources.ApplyResources(this.tbtnW32Srch, "tbtnW32Srch");
            this.tbtnW32Srch.Click += new System.EventHandler(this.tbtnSrch_Click);
            // 
            // tbtnFloatSrch
            // 
            this.tbtnFloatSrch.Name = "tbtnFloatSrch";
            resources.ApplyResources(this.tbtnFloatSrch, "tbtnFloatSrch");
            this.tbtnFloatSrch.Click += new System.EventHandler(this.tbtnSrch_Click);
            // 
            // lvAddress
            // 
            resources.ApplyResources(this.lvAddress, "lvAddress");
            this.lvAddress.GridLines = true;
            this.lvAddress.HideSelection = false;
            this.lvAddress.MultiSelect = false;
            this.lvAddress.Name = "lvAddress";
            this.lvAddress.UseCompatibleStateImageBehavior = false;
            this.lvAddress.View = System.Windows.Forms.View.Details;
            this.lvAddress.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.lvAddress_RetrieveVirtualItem);
            this.lvAddress.SelectedIndexChanged += new System.EventHandler(this.lvAddress_SelectedIndexChanged);
            this.lvAddress.Click += new System.EventHandler(this.lvAddress_Click);
            this.lvAddress.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvAddress_MouseDoubleClick);
            // 
            // UVAddressList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splc);
            this.Controls.Add(this.toolAL);
            this.Name = "UVAddressList";
            this.Load += new System.EventHandler(this.UVAddressList_Load);
            this.splc.Panel1.ResumeLayout(false);
            this.splc.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splc)).EndInit();
            this.splc.ResumeLayout(false);
            this.toolAL.ResumeLayout(false);
            this.toolAL.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.SplitContainer splc;
        private belnofen.rgp30.designer.Views.AddressListView lvAddress;
        private System.Windows.Forms.ListView lvDetail;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader cAddress;
        private System.Windows.Forms.ColumnHeader Col3;
        private System.Windows.Forms.ToolStrip toolAL;
        private System.Windows.Forms.ToolStripButton tbtnRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox tcmbFolder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripComboBox tcmbDevice;
        private System.Windows.Forms.ToolStripComboBox tcmbType;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSplitButton tbtnSearch;
        private System.Windows.Forms.ToolStripMenuItem tbtnBitSrch;
        private System.Windows.Forms.ToolStripMenuItem tbtnW8Srch;
        private System.Windows.Forms.ToolStripMenuItem tbtnW16Srch;
        private System.Windows.Forms.ToolStripMenuItem tbtnW32Srch;
        private System.Windows.Forms.ToolStripMenuItem tbtnFloatSrch;
    }
}
