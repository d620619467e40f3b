/*
 * Provides an address-entry control for a dummy driver. It has a device combo box filled from
 * ScanList.DriverInfo for a driver code, a word-address spinner and a bit spinner, all built on a
 * NumericUpDown subclass that works in long values. The constructor binds the device list and
 * selects the entry that matches the given Device. Each change handler then writes into the shared
 * _device and calls BuildAddressString, which caches a display string and raises a property
 * change. The _loaded flag, set in Load, decides whether combo selections may overwrite
 * _device.DeviceCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using belnofen.rgp30.SlaveDriver.ControlDeviceAddress;




namespace belnofen.rgp30.SlaveDriver.Common.UI
{
	#region AddressNumericUpDown
	/// <summary>
	/// アドレスDownUpDownコントロール
	/// </summary>
	public class AddressNumericUpDown : NumericUpDown
	{
		/// <summary>
		/// Hides the decimal Value with a long one; the setter clamps to Minimum/Maximum first, so
		/// an out-of-range assignment is pinned to the nearest limit rather than rejected by the
		/// base class.
		/// </summary>
		public new long Value
		{
			get
			{
				return (long)base.Value;
			}
			set
			{
				if (value < this.Minimum)
					value = this.Minimum;
				if (value > this.Maximum)
					value = this.Maximum;	
				base.Value = value;
			}
		}
		/// <summary>
		/// Maximum and Minimum hide the decimal base properties, so callers pass and read long
		/// limits.
		/// </summary>
		public new long Maximum
		{
			get
			{
				return (long)(base.Maximum);
			}
			set
			{
				base.Maximum = value;
			}
		}
		public new long Minimum
		{
			get
			{
				return (long)(base.Minimum);
			}
			set
			{
				base.Minimum = value;
			}
		}
	}
	#endregion


	#region CtlDeviceAddressDummy
	/// <summary>
	/// デバイス&アドレスの入力形式（ダミー用）
	/// </summary>
	public class CtlDeviceAddressDummy : CtlDeviceAddress
	{
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cmbDeviceName;
		private AddressNumericUpDown nudWord;
		private AddressNumericUpDown nudBit;

		/// <summary>
		/// The device list for the driver code; BuildAddressString searches it by DeviceCode to
		/// find the name, limits and display styles.
		/// </summary>
		private List<DeviceInformation> _devList;
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CtlDeviceAddressDummy()
		{
			// Builds the child controls only; no device list is bound here.
			InitializeComponent();
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="device"></param>
		/// <param name="slaveNo"></param>
		/// <param name="driverCode"> </param>
		public CtlDeviceAddressDummy(Device device, int slaveNo, int driverCode)
			: base(device, slaveNo, driverCode)
		{
			InitializeComponent();

			DeviceInformation[] dev = ScanList.DriverInfo.GetDeviceInformation(driverCode);

			_devList = dev.ToList<DeviceInformation>();
			
			// Binding the data source can select the first item and run the combo handler while
			// _loaded is still false, so only spinner limits and the address string change.
			InitListItems();

			if (this.cmbDeviceName.Items.Count > 0)
			{
				// If no entry matches device.DeviceCode, the first bound item stays selected and
				// the spinners keep their designer defaults. Selecting first lets the handler
				// apply that device's Min/Max before the word and bit values are clamped.
				foreach (DeviceInformation devInfo in this.cmbDeviceName.Items)
				{
					if (devInfo.DeviceCode == device.DeviceCode)
					{
						this.cmbDeviceName.SelectedItem = devInfo;
						this.nudWord.Value = device.DeviceAddress;
						this.nudBit.Value = device.Bit;
						break;
					}
				}
			}
		}

		/// <summary>
		/// 
		///  required method for Designer support - do not modify 
		///  the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label2 = new System.Windows.Forms.Label();
			this.cmbDeviceName = new System.Windows.Forms.ComboBox();
			this.nudWord = new AddressNumericUpDown();
			this.nudBit = new AddressNumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.nudWord)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudBit)).BeginInit();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 3);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(57, 15);
			this.label2.TabIndex = 2;
			this.label2.Text = "Address";
			// 
			// cmbDeviceName
			// 
			this.cmbDeviceName.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.cmbDeviceName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDeviceName.FormattingEnabled = true;
			this.cmbDeviceName.Location = new System.Drawing.Point(7, 21);
			this.cmbDeviceName.Name = "cmbDeviceName";
			this.cmbDeviceName.Size = new System.Drawing.Size(66, 23);
			this.cmbDeviceName.TabIndex = 3;
			this.cmbDeviceName.SelectedIndexChanged += new System.EventHandler(this.cmbDeviceName_SelectedIndexChanged);
			// 
			// nudWord
			// 
			this.nudWord.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.nudWord.Location = new System.Drawing.Point(92, 22);
			this.nudWord.Maximum = 99999999L;
			this.nudWord.Minimum = 0L;
			this.nudWord.Name = "nudWord";
			this.nudWord.Size = new System.Drawing.Size(137, 22);
			this.nudWord.TabIndex = 4;
			this.nudWord.Value = 1L;
			this.nudWord.ValueChanged += new System.EventHandler(this.nudWord_ValueChanged);
			// 
			// nudBit
			// 
			this.nudBit.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.nudBit.Location = new System.Drawing.Point(235, 22);
			this.nudBit.Maximum = 99L;
			this.nudBit.Minimum = 0L;
			this.nudBit.Name = "nudBit";
			this.nudBit.Size = new System.Drawing.Size(66, 22);
			this.nudBit.TabIndex = 5;
			this.nudBit.Value = 0L;
			this.nudBit.ValueChanged += new System.EventHandler(this.nudBit_ValueChanged);
			// 
			// CtlDeviceAddressDummy
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
			this.Controls.Add(this.nudBit);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.nudWord);
			this.Controls.Add(this.cmbDeviceName);
			this.Name = "CtlDeviceAddressDummy";
			this.Size = new System.Drawing.Size(315, 238);
			this.Load += new System.EventHandler(this.CtlDeviceAddressDummy_Load);
			this.Resize += new System.EventHandler(this.CtlDeviceAddressDummy_Resize);
			((System.ComponentModel.ISupportInitialize)(this.nudWord)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudBit)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// 入力情報を元に値の整合性を確認する
		/// </summary>
		public override bool ValidateValue()
		{
			// The && short-circuits: with no device selected this returns false before the address
			// and bit are stored.
			return (this.SetDeviceCodeValue() &&
					this.SetDeviceAddressValue() &&
					this.SetBitValue());
		}

		/// <summary>
		/// 表示用文字列を生成
		/// </summary>
		public override string ToString()
		{
			// Returns the string cached by the last BuildAddressString call; it is not rebuilt
			// here.
			return this._addressString;
		}

		private void InitListItems()
		{
			cmbDeviceName.Items.Clear();
			// Display and value members are set before DataSource so the binding uses them at
			// once.
			cmbDeviceName.DisplayMember = "DeviceName";
			cmbDeviceName.ValueMember = "DeviceCode";
			cmbDeviceName.DataSource = _devList;
		}

		/// <summary>
		/// デバイス名変更時の処理
		/// </summary>
		private void cmbDeviceName_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cmbDeviceName.SelectedItem != null)
			{
				DeviceInformation dev = (DeviceInformation)this.cmbDeviceName.SelectedItem;
				// Codes 65536 and 65537 always hide the bit spinner, with the word step 1 for bit
				// access and 16 otherwise. Codes 65539 and 65540 step by 1 and show the bit
				// spinner only for bit access. Any other code leaves the spinner settings as they
				// were.
				switch (dev.DeviceCode)
				{
					case 65536:
						if (this._device.Accesstype == AccessType.Bit)
						{
							this.nudWord.Maximum = dev.Max;
							this.nudWord.Minimum = dev.Min;
							this.nudWord.Hexadecimal = false;
							this.nudWord.Increment = 1;

							this.nudBit.Visible = false;
							this.nudBit.Minimum = 0;
							this.nudBit.Hexadecimal = false;
						}
						else
						{
							this.nudWord.Maximum = dev.Max;
							this.nudWord.Minimum = dev.Min;
							this.nudWord.Hexadecimal = false;
							this.nudWord.Increment = 16;

							this.nudBit.Visible = false;
							this.nudBit.Minimum = 0;
							this.nudBit.Hexadecimal = false;
						}
						break;
					case 65537:
						if (this._device.Accesstype == AccessType.Bit)
						{
							this.nudWord.Maximum = dev.Max;
							this.nudWord.Minimum = dev.Min;
							this.nudWord.Hexadecimal = false;
							this.nudWord.Increment = 1;

							this.nudBit.Visible = false;
							this.nudBit.Minimum = 0;
							this.nudBit.Hexadecimal = false;
						}
						else
						{
							this.nudWord.Maximum = dev.Max;
							this.nudWord.Minimum = dev.Min;
							this.nudWord.Hexadecimal = false;
							this.nudWord.Increment = 16;

							this.nudBit.Visible = false;
							this.nudBit.Minimum = 0;
							this.nudBit.Hexadecimal = false;
						}
						break;
					case 65539:
						if (this._device.Accesstype == AccessType.Bit)
						{
							this.nudWord.Maximum = dev.Max;
							this.nudWord.Minimum = dev.Min;
							this.nudWord.Hexadecimal = false;
							this.nudWord.Increment = 1;

							this.nudBit.Visible = true;
							this.nudBit.Minimum = 0;
							this.nudBit.Hexadecimal = false;
						}
						else
						{
							this.nudWord.Maximum = dev.Max;
							this.nudWord.Minimum = dev.Min;
							this.nudWord.Hexadecimal = false;
							this.nudWord.Increment = 1;

							this.nudBit.Visible = false;
							this.nudBit.Minimum = 0;
							this.nudBit.Hexadecimal = false;
						}
						break;
					case 65540:
						if (this._device.Accesstype == AccessType.Bit)
						{
							this.nudWord.Maximum = dev.Max;
							this.nudWord.Minimum = dev.Min;
							this.nudWord.Hexadecimal = false;
							this.nudWord.Increment = 1;

							this.nudBit.Visible = true;
							this.nudBit.Minimum = 0;
							this.nudBit.Hexadecimal = false;
						}
						else
						{
							this.nudWord.Maximum = dev.Max;
							this.nudWord.Minimum = dev.Min;
							this.nudWord.Hexadecimal = false;
							this.nudWord.Increment = 1;

							this.nudBit.Visible = false;
							this.nudBit.Minimum = 0;
							this.nudBit.Hexadecimal = false;
						}
						break;
					default:
						break;
				}

				// Every selected device gets a bit range of 0–15.
				this.nudBit.Maximum = 15;

				// Before Load, selections made during binding and construction do not overwrite
				// the caller's device code.
				if (this._loaded)
					this._device.DeviceCode = dev.DeviceCode;

				this.BuildAddressString();
			}
		}

		/// <summary>
		/// ワードアドレス変更時の処理
		/// </summary>
		private void nudWord_ValueChanged(object sender, EventArgs e)
		{
			// The long value is cast to int. For codes 65536/65537 with bit access, the bit
			// follows from the word: word 17 gives (17-1)%16 = 0, and word 32 gives 15.
			this._device.DeviceAddress = (int)this.nudWord.Value;
			if (this._device.Accesstype == AccessType.Bit)
			{
				//	ビットアクセスのデバイスであればデータ幅から示されてるビットを自動選択する
				if ((this._device.DeviceCode == 65536) || (this._device.DeviceCode == 65537))
					this._device.Bit = ((int)this.nudWord.Value - 1) % 16;
			}
			this.BuildAddressString();
		}

		/// <summary>
		/// ビットアドレス変更時の処理
		/// </summary>
		private void nudBit_ValueChanged(object sender, EventArgs e)
		{
			this._device.Bit = (int)this.nudBit.Value;
			this.BuildAddressString();
		}

		/// <summary>
		/// デバイス名、デバイス番号入力値の整合性をチェック済みの値をDeviceコンテナに格納する
		/// </summary>
		private bool SetDeviceCodeValue()
		{
			bool ret = false;
			if (this.cmbDeviceName.SelectedItem != null)
			{
				DeviceInformation deviceInfo = (DeviceInformation)this.cmbDeviceName.SelectedItem;
				this._device.DeviceCode = deviceInfo.DeviceCode;

				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// アドレス入力値の整合性をチェック済みの値をDeviceコンテナに格納する
		/// </summary>
		private bool SetDeviceAddressValue()
		{
			// Always succeeds, because the spinner setter has already clamped the value to the
			// device limits.
			this._device.DeviceAddress = (int)this.nudWord.Value;
			return true;
		}
		/// <summary>
		/// Bit入力値の整合性をチェック済みの値をDeviceコンテナに格納する
		/// </summary>
		private bool SetBitValue()
		{
			this._device.Bit = (int)this.nudBit.Value;
			return true;
		}

		/// <summary>
		/// 入力情報を元にAddressStringを決定する
		/// </summary>
		public override void BuildAddressString()
		{
			// The prefix comes from the first flag that matches, in the order IU8, IU16, IU32,
			// Bit, Float, String. The literal "{0}", the device name, the padded address and an
			// optional bit suffix follow.
			String ss = "";

			if ((this._device.Accesstype & AccessType.IU8) > 0)
				ss += "O/";
			else if ((this._device.Accesstype & AccessType.IU16) > 0)
				ss += "W/";
			else if ((this._device.Accesstype & AccessType.IU32) > 0)
				ss += "D/";
			else if ((this._device.Accesstype & AccessType.Bit) > 0)
				ss += "B/";
			else if ((this._device.Accesstype & AccessType.Float) > 0)
				ss += "F/";
			else if ((this._device.Accesstype & AccessType.String) > 0)
				ss += "S/";
			else
			{
				// With no recognised access flag, the string is set to "(Unknown)" and no property
				// change is raised; the same applies when the device code is not in the list.
				this._addressString = "(Unknown)";
				return;
			}
			ss += "{0}";

			DeviceInformation selectDev = null;
			foreach (DeviceInformation dev in this._devList)
			{
				if (this._device.DeviceCode == dev.DeviceCode)
				{
					selectDev = dev;
					break;
				}
			}
			if (selectDev == null)
			{
				this._addressString = "(Unknown)";
				return;
			}
			ss += selectDev.DeviceName;

			string maxStr = "";
			string format = "";
			// The pad width comes from Max. For Hex with Max 0x7FF, maxStr is "7FF", the format is
			// "X3" and address 26 prints "01A". For decimal with Max 9999, the format is "0000"
			// and 42 prints "0042".
			if (selectDev.Disp == DispStyle.Hex)
			{
				maxStr = selectDev.Max.ToString("X");
				format = "X" + maxStr.Length.ToString();
			}
			else
			{
				maxStr = selectDev.Max.ToString();
				format = new string('0', maxStr.Length);
			}
			ss += this._device.DeviceAddress.ToString(format);

			// The bit suffix appears only for bit access on devices whose DeviceLength is not 1.
			// Bit 10 prints ".A" in hex and ".10" in decimal.
			if (((this._device.Accesstype & AccessType.Bit) > 0) && (selectDev.DeviceLength != 1))
			{
				string bitStr = "";
				if (selectDev.DispBit == DispStyle.Hex)
				{
					bitStr = "X";
				}
				else
				{
					bitStr = "0";
				}
				ss += "." + this._device.Bit.ToString(bitStr);
			}
			this._addressString = ss;
			// Listeners are notified only after a successful build.
			this.RaisePropertyChanged(this);
		}

		/// <summary>
		/// Puts the combo at the left and the bit spinner flush right with a 6px margin, and
		/// stretches the word spinner over the gap. With width 315, combo 66 and bit 66, the word
		/// spinner gets left 75 and width 165.
		/// </summary>
		private void RealocateControl()
		{
			this.cmbDeviceName.Left = 3;
			this.nudBit.Left = this.Width - this.nudBit.Width - 6;
			this.nudWord.Left = this.cmbDeviceName.Width + 9;
			this.nudWord.Width = this.Width - this.cmbDeviceName.Width - this.nudBit.Width - 18;
		}

		private void CtlDeviceAddressDummy_Load(object sender, EventArgs e)
		{
			this.RealocateControl();
			// From here on, combo selections write DeviceCode. The property change lets listeners
			// pick up the string built during construction.
			this._loaded = true;
			this.RaisePropertyChanged(this);
		}

		/// <summary>
		/// サイズ変更時
		/// </summary>
		private void CtlDeviceAddressDummy_Resize(object sender, EventArgs e)
		{
			// Re-runs the layout so the word spinner keeps filling the space between the other
			// two.
			this.RealocateControl();
		}
	}
	#endregion
}
