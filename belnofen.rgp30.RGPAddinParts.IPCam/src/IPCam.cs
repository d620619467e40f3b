/*
 * Models an IP camera part that a designer places on a page and turns into CSS, HTML and
 * JavaScript for the live view. The getters and setters hold the connection and live-view
 * settings. GetCssString, GetHtmlString and GetJSString must agree on the class name, the "id"+UID
 * id and the scrn, menu, play and pause class names, because the emitted script and styles find
 * the markup through them. RGPIPCamProperty wraps each instance for property editing, and each of
 * its setters writes back through this class's setters. PutExtFiles places the client scripts that
 * the emitted JavaScript relies on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;
using belnofen.rgp30.RGPObject;
using belnofen.rgp30.RGPUtil;
using belnofen.rgp30.RGPAddinParts.IPCam.Properties;

namespace belnofen.rgp30.RGPAddinParts.IPCam
{
    ///<summary>プロトコル</summary>
    public enum ProtoEnum : int
    {
        /// <summary>
        /// The member names reach the generated script as text through ToString, so renaming a
        /// member changes the protocol string that the page receives.
        /// </summary>
        HTTP,
        HTTPS,
    }

    ///<summary>カメラ操作プロトコル</summary>
    public enum CamProtoEnum : int
    {
        /// <summary>
        /// GetJSString maps each member to a protocol name: HTTP and RTSP_WS give "HTTP", HTTPS and
        /// RTSP_WSS give "HTTPS", and NONE gives an empty string. Check reports NONE as an invalid
        /// parameter.
        /// </summary>
        NONE,
        HTTP,
        HTTPS,
        RTSP_WS,
        RTSP_WSS,
    }

    ///<summary>ライブタイプ</summary>
    public enum LiveTypeEnum : int
    {
        /// <summary>
        /// JPEG produces an img element and an http or https URI that is polled at Interval. STREAM
        /// produces an autoplay video element and an rtsp URI.
        /// </summary>
        JPEG,
        STREAM,
    }

    /// <summary>
    /// IPCam.
    /// </summary>
    public class RGPIPCam : RGPParts, IAddinParts
    {
        /// <summary>
        /// プロトコル.
        /// </summary>
        private ProtoEnum _protocol = default;
        /// <summary>
        /// ライブタイプ.
        /// </summary>
        private LiveTypeEnum _liveType = default;
        /// <summary>
        /// IPアドレス.
        /// </summary>
        private string _ipAddress = "0.0.0.0";
        /// <summary>
        /// ポート番号.
        /// </summary>
        private System.Int32 _port = -1;
        /// <summary>
        /// ライブURI.
        /// </summary>
        private string _liveUri = "";
        /// <summary>
        /// カメラプロトコル.
        /// </summary>
        private CamProtoEnum _camProto = CamProtoEnum.HTTP;
        /// <summary>
        /// 取得間隔.
        /// </summary>
        private System.Int32 _interval = 1000;
        /// <summary>
        /// fps.
        /// </summary>
        private double _frameRate = 1;

        /// <summary>
        /// Carried into the generated script as cmdZoomP. The wrapper's GetVisibilityA and its
        /// Browsable attribute keep it out of the property grid.
        /// </summary>
        private string _cmdZoomP = "";
        private string _cmdZoomM = "";

        #region implements 'IAddinParts'

        /// <see cref="IAddinParts.Prefix"/>
        public string Prefix { get; } = "IC";

        /// <see cref="IAddinParts.AllowDrag"/>
        public bool AllowDrag => true;

        /// <see cref="IAddinParts.AllowDrop"/>
        public bool AllowDrop => true;

        /// <see cref="IAddinParts.PartsCategory"/>
        public PartsCategoryEnum PartsCategory { get; } = PartsCategoryEnum.MultiMedia;
        #endregion

        #region override

        /// <see cref="RGPObject.IsAddin"/>
        public override bool IsAddin { get; } = true;

        /// <see cref="RGPObject.MaxDepMsg"/>
        public override string MaxDepMsg { get; } = Resources.ERR_MAX_DEP;

        /// <see cref="RGPObject.MaxDeployments"/>
        public override int MaxDeployments { get; } = 3;
        #endregion
        #region constructor

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// テンプレートの作成時に呼ばれます、
        /// アドインで必ず実装してください。
        /// contentは変更禁止。
        /// </remarks>
        public RGPIPCam()
        {
            // Each instance gets its own property wrapper bound to itself, so edits made through
            // the wrapper land on this object.
            _prop = new RGPIPCamProperty(this);
        }
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <remarks>
        /// アドインで必ず実装してください。
        /// contentは変更禁止。<n/>
        /// ・親コントロールとなる「RGPElement」の派生クラスにのみ親コントロールが渡されます。<n/>
        /// ・子コントロールの派生クラスは関係ない。
        /// </remarks>
        /// <param name="parent">親コントロール<n/>がないときはNULLが渡される。<n/>
        /// parentがNULLでRGPObjectを返しても見えないオブジェクト（nameが空）となる。</param>
        /// <param name="name">コンテスト上の名前</param>
        public RGPIPCam(RGPBase parent, string name) : base(parent, name)
        {
            _prop = new RGPIPCamProperty(this);
        }
        /// <see cref="RGPIPCam(RGPBase, string)"/>
        /// <param name="tmp">テンプレート</param>
        public RGPIPCam(RGPBase parent, string name, RGPIPCam tmp) : base(parent, name, tmp)
        {
            // Copies every camera setting from the template after a fresh wrapper is made. A new
            // field must also be copied here, or parts created from a template fall back to the
            // field defaults.
            _prop = new RGPIPCamProperty(this);
            _protocol = tmp._protocol;
            _ipAddress = tmp._ipAddress;
            _port = tmp._port;
            _liveType = tmp._liveType;
            _liveUri = tmp._liveUri;
            _camProto = tmp._camProto;
            _frameRate = tmp._frameRate;
            _interval = tmp._interval;
            _cmdZoomP = tmp._cmdZoomP;
            _cmdZoomM = tmp._cmdZoomM;
        }
        #endregion
        #region properties

        /// <summary>
        /// プロトコル.
        /// </summary>
        public ProtoEnum Protocol
        {
            get { return _protocol; }
            set { SetProperty(ref _protocol, value); }
        }

        /// <summary>
        /// Gets or sets the ip address.
        /// </summary>
        /// <value>The ip address.</value>
        public string IPAddress
        {
            get { return _ipAddress; }
            set
            {
                SetProperty(ref _ipAddress, value);
            }
        }

        public int Port
        {
            get { return _port; }
            set
            {
                // Values outside -1..65535 become -1, which is also the field's initial value. For
                // example, 70000 and -5 both store -1, while 8080 is kept.
                if (value > 65535 || value < -1) value = -1;
                SetProperty(ref _port, value);
            }
        }

        public LiveTypeEnum LiveType
        {
            get { return _liveType; }
            set { SetProperty(ref _liveType, value); }
        }

        public string LiveUri
        {
            get { return _liveUri; }
            set { SetProperty(ref _liveUri, value); }
        }

        public CamProtoEnum CamProto
        {
            get { return _camProto; }
            set { SetProperty(ref _camProto, value); }
        }

        /// <summary>
        /// Excluded from XmlSerializer output, so a frame rate is not persisted and a loaded part
        /// starts at the field default of 1.
        /// </summary>
        [XmlIgnore]
        public double FrameRate
        {
            get { return _frameRate; }
            set { SetProperty(ref _frameRate, value); }
        }

        public System.Int32 Interval
        {
            get { return _interval; }
            set { SetProperty(ref _interval, value); }
        }

        public string CmdZoomP
        {
            get { return _cmdZoomP; }
            set { SetProperty(ref _cmdZoomP, value); }
        }
        public string CmdZoomM
        {
            get { return _cmdZoomM; }
            set { SetProperty(ref _cmdZoomM, value); }
        }
        #endregion
        #region methods

        /// <summary>
        /// Builds the styles for this instance only. Each selector is scoped by the type-name class
        /// plus the "id"+UID id, the same pair that GetHtmlString writes on the outer div.
        /// </summary>
        public string GetCssString()
        {
            StringBuilder css = new StringBuilder();
            css.AppendLine();
            css.AppendLine($".{this.GetType().Name}#id{UID}" + "{");
            css.AppendLine("\tborder: 1px solid rgb(128, 128, 128);");
            css.AppendLine("}");

            css.AppendLine($".{this.GetType().Name}#id{UID} > .scrn" + "{");
            css.AppendLine("\t" + $"width: {Width}px;");
            css.AppendLine("\t" + $"height: {Height}px;");
            css.AppendLine("}");

            // Caps the overlay menu at 64px. With Height 40 the menu is 40px high; with Height 200
            // it is 64px.
            var menuHeight = (Height > 64) ? 64 : Height;

            css.AppendLine($".{this.GetType().Name}#id{UID} > .menu" + "{");
            css.AppendLine("\t position: absolute; background-color: #b0afb150; display: none;");
            css.AppendLine("\t" + $"left: 0px; top: 0px; width: {Width}px; height: {menuHeight}px;");
            css.AppendLine("}");

            // The menu is split into two equal halves, play on the left and pause on the right.
            // With Width 320, each panel is 160px wide and pause starts at left 160px.
            var panelWidth = Width / 2;
            css.AppendLine($".{this.GetType().Name}#id{UID} > .menu > .play" + "{");
            css.AppendLine("\t position: absolute; ");
            css.AppendLine("\t" + $"left: 0px; top: 0px; width: {panelWidth}px; height: {menuHeight}px;");
            css.AppendLine("}");

            css.AppendLine($".{this.GetType().Name}#id{UID} > .menu > .pause" + "{");
            css.AppendLine("\t position: absolute; ");
            css.AppendLine("\t" + $"left: {panelWidth}px; top: 0px; width: {panelWidth}px; height: {menuHeight}px;");
            css.AppendLine("}");

            return css.ToString();
        }

        /// <summary>
        /// Emits the outer div, the scrn view element, the menu with play and pause SVG icons, and
        /// the BF_RGP and AF_RGP divs. The class names must stay in step with GetCssString and with
        /// the selector used in GetJSString.
        /// </summary>
        public string GetHtmlString()
        {
            StringBuilder html = new StringBuilder();
            html.AppendLine();

            html.AppendLine("\t\t\t" + $"<div class=\"{this.GetType().Name}\"" + $" id=\"id{this.UID}\"" + $" name=\"{this.Name}\"" + " >");

            html.AppendLine("\t\t\t\t" + "<div class=\"BF_RGP\" ></div>");

            // A stream needs a video element with autoplay; every other live type gets an img
            // element.
            if (this.LiveType == LiveTypeEnum.STREAM)
            {
                html.AppendLine("\t\t\t\t" + "<video class=\"scrn\" autoplay ></video>");
            }
            else
            {
                html.AppendLine("\t\t\t\t" + "<img class=\"scrn\" ></img>");
            }
            html.AppendLine("\t\t\t\t" + "<div class=\"menu\">");
            html.AppendLine("\t\t\t\t\t" + "<div class=\"play\" >");
            html.AppendLine("\t\t\t\t\t\t" + "<svg x=\"0\" y=\"0\" width=\"100%\" height=\"100%\" viewBox=\"-10 -10 120 120\" preserveAspectRatio=\"xMidYMid meet\" xml:space=\"preserve\" style=\"pointer-events: none; \" >");
            html.AppendLine("\t\t\t\t\t\t\t" + "<path d=\"M 20 0 L 80 50 L 20 100 L 20 0 Z\" fill=\"white\"></path>");
            html.AppendLine("\t\t\t\t\t\t" + "</svg>");
            html.AppendLine("\t\t\t\t\t" + "</div>");
            html.AppendLine("\t\t\t\t\t" + "<div class=\"pause\">");
            html.AppendLine("\t\t\t\t\t\t" + "<svg x=\"0\" y=\"0\" width=\"100%\" height=\"100%\" viewBox=\"-10 -10 120 120\" preserveAspectRatio=\"xMidYMid meet\" xml:space=\"preserve\" style=\"pointer-events: none; \" >");
            html.AppendLine("\t\t\t\t\t\t\t" + "<rect x=\"20\" y=\"0\" width=\"25\" height=\"100\" fill=\"white\" ></rect>");
            html.AppendLine("\t\t\t\t\t\t\t" + "<rect x=\"55\" y=\"0\" width=\"25\" height=\"100\" fill=\"white\" ></rect>");
            html.AppendLine("\t\t\t\t\t\t" + "</svg>");
            html.AppendLine("\t\t\t\t\t" + "</div>");
            html.AppendLine("\t\t\t\t" + "</div>");
            html.AppendLine("\t\t\t\t" + "<div class=\"AF_RGP\" ></div>");
            html.AppendLine("\t\t\t\t" + "</div>");

            return html.ToString();
        }

        /// <see cref="IAddinParts.GetIcon"/>
        public Image GetIcon()
        {
            return Resources.icon;
        }

        /// <see cref="IAddinParts.GetJSString"/>
        public string GetJSString()
        {
            // The protocol sent to the script is taken from CamProto, not from the Protocol
            // property. NONE matches no case and leaves proto empty.
            string proto = "";
            switch (CamProto)
            {
                case CamProtoEnum.HTTP:
                    proto = ProtoEnum.HTTP.ToString();
                    break;
                case CamProtoEnum.HTTPS:
                    proto = ProtoEnum.HTTPS.ToString();
                    break;
                case CamProtoEnum.RTSP_WS:
                    proto = ProtoEnum.HTTP.ToString();
                    break;
                case CamProtoEnum.RTSP_WSS:
                    proto = ProtoEnum.HTTPS.ToString();
                    break;
            }

            string liveUri = "";

            if (LiveType == LiveTypeEnum.STREAM)
            {
                try
                {
                    var uriBuilder = new UriBuilder("rtsp://" + this.LiveUri);
                    // AbsoluteUri percent-encodes characters such as spaces. UrlDecode turns them
                    // back, so "%20" reaches the script as a space.
                    liveUri = HttpUtility.UrlDecode(uriBuilder.Uri.AbsoluteUri);
                }
                catch
                {
                    // nop
                }
            }
            else if (LiveType == LiveTypeEnum.JPEG)
            {
                string rootProto = "http://";
                if (CamProto == CamProtoEnum.HTTPS)
                {
                    rootProto = "https://";
                }
                try
                {
                    var uriBuilder = new UriBuilder(rootProto + this.LiveUri);
                    liveUri = HttpUtility.UrlDecode(uriBuilder.Uri.AbsoluteUri);
                }
                catch
                {
                    // nop
                }
            }

            // The values are written inside single-quoted JavaScript literals. That is why each
            // free-text value goes through JavaScriptStringEncode, so quotes or backslashes in it
            // cannot end the literal early.
            StringBuilder js = new StringBuilder();
            js.AppendLine();
            // The part registers itself on page.children only when the RGPIPCam script class
            // exists in the page.
            js.AppendLine("if (window.RGPIPCam){");
            js.AppendLine("\t" + $"page.children.push(new RGPIPCam(");
            js.AppendLine("\t\t" + $"'{this.UID}',");
            js.AppendLine("\t\t" + "{");
            js.AppendLine("\t\t\t" + $"protocol: '{proto}',");
            js.AppendLine("\t\t\t" + $"ipAddress: '{HttpUtility.JavaScriptStringEncode(this.IPAddress)}',");
            // Port is emitted as a quoted string and may be "-1", while interval on the next lines
            // is a bare number.
            js.AppendLine("\t\t\t" + $"port: '{this.Port}',");
            js.AppendLine("\t\t\t" + $"liveType: '{this.LiveType}',");
            js.AppendLine("\t\t\t" + $"liveUri: '{HttpUtility.JavaScriptStringEncode(liveUri)}',");
            js.AppendLine("\t\t\t" + $"interval: {this.Interval},");
            js.AppendLine("\t\t\t" + $"cmdZoomP: '{HttpUtility.JavaScriptStringEncode(this.CmdZoomP)}',");
            js.AppendLine("\t\t\t" + $"cmdZoomM: '{HttpUtility.JavaScriptStringEncode(this.CmdZoomM)}'");
            js.AppendLine("\t\t\t");
            js.AppendLine("\t\t" + "}");
            js.AppendLine("\t" + "));");
            // When the script class is missing, the branch sets the attribute on the outer element
            // found by "#id"+UID. When BWSR_TYPE is "MSIE", it also sets the attribute on the
            // inner BF_RGP div.
            js.AppendLine("}else{");
            js.AppendLine("\t" + $"let elm = document.querySelector('#id' + '{this.UID}')");
            js.AppendLine("\t" + "elm.setAttribute('NaN', '1');");
            js.AppendLine("\t\t" + "if (BWSR_TYPE === 'MSIE')");
            js.AppendLine("\t\t\t" + "elm.querySelector('.BF_RGP').setAttribute('NaN', '1');");
            js.AppendLine("}");

            return js.ToString();
        }

        /// <see cref="IAddinParts.GetName"/>
        public string GetName()
        {
            return Resources.TXT_NAME;
        }
        /// <see cref="IAddinParts.GetResMgr"/>
        public ResourceManager GetResMgr()
        {
            return Resources.ResourceManager;
        }
        /// <see cref="IAddinParts.SetSavePictureCallback"/>
        public void SetSavePictureCallback(SavePictureDelegate callback)
        {
        }

        public void PutExtFiles(string gpxPath)
        {
            // Creates the scripts folder under the given output path if it is missing, so the file
            // writes below have a target.
            var scripts = Path.Combine(gpxPath, "scripts");
            if (!Directory.Exists(scripts))
            {
                Directory.CreateDirectory(scripts);
            }

            var lstFile = new List<string>();
            lstFile.Add("IPCamS");
            lstFile.Add("IPCamN");

            foreach (var fileName in lstFile)
            {
                var filePath = Path.Combine(scripts, fileName + ".js");

                // Existing files are left untouched. Each missing one is written from the resource
                // named after the file with a "_js" suffix, for example "IPCamS_js" for IPCamS.js.
                if (!File.Exists(filePath))
                {
                    var str = Resources.ResourceManager.GetString(fileName + "_js");
                    File.WriteAllText(filePath, str);
                }
            }
        }

        public void InitLoad()
        {
        }

        /// <see cref="IAddinParts.ShowPropertyDialog"/>
        public DialogResult ShowPropertyDialog(IWin32Window owner)
        {
            DialogResult ret;
            // The using block disposes the dialog once ShowDialog returns, and the result is
            // captured before disposal.
            using (var frm = new DProperty(this))
            {
                ret = frm.ShowDialog(owner);
            }
            return ret;
        }

        /// <see cref="RGPObject.GetInterlockAddresse"/>
        public override DevAddress GetInterlockAddresse()
        {
            // The part has no interlock address, and the two methods below return empty arrays
            // rather than null, so it takes part in no device reads or writes.
            return null;
        }

        /// <see cref="RGPObject.GetReadAddresses"/>
        public override DevAddress[] GetReadAddresses()
        {
            return new DevAddress[0];
        }

        /// <see cref="RGPObject.GetWriteAddresses"/>
        public override DevAddress[] GetWriteAddresses()
        {
            return new DevAddress[0];
        }

        /// <see cref="RGPObject.UpdatePartsView"/>
        public override void UpdatePartsView()
        {
            // Sets the part's designer-side look: a half-transparent green background (alpha 128)
            // with the resource background and name centred in white.
            DisplayData.BackColor = Color.FromArgb(128, 64, 255, 64);
            DisplayData.BackGround = Resources.bg;
            DisplayData.BorderColor = Color.Transparent;
            DisplayData.BorderSize = 1;
            DisplayData.Text = Resources.TXT_NAME;
            DisplayData.TextAlign = TextAlign.Center;
            DisplayData.TextVAlign = TextVAlign.Middle;
            DisplayData.ForeColor = Color.White;
        }

        /// <see cref="RGPObject.Check"/>
        public override RGPCheckResult Check(RGPProject.CheckResult resultCallback)
        {
            var err = false;

            var ret = base.Check(resultCallback);

            // This check runs after the base checks. A NONE camera protocol forces Result to
            // false, because ANDing with the false err always clears it. It also marks the result
            // as an error rather than a warning and reports through the optional callback.
            if (_camProto == CamProtoEnum.NONE)
            {
                ret.Result &= err;
                ret.Reason = ReasonEnum.InvalidPartsParam;
                ret.IsWarning = false;
                resultCallback?.Invoke(ret.Reason, this.UID, new Exception(Resources.ERR_INVALID_CAMPROTO));
            }
            return ret;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // Shows the instance name followed by the localized part name in parentheses.
            return $"{this.Name} ({Resources.TXT_NAME})";
        }
        #endregion
}
}
