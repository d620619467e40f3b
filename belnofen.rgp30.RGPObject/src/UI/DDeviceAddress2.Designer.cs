namespace belnofen.rgp30.RGPObject.UI
{
    partial class DDeviceAddress2
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DDeviceAddress2));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabpAddr = new System.Windows.Forms.TabPage();
            this.pnlConteiner = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbConnectDriver = new System.Windows.Forms.ComboBox();
            this.tabpSymbol = new System.Windows.Forms.TabPage();
            this.rbtnExp = new RadioButtonEx();
            this.rbtnSystem = new RadioButtonEx();
            this.rbtnDevice = new RadioButtonEx();
            this.rbtnALL = new RadioButtonEx();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbSymbol = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabMain.SuspendLayout();
            this.tabpAddr.SuspendLayout();
            this.tabpSymbol.SuspendLayout();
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
            // tabMain
            // 
            resources.ApplyResources(this.tabMain, "tabMain");
            this.tabMain.Controls.Add(this.tabpAddr);
            this.tabMain.Controls.Add(this.tabpSymbol);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            // 
            // tabpAddr
            // 
            resources.ApplyResources(this.tabpAddr, "tabpAddr");
            this.tabpAddr.Controls.Add(this.pnlConteiner);
            this.tabpAddr.Controls.Add(this.label1);
            this.tabpAddr.Controls.Add(this.cmbConnectDriver);
            this.tabpAddr.Name = "tabpAddr";
            this.tabpAddr.UseVisualStyleBackColor = true;
            // 
            // pnlConteiner
            // 
            resources.ApplyResources(this.pnlConteiner, "pnlConteiner");
            this.pnlConteiner.BackColor = System.Drawing.SystemColors.Window;
            this.pnlConteiner.Name = "pnlConteiner";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cmbConnectDriver
            // 
            resources.ApplyResources(this.cmbConnectDriver, "cmbConnectDriver");
            this.cmbConnectDriver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConnectDriver.FormattingEnabled = true;
            this.cmbConnectDriver.Name = "cmbConnectDriver";
            this.cmbConnectDriver.SelectedIndexChanged += new System.EventHandler(this.cmbConnectDriver_SelectedIndexChanged);
            // 
            // tabpSymbol
            // 
            resources.ApplyResources(this.tabpSymbol, "tabpSymbol");
            this.tabpSymbol.Controls.Add(this.rbtnExp);
            this.tabpSymbol.Controls.Add(this.rbtnSystem);
            this.tabpSymbol.Controls.Add(this.rbtnDevice);
            this.tabpSymbol.Controls.Add(this.rbtnALL);
            this.tabpSymbol.Controls.Add(this.label3);
            this.tabpSymbol.Controls.Add(this.cmbSymbol);
            this.tabpSymbol.Controls.Add(this.label2);
            this.tabpSymbol.Name = "tabpSymbol";
            this.tabpSymbol.UseVisualStyleBackColor = true;
            // 
            // rbtnExp
            // 
            resources.ApplyResources(this.rbtnExp, "rbtnExp");
            this.rbtnExp.Name = "rbtnExp";
            this.rbtnExp.UseVisualStyleBackColor = true;
            this.rbtnExp.Value = 16;
            this.rbtnExp.CheckedChanged += new System.EventHandler(this.rbtn_CheckedChanged);
            // 
            // rbtnSystem
            // 
            resources.ApplyResources(this.rbtnSystem, "rbtnSystem");
            this.rbtnSystem.Name = "rbtnSystem";
            this.rbtnSystem.UseVisualStyleBackColor = true;
            this.rbtnSystem.Value = 2;
            this.rbtnSystem.CheckedChanged += new System.EventHandler(this.rbtn_CheckedChanged);
            // 
            // rbtnDevice
            // 
            resources.ApplyResources(this.rbtnDevice, "rbtnDevice");
            this.rbtnDevice.Name = "rbtnDevice";
            this.rbtnDevice.UseVisualStyleBackColor = true;
            this.rbtnDevice.Value = 1;
            this.rbtnDevice.CheckedChanged += new System.EventHandler(this.rbtn_CheckedChanged);
            // 
            // rbtnALL
            // 
            resources.ApplyResources(this.rbtnALL, "rbtnALL");
            this.rbtnALL.Checked = true;
            this.rbtnALL.Name = "rbtnALL";
            this.rbtnALL.TabStop = true;
            this.rbtnALL.UseVisualStyleBackColor = true;
            this.rbtnALL.Value = 255;
            this.rbtnALL.CheckedChanged += new System.EventHandler(this.rbtn_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cmbSymbol
            // 
            resources.ApplyResources(this.cmbSymbol, "cmbSymbol");
            this.cmbSymbol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSymbol.FormattingEnabled = true;
            this.cmbSymbol.Name = "cmbSymbol";
            this.cmbSymbol.SelectedIndexChanged += new System.EventHandler(this.cmbSymbol_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // DDeviceAddress2
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DDeviceAddress2";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.tabMain.ResumeLayout(false);
            this.tabpAddr.ResumeLayout(false);
            this.tabpAddr.PerformLayout();
            this.tabpSymbol.ResumeLayout(false);
            this.tabpSymbol.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabpAddr;
        private System.Windows.Forms.TabPage tabpSymbol;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbConnectDriver;
        private System.Windows.Forms.Panel pnlConteiner;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbSymbol;
        private System.Windows.Forms.Label label3;
        private RadioButtonEx rbtnDevice;
        private RadioButtonEx rbtnALL;
        private RadioButtonEx rbtnExp;
        private RadioButtonEx rbtnSystem;
    }
}
