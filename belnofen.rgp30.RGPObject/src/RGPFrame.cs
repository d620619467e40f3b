/*
 * Defines a frame part that sits on a screen, together with its property-grid wrapper.
 * DefaultParts makes an RGPFrame either a Dialog or a Window frame, based on the string in
 * args[0]. A frame carries a monitor DevAddress read as I16, its current and initial screen-change
 * settings (action, source screen UID and URI) and a display scale. GetReadAddresses returns the
 * monitor address only for a frame with a non-default type and a default action; the frame has no
 * write or interlock addresses. Each constructor creates an RGPFrameProperty that forwards every
 * grid property to its frame, so grid edits pass through the frame's own setter checks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using belnofen.rgp30.SlaveDriver.Common;
using belnofen.rgp30.RGPObject.Properties;

namespace belnofen.rgp30.RGPObject
{
	[Serializable]    
	public class RGPFrame : RGPParts
	{
		private const int FRAME_MAX = 3;
		private const int DIALOG_MAX = 1;
		private FrameTypeEnum _frameType;
		private DevAddress _monitorAddress;
		private FrameActionEnum _frameAction;
		private ScreenChangeActionEnum _screenChangeAction;
		private string _srcUID = "";
		private string _uri = "";
		private ScreenChangeActionEnum _screenChangeActionInit;
		private string _srcUIDInit = "";
		private string _uriInit = "";
		/// <summary>
		/// Scale is a percentage that the Scale setter keeps between 50 and 100.
		/// </summary>
		private int _scale = 100; 

		public RGPFrame()
		{
			// The monitor address is created with this frame as its owner and reads a 16-bit
			// value.
			_monitorAddress = new DevAddress(this);
			_monitorAddress.AccessType = belnofen.rgp30.SlaveDriver.Common.AccessType.I16;
			_prop = new RGPFrameProperty(this);
		}
		static public RGPFrame DefaultParts(RGPBase parent, string name, Point location, int value, params object[] args)
		{
			// The value argument is ignored. A point is given a default bounds of 120 by 120 and
			// passed on with value 0.
			return RGPFrame.DefaultParts(parent, name, new Rectangle(location, new Size(120, 120)), 0, args);
		}
		static public RGPFrame DefaultParts(RGPBase parent, string name, Rectangle bounds, int value, params object[] args)
		{
			var p = new RGPFrame(parent, name);
			p.Bounds = bounds;
			// args must have at least one element and the first must be a string, or this line
			// throws. Any text other than "IF_DIALOG" gives a Window frame.
			var type = (string)args[0];
			int frameCount = 0;

			// The parent must be an RGPScreen or the cast throws. Its GetDefaultName supplies the
			// final name, which overwrites the name argument at the end.
			var scrn = (RGPScreen)parent;
			if (type == "IF_DIALOG")
			{
				foreach (var v in parent.Children.Values)
				{
					if (v.GetType() == typeof(RGPFrame))
					{
						if (((RGPFrame)v).FrameType == FrameTypeEnum.Dialog) frameCount++;
					}
				}
				p.FrameType = FrameTypeEnum.Dialog;
				p.FrameAction = FrameActionEnum.Switch;
				// The tint has alpha 125 and depends on the type: olive for Dialog, teal for
				// Window and gray otherwise. The copy constructor uses the same scheme.
				p.BackColor = Color.FromArgb(125, 60, 60, 0);
			}
			else
			{
				foreach (var v in parent.Children.Values)
				{
					if (v.GetType() == typeof(RGPFrame))
					{
						var frameType = ((RGPFrame)v).FrameType;
						if (frameType == default(FrameTypeEnum) || frameType == FrameTypeEnum.Window) frameCount++;
					}
				}
				p.FrameType = FrameTypeEnum.Window;
				p.FrameAction = FrameActionEnum.Switch;
				p.BackColor = Color.FromArgb(125, 0, 60, 60);
			}
			p.Name = scrn.GetDefaultName("IF");
			return p;
		}
		public RGPFrame(RGPBase parent, string name):base(parent,name)
		{
			_monitorAddress = new DevAddress(this);
			_monitorAddress.AccessType = belnofen.rgp30.SlaveDriver.Common.AccessType.I16;
			BorderColor = Color.Transparent;
			BorderSize = 0;
			BackColor =　Color.FromArgb(125, 60, 60, 60);
			_prop = new RGPFrameProperty(this);
		}

		public RGPFrame(RGPBase parent, string name, RGPFrame tmp) : base(parent, name, tmp) 
		{
			// The new DevAddress is replaced right away by tmp's MonitorAddress. The copy and tmp
			// then share one DevAddress object, so changing one frame's monitor address also
			// changes the other's.
			_monitorAddress = new DevAddress(this);
			_monitorAddress.AccessType = belnofen.rgp30.SlaveDriver.Common.AccessType.I16;
			_monitorAddress = tmp.MonitorAddress;
			_frameType = tmp.FrameType;
			_frameAction = tmp.FrameAction;
			_screenChangeAction = tmp.ScreenChangeAction;
			_uri = tmp.Uri;
			_srcUID = tmp.Src;
			_screenChangeActionInit = tmp.ScreenChangeActionInit;
			_uriInit = tmp.UriInit;
			_srcUIDInit = tmp.SrcInit;
			_scale = tmp.Scale;
			BorderColor = Color.Transparent;
			BorderSize = 0;
			if (_frameType == FrameTypeEnum.Dialog)
				BackColor = Color.FromArgb(125, 60, 60, 0);
			else if (_frameType == FrameTypeEnum.Window)
				BackColor = Color.FromArgb(125, 0, 60, 60);
			else
				BackColor = Color.FromArgb(125, 60, 60, 60);
			// The UID is taken from tmp as well, so the copy has the same identifier as its
			// template.
			UID = tmp.UID;
			_prop = new RGPFrameProperty(this);
		}


		/// <summary>
		/// フレーム制御種別取得/設定
		/// </summary>
		public FrameTypeEnum FrameType
		{
			get {return this._frameType;}
			set
			{
				SetProperty(ref _frameType, value);
			}
		}
		public ScreenChangeActionEnum ScreenChangeAction
		{
			get {return this._screenChangeAction;}
			set
			{
				SetProperty(ref _screenChangeAction, value);
			}
		}
		public FrameActionEnum FrameAction
		{
			get {return this._frameAction;}
			set
			{
				SetProperty(ref _frameAction, value);
			}
		}
		/// <summary>
		/// 画面遷移値
		/// </summary>
		public string Src
		{
			get {return this._srcUID;}
			set 
			{
				SetProperty(ref _srcUID, value);
			}
		}
		/// <summary>
		/// 遷移先URI
		/// </summary>
		public string Uri
		{
			get {return this._uri;}
			set 
			{
				// When RGPWorkspace.InhibitCheck is set, validation is skipped and no error box
				// appears. Otherwise a value that is not a well-formed relative or absolute URI
				// after AdjustString is reported, and the current URI is kept instead.
				if (!RGPWorkspace.InhibitCheck)
				{
					value = AdjustString(value);
					if ( ! System.Uri.IsWellFormedUriString(value, UriKind.RelativeOrAbsolute) )
					{
						DProperty.ShowErrorBox(null, Resources.ERR_INVALID_URI);
						value = this._uri;
					}
				}
				// AdjustString runs again here because the checked branch may be skipped, so every
				// stored value has passed through it.
				value = AdjustString(value);
				SetProperty(ref _uri, value);
			}
		}

		/// <summary>
		/// 監視デバイス
		/// </summary>
		public DevAddress MonitorAddress
		{
			get {return this._monitorAddress;}
			set {SetProperty(ref _monitorAddress, value);}
		}
		public int Scale
		{
			get { return _scale; }
			set
			{
				// Out-of-range values keep the current scale rather than being clamped. With a
				// scale of 80, setting 120 or 30 leaves it at 80, while 50 and 100 are accepted.
				if (value > 100 || value < 50) value = _scale;
				SetProperty(ref _scale, value);
			}
		}

		public ScreenChangeActionEnum ScreenChangeActionInit
		{
			get { return this._screenChangeActionInit; }
			set
			{
				SetProperty(ref _screenChangeActionInit, value);
			}
		}
		/// <summary>
		/// 画面遷移値
		/// </summary>
		public string SrcInit
		{
			get { return this._srcUIDInit; }
			set
			{
				SetProperty(ref _srcUIDInit, value);
			}
		}
		/// <summary>
		/// 遷移先URI
		/// </summary>
		public string UriInit
		{
			get { return this._uriInit; }
			set
			{
				// This is the same check as Uri, applied to the initial URI; a bad value is
				// replaced by the current UriInit.
				if (!RGPWorkspace.InhibitCheck)
				{
					value = AdjustString(value);
					if ( ! System.Uri.IsWellFormedUriString(value, UriKind.RelativeOrAbsolute) )
					{
						DProperty.ShowErrorBox(null, Resources.ERR_INVALID_URI);
						value = this._uriInit;
					}
				}
				value = AdjustString(value);
				SetProperty(ref _uriInit, value);
			}
		}

		/// <summary>
		/// Neither RID is saved or shown in the grid.
		/// </summary>
		[XmlIgnore, System.ComponentModel.Browsable(false)]
		public string ScreenInitRID { get; set; }
		[XmlIgnore, System.ComponentModel.Browsable(false)]
		public string ScreenRID { get; set; }

		/// <summary>
		/// このパーツが持つデバイスアドレス情報構造体配列を取得します。
		/// </summary>
		/// <returns></returns>
		public override DevAddress[] GetReadAddresses()
		{
			System.Collections.Generic.List<DevAddress> retList = new System.Collections.Generic.List<DevAddress>();
			// The monitor address is returned only when FrameType is not its default value and
			// FrameAction is its default value; every other combination returns an empty array.
			if (this.FrameType != default(FrameTypeEnum) && this.FrameAction == default(FrameActionEnum))
				retList.Add(MonitorAddress); 
			return retList.ToArray();
		}
		public override DevAddress GetInterlockAddresse()
		{
			// A frame has no interlock device, so callers receive null.
			return null;
		}
		/// <summary>
		/// このパーツが持つデバイスアドレス情報構造体配列を取得します。
		/// </summary>
		/// <returns></returns>
		public override DevAddress[] GetWriteAddresses()
		{
			// A frame has no write addresses, so callers get an empty array rather than null.
			System.Collections.Generic.List<DevAddress> retList = new System.Collections.Generic.List<DevAddress>();
			return retList.ToArray();
		}
		public override void UpdatePartsView()
		{
		}
    }

	/// <summary>
	/// This grid wrapper casts _owner to RGPFrame in every property, so it must be constructed with
	/// a frame as its owner, and its setters go through the frame's own setters.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(PropAttrFrameConverter))]
	public class RGPFrameProperty : RGPPartsProperty
	{
		public RGPFrameProperty(RGPBase owner) : base(owner) { }
        /// <summary>
        /// FrameType is read-only in the grid and is fixed when DefaultParts creates the frame.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        [RGPCategory("Common"), FromResource("PROP_FRAMETYPE", "DESC_FRAMETYPE")]
        [System.ComponentModel.TypeConverter(typeof(ListFrameTypeConverter))]
		public belnofen.rgp30.RGPObject.FrameTypeEnum FrameType
		{
			get {return((RGPFrame)_owner).FrameType;}
			set
			{
				((RGPFrame)_owner).FrameType = value;
			}
		}
		[RGPCategory("Behavior"), FromResource("PROP_FRAMECHGACT", "DESC_FRAMECHGACT"), Hidden("ScreenChangeAction")]
		[System.ComponentModel.TypeConverter(typeof(ListScreenChangeActionConverter))]
		public ScreenChangeActionEnum ScreenChangeAction
		{
			get { return ((RGPFrame)_owner).ScreenChangeAction; }
			set { ((RGPFrame)_owner).ScreenChangeAction = value; }
		}
        /// <summary>
        /// FrameAction is read-only in the grid as well.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        [RGPCategory("Behavior"), FromResource("PROP_FRAMEACT", "DESC_FRAMEACT"), Hidden("FrameAction")]
        [System.ComponentModel.TypeConverter(typeof(ListFrameActionConverter))]
		public belnofen.rgp30.RGPObject.FrameActionEnum FrameAction
		{
			get {return ((RGPFrame)_owner).FrameAction;}
			set
			{
				((RGPFrame)_owner).FrameAction = value;
			}
		}
		[RGPCategory("Behavior"), FromResource("PROP_SRC","DESC_SRC"), Hidden("Src")]
		[System.ComponentModel.TypeConverter(typeof(ListScreenConverter))]
		public string Src
		{
			get {return((RGPFrame)_owner).Src;}
			set
			{
				((RGPFrame)_owner).Src = value;
			}
		}
		/// <summary>
		/// Edits here pass through RGPFrame.Uri, so a malformed URI shows the error box and the old
		/// value is kept.
		/// </summary>
		[RGPCategory("Behavior"), FromResource("PROP_URI","DESC_URI"), Hidden("Uri")]
		public string Uri
		{
			get {return(((RGPFrame)_owner).Uri);}
			set
			{
				((RGPFrame)_owner).Uri = value;
			}
		}
		[RGPCategory("Behavior"), FromResource("PROP_FRAMECHGACTINIT", "DESC_FRAMECHGACTINIT"), Hidden("ScreenChangeActionInit")]
		[System.ComponentModel.TypeConverter(typeof(ListScreenChangeActionConverter))]
		public ScreenChangeActionEnum ScreenChangeActionInit
		{
			get { return ((RGPFrame)_owner).ScreenChangeActionInit; }
			set { ((RGPFrame)_owner).ScreenChangeActionInit = value; }
		}
		/// <summary>
		/// The initial screen and URI reuse the PROP_SRC and PROP_URI resources, so they show the
		/// same label and description as Src and Uri.
		/// </summary>
		[RGPCategory("Behavior"), FromResource("PROP_SRC", "DESC_SRC"), Hidden("SrcInit")]
		[System.ComponentModel.TypeConverter(typeof(ListScreenConverter))]
		public string SrcInit
		{
			get { return ((RGPFrame)_owner).SrcInit; }
			set { ((RGPFrame)_owner).SrcInit = value; }
		}
		[RGPCategory("Behavior"), FromResource("PROP_URI", "DESC_URI"), Hidden("UriInit")]
		public string UriInit
		{
			get { return (((RGPFrame)_owner).UriInit); }
			set { ((RGPFrame)_owner).UriInit = value; }
		}
		[RGPCategory("Behavior"), FromResource("PROP_MONADDR","DESC_MONADDR"), Hidden("MonitorAddress")]
		public DevAddress MonitorAddress
		{
			get {return ((RGPFrame)_owner).MonitorAddress;}
			set {((RGPFrame)_owner).MonitorAddress = value;}
		}
		/// <summary>
		/// The 50 to 100 range is enforced by RGPFrame.Scale, not here, so a grid value outside it
		/// is silently dropped.
		/// </summary>
		[RGPCategory("Layout"), Hidden("Scale")]
		[FromResource("PROP_FRAMESCALE", "DESC_FRAMESCALE")]
		[System.ComponentModel.TypeConverter(typeof(RatioConverter))]
		public int Scale
		{
			get { return ((RGPFrame)_owner).Scale; }
			set{ ((RGPFrame)_owner).Scale = value; }
		}
	}
}
