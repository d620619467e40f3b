namespace belnofen.rgp30.RGPAddinParts.SimpleGauge
{
    partial class DProperty
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DProperty));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.dlgColor = new System.Windows.Forms.ColorDialog();
            this.btnApply = new System.Windows.Forms.Button();
            this.tabProp = new belnofen.rgp30.RGPObject.UI.TabControlEx();
            this.tabpCommon = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.nudLL = new System.Windows.Forms.NumericUpDown();
            this.nudL = new System.Windows.Forms.NumericUpDown();
            this.nudH = new System.Windows.Forms.NumericUpDown();
            this.nudHH = new System.Windows.Forms.NumericUpDown();
            this.nudMin = new System.Windows.Forms.NumericUpDown();
            this.nudMax = new System.Windows.Forms.NumericUpDown();
            this.chkLL = new System.Windows.Forms.CheckBox();
            this.chkL = new System.Windows.Forms.CheckBox();
            this.chkH = new System.Windows.Forms.CheckBox();
            this.chkHH = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnAddrMon = new belnofen.rgp30.RGPObject.UI.DevAddrButton();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbDataType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.cmbGaugeType = new belnofen.rgp30.RGPAddinParts.SimpleGauge.ComboBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.picPreview = new System.Windows.Forms.PictureBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.nudDelta = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbIndicatorType = new System.Windows.Forms.ComboBox();
            this.nudSttA = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.btnIndColor = new belnofen.rgp30.RGPObject.UI.ColorButton();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkShowScale = new System.Windows.Forms.CheckBox();
            this.cmbScInterval = new System.Windows.Forms.ComboBox();
            this.btnScLineCol = new belnofen.rgp30.RGPObject.UI.ColorButton();
            this.btnLLHHCol = new belnofen.rgp30.RGPObject.UI.ColorButton();
            this.btnLHCol = new belnofen.rgp30.RGPObject.UI.ColorButton();
            this.label8 = new System.Windows.Forms.Label();
            this.tabProp.SuspendLayout();
            this.tabpCommon.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMax)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDelta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSttA)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // dlgColor
            // 
            this.dlgColor.AnyColor = true;
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tabProp
            // 
            this.tabProp.Controls.Add(this.tabpCommon);
            this.tabProp.Controls.Add(this.tabPage1);
            resources.ApplyResources(this.tabProp, "tabProp");
            this.tabProp.Name = "tabProp";
            this.tabProp.SelectedIndex = 0;
            this.tabProp.SelectedIndexChanged += new System.EventHandler(this.tabProp_SelectedIndexChanged);
            // 
            // tabpCommon
            // 
            this.tabpCommon.Controls.Add(this.groupBox5);
            this.tabpCommon.Controls.Add(this.groupBox4);
            resources.ApplyResources(this.tabpCommon, "tabpCommon");
            this.tabpCommon.Name = "tabpCommon";
            this.tabpCommon.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.nudLL);
            this.groupBox5.Controls.Add(this.nudL);
            this.groupBox5.Controls.Add(this.nudH);
            this.groupBox5.Controls.Add(this.nudHH);
            this.groupBox5.Controls.Add(this.nudMin);
            this.groupBox5.Controls.Add(this.nudMax);
            this.groupBox5.Controls.Add(this.chkLL);
            this.groupBox5.Controls.Add(this.chkL);
            this.groupBox5.Controls.Add(this.chkH);
            this.groupBox5.Controls.Add(this.chkHH);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.btnAddrMon);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.cmbDataType);
            this.groupBox5.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // nudLL
            // 
            this.nudLL.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.nudLL, "nudLL");
            this.nudLL.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudLL.Name = "nudLL";
            this.nudLL.Value = new decimal(new int[] {
            88,
            0,
            0,
            0});
            this.nudLL.ValueChanged += new System.EventHandler(this.nudlimit_ValueChanged);
            // 
            // nudL
            // 
            this.nudL.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.nudL, "nudL");
            this.nudL.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudL.Name = "nudL";
            this.nudL.Value = new decimal(new int[] {
            88,
            0,
            0,
            0});
            this.nudL.ValueChanged += new System.EventHandler(this.nudlimit_ValueChanged);
            // 
            // nudH
            // 
            this.nudH.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.nudH, "nudH");
            this.nudH.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudH.Name = "nudH";
            this.nudH.Value = new decimal(new int[] {
            88,
            0,
            0,
            0});
            this.nudH.ValueChanged += new System.EventHandler(this.nudlimit_ValueChanged);
            // 
            // nudHH
            // 
            this.nudHH.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.nudHH, "nudHH");
            this.nudHH.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudHH.Name = "nudHH";
            this.nudHH.Value = new decimal(new int[] {
            88,
            0,
            0,
            0});
            this.nudHH.ValueChanged += new System.EventHandler(this.nudlimit_ValueChanged);
            // 
            // nudMin
            // 
            resources.ApplyResources(this.nudMin, "nudMin");
            this.nudMin.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudMin.Name = "nudMin";
            this.nudMin.Value = new decimal(new int[] {
            88,
            0,
            0,
            0});
            this.nudMin.ValueChanged += new System.EventHandler(this.nudlimit_ValueChanged);
            // 
            // nudMax
            // 
            resources.ApplyResources(this.nudMax, "nudMax");
            this.nudMax.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudMax.Name = "nudMax";
            this.nudMax.Value = new decimal(new int[] {
            88,
            0,
            0,
            0});
            this.nudMax.ValueChanged += new System.EventHandler(this.nudlimit_ValueChanged);
            // 
            // chkLL
            // 
            resources.ApplyResources(this.chkLL, "chkLL");
            this.chkLL.Name = "chkLL";
            this.chkLL.UseVisualStyleBackColor = true;
            this.chkLL.CheckedChanged += new System.EventHandler(this.chkEnanleHL_CheckedChanged);
            // 
            // chkL
            // 
            resources.ApplyResources(this.chkL, "chkL");
            this.chkL.Name = "chkL";
            this.chkL.UseVisualStyleBackColor = true;
            this.chkL.CheckedChanged += new System.EventHandler(this.chkEnanleHL_CheckedChanged);
            // 
            // chkH
            // 
            resources.ApplyResources(this.chkH, "chkH");
            this.chkH.Name = "chkH";
            this.chkH.UseVisualStyleBackColor = true;
            this.chkH.CheckedChanged += new System.EventHandler(this.chkEnanleHL_CheckedChanged);
            // 
            // chkHH
            // 
            resources.ApplyResources(this.chkHH, "chkHH");
            this.chkHH.Name = "chkHH";
            this.chkHH.UseVisualStyleBackColor = true;
            this.chkHH.CheckedChanged += new System.EventHandler(this.chkEnanleHL_CheckedChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // btnAddrMon
            // 
            this.btnAddrMon.Address = null;
            this.btnAddrMon.ExtStr = "";
            resources.ApplyResources(this.btnAddrMon, "btnAddrMon");
            this.btnAddrMon.Name = "btnAddrMon";
            this.btnAddrMon.UseVisualStyleBackColor = true;
            this.btnAddrMon.Click += new System.EventHandler(this.btnAddrMon_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // cmbDataType
            // 
            this.cmbDataType.BackColor = System.Drawing.SystemColors.Window;
            this.cmbDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataType.FormattingEnabled = true;
            this.cmbDataType.Items.AddRange(new object[] {
            resources.GetString("cmbDataType.Items"),
            resources.GetString("cmbDataType.Items1"),
            resources.GetString("cmbDataType.Items2"),
            resources.GetString("cmbDataType.Items3"),
            resources.GetString("cmbDataType.Items4"),
            resources.GetString("cmbDataType.Items5"),
            resources.GetString("cmbDataType.Items6")});
            resources.ApplyResources(this.cmbDataType, "cmbDataType");
            this.cmbDataType.Name = "cmbDataType";
            this.cmbDataType.SelectedIndexChanged += new System.EventHandler(this.cmbDataType_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtName);
            this.groupBox4.Controls.Add(this.cmbGaugeType);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.label12);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // cmbGaugeType
            // 
            this.cmbGaugeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGaugeType.FormattingEnabled = true;
            resources.ApplyResources(this.cmbGaugeType, "cmbGaugeType");
            this.cmbGaugeType.Name = "cmbGaugeType";
            this.cmbGaugeType.OnSelectedChanged += new belnofen.rgp30.RGPAddinParts.SimpleGauge.SelectedChangedDelegate(this.cmbGaugeType_OnSelectedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox6);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.picPreview);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // picPreview
            // 
            this.picPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.picPreview, "picPreview");
            this.picPreview.Name = "picPreview";
            this.picPreview.TabStop = false;
            this.picPreview.DoubleClick += new System.EventHandler(this.picPreview_DoubleClick);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.nudDelta);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.cmbIndicatorType);
            this.groupBox3.Controls.Add(this.nudSttA);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.btnIndColor);
            this.groupBox3.Controls.Add(this.label9);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // nudDelta
            // 
            resources.ApplyResources(this.nudDelta, "nudDelta");
            this.nudDelta.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.nudDelta.Minimum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.nudDelta.Name = "nudDelta";
            this.nudDelta.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.nudDelta.ValueChanged += new System.EventHandler(this.nudAngle_ValueChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cmbIndicatorType
            // 
            this.cmbIndicatorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIndicatorType.FormattingEnabled = true;
            resources.ApplyResources(this.cmbIndicatorType, "cmbIndicatorType");
            this.cmbIndicatorType.Name = "cmbIndicatorType";
            this.cmbIndicatorType.SelectedIndexChanged += new System.EventHandler(this.cmbIndicatorType_SelectedIndexChanged);
            // 
            // nudSttA
            // 
            resources.ApplyResources(this.nudSttA, "nudSttA");
            this.nudSttA.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.nudSttA.Name = "nudSttA";
            this.nudSttA.ValueChanged += new System.EventHandler(this.nudAngle_ValueChanged);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // btnIndColor
            // 
            this.btnIndColor.BackColor = System.Drawing.Color.Transparent;
            this.btnIndColor.Color = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnIndColor, "btnIndColor");
            this.btnIndColor.Name = "btnIndColor";
            this.btnIndColor.UseVisualStyleBackColor = false;
            this.btnIndColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkShowScale);
            this.groupBox2.Controls.Add(this.cmbScInterval);
            this.groupBox2.Controls.Add(this.btnScLineCol);
            this.groupBox2.Controls.Add(this.btnLLHHCol);
            this.groupBox2.Controls.Add(this.btnLHCol);
            this.groupBox2.Controls.Add(this.label8);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // chkShowScale
            // 
            resources.ApplyResources(this.chkShowScale, "chkShowScale");
            this.chkShowScale.Name = "chkShowScale";
            this.chkShowScale.UseVisualStyleBackColor = true;
            this.chkShowScale.CheckedChanged += new System.EventHandler(this.chkShowScale_CheckedChanged);
            // 
            // cmbScInterval
            // 
            this.cmbScInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbScInterval.FormattingEnabled = true;
            resources.ApplyResources(this.cmbScInterval, "cmbScInterval");
            this.cmbScInterval.Name = "cmbScInterval";
            this.cmbScInterval.SelectedIndexChanged += new System.EventHandler(this.cmbScInterval_SelectedIndexChanged);
            // 
            // btnScLineCol
            // 
            this.btnScLineCol.BackColor = System.Drawing.Color.Transparent;
            this.btnScLineCol.Color = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnScLineCol, "btnScLineCol");
            this.btnScLineCol.Name = "btnScLineCol";
            this.btnScLineCol.UseVisualStyleBackColor = false;
            this.btnScLineCol.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnLLHHCol
            // 
            this.btnLLHHCol.BackColor = System.Drawing.Color.Transparent;
            this.btnLLHHCol.Color = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnLLHHCol, "btnLLHHCol");
            this.btnLLHHCol.Name = "btnLLHHCol";
            this.btnLLHHCol.UseVisualStyleBackColor = false;
            this.btnLLHHCol.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnLHCol
            // 
            this.btnLHCol.BackColor = System.Drawing.Color.Transparent;
            this.btnLHCol.Color = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnLHCol, "btnLHCol");
            this.btnLHCol.Name = "btnLHCol";
            this.btnLHCol.UseVisualStyleBackColor = false;
            this.btnLHCol.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // DProperty
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.tabProp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DProperty";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DProperty_Load);
            this.Shown += new System.EventHandler(this.DProperty_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DProperty_KeyDown);
            this.tabProp.ResumeLayout(false);
            this.tabpCommon.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMax)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDelta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSttA)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        internal RGPObject.UI.TabControlEx tabProp;
        private System.Windows.Forms.TabPage tabpCommon;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private ComboBoxEx cmbGaugeType;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        internal RGPObject.UI.ColorButton btnIndColor;
        private System.Windows.Forms.Label label9;
        internal RGPObject.UI.ColorButton btnScLineCol;
        internal RGPObject.UI.ColorButton btnLLHHCol;
        internal RGPObject.UI.ColorButton btnLHCol;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbScInterval;
        private System.Windows.Forms.NumericUpDown nudSttA;
        private System.Windows.Forms.ComboBox cmbIndicatorType;
        internal System.Windows.Forms.ColorDialog dlgColor;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.NumericUpDown nudLL;
        private System.Windows.Forms.NumericUpDown nudL;
        private System.Windows.Forms.NumericUpDown nudH;
        private System.Windows.Forms.NumericUpDown nudHH;
        private System.Windows.Forms.NumericUpDown nudMin;
        private System.Windows.Forms.NumericUpDown nudMax;
        private System.Windows.Forms.CheckBox chkLL;
        private System.Windows.Forms.CheckBox chkL;
        private System.Windows.Forms.CheckBox chkH;
        private System.Windows.Forms.CheckBox chkHH;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private RGPObject.UI.DevAddrButton btnAddrMon;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbDataType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnApply;
        internal System.Windows.Forms.PictureBox picPreview;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.CheckBox chkShowScale;
        private System.Windows.Forms.NumericUpDown nudDelta;
        private System.Windows.Forms.Label label6;



    }
}
