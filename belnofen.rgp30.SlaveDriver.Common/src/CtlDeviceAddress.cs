using System;
using System.Windows.Forms;
using belnofen.rgp30.SlaveDriver.Common;

namespace belnofen.rgp30.SlaveDriver.Common
{
	/// <summary>
	/// Device edited in an address control: the device itself plus the mode, area name, station
	/// and page it was chosen for. Fields, so that callers can pass them by ref.
	/// </summary>
	public class DialogDevice : Device, ICloneable
	{
		public Mode Mode;
		public string DeviceName;
		public int SlaveNo;
		public int PageNo;

		public object Clone()
		{
			return this.MemberwiseClone();
		}
	}
}

namespace belnofen.rgp30.SlaveDriver.ControlDeviceAddress
{
	#region CtlDeviceAddress
	/// <summary>
	/// デバイス&アドレス入力用コントロールの基底クラス
	/// </summary>
	public class CtlDeviceAddress : UserControl
	{
		public event EventHandler PropertyChanged;

		public Device _device;
		/// <summary>
		/// The value -1 remains when the parameterless constructor is used.
		/// </summary>
		public int _slaveNo = -1;
		public int _driverCode = -1;

		protected string _addressString = "";
		
		protected bool _loaded = false;

		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CtlDeviceAddress()
		{
			InitializeComponent();
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CtlDeviceAddress(Device device, int slaveNo, int driverCode)
			: base()
		{
			InitializeComponent();
			this._device = device;
			this._slaveNo = slaveNo;
			this._driverCode = driverCode;
		}

		/// <summary>
		/// Device being edited by a driver's address dialog.
		/// </summary>
		protected DialogDevice device;

		/// <summary>
		/// Setting it shows the device in the control; reading it hands back the edited one.
		/// </summary>
		public DialogDevice Device
		{
			get
			{
				UpdateDevice(device);
				return device;
			}
			set
			{
				device = value;
				RegisterDevice(device);
			}
		}

		/// <summary>
		/// デバイスをコントロールへ登録（派生クラスで実装）
		/// </summary>
		public virtual void RegisterDevice(DialogDevice _device)
		{
		}

		/// <summary>
		/// 編集中のデバイスを返す（派生クラスで実装）
		/// </summary>
		public virtual void UpdateDevice(DialogDevice _device)
		{
		}

		private DeviceName alignName;
		private DeviceNo alignNo;
		private BitNo alignBit;

		/// <summary>
		/// 配置調整: the name box on the left, the bit box on the right, the number box between.
		/// </summary>
		protected void AlignmentCtl(DeviceName _name, DeviceNo _no, BitNo _bit)
		{
			alignName = _name;
			alignNo = _no;
			alignBit = _bit;
			this.Resize += delegate(object sender, EventArgs e) { RealocateControl(); };
			RealocateControl();
		}

		private void RealocateControl()
		{
			this.alignName.Left = 3;
			this.alignBit.Left = this.Width - this.alignBit.Width - 6;
			this.alignNo.Left = this.alignName.Width + 9;
			this.alignNo.Width = this.Width - this.alignName.Width - this.alignBit.Width - 18;
		}

		protected void RaisePropertyChanged(object sender)
		{
			if (PropertyChanged != null)
				PropertyChanged(sender, new EventArgs());
		}

		/// <summary>
		/// 入力情報を元に値の整合性を確認する
		/// </summary>
		public virtual bool ValidateValue()
		{
			// The base never accepts input; derived controls override this.
			return false;
		}
		/// <summary>
		/// 入力情報を元にAddressStringを決定する
		/// </summary>
		public virtual void BuildAddressString()
		{
		}

		/// <summary>
		///  Clean up any resources being used.
		/// </summary>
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
		///  required method for Designer support - do not modify 
		///  the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CtlDeviceAddress
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CtlDeviceAddress";
			this.Padding = new System.Windows.Forms.Padding(3);
			this.ResumeLayout(false);

		}
		#endregion
	}
	#endregion

	/// <summary>
	/// デバイス名選択コンボボックス
	/// </summary>
	public class DeviceName : ComboBox
	{
	}

	/// <summary>
	/// デバイス番号入力（表示形式: 10進/8進/16進）
	/// </summary>
	public class DeviceNo : NumericUpDown
	{
		private DispStyle style = DispStyle.Dec;

		/// <summary>
		/// 表示形式と範囲を設定
		/// </summary>
		public void SetStyle(DispStyle _style, int _min, int _max)
		{
			style = _style;
			this.Hexadecimal = (_style == DispStyle.Hex);
			if (_min > this.Maximum)
			{
				this.Maximum = _max;
				this.Minimum = _min;
			}
			else
			{
				this.Minimum = _min;
				this.Maximum = _max;
			}
		}

		/// <summary>
		/// Out-of-range values are clamped instead of being passed to the base setter, which
		/// would throw.
		/// </summary>
		public void SetValue(int _value)
		{
			decimal value = _value;
			if (value < this.Minimum)
				value = this.Minimum;
			if (value > this.Maximum)
				value = this.Maximum;
			this.Value = value;
			UpdateEditText();
		}

		/// <summary>
		/// Reads the number the box shows: Mono counts the first keystroke after SetValue's
		/// redraw as no edit (UserEdit stays false), so the text is read in any case.
		/// </summary>
		public int GetValue()
		{
			ValidateEditText();
			return (int)this.Value;
		}

		/// <summary>
		/// 表示を更新
		/// </summary>
		public void UpdateDisplay()
		{
			UpdateEditText();
		}

		protected override void UpdateEditText()
		{
			if (style == DispStyle.Oct)
			{
				this.Text = Convert.ToString((int)this.Value, 8);
				// Text set from the value is no user edit (Value would parse it again).
				this.UserEdit = false;
			}
			else
			{
				base.UpdateEditText();
			}
		}

		protected override void ValidateEditText()
		{
			if (style == DispStyle.Oct)
			{
				string text = this.Text;
				this.UserEdit = false;
				try
				{
					SetValue(Convert.ToInt32(text, 8));
				}
				catch (Exception)
				{
					UpdateEditText();
				}
			}
			else
			{
				base.ValidateEditText();
			}
		}
	}

	/// <summary>
	/// ビット番号入力
	/// </summary>
	public class BitNo : DeviceNo
	{
	}
}
