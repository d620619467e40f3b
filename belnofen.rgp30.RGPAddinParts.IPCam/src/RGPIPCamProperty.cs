/*
 * Exposes a camera part's settings to the designer's property editing. Each property casts the
 * owner to RGPIPCam and reads or writes the matching camera property. Several setters first trim,
 * length-limit, clamp or validate the value, and the camera's own setters then apply their rules.
 * Category, key and resource attributes label and order the entries. GetVisibilityA decides per
 * Hidden key which entries are shown, partly from the current live type.
 */
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using belnofen.rgp30.RGPObject;
using belnofen.rgp30.RGPUtil;

namespace belnofen.rgp30.RGPAddinParts.IPCam
{
    /// <see cref="RGPIPCam"/>
    [TypeConverter(typeof(PropertyDisplayConverter))]
    public class RGPIPCamProperty : RGPPartsProperty, IAddinProp
    {
        #region constructor
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <param name="owner">親</param>
        public RGPIPCamProperty(RGPBase owner) : base(owner)
        {
        }
        #endregion
        #region properties

        ///<summary>プロトコル</summary>
        [RGPCategory("Communication")]
        [Hidden("Protocol")]
        [FromResource("PROP_PROTOCOL", "DESC_PROTOCOL", 1, 0)]
        public ProtoEnum Protocol
        {
            // The owner passed to the constructor must be an RGPIPCam, because every accessor
            // casts to it and would throw otherwise.
            get { return ((RGPIPCam)_owner).Protocol; }
            set { ((RGPIPCam)_owner).Protocol = value; }
        }
        ///<summary>IPアドレス</summary>
        [RGPCategory("Communication")]
        [Hidden("IPAddress")]
        [FromResource("PROP_IPADDR", "DESC_IPADDR", 2, 0)]
        public string IPAddress
        {
            get { return ((RGPIPCam)_owner).IPAddress; }
            set
            {
                // The value is adjusted first, then cut to 253 characters, then accepted only if
                // it is an IPv4 address or a DNS name.
                value = RGPBase.AdjustString(value);
                if(value.Length > 253) value = value.Substring(0, 253);
                if (!RegExHelper.IsIPAddrV4(value) &&
                    !RegExHelper.IsDNSName(value))
                {
                    MessageBox.Show(
                        null,
                        belnofen.rgp30.RGPAddinParts.IPCam.Properties.Resources.ERR_NOTSUPPORT_STR,
                        "RGP-Designer",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    // Rejected input shows an error box and returns, so the camera keeps its
                    // previous address.
                    return;
                }
                ((RGPIPCam)_owner).IPAddress = value;
            }
        }
        ///<summary>使用ポート番号</summary>
        [RGPCategory("Communication")]
        [Hidden("Port")]
        [FromResource("PROP_PORT", "DESC_PORT", 3, 0)]
        public int Port
        {
            get { return ((RGPIPCam)_owner).Port; }
            // No range check here, because the camera's Port setter turns anything outside
            // -1..65535 into -1.
            set { ((RGPIPCam)_owner).Port = value; }
        }

        ///<summary>ライブタイプ</summary>
        [RGPCategory("Camera")]
        [Hidden("LiveType")]
        [FromResource("PROP_LIVETYPE", "DESC_LIVETYPE", 1, 0)]
        public LiveTypeEnum LiveType
        {
            get { return ((RGPIPCam)_owner).LiveType; }
            set { ((RGPIPCam)_owner).LiveType = value; }
        }

        ///<summary>カメラプロトコル</summary>
        [RGPCategory("Camera")]
        [Hidden("CamProto")]
        [FromResource("PROP_CAMPROTO", "DESC_CAMPROTO", 2, 0)]
        [TypeConverter(typeof(ListCamProtoConverter))]
        public CamProtoEnum CamProto
        {
            get { return ((RGPIPCam)_owner).CamProto; }
            set { ((RGPIPCam)_owner).CamProto = value; }
        }

        ///<summary>ライブURI</summary>
        [RGPCategory("Camera")]
        [Hidden("LiveUri")]
        [FromResource("PROP_LIVEURI", "DESC_LIVEURI", 3, 0)]
        public string LiveUri
        {
            get { return ((RGPIPCam)_owner).LiveUri; }
            set
            {
                // Cut to 255 characters after adjustment; an empty result is stored as "".
                // GetJSString later adds the scheme, so the value is expected without one.
                value = RGPBase.AdjustString(value);
                if (value.Length > 255) value = value.Substring(0, 255);
                if (value.Length == 0)
                {
                    ((RGPIPCam)_owner).LiveUri = "";
                    return;
                }
                ((RGPIPCam)_owner).LiveUri = value;
            }
        }

        ///<summary>フレームレート</summary>
        [RGPCategory("Camera")]
        [Hidden("FrameRate")]
        [FromResource("PROP_FPS", "DESC_FPS", 4, 0)]
        [Browsable(false)]
        public double FrameRate
        {
            get { return ((RGPIPCam)_owner).FrameRate; }
            set
            {
                if (value < 67) value = 67;
                if (value > 15) value = 15;
                ((RGPIPCam)_owner).FrameRate = value;
            }
        }

        ///<summary>Intervalタイマーの間隔チェック間隔</summary>
        [RGPCategory("Camera")]
        [Hidden("Interval")]
        [FromResource("PROP_INTERVAL", "DESC_INTERVAL", 5, 0)]
        public int Interval
        {
            get { return ((RGPIPCam)_owner).Interval; }
            set
            {
                // Clamped to 67..60000. For example, 10 becomes 67, 90000 becomes 60000, and 1000
                // is kept.
                if (value < 67) value = 67;
                if (value > 60000) value = 60000;
                ((RGPIPCam)_owner).Interval = value;
            }
        }

        /// <summary>
        /// An empty resource entry plus Browsable(false) keeps this zoom command out of the grid,
        /// while the value still passes through to the camera and its generated script.
        /// </summary>
        [RGPCategory("Camera")]
        [Hidden("CmdZoomP")]
        [FromResource("", "", 0, 0)]
        [Browsable(false)]
        public string CmdZoomP
        {
            get { return ((RGPIPCam)_owner).CmdZoomP; }
            set { ((RGPIPCam)_owner).CmdZoomP = value; }
        }

        [RGPCategory("Camera")]
        [Hidden("CmdZoomM")]
        [FromResource("", "", 0, 0)]
        [Browsable(false)]
        public string CmdZoomM
        {
            get { return ((RGPIPCam)_owner).CmdZoomM; }
            set { ((RGPIPCam)_owner).CmdZoomM = value; }
        }
        #endregion
        #region methods

        /// <see cref="IAddinProp.GetVisibilityA"/>
        public bool GetVisibilityA(HiddenAttribute attrHidden)
        {
            // Keys match the Hidden attribute names on the properties above. A key not listed, or
            // a new property without a case here, falls to the default and stays visible.
            bool visible = true;

            switch (attrHidden.Key)
            {
                case "Protocol":
                    visible = false;
                    break;
                case "CamType":
                    visible = true;
                    break;
                case "IPAddress":
                    visible = true;
                    break;
                case "Port":
                    visible = true;
                    break;
                case "LiveType":
                    visible = true;
                    break;
                case "LiveUri":
                    visible = true;
                    break;
                case "CamProto":
                    visible = true;
                    break;
                case "FrameRate":
                    visible = false;
                    break;
                case "Interval":
                    // Interval is shown only for JPEG, the live type that polls images; for STREAM
                    // it is hidden.
                    visible = (LiveType == LiveTypeEnum.JPEG);
                    break;
                case "CmdZoomP":
                    visible = false;
                    break;
                case "CmdZoomM":
                    visible = false;
                    break;
                default:
                    visible = true;
                    break;
            }
            return visible;
        }

        /// <see cref="IAddinProp.GetStringFromRM"/>
        public string GetStringFromRM(string key)
        {
            // Looks up the key in this part's resources, so labels and descriptions come from this
            // part's resource set rather than the host's.
            return Properties.Resources.ResourceManager.GetString(key);
        }
        #endregion
    }
}
