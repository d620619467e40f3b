/*
 * Defines the actions a switch part can perform, all deriving from SwitchAction, plus the RGPCfg
 * connection settings. Each action's two constructors set the matching SwitchActionType tag. The
 * constructor taking an RGPParts also passes the part to the base and, for bit and word actions,
 * prepares device addresses, while the parameterless ones leave them null. Many setters go through
 * SetProperty from PropNotifyer; the validating ones check input only while
 * RGPWorkspace.InhibitCheck is false, show an error box on bad input and then store the previous
 * value. PropAttrSwitchActionConverter uses the mode properties here to decide which rows appear.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace belnofen.rgp30.RGPObject
{
    #region SwitchAction
    /// <summary>
    /// Base of every switch action; the TypeConverter attribute routes property-grid visibility to
    /// PropAttrSwitchActionConverter, which subclasses inherit unless they name their own
    /// converter.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropAttrSwitchActionConverter))]
    public class SwitchAction : PropNotifyer
    {
        #region Declare
        /// <summary>
        /// Type tag set by each subclass constructor and shown read-only in the grid.
        /// </summary>
        private SwitchActionType _switchActionType;
        #endregion

        #region Constructor
        public SwitchAction() : base() { }
        /// <summary>
        /// Passes the owning part on to PropNotifyer; the parameterless form passes none.
        /// </summary>
        public SwitchAction(RGPParts p) : base(p)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// 動作の種類
        /// </summary>
        [ReadOnly(true)]
        [FromResource("PROP_SWACTTYPE", "DESC_SWACTTYPE")]
        public SwitchActionType SwitchActionType
        {
            get { return this._switchActionType; }
            set { this.SetProperty(ref this._switchActionType, value); }
        }
        #endregion
    }
    #endregion

    #region BitAction
    /// <summary>
    /// Bit operation on a single device address; the action holds that address and disposes it in
    /// Dispose.
    /// </summary>
    [Serializable]
    public class BitAction : SwitchAction, IDisposable
    {
        #region Declare
        private BitActionEnum _bitActionType;
        private DevAddress _devAddress;
        #endregion

        #region Constructor
        public BitAction()
            : base()
        {
            this.SwitchActionType = RGPObject.SwitchActionType.BitAction;
        }
        public BitAction(RGPParts p)
            : base(p)
        {
            this.SwitchActionType = RGPObject.SwitchActionType.BitAction;
            // Only this constructor creates the address, bound to the part and set to access type
            // U8.
            this._devAddress = new DevAddress(p);
            this._devAddress.AccessType = SlaveDriver.Common.AccessType.U8;
        }
        #endregion

        #region Properties
        /// <summary>
        /// ビット動作の種類
        /// </summary>
        [FromResource("PROP_BITACTTYPE", "DESC_BITACTTYPE")]
        public BitActionEnum BitActionType
        {
            get { return this._bitActionType; }
            set { this.SetProperty(ref this._bitActionType, value); }
        }
        /// <summary>
        /// 対象アドレス
        /// </summary>
        [FromResource("PROP_TRGTADDR", "DESC_TRGTADDR")]
        [IgnoreExpression]
        public DevAddress TargetAddress
        {
            get { return this._devAddress; }
            set { this.SetProperty(ref this._devAddress, value); }
        }
        #endregion

        #region IDisposable メンバ

        /// <summary>
        /// Disposes whatever DevAddress TargetAddress currently holds, including one assigned
        /// through the setter.
        /// </summary>
        public void Dispose()
        {
            ((IDisposable)this._devAddress).Dispose();
        }

        #endregion

        #region IPropertyInterface メンバ

        /// <summary>
        /// Label the action shows, taken from the resource strings.
        /// </summary>
        public override string ToString()
        {
            return Properties.Resources.TXT_BIT_OPE;
        }
        #endregion
    }
    #endregion

    #region WordAction
    /// <summary>
    /// Word operation whose WordActionType decides, through the converter, whether WriteValue
    /// (Write) or SourceAddress (Copy) is offered alongside TargetAddress.
    /// </summary>
    [Serializable]
    public class WordAction : SwitchAction
    {
        #region Declare
        private WordActionEnum _wordActionType;
        private DevAddress _devTgtAddress;
        private DevAddress _devSrcAddress;
        private int _value = 0;
        #endregion

        #region Constructor
        public WordAction()
            : base()
        {
            this.SwitchActionType = RGPObject.SwitchActionType.WordAction;
        }
        public WordAction(RGPParts p)
            : base(p)
        {
            this.SwitchActionType = RGPObject.SwitchActionType.WordAction;
            // Target and source start from the workspace's default write and read addresses for
            // this part; the parameterless constructor leaves both null.
            this._devTgtAddress = RGPWorkspace.GetDefaultAddress(false, RGPDefaultAddresses.Write, p);
            this._devSrcAddress = RGPWorkspace.GetDefaultAddress(false, RGPDefaultAddresses.Read, p);
        }
        #endregion

        #region Properties
        /// <summary>
        /// ワード動作の種類
        /// </summary>
        [Hidden("WordActionType")]
        [FromResource("PROP_WDACTTYPE", "DESC_WDACTTYPE")]
        public WordActionEnum WordActionType
        {
            get { return this._wordActionType; }
            set { this.SetProperty(ref this._wordActionType, value); }
        }

        /// <summary>
        /// 対象アドレス
        /// </summary>
        [Hidden("TargetAddress")]
        [FromResource("PROP_TRGTADDR", "DESC_TRGTADDR")]
        [IgnoreExpression]
        public DevAddress TargetAddress
        {
            get { return this._devTgtAddress; }
            set { this.SetProperty(ref this._devTgtAddress, value); }
        }
        
        /// <summary>
        /// 書込値
        /// </summary>
        [Hidden("WriteValue")]
        [FromResource("PROP_WRITEVAL", "DESC_WRITEVAL")]
        public int WriteValue
        {
            get { return this._value; }
            set 
            {
                // With InhibitCheck set, any int is stored without the range check.
                if (!RGPWorkspace.InhibitCheck)
                {
                    // Signed 16-bit range: 32767 is kept, while 40000 shows ERR_OUTOFRANGE and the
                    // old value is stored again.
                    if (value < -32768 || value > 32767)
                    {
                        DProperty.ShowErrorBox(null, Properties.Resources.ERR_OUTOFRANGE);
                        value = this._value;
                    }
                }
                // Runs after a rejection too, storing the unchanged value.
                base.SetProperty(ref this._value, value); 
            }
        }
        
        
        /// <summary>
        /// コピー元アドレス
        /// </summary>
        [Hidden("SourceAddress")]
        [FromResource("PROP_SRCADDR", "DESC_SRCADDR")]
        public DevAddress SourceAddress
        {
            get { return this._devSrcAddress; }
            set { this.SetProperty(ref this._devSrcAddress, value); }
        }
        #endregion

        #region IPropertyInterface メンバ

        public override string ToString()
        {
            return Properties.Resources.TXT_WORD_OPE;
        }
        #endregion
    }
    #endregion

    #region ScreenChangeAction
    /// <summary>
    /// Screen change action: ChangeScreen mode uses Screen and NavigateByURL mode uses URL, with
    /// the converter showing only the matching row.
    /// </summary>
    [Serializable]
    public class ScreenChangeAction : SwitchAction
    {
        #region Declare
        private ScreenChangeActionEnum _screenChangeAction;
        /// <summary>
        /// Empty-string defaults keep the Length test in ScreenNo from meeting null after
        /// construction.
        /// </summary>
        private string _screen = "";
        private string _url = "";
        #endregion

        #region Constructor
        public ScreenChangeAction()
            : base()
        {
            this.SwitchActionType = RGPObject.SwitchActionType.ScreenChangeAction;
        }

        public ScreenChangeAction(RGPParts p)
            : base(p)
        {
            this.SwitchActionType = RGPObject.SwitchActionType.ScreenChangeAction;
        }
        #endregion

        #region Properties
        /// <summary>
        /// 画面切替模式
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [Hidden("ScreenChangeActionType")]
        [FromResource("PROP_SCACTIONTYPE", "DESC_SCACTIONTYPE")]
        public ScreenChangeActionEnum ScreenChangeActionType
        {
            get { return this._screenChangeAction; }
            set { this.SetProperty(ref this._screenChangeAction, value); }
        }

        /// <summary>
        /// 遷移先画面
        /// </summary>
        [TypeConverter(typeof(ListScreenConverter))]
        [Hidden("Screen")]
        [ScreenType()]
        [FromResource("PROP_TGTSCREEN", "DESC_TGTSCREEN")]
        public string Screen
        {
            get { return this._screen; }
            // Assigned directly, not through SetProperty, unlike URL.
            set { this._screen = value; }
        }

        public int ScreenNo
        {
            get
            {
                int ret = 0;
                // An empty Screen yields 0 without asking the workspace; otherwise the ID is
                // looked up with GetScreenNoFromID.
                if (this._screen.Length > 0)
                {
                    ret = RGPWorkspace.GetScreenNoFromID(this._screen);
                }
                return ret;
            }
        }

        /// <summary>
        /// 指定URL
        /// </summary>
        [Hidden("URL")]
        [FromResource("PROP_TGTURL", "DESC_TGTURL")]
        public string URL
        {
            get { return this._url; }
            set 
            {
                if (!RGPWorkspace.InhibitCheck)
                {
                    // The text passes through AdjustString before the check, so the adjusted form
                    // is what gets stored. A relative value such as page.html passes the check. On
                    // failure, ERR_INVALID_URI is shown and the old URL is kept.
                    value = RGPBase.AdjustString(value);
                    if (!Uri.IsWellFormedUriString(value, UriKind.RelativeOrAbsolute))
                    {
                        DProperty.ShowErrorBox(null, Properties.Resources.ERR_INVALID_URI);
                        value = this._url;
                    }
                }
                base.SetProperty(ref this._url, value); 
            }
        }

        /// <summary>
        /// 遷移先
        /// </summary>
        [Hidden("ScreenTarget")]
        [FromResource("PROP_TARGET", "DESC_TARGET")]
        public ScreenTarget ScreenTarget
        {
            get
            {
                // Computed from the mode: ChangeScreen gives Self and every other mode gives
                // Blank; the setter discards assignments.
                if (this.ScreenChangeActionType == ScreenChangeActionEnum.ChangeScreen)
                {
                    return ScreenTarget.Self;
                }
                else
                {
                    return ScreenTarget.Blank;
                }
            }
            set { }
        }

        /// <summary>
        /// Kept out of the grid; a plain auto property not routed through SetProperty.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string ScreenRID
        {
            get;
            set;
        }
        #endregion

        #region IPropertyInterface メンバ

        public override string ToString()
        {
            return Properties.Resources.TXT_CHG_SCRN;
        }
        #endregion
    }
    #endregion

    #region FrameOpenAction
    /// <summary>
    /// Opens a frame as a dialog or a sub-frame depending on IsDialog; the frame shows either
    /// Screen or URL according to ScreenChangeActionType, at the given Scale.
    /// </summary>
    [Serializable]
    public class FrameOpenAction : SwitchAction
    {
        #region Declare
        private ScreenChangeActionEnum _screenChangeAction;
        private bool _isDialog = false;

        private string _frame = "";
        private string _screen = "";
        private string _uri = "";
        /// <summary>
        /// Default 100 is the upper end of the range Scale accepts.
        /// </summary>
        private int _scale = 100;
        #endregion

        #region Constructor
        public FrameOpenAction()
            : base()
        {
            this.SwitchActionType = RGPObject.SwitchActionType.FrameOpenAction;
        }

        public FrameOpenAction(RGPParts p)
            : base(p)
        {
            this.SwitchActionType = RGPObject.SwitchActionType.FrameOpenAction;
        }
        #endregion

        #region Properties
        /// <summary>
        /// 画面切替モード
        /// </summary>
        [Hidden("ScreenChangeActionType")]
        [FromResource("PROP_SCACTIONTYPE", "DESC_SCACTIONTYPE")]
        public ScreenChangeActionEnum ScreenChangeActionType
        {
            get { return this._screenChangeAction; }
            set { this.SetProperty(ref this._screenChangeAction, value); }
        }

        /// <summary>
        /// 遷移先フレーム
        /// </summary>
        [TypeConverter(typeof(ListFrameConverter))]
        [Hidden("Frame")]
        [FromResource("PROP_TGTFRAME", "DESC_TGTFRAME")]
        public string Frame
        {
            get { return this._frame; }
            set { this._frame = value; }
        }

        /// <summary>
        /// 遷移先画面
        /// </summary>
        [TypeConverter(typeof(ListScreenConverter))]
        [Hidden("Screen")]
        [ScreenType()]
        [FromResource("PROP_TGTSCREEN", "DESC_TGTSCREEN")]
        public string Screen
        {
            get { return this._screen; }
            set { this._screen = value; }
        }

        /// <summary>
        /// Same lookup as ScreenChangeAction.ScreenNo: 0 for an empty Screen.
        /// </summary>
        public int ScreenNo
        {
            get
            {
                int ret = 0;
                if (this._screen.Length > 0)
                {
                    ret = RGPWorkspace.GetScreenNoFromID(this._screen);
                }
                return ret;
            }
        }
        /// <summary>
        /// 指定URL
        /// </summary>
        [Hidden("URL")]
        [FromResource("PROP_TGTURL", "DESC_TGTURL")]
        public string URL
        {
            get { return this._uri; }
            set
            {
                // Same adjust-then-validate rule as ScreenChangeAction.URL, writing to _uri.
                if (!RGPWorkspace.InhibitCheck)
                {
                    value = RGPBase.AdjustString(value);
                    if (!Uri.IsWellFormedUriString(value, UriKind.RelativeOrAbsolute))
                    {
                        DProperty.ShowErrorBox(null, Properties.Resources.ERR_INVALID_URI);
                        value = this._uri;
                    }
                }
                base.SetProperty(ref this._uri, value);
            }
        }

        /// <summary>
        /// 表示倍率（50～100）
        /// </summary>
        [FromResource("PROP_FRAMESCALE", "DESC_FRAMESCALE")]
        [TypeConverter(typeof(RatioConverter))]
        public int Scale
        {
            get { return this._scale; }
            set
            {
                // Out-of-range input is checked regardless of InhibitCheck and with no error box:
                // 120 or 30 leave the current scale, while 75 is stored.
                if (value > 100 || value < 50)
                {
                    value = _scale;
                }
                base.SetProperty(ref this._scale, value);
            }
        }

        /// <summary>
        /// ダイアログ表示？（False:サブフレーム）
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsDialog
        {
            get { return this._isDialog; }
            // Plain setter; the value also switches ToString between the dialog and sub-frame
            // labels and, in the converter, hides the mode choice for dialogs.
            set { this._isDialog = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public string FrameRID
        {
            get;
            set;
        }

        [System.ComponentModel.Browsable(false)]
        public string ScreenRID
        {
            get;
            set;
        }
        #endregion

        #region IPropertyInterface メンバ

        /// <summary>
        /// Dialogs show TXT_CHG_DLG, sub-frames TXT_CHG_SUB.
        /// </summary>
        public override string ToString()
        {
            if (this.IsDialog)
            {
                return Properties.Resources.TXT_CHG_DLG;
            }
            else
            {
                return Properties.Resources.TXT_CHG_SUB;
            }
        }
        #endregion
    }
    #endregion

    #region FrameCloseAction
    /// <summary>
    /// Closes a frame. It names the base PropertyDisplayConverter instead of the switch-action
    /// converter inherited from SwitchAction, and its only setting, Frame, is hidden from the grid.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertyDisplayConverter))]
    public class FrameCloseAction : SwitchAction
    {
        #region Declare
        private string _frame = "";
        #endregion

        #region Constructor
        public FrameCloseAction()
            : base()
        {
            this.SwitchActionType = RGPObject.SwitchActionType.FrameCloseAction;
        }

        public FrameCloseAction(RGPParts p)
            : base(p)
        {
            this.SwitchActionType = RGPObject.SwitchActionType.FrameCloseAction;
        }
        #endregion

        #region Properties
        /// <summary>
        /// 対象フレーム
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string Frame
        {
            get { return this._frame; }
            set { this._frame = value; }
        }
        #endregion

        #region IPropertyInterface メンバ

        public override string ToString()
        {
            return Properties.Resources.TXT_CLOSE_DLG;
        }
        #endregion
    }
    #endregion

    #region WebApiAction
    /// <summary>
    /// Web API call described by HTTP method, URI and parameter string. These setters assign
    /// directly, using neither the InhibitCheck-gated validation nor the SetProperty that other
    /// actions use.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertyDisplayConverter))]
    public class WebApiAction : SwitchAction
    {
        #region Declare
        private HttpMethodTypeEnum _httpMethodType;
        private string _uri = "";
        private string _parameterString = "";
        #endregion

        #region Constructor
        public WebApiAction()
            : base()
        {
            this.SwitchActionType = RGPObject.SwitchActionType.WebApiAction;
        }

        public WebApiAction(RGPParts p)
            : base(p)
        {
            this.SwitchActionType = RGPObject.SwitchActionType.WebApiAction;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Http method type
        /// </summary>
        public HttpMethodTypeEnum HttpMethodType
        {
            get { return this._httpMethodType; }
            set { this._httpMethodType = value; }
        }

        /// <summary>
        /// URI 
        /// </summary>
        public string Uri
        {
            get { return this._uri; }
            set { this._uri = value; }
        }
        /// <summary>
        /// パラメータ文字列
        /// </summary>
        public string ParameterString
        {
            get { return this._parameterString; }
            set { this._parameterString = value; }
        }
        #endregion

        #region IPropertyInterface メンバ

        public override string ToString()
        {
            return Properties.Resources.TXT_CALL_CGI;
        }
        #endregion
    }
    #endregion

    #region RGPCfg
    /// <summary>
    /// Serializable connection settings: a list of IP address strings, port 30559 by default, and
    /// send and receive values defaulting to 120.
    /// </summary>
    [Serializable]
    public class RGPCfg
    {
        private List<string> _rgpIPAddrs = new List<string>();
        private int _rgpPort = 30559;
        private uint _rgpSendTime = 120;
        private uint _rgpRecvTime = 120;

        public List<string> RGPIPAddrs
        {
            // Returns the stored list itself, so callers can add addresses to it; the setter
            // replaces the whole list.
            get { return this._rgpIPAddrs; }
            set { this._rgpIPAddrs = value; }
        }

        public int Port
        {
            get { return this._rgpPort; }
            set { this._rgpPort = value; }
        }

        public UInt32 SendTime
        {
            get { return this._rgpSendTime; }
            set { this._rgpSendTime = value; }
        }

        public UInt32 RecvTime
        {
            get { return this._rgpRecvTime; }
            set { this._rgpRecvTime = value; }
        }
    }
    #endregion

}
