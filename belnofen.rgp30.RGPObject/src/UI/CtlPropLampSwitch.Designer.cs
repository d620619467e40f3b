namespace belnofen.rgp30.RGPObject.UI
{
    partial class CtlPropLampSwitch
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlPropLampSwitch));
            this.tabProp = new TabControlEx();
            this.tabpCommon = new System.Windows.Forms.TabPage();
            this.chkPicText = new System.Windows.Forms.CheckBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkSwitch = new System.Windows.Forms.CheckBox();
            this.chkLamp = new System.Windows.Forms.CheckBox();
            this.tabpLamp = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.pnlMonitorAddress = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.pnlDisp = new System.Windows.Forms.Panel();
            this.cmbStateCondition = new System.Windows.Forms.ComboBox();
            this.lblStateCondition = new System.Windows.Forms.Label();
            this.cmbBitNumber = new System.Windows.Forms.ComboBox();
            this.lblBitNumber = new System.Windows.Forms.Label();
            this.cmbMonitorType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabpSwitch = new System.Windows.Forms.TabPage();
            this.chkBeep = new System.Windows.Forms.CheckBox();
            this.lblBeep = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btnEditAction = new System.Windows.Forms.Button();
            this.lvAction = new System.Windows.Forms.ListView();
            this.cNo = new System.Windows.Forms.ColumnHeader();
            this.cName = new System.Windows.Forms.ColumnHeader();
            this.pnlSwitchDisp = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.chkEnableInterlock = new System.Windows.Forms.CheckBox();
            this.gIL = new System.Windows.Forms.GroupBox();
            this.pnlInterlockAddr = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbILCondition = new System.Windows.Forms.ComboBox();
            this.iudOnDelay = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.iudOffDelay = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.tabProp.SuspendLayout();
            this.tabpCommon.SuspendLayout();
            this.tabpLamp.SuspendLayout();
            this.tabpSwitch.SuspendLayout();
            this.gIL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iudOnDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iudOffDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // tabProp
            // 
            this.tabProp.Controls.Add(this.tabpCommon);
            this.tabProp.Controls.Add(this.tabpLamp);
            this.tabProp.Controls.Add(this.tabpSwitch);
            resources.ApplyResources(this.tabProp, "tabProp");
            this.tabProp.Name = "tabProp";
            this.tabProp.SelectedIndex = 0;
            // 
            // tabpCommon
            // 
            this.tabpCommon.Controls.Add(this.chkPicText);
            this.tabpCommon.Controls.Add(this.txtName);
            this.tabpCommon.Controls.Add(this.label1);
            this.tabpCommon.Controls.Add(this.chkSwitch);
            this.tabpCommon.Controls.Add(this.chkLamp);
            resources.ApplyResources(this.tabpCommon, "tabpCommon");
            this.tabpCommon.Name = "tabpCommon";
            this.tabpCommon.UseVisualStyleBackColor = true;
            // 
            // chkPicText
            // 
            resources.ApplyResources(this.chkPicText, "chkPicText");
            this.chkPicText.Name = "chkPicText";
            this.chkPicText.UseVisualStyleBackColor = true;
            this.chkPicText.CheckedChanged += new System.EventHandler(this.chkPicText_CheckedChanged);
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            this.txtName.Leave += new System.EventHandler(this.txtName_Leave);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkSwitch
            // 
            resources.ApplyResources(this.chkSwitch, "chkSwitch");
            this.chkSwitch.Name = "chkSwitch";
            this.chkSwitch.UseVisualStyleBackColor = true;
            this.chkSwitch.CheckedChanged += new System.EventHandler(this.chkSwitch_CheckedChanged);
            // 
            // chkLamp
            // 
            resources.ApplyResources(this.chkLamp, "chkLamp");
            this.chkLamp.Name = "chkLamp";
            this.chkLamp.UseVisualStyleBackColor = true;
            this.chkLamp.CheckedChanged += new System.EventHandler(this.chkLamp_CheckedChanged);
            // 
            // tabpLamp
            // 
            this.tabpLamp.Controls.Add(this.label6);
            this.tabpLamp.Controls.Add(this.pnlMonitorAddress);
            this.tabpLamp.Controls.Add(this.label5);
            this.tabpLamp.Controls.Add(this.pnlDisp);
            this.tabpLamp.Controls.Add(this.cmbStateCondition);
            this.tabpLamp.Controls.Add(this.lblStateCondition);
            this.tabpLamp.Controls.Add(this.cmbBitNumber);
            this.tabpLamp.Controls.Add(this.lblBitNumber);
            this.tabpLamp.Controls.Add(this.cmbMonitorType);
            this.tabpLamp.Controls.Add(this.label2);
            resources.ApplyResources(this.tabpLamp, "tabpLamp");
            this.tabpLamp.Name = "tabpLamp";
            this.tabpLamp.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // pnlMonitorAddress
            // 
            resources.ApplyResources(this.pnlMonitorAddress, "pnlMonitorAddress");
            this.pnlMonitorAddress.BackColor = System.Drawing.Color.Transparent;
            this.pnlMonitorAddress.Name = "pnlMonitorAddress";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // pnlDisp
            // 
            resources.ApplyResources(this.pnlDisp, "pnlDisp");
            this.pnlDisp.Name = "pnlDisp";
            this.pnlDisp.Scroll += new System.Windows.Forms.ScrollEventHandler(this.pnlDisp_Scroll);
            // 
            // cmbStateCondition
            // 
            this.cmbStateCondition.BackColor = System.Drawing.SystemColors.Window;
            this.cmbStateCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStateCondition.FormattingEnabled = true;
            this.cmbStateCondition.Items.AddRange(new object[] {
            resources.GetString("cmbStateCondition.Items"),
            resources.GetString("cmbStateCondition.Items1")});
            resources.ApplyResources(this.cmbStateCondition, "cmbStateCondition");
            this.cmbStateCondition.Name = "cmbStateCondition";
            this.cmbStateCondition.SelectedIndexChanged += new System.EventHandler(this.cmbStateCondition_SelectedIndexChanged);
            // 
            // lblStateCondition
            // 
            resources.ApplyResources(this.lblStateCondition, "lblStateCondition");
            this.lblStateCondition.Name = "lblStateCondition";
            // 
            // cmbBitNumber
            // 
            this.cmbBitNumber.BackColor = System.Drawing.SystemColors.Window;
            this.cmbBitNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBitNumber.FormattingEnabled = true;
            this.cmbBitNumber.Items.AddRange(new object[] {
            resources.GetString("cmbBitNumber.Items"),
            resources.GetString("cmbBitNumber.Items1"),
            resources.GetString("cmbBitNumber.Items2"),
            resources.GetString("cmbBitNumber.Items3")});
            resources.ApplyResources(this.cmbBitNumber, "cmbBitNumber");
            this.cmbBitNumber.Name = "cmbBitNumber";
            this.cmbBitNumber.SelectedIndexChanged += new System.EventHandler(this.cmbBitNumber_SelectedIndexChanged);
            // 
            // lblBitNumber
            // 
            resources.ApplyResources(this.lblBitNumber, "lblBitNumber");
            this.lblBitNumber.Name = "lblBitNumber";
            // 
            // cmbMonitorType
            // 
            this.cmbMonitorType.BackColor = System.Drawing.SystemColors.Window;
            this.cmbMonitorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMonitorType.FormattingEnabled = true;
            this.cmbMonitorType.Items.AddRange(new object[] {
            resources.GetString("cmbMonitorType.Items"),
            resources.GetString("cmbMonitorType.Items1")});
            resources.ApplyResources(this.cmbMonitorType, "cmbMonitorType");
            this.cmbMonitorType.Name = "cmbMonitorType";
            this.cmbMonitorType.SelectedIndexChanged += new System.EventHandler(this.cmbMonitorType_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tabpSwitch
            // 
            this.tabpSwitch.Controls.Add(this.chkBeep);
            this.tabpSwitch.Controls.Add(this.lblBeep);
            this.tabpSwitch.Controls.Add(this.label8);
            this.tabpSwitch.Controls.Add(this.btnEditAction);
            this.tabpSwitch.Controls.Add(this.lvAction);
            this.tabpSwitch.Controls.Add(this.pnlSwitchDisp);
            this.tabpSwitch.Controls.Add(this.label9);
            this.tabpSwitch.Controls.Add(this.chkEnableInterlock);
            this.tabpSwitch.Controls.Add(this.gIL);
            this.tabpSwitch.Controls.Add(this.iudOnDelay);
            this.tabpSwitch.Controls.Add(this.label4);
            this.tabpSwitch.Controls.Add(this.iudOffDelay);
            this.tabpSwitch.Controls.Add(this.label3);
            resources.ApplyResources(this.tabpSwitch, "tabpSwitch");
            this.tabpSwitch.Name = "tabpSwitch";
            this.tabpSwitch.UseVisualStyleBackColor = true;
            // 
            // chkBeep
            // 
            resources.ApplyResources(this.chkBeep, "chkBeep");
            this.chkBeep.Name = "chkBeep";
            this.chkBeep.UseVisualStyleBackColor = true;
            this.chkBeep.CheckedChanged += new System.EventHandler(this.chkBeep_CheckedChanged);
            // 
            // lblBeep
            // 
            resources.ApplyResources(this.lblBeep, "lblBeep");
            this.lblBeep.Name = "lblBeep";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // btnEditAction
            // 
            resources.ApplyResources(this.btnEditAction, "btnEditAction");
            this.btnEditAction.Name = "btnEditAction";
            this.btnEditAction.UseVisualStyleBackColor = true;
            this.btnEditAction.Click += new System.EventHandler(this.btnEditAction_Click);
            // 
            // lvAction
            // 
            this.lvAction.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cNo,
            this.cName});
            this.lvAction.FullRowSelect = true;
            resources.ApplyResources(this.lvAction, "lvAction");
            this.lvAction.Name = "lvAction";
            this.lvAction.UseCompatibleStateImageBehavior = false;
            this.lvAction.View = System.Windows.Forms.View.Details;
            this.lvAction.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvAction_MouseDoubleClick);
            // 
            // cNo
            // 
            resources.ApplyResources(this.cNo, "cNo");
            // 
            // cName
            // 
            resources.ApplyResources(this.cName, "cName");
            // 
            // pnlSwitchDisp
            // 
            resources.ApplyResources(this.pnlSwitchDisp, "pnlSwitchDisp");
            this.pnlSwitchDisp.Name = "pnlSwitchDisp";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // chkEnableInterlock
            // 
            resources.ApplyResources(this.chkEnableInterlock, "chkEnableInterlock");
            this.chkEnableInterlock.Name = "chkEnableInterlock";
            this.chkEnableInterlock.UseVisualStyleBackColor = true;
            this.chkEnableInterlock.CheckedChanged += new System.EventHandler(this.chkEnableInterlock_CheckedChanged);
            // 
            // gIL
            // 
            this.gIL.Controls.Add(this.pnlInterlockAddr);
            this.gIL.Controls.Add(this.label7);
            this.gIL.Controls.Add(this.cmbILCondition);
            resources.ApplyResources(this.gIL, "gIL");
            this.gIL.Name = "gIL";
            this.gIL.TabStop = false;
            // 
            // pnlInterlockAddr
            // 
            resources.ApplyResources(this.pnlInterlockAddr, "pnlInterlockAddr");
            this.pnlInterlockAddr.Name = "pnlInterlockAddr";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // cmbILCondition
            // 
            this.cmbILCondition.BackColor = System.Drawing.SystemColors.Window;
            this.cmbILCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbILCondition.FormattingEnabled = true;
            this.cmbILCondition.Items.AddRange(new object[] {
            resources.GetString("cmbILCondition.Items"),
            resources.GetString("cmbILCondition.Items1")});
            resources.ApplyResources(this.cmbILCondition, "cmbILCondition");
            this.cmbILCondition.Name = "cmbILCondition";
            this.cmbILCondition.SelectedIndexChanged += new System.EventHandler(this.cmbILCondition_SelectedIndexChanged);
            // 
            // iudOnDelay
            // 
            this.iudOnDelay.DecimalPlaces = 1;
            this.iudOnDelay.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.iudOnDelay, "iudOnDelay");
            this.iudOnDelay.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.iudOnDelay.Name = "iudOnDelay";
            this.iudOnDelay.ValueChanged += new System.EventHandler(this.iudOnDelay_ValueChanged);
            this.iudOnDelay.Leave += new System.EventHandler(this.iudDelay_Leave);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // iudOffDelay
            // 
            this.iudOffDelay.DecimalPlaces = 1;
            this.iudOffDelay.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.iudOffDelay, "iudOffDelay");
            this.iudOffDelay.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.iudOffDelay.Name = "iudOffDelay";
            this.iudOffDelay.Value = new decimal(new int[] {
            300,
            0,
            0,
            65536});
            this.iudOffDelay.ValueChanged += new System.EventHandler(this.iudOffDelay_ValueChanged);
            this.iudOffDelay.Leave += new System.EventHandler(this.iudDelay_Leave);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // CtlPropLampSwitch
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tabProp);
            this.Name = "CtlPropLampSwitch";
            this.tabProp.ResumeLayout(false);
            this.tabpCommon.ResumeLayout(false);
            this.tabpCommon.PerformLayout();
            this.tabpLamp.ResumeLayout(false);
            this.tabpLamp.PerformLayout();
            this.tabpSwitch.ResumeLayout(false);
            this.tabpSwitch.PerformLayout();
            this.gIL.ResumeLayout(false);
            this.gIL.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iudOnDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iudOffDelay)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private TabControlEx tabProp;
        private System.Windows.Forms.TabPage tabpCommon;
        private System.Windows.Forms.TabPage tabpLamp;
        private System.Windows.Forms.TabPage tabpSwitch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkSwitch;
        private System.Windows.Forms.CheckBox chkLamp;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.ComboBox cmbMonitorType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbBitNumber;
        private System.Windows.Forms.Label lblBitNumber;
        private System.Windows.Forms.ComboBox cmbStateCondition;
        private System.Windows.Forms.Label lblStateCondition;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel pnlDisp;
        private System.Windows.Forms.Panel pnlMonitorAddress;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkEnableInterlock;
        private System.Windows.Forms.Panel pnlInterlockAddr;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox gIL;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbILCondition;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel pnlSwitchDisp;
        private System.Windows.Forms.ListView lvAction;
        private System.Windows.Forms.ColumnHeader cNo;
        private System.Windows.Forms.ColumnHeader cName;
        private System.Windows.Forms.Button btnEditAction;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown iudOnDelay;
        private System.Windows.Forms.NumericUpDown iudOffDelay;
        private System.Windows.Forms.CheckBox chkPicText;
        private System.Windows.Forms.CheckBox chkBeep;
        private System.Windows.Forms.Label lblBeep;
    }
}
