namespace belnofen.rgp30.SlaveDriver.ModbusTCP
{
	partial class Dialog
	{
		/// <summary>
		/// 必要なデザイナ変数です。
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

		#region コンポーネント デザイナで生成されたコード

		private void InitializeComponent()
		{
			this.BitNo = new belnofen.rgp30.SlaveDriver.ControlDeviceAddress.BitNo();
			this.DeviceNo = new belnofen.rgp30.SlaveDriver.ControlDeviceAddress.DeviceNo();
			this.DeviceName = new belnofen.rgp30.SlaveDriver.ControlDeviceAddress.DeviceName();
			((System.ComponentModel.ISupportInitialize)(this.BitNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DeviceNo)).BeginInit();
			this.SuspendLayout();
			//
			// BitNo
			//
			this.BitNo.Location = new System.Drawing.Point(258, 40);
			this.BitNo.Name = "BitNo";
			this.BitNo.Size = new System.Drawing.Size(69, 19);
			this.BitNo.TabIndex = 5;
			//
			// DeviceNo
			//
			this.DeviceNo.Location = new System.Drawing.Point(124, 41);
			this.DeviceNo.Name = "DeviceNo";
			this.DeviceNo.Size = new System.Drawing.Size(108, 19);
			this.DeviceNo.TabIndex = 4;
			//
			// DeviceName
			//
			this.DeviceName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DeviceName.FormattingEnabled = true;
			this.DeviceName.Location = new System.Drawing.Point(23, 41);
			this.DeviceName.Name = "DeviceName";
			this.DeviceName.Size = new System.Drawing.Size(82, 20);
			this.DeviceName.TabIndex = 3;
			this.DeviceName.SelectedIndexChanged += new System.EventHandler(this.DeviceName_SelectedIndexChanged);
			//
			// Dialog
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.BitNo);
			this.Controls.Add(this.DeviceNo);
			this.Controls.Add(this.DeviceName);
			this.Name = "Dialog";
			this.Size = new System.Drawing.Size(350, 100);
			((System.ComponentModel.ISupportInitialize)(this.BitNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DeviceNo)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private belnofen.rgp30.SlaveDriver.ControlDeviceAddress.BitNo BitNo;
		private belnofen.rgp30.SlaveDriver.ControlDeviceAddress.DeviceNo DeviceNo;
		private belnofen.rgp30.SlaveDriver.ControlDeviceAddress.DeviceName DeviceName;
	}
}
