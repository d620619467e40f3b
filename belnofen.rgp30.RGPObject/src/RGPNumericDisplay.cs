/*
 * Configures and renders a numeric display part that shows one integer value read from a device
 * address, with optional fixed-point or decimal scaling and four alarm levels (HH, H, L, LL) that
 * each swap in their own display style. Property setters check input and then call SetLimit, which
 * clamps the shared Limit to the bounds that GetDefLimit derives from the data type and scaling
 * mode. UpdatePartsView scales the raw Value, picks the style of the first alarm level that
 * matches, and formats the text. CheckHL and Check flag alarm thresholds that are out of order as
 * a warning. GetReadAddresses, GetWriteAddresses and GetInterlockAddresse report the addresses to
 * poll, to write when input is enabled, and for the interlock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms.Design;
using System.Xml.Serialization;
using belnofen.rgp30.RGPObject.Properties;
using belnofen.rgp30.SlaveDriver.Common;
using belnofen.rgp30.SlaveDriver.ControlDeviceAddress;
using belnofen.rgp30.SlaveDriver.ScanList;

namespace  belnofen.rgp30.RGPObject
{
	/// <summary>
	/// Serializable part whose alarm styles DispHH, DispH, DispL and DispLL replace Disp while the
	/// value crosses the matching enabled threshold.
	/// </summary>
	[Serializable]
	public class RGPNumericDisplay : RGPParts
	{
		/// <summary>
		/// Range for scaling coefficients: allowed magnitudes lie between 0.0001 and 1e10 of either
		/// sign, so a value such as 0.00005 falls in the gap between M_MAX and P_MIN and is
		/// rejected.
		/// </summary>
		internal const float M_MIN = -10000000000.0F;
		internal const float M_MAX = -0.0001F;
		internal const float P_MIN = 0.0001F;
		internal const float P_MAX = 10000000000.0F;

		/// <summary>
		/// Outer bounds used both as the default limits for float or decimal-scaled data and as the
		/// sentinel ends of the ordering check in CheckHL.
		/// </summary>
		internal const double DEF_HH = 10000000000.0F;
		internal const double DEF_LL = -10000000000.0F;
		internal const double DEF_H = 1000000000.0F;
		internal const double DEF_L = -1000000000.0F;

		/// <summary>
		/// The numeric values are cast straight to AccessType in the DataType setter, so they must
		/// stay equal to the matching AccessType members.
		/// </summary>
		public enum DataTypeEnum
		{
			I8 = 2,
			U8 = 4,
			I16 = 8,
			U16 = 16,
			I32 = 32,
			U32 = 64,
			Float = 128
		}

		private DevAddress _monitorAddress;
		/// <summary>
		/// The single Limit instance returned by both LimitF and LimitD; SetLimit narrows its
		/// MaxValue and MinValue in place.
		/// </summary>
		private Limit _limitF;
		private bool _enableInput;
		private bool _enableInputRange;
		// V1.1.0.0での追加項目
		private bool _enableInterlock;        // InterlockAddressを使用するか否か
		private DevAddress _interlockAddress; // Interlock監視先アドレス
		private InterlockCondition _interlockCondition;   // インターロック動作条件

		private DataDisp _disp;
		private bool _enableScaling;
		private float _scaleOffset;
		/// <summary>
		/// Zero and span pairs for scaling; the setters reject any change that would leave a pair
		/// less than P_MIN apart.
		/// </summary>
		private float _Zb = 0.0F;
		private float _Zr = 0.0F;

		private DataTypeEnum _dataType = DataTypeEnum.I16;
		private int _decimalPlace = 3; //小数点を右から何桁目に置くか
		private int _fixedPoint = 1;

		private ScalingTypeEnum _scalingType = ScalingTypeEnum.Zero_Span;
		private float _scaleCoefficient = 1;
		private float _Sb = 10000;
		private float _Sr = 10000;

		private bool _enableHH;
		private bool _enableH;
		private bool _enableL;
		private bool _enableLL;

		private DataDisp _dispHH;
		private DataDisp _dispH;
		private DataDisp _dispL;
		private DataDisp _dispLL;

		/// <summary>
		/// Alarm thresholds, compared with the scaled value in UpdatePartsView and checked for
		/// strict ascending order by CheckHL.
		/// </summary>
		private double _HH = 10000.0;
		private double _H = 9000.0;
		private double _L = -9000.0;
		private double _LL = -10000.0;

		/// <summary>
		/// Builds a 120x30 part with the given value; parent must be an RGPScreen because the
		/// generated "DD" name comes from it, and that name replaces the name passed to the
		/// constructor.
		/// </summary>
		public static RGPNumericDisplay DefaultParts(RGPBase parent, string name, Point location, int value, params Object[] args)
		{
			return new RGPNumericDisplay(parent, name)
			{
				Location = location,
				Size = new Size(120, 30),
				Disp =
				{
					BackColor = RGPTools.ConvColor(Color.Blue),
					BorderColor = RGPTools.ConvColor(Color.White),
					BorderSize = 2,
					ForeColor = RGPTools.ConvColor(Color.Yellow),
					DataAlign = TextAlign.Center
				},
                Value = value,// Value
				Name = ((RGPScreen)parent).GetDefaultName("DD")
			};
		}

		/// <summary>
		/// Sets up only the limit, the four alarm styles and the property wrapper; _disp,
		/// _monitorAddress and _interlockAddress stay null until they are assigned.
		/// </summary>
		public RGPNumericDisplay()
		{
			_limitF = new Limit(this);
			// The fields still hold their initial defaults (I16, no scaling), so this gives 32767
			// and -32768.
			_limitF.MaxValue = (double)GetDefLimit(true, this._dataType, this._scalingType, this._enableScaling, this._decimalPlace, this._fixedPoint);
			_limitF.MinValue = (double)GetDefLimit(false, this._dataType, this._scalingType, this._enableScaling, this._decimalPlace, this._fixedPoint);

			_dispHH = new DataDisp(this);
			_dispHH.BackColor = RGPTools.ConvColor(Color.Red);
			_dispHH.BorderColor = RGPTools.ConvColor(Color.White);
			_dispHH.BorderSize = 2;
			_dispHH.ForeColor = RGPTools.ConvColor(Color.White);
			_dispHH.DataAlign = TextAlign.Center;

			_dispH = new DataDisp(this);
			_dispH.BackColor = RGPTools.ConvColor(Color.Yellow);
			_dispH.BorderColor = RGPTools.ConvColor(Color.White);
			_dispH.BorderSize = 2;
			_dispH.ForeColor = RGPTools.ConvColor(Color.Black);
			_dispH.DataAlign = TextAlign.Center;

			_dispL = new DataDisp(this);
			_dispL.BackColor = RGPTools.ConvColor(Color.Yellow);
			_dispL.BorderColor = RGPTools.ConvColor(Color.White);
			_dispL.BorderSize = 2;
			_dispL.ForeColor = RGPTools.ConvColor(Color.Black);
			_dispL.DataAlign = TextAlign.Center;

			_dispLL = new DataDisp(this);
			_dispLL.BackColor = RGPTools.ConvColor(Color.Red);
			_dispLL.BorderColor = RGPTools.ConvColor(Color.White);
			_dispLL.BorderSize = 2;
			_dispLL.ForeColor = RGPTools.ConvColor(Color.White);
			_dispLL.DataAlign = TextAlign.Center;

			_prop = new RGPNumericDisplayProperty(this);
		}
		public RGPNumericDisplay(RGPBase parent, string name) : base(parent, name)
		{
			// The monitor address must exist before the DataType assignment below, because that
			// setter writes the access type into it.
			_monitorAddress = RGPWorkspace.GetDefaultAddress(false, 0, this);
			// V1.1.0.0から追加のアドレス（V1.1.0.0形式からの更新時にも使ってるので注意！）
			_interlockAddress = RGPWorkspace.GetDefaultAddress(true, 0, this);

			_limitF = new Limit(this);
			_limitF.MaxValue = (double)GetDefLimit(true, this._dataType, this._scalingType, this._enableScaling, this._decimalPlace, this._fixedPoint);
			_limitF.MinValue = (double)GetDefLimit(false, this._dataType, this._scalingType, this._enableScaling, this._decimalPlace, this._fixedPoint);

			_disp = new DataDisp(this);
			_disp.BackColor = RGPTools.ConvColor(Color.Blue);
			_disp.BorderColor = RGPTools.ConvColor(Color.White);
			_disp.BorderSize = 2;
			_disp.ForeColor = RGPTools.ConvColor(Color.Yellow);
			_disp.DataAlign = TextAlign.Center;
			//v1.2.0から背景画像表示をサポート（ImageをNullableを使わずNullで置き換えた。BackGroundImageを展開先とする
			_disp.Image = new RGPImage(this);

			// Runs the DataType setter on the default type so that the access type of the monitor
			// address and the limit clamp match I16.
			DataType = _dataType;

			_dispHH = new DataDisp(this);
			_dispHH.BackColor = RGPTools.ConvColor(Color.Red);
			_dispHH.BorderColor = RGPTools.ConvColor(Color.White);
			_dispHH.BorderSize = 2;
			_dispHH.ForeColor = RGPTools.ConvColor(Color.White);
			_dispHH.DataAlign = TextAlign.Center;

			_dispH = new DataDisp(this);
			_dispH.BackColor = RGPTools.ConvColor(Color.Yellow);
			_dispH.BorderColor = RGPTools.ConvColor(Color.White);
			_dispH.BorderSize = 2;
			_dispH.ForeColor = RGPTools.ConvColor(Color.Black);
			_dispH.DataAlign = TextAlign.Center;

			_dispL = new DataDisp(this);
			_dispL.BackColor = RGPTools.ConvColor(Color.Yellow);
			_dispL.BorderColor = RGPTools.ConvColor(Color.White);
			_dispL.BorderSize = 2;
			_dispL.ForeColor = RGPTools.ConvColor(Color.Black);
			_dispL.DataAlign = TextAlign.Center;

			_dispLL = new DataDisp(this);
			_dispLL.BackColor = RGPTools.ConvColor(Color.Red);
			_dispLL.BorderColor = RGPTools.ConvColor(Color.White);
			_dispLL.BorderSize = 2;
			_dispLL.ForeColor = RGPTools.ConvColor(Color.White);
			_dispLL.DataAlign = TextAlign.Center;

			_prop = new RGPNumericDisplayProperty(this);
		}

		/// <summary>
		/// Copy constructor. It builds fresh containers and then copies tmp through the public
		/// setters, so each value goes through the same validation and SetLimit calls as an edit,
		/// unless RGPWorkspace.InhibitCheck is set.
		/// </summary>
		public RGPNumericDisplay(RGPBase parent, string name, RGPNumericDisplay tmp) : base(parent, name, tmp)
		{
			_monitorAddress = new DevAddress(this);
			// V1.1.0.0から追加のアドレス
			_interlockAddress = new DevAddress(this);
			_limitF = new Limit(this);

			_disp = new DataDisp(this);
			_disp.BackColor = RGPTools.ConvColor(Color.Blue);
			_disp.BorderColor = RGPTools.ConvColor(Color.White);
			_disp.BorderSize = 2;
			_disp.ForeColor = RGPTools.ConvColor(Color.Yellow);
			_disp.DataAlign = TextAlign.Center;
			//v1.2.0から背景画像表示をサポート（ImageをNullableを使わずNullで置き換えた。BackGroundImageを展開先とする
			_disp.Image = new RGPImage(this);

			UID = tmp.UID;
			MonitorAddress = tmp.MonitorAddress;
			DataType = tmp.DataType;
			// The EnableInput setter re-examines the address only when called from another
			// set_EnableInput, so the copy from this constructor keeps the address copied above
			// unchanged.
			EnableInput = tmp.EnableInput;
			EnableInterlock = tmp.EnableInterlock;
			InterlockAddress = tmp.InterlockAddress;
			InterlockCondition = tmp.InterlockCondition;

			// 入力可能の範囲を制約にするかどうか
			EnableInputRange = tmp.EnableInputRange;
			// 範囲制限設定動作
			LimitF = tmp.LimitF;
			// 誤使用防止
			LimitD = tmp.LimitD;
			Disp = tmp.Disp;

			DecimalPlace = tmp.DecimalPlace;
			FixedPoint = tmp.FixedPoint;

			EnableScaling = tmp.EnableScaling;
			ScalingType = tmp.ScalingType;
			ScaleCoefficient = tmp.ScaleCoefficient;
			ScaleOffset = tmp.ScaleOffset;
			// Setters check against fields already held. Zb is therefore checked against the
			// default Sb of 10000 before Sb is copied, and equal values are refused when
			// InhibitCheck is off.
			Zb = tmp.Zb;
			Sb = tmp.Sb;
			Zr = tmp.Zr;
			Sr = tmp.Sr;

			// Runs the DataType setter again after all scaling settings are copied, which
			// re-applies the access type to the copied monitor address and clamps the limit once
			// more.
			DataType = _dataType;

			// Alarm flags and thresholds are written to the fields directly, bypassing
			// SetProperty.
			_enableHH = tmp._enableHH;
			_enableH = tmp._enableH;
			_enableL = tmp._enableL;
			_enableLL = tmp._enableLL;

			_HH = tmp._HH;
			_H = tmp._H;
			_LL = tmp._LL;
			_L = tmp._L;

			_dispHH = new DataDisp(this);
			// A source without an alarm style gets the default red style; otherwise the source's
			// style object is taken over and the freshly created one is dropped.
			if (tmp._dispHH == null)
			{
				_dispHH.BackColor = RGPTools.ConvColor(Color.Red);
				_dispHH.BorderColor = RGPTools.ConvColor(Color.White);
				_dispHH.BorderSize = 2;
				_dispHH.ForeColor = RGPTools.ConvColor(Color.White);
				_dispHH.DataAlign = TextAlign.Center;
			}
			else
			{
				_dispHH = tmp.DispHH;
			}

			_dispH = new DataDisp(this);
			if (tmp._dispH == null)
			{
				_dispH.BackColor = RGPTools.ConvColor(Color.Yellow);
				_dispH.BorderColor = RGPTools.ConvColor(Color.White);
				_dispH.BorderSize = 2;
				_dispH.ForeColor = RGPTools.ConvColor(Color.Black);
				_dispH.DataAlign = TextAlign.Center;
			}
			else
			{
				_dispH = tmp.DispH;
			}

			_dispL = new DataDisp(this);
			if (tmp._dispL == null)
			{
				_dispL.BackColor = RGPTools.ConvColor(Color.Yellow);
				_dispL.BorderColor = RGPTools.ConvColor(Color.White);
				_dispL.BorderSize = 2;
				_dispL.ForeColor = RGPTools.ConvColor(Color.Black);
				_dispL.DataAlign = TextAlign.Center;
			}
			else
			{
				_dispL = tmp.DispL;
			}

			_dispLL = new DataDisp(this);
			if (tmp._dispLL == null)
			{
				_dispLL.BackColor = RGPTools.ConvColor(Color.Red);
				_dispLL.BorderColor = RGPTools.ConvColor(Color.White);
				_dispLL.BorderSize = 2;
				_dispLL.ForeColor = RGPTools.ConvColor(Color.White);
				_dispLL.DataAlign = TextAlign.Center;
			}
			else
			{
				_dispLL = tmp.DispLL;
			}

			_prop = new RGPNumericDisplayProperty(this);
		}

		public DevAddress MonitorAddress
		{
			get { return _monitorAddress; }
			set { SetProperty(ref _monitorAddress, value); }
		}

		public DataTypeEnum DataType
		{
			get { return _dataType; }
			set
			{
				// The new type is pushed into the monitor address before the field is stored, so
				// _monitorAddress must be non-null here.
				_monitorAddress.AccessType = (AccessType)value;

				SetProperty(ref _dataType, value);
				// A change of type can narrow the allowed range, e.g. going from I32 to U8 turns
				// MaxValue 100000 into 255 and MinValue -5 into 0.
				SetLimit();
			}
		}

		public bool EnableInput
		{
			get { return _enableInput; }
			set
			{
				// Takes the name of the direct caller from the stack so that the address is
				// re-examined only when the change is forwarded from another EnableInput setter.
				var caller = new System.Diagnostics.StackFrame(1).GetMethod().Name;

				// キャストで気味悪いのでメソッド名を見て判定
				if (caller.Equals("set_EnableInput"))
				{
					// シンボルかどうか退避
					bool isSymbol = MonitorAddress.IsSymbol;
					string symbolName = MonitorAddress.SymbolName;

					// DialogDeviceは、UIで指定するDeviceとModeを合わせ持つ都合上、精査が必要
					var oldAddr = MonitorAddress.Device.Clone() as DialogDevice;
					// Cloning before _monitorAddress is replaced keeps the old device values for
					// the comparisons below.
					var oldAddr2 = new belnofen.rgp30.SlaveDriver.Common.Device();
					oldAddr2.Accesstype = oldAddr.Accesstype;
					oldAddr2.Bit = oldAddr.Bit;
					oldAddr2.DeviceAddress = oldAddr.DeviceAddress;
					oldAddr2.DeviceCode = oldAddr.DeviceCode;

					// Input/Outputでフィルタされたアドレスを返す
					if (DriverInfo.CheckDevice(RGPWorkspace.GetDriverCode(MonitorAddress.ConnectDeviceNo), value ? belnofen.rgp30.SlaveDriver.Common.Mode.Output : belnofen.rgp30.SlaveDriver.Common.Mode.Input, oldAddr2))
					{
						// Valid device: a new address object that keeps the cloned old device.
						_monitorAddress = new DevAddress(this);
						MonitorAddress.Device = oldAddr.Clone() as DialogDevice;

					}
					else
					{

						// Invalid device: a new address object that keeps only the slave number,
						// mode and access type, so the device code and address revert to what
						// DevAddress sets up.
						_monitorAddress = new DevAddress(this);
						MonitorAddress.ConnectDeviceNo = oldAddr.SlaveNo;
						MonitorAddress.Mode = value ? 1 : 0;
						MonitorAddress.AccessType = oldAddr2.Accesstype;
					}

					// The symbol binding is restored only if every device field came through
					// unchanged; otherwise the address no longer matches the symbol.
					if (MonitorAddress.Device.Accesstype == oldAddr.Accesstype && MonitorAddress.Device.Bit == oldAddr.Bit
						&& MonitorAddress.Device.DeviceCode == oldAddr.DeviceCode && MonitorAddress.Device.DeviceAddress == oldAddr.DeviceAddress
						&& MonitorAddress.Device.Mode == oldAddr.Mode && MonitorAddress.Device.SlaveNo == oldAddr.SlaveNo)
					{
						MonitorAddress.SymbolName = symbolName;
						MonitorAddress.IsSymbol = isSymbol;
					}

					// The device mode is forced to match the new input setting in both branches.
					if (value)
						MonitorAddress.Device.Mode = belnofen.rgp30.SlaveDriver.Common.Mode.Output;
					else
						MonitorAddress.Device.Mode = belnofen.rgp30.SlaveDriver.Common.Mode.Input;
				}

				SetProperty(ref _enableInput, value);
			}
		}
		// V1.1.0.0から追加
		public bool EnableInterlock
		{
			get { return _enableInterlock; }
			set
			{
				SetProperty(ref _enableInterlock, value, "EnableInterlock");
			}
		}
		// V1.1.0.0から追加
		public DevAddress InterlockAddress
		{
			get { return _interlockAddress; }
			set
			{

				SetProperty(ref _interlockAddress, value, "InterlockAddress");
			}
		}
		// V1.1.0.0から追加
		public InterlockCondition InterlockCondition
		{
			get { return _interlockCondition; }
			set { SetProperty(ref _interlockCondition, value, "InterlockCondition"); }
		}


		public bool EnableInputRange
		{
			get { return _enableInputRange; }
			set { SetProperty(ref _enableInputRange, value); }
		}

		public Limit LimitF
		{
			get { return _limitF; }
			set
			{
				// Assigning a new limit is followed by a clamp to the bounds of the current type
				// and scaling.
				SetProperty(ref _limitF, value);
				SetLimit();
			}
		}
		// キャストがうまく行かないので誤使用防止 Limitはインスタンスが複数あると具合が悪い
		public Limit LimitD { 
			// Returns the same instance as LimitF, and the setter discards its value, so there is
			// never a second Limit to keep in sync.
			get { return _limitF; }
			set { } 
		}
		public DataDisp Disp
		{
			get { return _disp; }
			set { SetProperty(ref _disp, value, "Disp"); }
		}

		public int DecimalPlace
		{
			get { return _decimalPlace; }
			set
			{
				// Only 0 to 3 decimal places are accepted. On bad input an error box is shown, the
				// old value is kept, and SetProperty and SetLimit still run.
				if ((value < 0) || (value > 3))
				{
					DProperty.ShowErrorBox(null, Resources.ERR_DECPLACE);
					value = _decimalPlace;
				}
				SetProperty(ref _decimalPlace, value);
				SetLimit();
			}
		}

		public int FixedPoint
		{
			get { return _fixedPoint; }
			set
			{
				// The fixed-point digit count must be 1 to 3; bad values are handled the same way
				// as in DecimalPlace.
				if ((value < 1) || (value > 3))
				{
					DProperty.ShowErrorBox(null, Resources.ERR_FIXEDPOINT);
					value = _fixedPoint;
				}
				SetProperty(ref _fixedPoint, value);
				SetLimit();
			}
		}
		
		public bool EnableScaling
		{
			get { return _enableScaling; }
			set
			{
				SetProperty(ref _enableScaling, value);
				SetLimit();
			}
		}
		
		public ScalingTypeEnum ScalingType
		{
			get { return _scalingType; }
			set
			{
				SetProperty(ref _scalingType, value);
				SetLimit();
			}
		}

		public float ScaleCoefficient
		{
			get { return _scaleCoefficient; }
			set
			{
				// When RGPWorkspace.InhibitCheck is set, any value is stored unchecked.
				if (!RGPWorkspace.InhibitCheck)
				{
					// Zero is rejected first, then any magnitude outside 0.0001 to 1e10.
					if (value == 0.0)
					{
						DProperty.ShowErrorBox(null, Resources.ERR_ZERO);
						value = _scaleCoefficient;
					}
					else if ((value < M_MIN) || ((value > M_MAX)&&(value< P_MIN))||(value>P_MAX))
					{
						DProperty.ShowErrorBox(null, Resources.ERR_OUTOFRANGE);
						value = _scaleCoefficient;
					}
				}
				SetProperty(ref _scaleCoefficient, value);
			}
		}


		// v1.2.0.10 拡張軸スケーリング不具合修正
		public float ScaleOffset
		{
			get { return _scaleOffset; }
			set
			{
				if (!RGPWorkspace.InhibitCheck)
				{
					// Unlike the coefficient, the offset and zero/span values may be zero or tiny;
					// only the outer bound of ±1e10 is enforced.
					if ((value < M_MIN) || (value > P_MAX))
					{
						DProperty.ShowErrorBox(null, Resources.ERR_OUTOFRANGE);
						value = _scaleOffset;
					}
				}
				SetProperty(ref _scaleOffset, value);
			}
		}


		public float Zb
		{
			get { return _Zb; }
			set
			{
				if (!RGPWorkspace.InhibitCheck)
				{
					if ((value < M_MIN) || (value > P_MAX))
					{
						DProperty.ShowErrorBox(null, Resources.ERR_OUTOFRANGE);
						value = _Zb;
					}
					else if (Math.Abs(_Sb - value) < P_MIN)
					{
						DProperty.ShowErrorBox(null, Resources.ERR_TOOSHORT_ZEROSPAN);
						value = _Zb;
					}
				}
				SetProperty(ref _Zb, value);
			}
		}

		public float Sb
		{
			get { return _Sb; }
			set
			{
				if (!RGPWorkspace.InhibitCheck)
				{
					if ((value < M_MIN) || (value > P_MAX))
					{
						DProperty.ShowErrorBox(null, Resources.ERR_OUTOFRANGE);
						value = _Sb;
					}
					else if (Math.Abs(_Zb - value) < P_MIN)
					{
						DProperty.ShowErrorBox(null, Resources.ERR_TOOSHORT_ZEROSPAN);
						value = _Sb;
					}
				}
				SetProperty(ref _Sb, value);
			}
		}

		public float Zr
		{
			get { return _Zr; }
			set
			{
				if (!RGPWorkspace.InhibitCheck)
				{
					if ((value < M_MIN) || (value > P_MAX))
					{
						DProperty.ShowErrorBox(null, Resources.ERR_OUTOFRANGE);
						value = _Zr;
					}
					else if (Math.Abs(_Sr - value) < P_MIN)
					{
						DProperty.ShowErrorBox(null, Resources.ERR_TOOSHORT_ZEROSPAN);
						value = _Zr;
					}
				}
				SetProperty(ref _Zr, value);
			}
		}

		public float Sr
		{
			get { return _Sr; }
			set
			{
				if (!RGPWorkspace.InhibitCheck)
				{
					if ((value < M_MIN) || (value > P_MAX))
					{
						DProperty.ShowErrorBox(null, Resources.ERR_OUTOFRANGE);
						value = _Sr;
					}
					else if (Math.Abs(_Zr - value) < P_MIN)
					{
						DProperty.ShowErrorBox(null, Resources.ERR_TOOSHORT_ZEROSPAN);
						value = _Sr;
					}
				}
				SetProperty(ref _Sr, value);
			}
		}

		//v1.0.14.0 input fromat
		[XmlIgnore]
		public override int Value
		{
			get { return base.Value; }
			set
			{
				base.Value = value;
			}
		}

		

		public bool EnableHH
		{
			get { return _enableHH; }
			set { SetProperty(ref _enableHH, value); }
		}

		public bool EnableH
		{
			get { return _enableH; }
			set { SetProperty(ref _enableH, value); }
		}

		public bool EnableL
		{
			get { return _enableL; }
			set { SetProperty(ref _enableL, value); }
		}

		public bool EnableLL
		{
			get { return _enableLL; }
			set { SetProperty(ref _enableLL, value); }
		}

		public DataDisp DispHH
		{
			get { return _dispHH; }
			set { SetProperty(ref _dispHH, value); }
		}

		public DataDisp DispH
		{
			get { return _dispH; }
			set { SetProperty(ref _dispH, value); }
		}

		public DataDisp DispL
		{
			get { return _dispL; }
			set { SetProperty(ref _dispL, value); }
		}

		public DataDisp DispLL
		{
			get { return _dispLL; }
			set { SetProperty(ref _dispLL, value); }
		}

		public double HH
		{
			get { return _HH; }
			set { SetProperty(ref _HH, value); }
		}

		public double H
		{
			get { return _H; }
			set { SetProperty(ref _H, value); }
		}

		public double L
		{
			get { return _L; }
			set { SetProperty(ref _L, value); }
		}
		public double LL
		{
			get { return _LL; }
			set { SetProperty(ref _LL, value); }
		}


		/// <summary>
		/// Clamps the current limits into GetDefLimit's bounds. It only narrows them, so widening
		/// the type later does not restore an earlier larger limit.
		/// </summary>
		public void SetLimit()
		{
			if (!RGPWorkspace.InhibitCheck)
			{
				_limitF.MaxValue = GetRndLimit(true, _dataType, _scalingType, _enableScaling, _decimalPlace, _fixedPoint, _limitF.MaxValue);
				_limitF.MinValue = GetRndLimit(false, _dataType, _scalingType, _enableScaling, _decimalPlace, _fixedPoint, _limitF.MinValue);
			}
		}

		/// <summary>
		/// Returns curVal unless it lies past the default bound. For example, with isMax true, I16
		/// and curVal 50000, this returns 32767.
		/// </summary>
		public static double GetRndLimit(bool isMax, DataTypeEnum accType, ScalingTypeEnum scaleType, bool enableScal, int decimalPlace, int fixPos, double curVal)
		{
			double defVal = GetDefLimit(isMax, accType, scaleType, enableScal, decimalPlace, fixPos);
			if (isMax)
			{
				if (curVal > defVal)
					return defVal;
				return curVal;
			}
			else
			{
				if (curVal < defVal)
					return defVal;
				return curVal;
			}
		}
		// 小数点
		public static double GetDefLimit(bool isMax, DataTypeEnum accType, ScalingTypeEnum scaleType, bool enableScal, int decimalPlace, int fixPos)
		{
			// Float data, or integer data scaled by any method other than Fixed_Point, gets ±1e10.
			// Unscaled or fixed-point integers get the raw range of their type, so the
			// decimalPlace and fixPos arguments do not affect the result.
			if ( accType == DataTypeEnum.Float || (accType != DataTypeEnum.Float && enableScal && scaleType != ScalingTypeEnum.Fixed_Point))
			{
				// 浮動小数点or小数点方式ならdecimalPlace
				if (isMax)
					return DEF_HH;
				else
					return DEF_LL;
			}
			else
			{
				// FPの場合は整数
				double defVal = 0;
				// Any type not listed leaves defVal at 0.
				switch (accType)
				{
					case DataTypeEnum.U32:
						if (isMax)
							defVal = (double)(uint.MaxValue);
						else
							defVal = (double)(uint.MinValue);

						break;
					case DataTypeEnum.I32:
						if (isMax)
							defVal = (double)(int.MaxValue);
						else
							defVal = (double)(int.MinValue);

						break;
					case DataTypeEnum.U16:
						if (isMax)
							defVal = (double)(ushort.MaxValue);
						else
							defVal = (double)(ushort.MinValue);

						break;
					case DataTypeEnum.I16:
						if (isMax)
							defVal = (double)(short.MaxValue);
						else
							defVal = (double)(short.MinValue);

						break;
					case DataTypeEnum.U8:
						if (isMax)
							defVal = (double)(byte.MaxValue);
						else
							defVal = (double)(byte.MinValue);

						break;
					case DataTypeEnum.I8:
						if (isMax)
							defVal = (double)(sbyte.MaxValue);
						else
							defVal = (double)(sbyte.MinValue);

						break;
				}
				return defVal;
			}
		}

		/// <summary>
		/// Builds LL, L, H and HH in that order between the ±1e10 sentinels and requires strict
		/// increase. A non-null argument is used even if its level is disabled; disabled levels
		/// without an argument are skipped.
		/// </summary>
		public static bool CheckHL(RGPNumericDisplayProperty prop, double? HH = null, double? H = null, double? L = null, double? LL = null)
		{
			bool ret = true;
			var alloc = 0;
			// Keys are insertion counters, so the SortedList keeps the LL-to-HH order rather than
			// sorting by value.
			var lst = new SortedList<int, double>();
			lst.Add(alloc++, DEF_LL);
			// 引数がNULL以外ならそちらを採用
			if (LL != null)
				lst.Add(alloc++, (double)LL);
			else if (prop.EnableLL)
				lst.Add(alloc++, prop.LL);
			// 引数がNULL以外ならそちらを採用
			if (L != null)
				lst.Add(alloc++, (double)L);
			else if (prop.EnableL)
				lst.Add(alloc++, prop.L);
			// 引数がNULL以外ならそちらを採用
			if (H != null)
				lst.Add(alloc++, (double)H);
			else if (prop.EnableH)
				lst.Add(alloc++, prop.H);

			// 引数がNULL以外ならそちらを採用
			if (HH != null)
				lst.Add(alloc++, (double)HH);
			else if (prop.EnableHH)
				lst.Add(alloc++, prop.HH);

			lst.Add(alloc++, DEF_HH);
			// Any adjacent pair that is equal or descending fails. For example, with LL -100, L
			// -50, H 50 and HH 40, the pair 50 and 40 gives false, as does a threshold at or
			// beyond ±1e10.
			for (int i = 0; i <= lst.Count - 2; i++)
			{
				if (lst.Values[i] >= lst.Values[i + 1])
				{
					ret = false;
					break;
				}
			}
			return ret;
		}

		//設定可能上限・下限確認用ラベルのLabelからの出力文字列
		public string FormatedMax()
		{
			// Formats the upper limit for the range label with the same decimal rules as
			// FormatedValue.
			return FormatedValue((RGPNumericDisplayProperty)_prop, LimitF.MaxValue);
		}

		public string FormatedMin()
		{
			return FormatedValue((RGPNumericDisplayProperty)_prop, LimitF.MinValue);
		}

		private string FormatedValue(RGPNumericDisplayProperty prop, double value)
		{
			// Float and decimal-scaled integers use DecimalPlace digits, fixed-point integers use
			// FixedPoint digits, and all other cases print a whole number.
			string format = "0";
			if (prop.DataType == DataTypeEnum.Float)
			{
				format = "0." + new string('0', prop.DecimalPlace);
			}
			else if (prop.DataType != DataTypeEnum.Float && prop.EnableScaling && prop.ScalingType != ScalingTypeEnum.Fixed_Point)
			{
				format = "0." + new string('0', prop.DecimalPlace);
			}
			else if (prop.DataType != DataTypeEnum.Float && prop.EnableScaling && prop.ScalingType == ScalingTypeEnum.Fixed_Point)
			{
				format = "0." + new string('0', prop.FixedPoint);
			}
			else
			{
				format = "0";
			}
			return value.ToString(format);
		}

		public override DevAddress[] GetReadAddresses()
		{

			var ret = new List<DevAddress>();
			ret.Add(MonitorAddress);
			return ret.ToArray();
		}
		// V1.1.0.0から追加
		public override DevAddress GetInterlockAddresse()
		{
			DevAddress addr = null;
			if (EnableInput && EnableInterlock)
			{
				addr = InterlockAddress;
				addr.InterlockCondition = InterlockCondition;
			}
			return addr;
		}

		public override DevAddress[] GetWriteAddresses()
		{
			List<DevAddress> ret = new List<DevAddress>();
			// With input disabled, the array is empty, so nothing is written.
			if (EnableInput)
			{
				ret.Add(MonitorAddress);
			}
			return ret.ToArray();
		}

		public override void UpdatePartsView()
		{
			// Value is an integer. Only Fixed_Point scaling changes it here, by dividing it by
			// 10^FixedPoint; the other modes change only the number of decimals shown.
			double work = Value;
			// 小数点の位置
			var format = "0";
			if (this._dataType == DataTypeEnum.Float)
			{
				format = "0." + new string('0', this._decimalPlace);
			}
			else if (this._dataType != DataTypeEnum.Float)
			{
				if (this._enableScaling)
				{
					if (this._scalingType == ScalingTypeEnum.Fixed_Point)
					{
						// For example, Value 12345 with FixedPoint 2 becomes 123.45, shown as
						// "123.45".
						work /= Math.Pow(10, this._fixedPoint);
						format = "0." + new string('0', this._fixedPoint);
					}
					else
					{
						format = "0." + new string('0', this._decimalPlace);
					}
				}
			}
			// 6段からとりあえず補間
			if (this.EnableHH && work >= this.HH)
			// 表示データを切り替える
			{
				this.DisplayData.SetDataDisp(this.DispHH);
			}
			else if (this.EnableLL && work <= this.LL)
			{
				this.DisplayData.SetDataDisp(this.DispLL);
			}
			// 4段
			else if (this.EnableH && work >= this.H)
			{
				this.DisplayData.SetDataDisp(this.DispH);
			}
			else if (this.EnableL && work <= this.L)
			{
				this.DisplayData.SetDataDisp(this.DispL);
			}
			else
			{
				this.DisplayData.SetDataDisp(this.Disp);
			}
			try
			{
				this.DisplayData.Text = work.ToString(format);
			}
			catch
			{
				// If formatting throws, the format pattern itself is shown as the text.
				this.DisplayData.Text = format;
			}
		}

		/// <summary>
		/// The base check runs first and its result object is reused. An alarm order that fails
		/// CheckHL turns it into a passing result marked as a warning.
		/// </summary>
		public override RGPCheckResult Check(RGPProject.CheckResult resultCallback)
		{
			RGPCheckResult ret = new RGPCheckResult();
			// へぼいけど、Objectを継承してるが故の対処。
			ret = base.Check(resultCallback);

			// HHからの判定は行わない // V1.0.15.0 2016/9/7 HH>HへのWarning上げる
			if (!CheckHL((RGPNumericDisplayProperty) _prop))
			{
				// V1.0.15からはWarning判定
				ret.Result = true;
				ret.Reason = ReasonEnum.Warnning;
				ret.IsWarning = true;
				if (resultCallback != null)
				{
					// Reports the warning with this part's UID and the message resource, only when
					// a callback is supplied.
					resultCallback(ret.Reason, UID, new Exception(Resources.WRN_HL_INVALID_SEQ));
				}
			}

			return ret;
		}


	}
}
