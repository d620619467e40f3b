/*
 * Describes one controller device address for a screen part. It holds a DialogDevice record with
 * the slave number, device code, address, bit, access type and interlock data, and it can be bound
 * to a symbol name that RGPWorkspace resolves. Most properties read or write fields of that
 * record, and the setters that raise change notifications go through SetProperty. ToString calls
 * RecalcAddress each time, so reading AddressString or SymbolNameLong can rewrite the device
 * fields or drop the symbol. Refactoring and ResetDevice clear the address when its driver
 * changes, and the static GetDevAddresses expands expression symbols into separate addresses
 * through DevicesSplitter.
 */
using System;
using belnofen.rgp30.SlaveDriver;
using belnofen.rgp30.SlaveDriver.Common;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using belnofen.rgp30.SlaveDriver.ControlDeviceAddress;
using belnofen.rgp30.SlaveDriver.ScanList;

namespace belnofen.rgp30.RGPObject
{
	/// <summary>
	/// Controlデバイスアドレス情報構造体
	/// </summary>
	[Serializable]
	[Editor(typeof(UI.UIEDeviceAddress), typeof(UITypeEditor))]
	public class DevAddress : PropNotifyer, IDisposable, ICloneable
	{
		/// <summary>
		/// Both constructors run Init, so every DevAddress starts with a UID and a zeroed Device;
		/// the serializer then replaces the Device with the stored one.
		/// </summary>
		private bool _isExpression = false;
		private bool _isSymbol = false;
		private string _symbolName = "";
		private RGPDevice _rgpDevice = null;
		private DialogDevice _devaddr = null;
		private string _uid;
		/// <summary>
		/// The scan positions start at -1 and are XmlIgnore, so they are never saved and are -1
		/// again after loading. ResetDevice puts InterlockIndex back to -1 but leaves ReadIndex and
		/// WriteIndex alone.
		/// </summary>
		private int _readIndex = -1;
		private int _writeIndex = -1;
		private int _interlockIndex = -1;
		#region Serializer取扱い
		[XmlIgnore, Browsable(false)]
		public string VariableName { get; set; } = "";
		[XmlIgnore, Browsable(false)]
		public string Expression { get; set; } = "";
		#endregion

		#region Constructor/Destructor
		public DevAddress() { Init(); }
		public DevAddress(RGPParts p) : base(p)
		{
			Init();
		}
		/// <summary>
		/// This gives each new instance a fresh UID and a zeroed device. Its interlock device
		/// number of -1 and InterlockMode.NONE form the empty state.
		/// </summary>
		private void Init()
		{
			_uid = Guid.NewGuid().ToString();

			_devaddr = new DialogDevice();
			_devaddr.No = 0;
			_devaddr.DeviceCode = 0;
			_devaddr.DeviceAddress = 0;
			_devaddr.Accesstype = default(AccessType);
			_devaddr.Bit = 0;
			_devaddr.Interlockmode = InterlockMode.NONE;
			_devaddr.Interlockdevno = -1;
		}
		/// <summary>
		/// Shallow copy(クローン)
		/// </summary>
		/// <returns>クローンオブジェクト</returns>
		public object Clone()
		{
			// MemberwiseClone copies the reference to the DialogDevice, so the clone and this
			// instance share one Device and setting DeviceCode on either changes both. The UID is
			// copied too.
			return this.MemberwiseClone();
		}
		public DevAddress Copy()
		{
			return (DevAddress)this.Clone();
		}
		/// <summary>
		/// This is the same shallow copy as Clone but with a new UID, so the copy can be told apart
		/// from its source; the Device record is still shared.
		/// </summary>
		public DevAddress CopyAll()
		{
			DevAddress v = (DevAddress)this.Clone();
			v._uid = Guid.NewGuid().ToString();
			return v;
		}
		public DevAddress Close()
		{
			return (DevAddress)this.MemberwiseClone();
		}
		public void Dispose()
		{
			// The rgpDevice is disposed and the UID is cleared only when a device is attached, but
			// Device is always set to null. After that, No, DeviceCode and the other record-backed
			// properties throw NullReferenceException.
			if (_rgpDevice != null)
			{
				_rgpDevice.Dispose();
				_rgpDevice = null;
				_uid = "";
			}
			_devaddr = null;
		}

		#endregion

		#region Property("Common")
		[RGPCategory("Common"),FromResource("PROP_ADDRSTRING", "DESC_ADDRSTRING")]
		public string AddressString { get { return ToString(); } }
		#endregion

		#region Property("Device controler")
		[Browsable(false)]
		public string UID { get { return _uid; } }
		[Browsable(false)]
		public DialogDevice Device
		{
			get {return _devaddr;}
			set {SetProperty(ref _devaddr, value);}
		}
		[Browsable(false)]
		public bool IsSymbol
		{
			get { return _isSymbol; }
			set { SetProperty(ref _isSymbol, value); }
		}
		[Browsable(false)]
		public bool IsExpression
		{
			get { return _isExpression; }
			set { SetProperty(ref _isExpression, value); }
		}
		[Browsable(false)]
		public string SymbolName
		{
			get { return _symbolName; }
			set { SetProperty(ref _symbolName, value); }
		}
		[Browsable(false), XmlIgnore]
		public string SymbolNameLong
		{
			get { return _symbolName + ToString();}
		}
		[Browsable(false)]
		public RGPDevice rgpDevice
		{
			get { return _rgpDevice; }
			set { _rgpDevice = value; }
		}
		[Browsable(false), XmlIgnore]
		public InterlockCondition InterlockCondition { get; set; }
		/// <summary>
		/// No, Interlock, InterlockMode, Mode and PageNo write the record directly and raise no
		/// change notification.
		/// </summary>
		[Browsable(false), XmlIgnore]
		public int No
		{
			get { return _devaddr.No; }
			set { _devaddr.No = value; }
		}
		[Browsable(false), XmlIgnore]
		public int ReadIndex {
			get { return _readIndex; }
			set { _readIndex = value; }
		}
		[Browsable(false), XmlIgnore]
		public int WriteIndex {
			get { return _writeIndex; }
			set { _writeIndex = value; }
		}

		[Browsable(false), XmlIgnore]
		public int InterlockIndex
		{
			get { return _interlockIndex; }
			set { _interlockIndex = value; }
		}

		[Browsable(false)]
		public int DeviceCode
		{
			get {return _devaddr.DeviceCode;}
			set
			{
				// Passing a field of the Device record by ref lets SetProperty assign it in place
				// inside the DialogDevice instance.
				SetProperty(ref _devaddr.DeviceCode, value);
			}
		}
		[Browsable(false)]
		public int Address
		{
			get {return _devaddr.DeviceAddress;}
			set
			{
				SetProperty(ref _devaddr.DeviceAddress, value);
			}
		}
		[Browsable(false)]
		public AccessType AccessType
		{
			get {return _devaddr.Accesstype;}
			set
			{
				SetProperty(ref _devaddr.Accesstype, value);
			}
		}
		[Browsable(false)]
		public int BitPosition
		{
			get {return _devaddr.Bit;}
			set
			{
				SetProperty(ref _devaddr.Bit, value);
			}
		}
		[Browsable(false), XmlIgnore]
		public int Interlock
		{
			get {return _devaddr.Interlockdevno;}
			set {_devaddr.Interlockdevno = value;}
		}
		[Browsable(false)]
		public InterlockMode InterlockMode
		{
			get {return _devaddr.Interlockmode;}
			set {_devaddr.Interlockmode = value;}
		}
		[Browsable(false), XmlIgnore]
		public int Mode
		{
			get {return (int)_devaddr.Mode;}
			set {_devaddr.Mode = (belnofen.rgp30.SlaveDriver.Common.Mode)value;}
		}
		[Browsable(false)]
		public string DeviceName
		{
			get { return _devaddr.DeviceName; }
			set
			{
				SetProperty(ref _devaddr.DeviceName, value);
			}
		}
		[Browsable(false)]
		public int ConnectDeviceNo
		{
			get { return _devaddr.SlaveNo; }
			set
			{
				SetProperty(ref _devaddr.SlaveNo, value);
			}
		}
		/// <summary>
		/// SlaveNo is an unsaved alias of ConnectDeviceNo, which is stored in Device.SlaveNo.
		/// </summary>
		[Browsable(false), XmlIgnore]
		public int SlaveNo
		{
			get { return ConnectDeviceNo; }
			set { ConnectDeviceNo = value; }
		}
		[Browsable(false), XmlIgnore]
		public int PageNo
		{
			get { return _devaddr.PageNo; }
			set { _devaddr.PageNo = value; }
		}

		#endregion

		#region Instance methods

		/// <summary>
		/// シンボルが設定されていたら、最新の情報で再計算する
		/// </summary>
		public void RecalcAddress()
		{
			// Only symbol-bound addresses are refreshed; a plain address keeps the fields that
			// were set directly.
			if (_isSymbol == true)
			{
				Device dev;
				int SlaveNo;
				// The return code picks the outcome: 0 copies the resolved device and slave number
				// into this address, and 1 or any other code clears it.
				int Code = RGPWorkspace.GetAddressFromSymbol(_symbolName, AccessType, out dev, out SlaveNo);
				switch ( Code )
				{
					case 0:
						DeviceCode = dev.DeviceCode;
						Address = dev.DeviceAddress;
						BitPosition = dev.Bit;
						ConnectDeviceNo = SlaveNo;
						// The current access type is narrowed to the bits it shares with the
						// symbol's type (for expressions) or with the resolved device's type. A
						// resolved symbol can therefore only remove access bits, never add them.
						int Access = (int)this.AccessType;
						if (_isExpression)
							Access &= (int)RGPWorkspace.GetAccessType(_symbolName);
						else
							Access &= (int)dev.Accesstype;
						this.AccessType = (AccessType)Access;
						break;
					case 1:
						// ResetDevice also clears the symbol flags and the symbol name, so after
						// code 1 the address is a plain zeroed device.
						ResetDevice();
						break;
					default:
						ResetDevice();
						SymbolName = "";
						IsSymbol = false;
						break;
				}
				
			}
		}
		public void Refactoring(int SlaveNo, int oldDriverCode, int newDriverCode){
			if(ConnectDeviceNo!=SlaveNo)return;

			if(newDriverCode==-1){//既存device削除など
				ResetDevice();
			}

			// Driver codes are compared by their upper 16 bits. Going from 0x00010002 to
			// 0x00010005 keeps the driver and falls through to CheckDevice, which resets only if
			// the device no longer fits the new code. Going from 0x00010002 to 0x00020002 always
			// resets.
			if((oldDriverCode&0xFFFF0000)!=(newDriverCode&0xFFFF0000)){
				//ドライバ変更された場合
				ResetDevice();//いったん初期化
			}else{
				//ドライバは変わらないが、条件が変わったかも
				if(!belnofen.rgp30.SlaveDriver.ScanList.DriverInfo.CheckDevice(newDriverCode, Device.Mode, Device))ResetDevice();
			}
		}
		#endregion

		#region Static methods
		public static DevAddress[] GetDevAddresses(DevAddress[] devAddresses)
		{
			var list = new List<DevAddress>();
			// Each element is expanded with ignoreBCError false, so a split failure in any element
			// propagates to the caller. A null element adds nothing.
			foreach (var v in devAddresses) list.AddRange(GetDevAddresses(v));
			return list.ToArray();
		}
		/// <summary>
		/// DevAddressから必要なら式を分離して新しいDevAddressの配列をつくる
		/// </summary>
		/// <param name="devAddress"></param>
		/// <returns></returns>
		public static DevAddress[] GetDevAddresses(DevAddress devAddress, bool ignoreBCError = false)
		{
			var list = new List<DevAddress>();
			if (devAddress != null)
			{
				// Only symbol addresses flagged as expressions are split; any other non-null
				// address is returned as the only element.
				if (devAddress.IsSymbol && devAddress.IsExpression)
				{
					try
					{
						list.AddRange(DevicesSplitter.Split(devAddress));
					}
					catch (Exception)
					{
						// With ignoreBCError set, a failing split is swallowed and this address
						// adds no entries, so the result can be empty.
						if (!ignoreBCError) throw;
					}
				}
				else
					list.Add(devAddress);
			}
			return list.ToArray();
		}
		#endregion
		/// <summary>
		/// デバイス情報とシンボル設定を初期化します。
		/// </summary>
		public void ResetDevice()
		{
			// The device fields go through their setters, but the symbol fields are written
			// directly without notification. AccessType, DeviceName, InterlockMode and the
			// interlock device number are left unchanged.
			ConnectDeviceNo = 0;
			DeviceCode = 0;
			Address = 0;
			BitPosition = 0;
			InterlockIndex = -1;
			_isExpression = false;
			_isSymbol = false;
			_symbolName = "";
		}

		/// <summary>
		/// シンボルを含めたデバイスアドレスを表す文字列を取得します。
		/// </summary>
		/// <returns>デバイスアドレスを</returns>
		public override string ToString()
		{
			string name = "";
			
			// A symbol that fails to resolve is cleared before the flags below are read, so it
			// then prints as a plain device address.
			RecalcAddress();
			if (_isSymbol == true)
			{
				if (_isExpression == true) name = _symbolName + "(Expression)";
				else name = _symbolName + "(" + RGPWorkspace.DeviceAddressString(this) + ")";
			}
			else
			{
				name = RGPWorkspace.DeviceAddressString(this);
			}

			return name;
		}
		public override bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
		{
			// The caller's property name is replaced by the fixed text "SetProperty", so change
			// notifications from this class do not name the property that changed.
			return base.SetProperty<T>(ref field, value, "SetProperty");
		}
	}
}
