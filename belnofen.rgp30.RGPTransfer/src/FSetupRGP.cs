/*
 * Dialog for the unit connection settings. The constructor reads the saved configuration and fills
 * the controls. OK puts the address list, port and times back into that same RGPCfg and writes it.
 * Only after a successful write do the previous address, user ID and password go to RGPXfer and
 * the dialog close with OK. A failed write shows an error and leaves the dialog open.
 */
namespace belnofen.rgp30.RGPTransfer {
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;
	using RGPObject;
	using RGPObject.UI;
	using RGPTransfer.Properties;
	
	/// <summary>
	/// RGP30 setup (Tool menu): the connection to the unit that the transfer dialog starts with. The
	/// address list, port and send/receive times go to RGPCfg; user ID and password to RGPXfer.
	/// </summary>
	public class FSetupRGP : Form {
		private RGPCfg _cfg;
		
		private IContainer components;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
		private ComboBox cmbIPAddr;
		private IntegerUpDown iudPort;
		private TextBox txtUserID;
		private TextBox txtPassword;
		private IntegerUpDown iudSendTime;
		private IntegerUpDown iudRecvTime;
		private Button btnOK;
		private Button btnCancel;
		
		public FSetupRGP() {
			InitializeComponent();
			_cfg = RGPWorkspace.ReadConfig();
			// The list is walked from the end, so the newest address appears first in the
			// drop-down.
			for (int i = _cfg.RGPIPAddrs.Count - 1;i >= 0;i--) {
				cmbIPAddr.Items.Add(_cfg.RGPIPAddrs[i]);
			}
			cmbIPAddr.Text = RGPXfer.PrevIPAddr;
			// With no previous address, the newest saved one is chosen.
			if (cmbIPAddr.Text.Length == 0 && _cfg.RGPIPAddrs.Count > 0) {
				cmbIPAddr.Text = _cfg.RGPIPAddrs[_cfg.RGPIPAddrs.Count - 1];
			}
			iudPort.Value = _cfg.Port;
			iudSendTime.Value = (int) _cfg.SendTime;
			iudRecvTime.Value = (int) _cfg.RecvTime;
			txtUserID.Text = RGPXfer.UserID;
			txtPassword.Text = RGPXfer.Pass;
		}
		
		private void btnOK_Click(object sender, EventArgs e) {
			// The address list is kept as FTransferContents keeps it: newest last, at most 8.
			_cfg.RGPIPAddrs.Remove(cmbIPAddr.Text);
			_cfg.RGPIPAddrs.Add(cmbIPAddr.Text);
			if (_cfg.RGPIPAddrs.Count > 8) {
				_cfg.RGPIPAddrs.RemoveAt(0);
			}
			_cfg.Port = iudPort.Value;
			_cfg.SendTime = (uint) iudSendTime.Value;
			_cfg.RecvTime = (uint) iudRecvTime.Value;
			// Returning here leaves RGPXfer unchanged, so a failed write loses no earlier
			// settings.
			if (!RGPWorkspace.WriteConfig(_cfg)) {
				MessageBox.Show(this, Resources.ERR_UNKNOWN, "RGP-Designer");
				return;
			}
			RGPXfer.PrevIPAddr = cmbIPAddr.Text;
			RGPXfer.UserID = txtUserID.Text;
			RGPXfer.Pass = txtPassword.Text;
			// Setting DialogResult closes the modal form.
			DialogResult = DialogResult.OK;
		}
		
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent() {
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FSetupRGP));
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.label5 = new Label();
			this.label6 = new Label();
			this.cmbIPAddr = new ComboBox();
			this.iudPort = new IntegerUpDown();
			this.txtUserID = new TextBox();
			this.txtPassword = new TextBox();
			this.iudSendTime = new IntegerUpDown();
			this.iudRecvTime = new IntegerUpDown();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			((ISupportInitialize) this.iudPort).BeginInit();
			((ISupportInitialize) this.iudSendTime).BeginInit();
			((ISupportInitialize) this.iudRecvTime).BeginInit();
			this.SuspendLayout();
			
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			
			resources.ApplyResources(this.cmbIPAddr, "cmbIPAddr");
			this.cmbIPAddr.FormattingEnabled = true;
			this.cmbIPAddr.MaxLength = 255;
			this.cmbIPAddr.Name = "cmbIPAddr";
			
			resources.ApplyResources(this.iudPort, "iudPort");
			this.iudPort.Maximum = 65535;
			this.iudPort.Minimum = 0;
			this.iudPort.Name = "iudPort";
			
			resources.ApplyResources(this.txtUserID, "txtUserID");
			this.txtUserID.Name = "txtUserID";
			resources.ApplyResources(this.txtPassword, "txtPassword");
			this.txtPassword.Name = "txtPassword";
			
			resources.ApplyResources(this.iudSendTime, "iudSendTime");
			this.iudSendTime.Maximum = 3600;
			this.iudSendTime.Minimum = 1;
			this.iudSendTime.Name = "iudSendTime";
			resources.ApplyResources(this.iudRecvTime, "iudRecvTime");
			this.iudRecvTime.Maximum = 3600;
			this.iudRecvTime.Minimum = 1;
			this.iudRecvTime.Name = "iudRecvTime";
			
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			
			resources.ApplyResources(this, "$this");
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.iudRecvTime);
			this.Controls.Add(this.iudSendTime);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.txtUserID);
			this.Controls.Add(this.iudPort);
			this.Controls.Add(this.cmbIPAddr);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FSetupRGP";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			((ISupportInitialize) this.iudPort).EndInit();
			((ISupportInitialize) this.iudSendTime).EndInit();
			((ISupportInitialize) this.iudRecvTime).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
