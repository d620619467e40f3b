/*
 * Edits a gauge through a copy: the constructor rebuilds the gauge from the original's XML, then
 * fills the controls from the copy's RGPGaugeProperty. Commit validates the controls and writes
 * them into the property of the gauge passed to it. The data-type combo index and the DataTypeEnum
 * value are linked by value = 2^(index+1) in both directions. The _inInit flag mutes the event
 * handlers while the constructor sets up the controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using belnofen.rgp30.RGPObject.Properties;

namespace belnofen.rgp30.RGPObject.UI
{
	/// <summary>
	/// ゲージのプロパティを表示するコントロールです。
	/// </summary>
	public class CtlPropGauge : CtlProp
	{
		/// <summary>
		/// Copy built from XML, so edits leave the original gauge untouched until Commit writes
		/// into the object it is given; the address dialog also receives this copy.
		/// </summary>
		RGPGauge				_rgpObj;
		RGPGaugeProperty	_prop;
		/// <summary>
		/// True only while the constructor runs, so handlers wired in InitializeComponent ignore
		/// the selection and check changes that InitControl makes.
		/// </summary>
		bool					_inInit;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabPage tabpCommon;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TabPage tabpData;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cmbDataType;
		private System.Windows.Forms.Label label2;
		private belnofen.rgp30.RGPObject.UI.DevAddrButton btnAddrMon;
		private System.Windows.Forms.CheckBox chkLL;
		private System.Windows.Forms.CheckBox chkL;
		private System.Windows.Forms.CheckBox chkH;
		private System.Windows.Forms.CheckBox chkHH;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private belnofen.rgp30.RGPObject.UI.NumberTextBox ntxtMax;
		private belnofen.rgp30.RGPObject.UI.NumberTextBox ntxtLL;
		private belnofen.rgp30.RGPObject.UI.NumberTextBox ntxtL;
		private belnofen.rgp30.RGPObject.UI.NumberTextBox ntxtH;
		private belnofen.rgp30.RGPObject.UI.NumberTextBox ntxtHH;
		private belnofen.rgp30.RGPObject.UI.NumberTextBox ntxtMin;
		internal belnofen.rgp30.RGPObject.UI.TabControlEx tabProp;


		/// <summary>
		/// 指定のゲージのプロパティを表示する <see cref="CtlPropGauge"/> のインスタンスを初期化します。
		/// </summary>
		/// <param name="org">ゲージ オブジェクト。</param>
		public CtlPropGauge(RGPBase org) : base(org)
		{
			_inInit	= true;

			InitializeComponent();

			string	s = org.GetXml();
			
			// The previous InhibitCheck value is saved and restored, so whatever setting the
			// caller had survives the XML rebuild.
			bool	lastInhibit = RGPWorkspace.InhibitCheck;
			RGPWorkspace.InhibitCheck	= true;
			try{
				_rgpObj	= RGPBase.GetObjectFromXml<RGPGauge>(s);
			}catch{
			}finally{
				RGPWorkspace.InhibitCheck	= lastInhibit;
			}
			
			_prop		= _rgpObj.RGPProperty as RGPGaugeProperty;

			// InitControl must run before ChgVisibility, which reads the checkbox states it sets;
			// with handlers muted, ChgVisibility has to be called explicitly here.
			InitControl();
			InitTabOrder();
			ChgVisibility();

			_inInit	= false;
		}

		/// <summary>
		/// 各コントロールのタブ順を初期化します。
		/// </summary>
		private void InitTabOrder()
		{
			int ofs = 0;
			txtName.TabIndex	 = ofs ++;

			cmbDataType.TabIndex = ofs ++;
			btnAddrMon.TabIndex  = ofs ++;

			ntxtMax.TabIndex	 = ofs ++;
			ntxtMin.TabIndex	 = ofs ++;

			chkHH.TabIndex		 = ofs ++;
			chkH.TabIndex		 = ofs ++;
			chkL.TabIndex		 = ofs ++;
			chkLL.TabIndex		 = ofs ++;
			ntxtHH.TabIndex		 = ofs ++;
			ntxtH.TabIndex		 = ofs ++;
			ntxtL.TabIndex		 = ofs ++;
			ntxtLL.TabIndex		 = ofs ++;
		}
		
		/// <summary>
		/// 各コントロールを初期化します。
		/// </summary>
		private void InitControl()
		{
			txtName.Text		= _prop.Name;

			ntxtMax.DataType = ntxtMin.DataType = ntxtHH.DataType = ntxtH.DataType =
			ntxtL.DataType = ntxtLL.DataType = _prop.DataType;

			// Inverse of the mapping in cmbDataType_SelectedIndexChanged: an enum value of 8 gives
			// log2 = 3, so index 2.
			cmbDataType.SelectedIndex		= (int)Math.Log((int)_prop.DataType, 2) - 1;

			btnAddrMon.Address	= _prop.MonitorAddress;

			chkHH.Checked		= _prop.EnableHH;
			chkH.Checked		= _prop.EnableH;
			chkL.Checked		= _prop.EnableL;
			chkLL.Checked		= _prop.EnableLL;

			if(_prop.DataType == RGPGauge.DataTypeEnum.Float){

				ntxtMax.ValueF	= _prop.MaxF;
				ntxtMin.ValueF	= _prop.MinF;
				ntxtHH.ValueF	= _prop.HHF;
				ntxtH.ValueF	= _prop.HF;
				ntxtL.ValueF	= _prop.LF;
				ntxtLL.ValueF	= _prop.LLF;

			}else{

				ntxtMax.ValueD	= _prop.MaxD;
				ntxtMin.ValueD	= _prop.MinD;
				ntxtHH.ValueD	= _prop.HHD;
				ntxtH.ValueD	= _prop.HD;
				ntxtL.ValueD	= _prop.LD;
				ntxtLL.ValueD	= _prop.LLD;
			}
		}
		
		/// <summary>
		/// 各コントロールの有効・無効を更新します。
		/// </summary>
		private void ChgVisibility()
		{
			// Each limit box is enabled only while its checkbox is ticked; its value is kept, just
			// not editable.
			ntxtHH.Enabled		= chkHH.Checked;
			ntxtH.Enabled		= chkH.Checked;
			ntxtL.Enabled		= chkL.Checked;
			ntxtLL.Enabled		= chkLL.Checked;
		}

		private void cmbDataType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(_inInit){
				return;
			}

			// Index 2 gives 2^3 = 8; that same number is cast both to DataTypeEnum and to the
			// address's AccessType.
			int	 intType = (int)Math.Pow(2, cmbDataType.SelectedIndex + 1);
			RGPGauge.DataTypeEnum	dataType = (RGPGauge.DataTypeEnum)intType;

			ntxtMax.DataType = dataType;
			ntxtMin.DataType = dataType;
			ntxtHH.DataType = dataType;
			ntxtH.DataType = dataType;
			ntxtL.DataType = dataType;
			ntxtLL.DataType = dataType;

			// Each number box is given the new type before being redrawn.
			ntxtMax.Update();
			ntxtMin.Update();
			ntxtHH.Update();
			ntxtH.Update();
			ntxtL.Update();
			ntxtLL.Update();

			// Address is null until one is chosen (the designer sets it to null), so the access
			// type is set only when an address exists.
			if (btnAddrMon.Address != null)
				btnAddrMon.Address.AccessType = (SlaveDriver.Common.AccessType)intType;

			btnAddrMon.Focus();
		}

		/// <summary>
		/// アラーム表示のチェックが変更されたときのイベントです。
		/// </summary>
		/// <param name="sender">イベント ソース。</param>
		/// <param name="e">イベント引数。</param>
		private void chk_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_inInit){
				return;
			}

			ChgVisibility();
		}

		/// <summary>
		/// [監視対象]ボタンがクリックされたときの動作です。
		/// </summary>
		/// <param name="sender">イベント ソース。</param>
		/// <param name="e">イベント引数。</param>
		private void btnAddrMon_Click(object sender, System.EventArgs e)
		{
			belnofen.rgp30.RGPObject.UI.DevAddrButton	b = sender as belnofen.rgp30.RGPObject.UI.DevAddrButton;
			// The button's address changes only when the dialog returns OK; cancelling keeps the
			// previous address.
			DDeviceAddress2	f = new DDeviceAddress2(_rgpObj, b.Address, false, false, false);
			if(f.ShowDialog(this) == DialogResult.OK){
				b.Address	= f.Address;
			}
		}

		#region CtlProp のオーバライド
		
		/// <summary>
		/// Checks run in order: number-format errors (limit boxes count only when ticked), then
		/// CheckLimit on both float and decimal values, then the name; nothing is written to the
		/// property before all three pass.
		/// </summary>
		public override void Commit(ref RGPBase rgpObject)
		{
			RGPGaugeProperty p = ((RGPGauge)rgpObject).RGPProperty as RGPGaugeProperty;

			if(ntxtMax.HasError || ntxtMin.HasError || 
				(ntxtHH.HasError && chkHH.Checked) ||
				(ntxtH.HasError && chkH.Checked) ||
				(ntxtL.HasError && chkL.Checked) ||
				(ntxtLL.HasError && chkLL.Checked)){
				throw new RGPException(Resources.ERR_INVALID_NUMDATA);
			}

			RGPGauge.CheckLimit((cmbDataType.SelectedIndex == 6),
				ntxtMax.ValueF, ntxtMin.ValueF, ntxtHH.ValueF, ntxtH.ValueF, ntxtL.ValueF, ntxtLL.ValueF,
				ntxtMax.ValueD, ntxtMin.ValueD, ntxtHH.ValueD, ntxtH.ValueD, ntxtL.ValueD, ntxtLL.ValueD,
				chkHH.Checked, chkH.Checked, chkL.Checked, chkLL.Checked);

			RGPWorkspace.InhibitCheck = true;
			try{
				// The adjusted name is written back to the text box before the check, so the box
				// shows the adjusted text even if it is then rejected.
				txtName.Text		= RGPObject.RGPBase.AdjustString(txtName.Text);
				if(!RGPTools.IsGeneralStr(txtName.Text)){
					throw new RGPException(Resources.TXT_COMN_NAME + " "  + Resources.ERR_NOTSUPPORT_STR);
				}

				p.Name				= txtName.Text;

				p.MonitorAddress	= btnAddrMon.Address;

				// Same index-to-enum mapping as the combo handler, so the stored type matches what
				// the number boxes were set to.
				p.DataType			= (RGPGauge.DataTypeEnum)((int)Math.Pow(2, cmbDataType.SelectedIndex + 1));

				p.EnableHH			= chkHH.Checked;
				p.EnableH			= chkH.Checked;
				p.EnableL			= chkL.Checked;
				p.EnableLL			= chkLL.Checked;

				if(p.DataType == RGPGauge.DataTypeEnum.Float){
					p.MaxF			= ntxtMax.ValueF;
					p.MinF			= ntxtMin.ValueF;
					// Unticked limits are not written, so the property keeps its earlier value for
					// them.
					if(chkHH.Checked){
						p.HHF		= ntxtHH.ValueF;
					}
					if(chkH.Checked){
						p.HF		= ntxtH.ValueF;
					}
					if(chkL.Checked){
						p.LF		= ntxtL.ValueF;
					}
					if(chkLL.Checked){
						p.LLF		= ntxtLL.ValueF;
					}
				}else{
					p.MaxD			= ntxtMax.ValueD;
					p.MinD			= ntxtMin.ValueD;
					if(chkHH.Checked){
						p.HHD		= ntxtHH.ValueD;
					}
					if(chkH.Checked){
						p.HD		= ntxtH.ValueD;
					}
					if(chkL.Checked){
						p.LD		= ntxtL.ValueD;
					}
					if(chkLL.Checked){
						p.LLD		= ntxtLL.ValueD;
					}
				}
			}catch(RGPException ex){
				// Validation errors pass through unchanged; any other exception is wrapped with
				// ERR_INVALID_STNG0 around its message.
				throw ex;
			}catch(Exception ex){
				throw new RGPException(string.Format(Resources.ERR_INVALID_STNG0, ex.Message));
			}finally{
				RGPWorkspace.InhibitCheck = false;
			}
		}

		#endregion

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are disposed only on an explicit Dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlPropGauge));
			this.tabProp = new belnofen.rgp30.RGPObject.UI.TabControlEx();
			this.tabpCommon = new System.Windows.Forms.TabPage();
			this.txtName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tabpData = new System.Windows.Forms.TabPage();
			this.ntxtLL = new belnofen.rgp30.RGPObject.UI.NumberTextBox();
			this.ntxtL = new belnofen.rgp30.RGPObject.UI.NumberTextBox();
			this.ntxtH = new belnofen.rgp30.RGPObject.UI.NumberTextBox();
			this.ntxtHH = new belnofen.rgp30.RGPObject.UI.NumberTextBox();
			this.ntxtMin = new belnofen.rgp30.RGPObject.UI.NumberTextBox();
			this.ntxtMax = new belnofen.rgp30.RGPObject.UI.NumberTextBox();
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
			this.tabProp.SuspendLayout();
			this.tabpCommon.SuspendLayout();
			this.tabpData.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabProp
			// 
			resources.ApplyResources(this.tabProp, "tabProp");
			this.tabProp.Controls.Add(this.tabpCommon);
			this.tabProp.Controls.Add(this.tabpData);
			this.tabProp.Name = "tabProp";
			this.tabProp.SelectedIndex = 0;
			// 
			// tabpCommon
			// 
			resources.ApplyResources(this.tabpCommon, "tabpCommon");
			this.tabpCommon.Controls.Add(this.txtName);
			this.tabpCommon.Controls.Add(this.label1);
			this.tabpCommon.Name = "tabpCommon";
			this.tabpCommon.UseVisualStyleBackColor = true;
			// 
			// txtName
			// 
			resources.ApplyResources(this.txtName, "txtName");
			this.txtName.Name = "txtName";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// tabpData
			// 
			resources.ApplyResources(this.tabpData, "tabpData");
			this.tabpData.Controls.Add(this.ntxtLL);
			this.tabpData.Controls.Add(this.ntxtL);
			this.tabpData.Controls.Add(this.ntxtH);
			this.tabpData.Controls.Add(this.ntxtHH);
			this.tabpData.Controls.Add(this.ntxtMin);
			this.tabpData.Controls.Add(this.ntxtMax);
			this.tabpData.Controls.Add(this.chkLL);
			this.tabpData.Controls.Add(this.chkL);
			this.tabpData.Controls.Add(this.chkH);
			this.tabpData.Controls.Add(this.chkHH);
			this.tabpData.Controls.Add(this.label4);
			this.tabpData.Controls.Add(this.label3);
			this.tabpData.Controls.Add(this.btnAddrMon);
			this.tabpData.Controls.Add(this.label5);
			this.tabpData.Controls.Add(this.cmbDataType);
			this.tabpData.Controls.Add(this.label2);
			this.tabpData.Name = "tabpData";
			this.tabpData.UseVisualStyleBackColor = true;
			// 
			// ntxtLL
			// 
			resources.ApplyResources(this.ntxtLL, "ntxtLL");
			this.ntxtLL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.ntxtLL.DataType = belnofen.rgp30.RGPObject.RGPGauge.DataTypeEnum.Float;
			this.ntxtLL.HasError = false;
			this.ntxtLL.Name = "ntxtLL";
			this.ntxtLL.ValueD = new decimal(new int[] {0, 0, 0, 0}
			);
			this.ntxtLL.ValueF = 0;
			// 
			// ntxtL
			// 
			resources.ApplyResources(this.ntxtL, "ntxtL");
			this.ntxtL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.ntxtL.DataType = belnofen.rgp30.RGPObject.RGPGauge.DataTypeEnum.Float;
			this.ntxtL.HasError = false;
			this.ntxtL.Name = "ntxtL";
			this.ntxtL.ValueD = new decimal(new int[] {0, 0, 0, 0}
			);
			this.ntxtL.ValueF = 0;
			// 
			// ntxtH
			// 
			resources.ApplyResources(this.ntxtH, "ntxtH");
			this.ntxtH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.ntxtH.DataType = belnofen.rgp30.RGPObject.RGPGauge.DataTypeEnum.Float;
			this.ntxtH.HasError = false;
			this.ntxtH.Name = "ntxtH";
			this.ntxtH.ValueD = new decimal(new int[] {0, 0, 0, 0}
			);
			this.ntxtH.ValueF = 0;
			// 
			// ntxtHH
			// 
			resources.ApplyResources(this.ntxtHH, "ntxtHH");
			this.ntxtHH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.ntxtHH.DataType = belnofen.rgp30.RGPObject.RGPGauge.DataTypeEnum.Float;
			this.ntxtHH.HasError = false;
			this.ntxtHH.Name = "ntxtHH";
			this.ntxtHH.ValueD = new decimal(new int[] {0, 0, 0, 0}
			);
			this.ntxtHH.ValueF = 0;
			// 
			// ntxtMin
			// 
			resources.ApplyResources(this.ntxtMin, "ntxtMin");
			this.ntxtMin.DataType = belnofen.rgp30.RGPObject.RGPGauge.DataTypeEnum.Float;
			this.ntxtMin.HasError = false;
			this.ntxtMin.Name = "ntxtMin";
			this.ntxtMin.ValueD = new decimal(new int[] {0, 0, 0, 0}
			);
			this.ntxtMin.ValueF = 0;
			// 
			// ntxtMax
			// 
			resources.ApplyResources(this.ntxtMax, "ntxtMax");
			this.ntxtMax.DataType = belnofen.rgp30.RGPObject.RGPGauge.DataTypeEnum.Float;
			this.ntxtMax.HasError = false;
			this.ntxtMax.Name = "ntxtMax";
			this.ntxtMax.ValueD = new decimal(new int[] {0, 0, 0, 0}
			);
			this.ntxtMax.ValueF = 0;
			// 
			// chkLL
			// 
			resources.ApplyResources(this.chkLL, "chkLL");
			this.chkLL.Name = "chkLL";
			this.chkLL.UseVisualStyleBackColor = true;
			this.chkLL.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
			// 
			// chkL
			// 
			resources.ApplyResources(this.chkL, "chkL");
			this.chkL.Name = "chkL";
			this.chkL.UseVisualStyleBackColor = true;
			this.chkL.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
			// 
			// chkH
			// 
			resources.ApplyResources(this.chkH, "chkH");
			this.chkH.Name = "chkH";
			this.chkH.UseVisualStyleBackColor = true;
			this.chkH.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
			// 
			// chkHH
			// 
			resources.ApplyResources(this.chkHH, "chkHH");
			this.chkHH.Name = "chkHH";
			this.chkHH.UseVisualStyleBackColor = true;
			this.chkHH.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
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
			resources.ApplyResources(this.btnAddrMon, "btnAddrMon");
			this.btnAddrMon.Address = null;
			this.btnAddrMon.ExtStr = "";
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
			resources.ApplyResources(this.cmbDataType, "cmbDataType");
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
			this.cmbDataType.Name = "cmbDataType";
			this.cmbDataType.SelectedIndexChanged += new System.EventHandler(this.cmbDataType_SelectedIndexChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// CtlPropGauge
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabProp);
			this.Name = "CtlPropGauge";
			this.tabProp.ResumeLayout(false);
			this.tabpCommon.ResumeLayout(false);
			this.tabpCommon.PerformLayout();
			this.tabpData.ResumeLayout(false);
			this.tabpData.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
