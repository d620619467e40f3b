/*
 * Exposes an RGPSGaugeV part's settings to a property grid; each property casts _owner to
 * RGPSGaugeV and reads or writes the matching member there, so this class keeps no state of its
 * own. Attributes give each property a category, resource keys for its text and an order number,
 * and GetVisibilityA decides per Hidden key whether it shows. A few accessors adjust values on the
 * way: StartAngle ignores values outside 0 to 360, DeltaAngle clamps to 90 through 360, ShowScale
 * turns an owner exception into an error dialog, and Margin is fixed at zero. GetStringFromRM
 * reads text from this assembly's resources.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using belnofen.rgp30.RGPObject;
using belnofen.rgp30.RGPObject.UI;

namespace belnofen.rgp30.RGPAddinParts.SimpleGauge
{
    [TypeConverter(typeof(PropertyDisplayConverter))]
    public class RGPSGaugeVProperty : RGPPartsProperty, IAddinProp
    {
        /// <summary>
        /// Every accessor below casts _owner to RGPSGaugeV, so this wrapper only works for that
        /// part type; with any other owner each get or set throws InvalidCastException.
        /// </summary>
        public RGPSGaugeVProperty(RGPBase owner) : base(owner)
        {
        }

        #region プロパティ公開

        // 共通
        // -------------------------------------------------------------------------------------------
        [RGPCategory("Common")]
        [Hidden("DataType")]
        [FromResource("PROP_DATATYPE", "DESC_DATATYPE", 1, 0)]
        public DataTypeEnum DataType {
            // Its Hidden key, like MonitorAddress's, matches no case in GetVisibilityA, so that
            // method returns true and the property is always offered.
            get { return ((RGPSGaugeV)_owner).DataType; }
            set { ((RGPSGaugeV)_owner).DataType = value; }
        }

        /// <summary>
        /// 表示するアドレス
        /// </summary>

        [RGPCategory("Common")]
        [Hidden("MonitorAddress")]
        [FromResource("PROP_MONADDR", "DESC_MONADDR", 2, 0)]
        public DevAddress MonitorAddress {
            get { return ((RGPSGaugeV)_owner).MonitorAddress; }
            set { ((RGPSGaugeV)_owner).MonitorAddress = value; }
        }

        /// <summary>
        /// GetVisibilityA reads this value, so switching to or from Meter changes whether
        /// StartAngle and DeltaAngle are shown.
        /// </summary>
        [RGPCategory("Common")]
        [FromResource("PROP_GAUGETYPE", "DESC_GAUGETYPE", 3, 0)]
        public GaugeTypeEnum GaugeType {
            get { return ((RGPSGaugeV)_owner).GaugeType; }
            set { ((RGPSGaugeV)_owner).GaugeType = value; }
        }

        // サイズ
        // -------------------------------------------------------------------------------------------
        [RGPCategory("Display")]
        [FromResource("PROP_LIMIT", "DESC_LIMIT", 1, 0)]
        public Limit Limit {
            get {
                return ((RGPSGaugeV)_owner).Limit;
            }
            set {
                ((RGPSGaugeV)_owner).Limit = value;
            }
        }

        // レイアウト
        // -------------------------------------------------------------------------------------------
        [RGPCategory("Layout")]
        [ReadOnly(true)]
        [FromResource("PROP_MARGIN", "DESC_MARGIN", 1, 0)]
        [Browsable(false)]
        public Padding Margin {
            // Always returns zero padding, and the setter drops whatever it is given, so editing
            // here never reaches the owner's Margin; GaugeAreaSize reads the owner's Margin
            // directly instead.
            get {
                return new Padding(0);
            }
            set {
            }
        }

        // 表示設定
        // -------------------------------------------------------------------------------------------
        /// <summary>
        /// ゲージのベース色
        /// </summary>

        [RGPCategory("Display")]
        [ReadOnly(false)]
        [FromResource("PROP_BASECOLOR", "DESC_BASECOLOR", 2, 0)]
        [Browsable(false)]
        public Color BaseColor {
            get { return ((RGPSGaugeV)_owner).BaseColor; }
            set { ((RGPSGaugeV)_owner).BaseColor = value; }
        }

        /// <summary>
        /// ゲージのベース画像
        /// </summary>

        [RGPCategory("Display")]
        [ReadOnly(true)]
        [FromResource("PROP_BASEIMAGE", "DESC_BASEIMAGE", 3, 0)]
        [Browsable(false), Editor(typeof(UIESelectImage), typeof(System.Drawing.Design.UITypeEditor))]
        public RGPImage BaseImage {
            get { return ((RGPSGaugeV)_owner).BaseImage; }
            set { ((RGPSGaugeV)_owner).BaseImage = value; }
        }

        // スケール
        // -------------------------------------------------------------------------------------------

        /// <summary>
        /// スケールの表示有無
        /// </summary>
        [RGPCategory("GaugeScale")]
        [FromResource("PROP_SHOWSCL", "DESC_SHOWSCL", 1, 0)]
        public bool ShowScale {
            get {
                return ((RGPSGaugeV)_owner).ShowScale;
            }
            set {
                // An exception from the owner's setter is shown in an error dialog titled
                // RGP-Designer and not rethrown, so the grid edit completes and the owner keeps
                // whatever ShowScale state it had when it threw.
                try {
                    ((RGPSGaugeV)_owner).ShowScale = value;
                }
                catch (Exception ex) {
                    MessageBox.Show(ex.Message, "RGP-Designer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// スケールの表示間隔
        /// </summary>
        [RGPCategory("GaugeScale")]
        [FromResource("PROP_SCLINTERVAL", "DESC_SCLINTERVAL", 2, 0)]
        public ScaleIntervalEnum ScaleInterval {
            get { return ((RGPSGaugeV)_owner).ScaleInterval; }
            set { ((RGPSGaugeV)_owner).ScaleInterval = value; }
        }

        /// <summary>
        /// スケールの線の幅
        /// </summary>

        [RGPCategory("GaugeScale")]
        [ReadOnly(true)]
        [FromResource("PROP_SCLWIDTH", "DESC_SCLWIDTH", 3, 0)]
        [Browsable(false)]
        public int ScaleWidth {
            // No setter, so the grid can read the owner's scale width but never change it.
            get { return ((RGPSGaugeV)_owner).ScaleWidth; }
        }

        /// <summary>
        /// スケールの線の色
        /// </summary>

        [RGPCategory("GaugeScale")]
        [FromResource("PROP_SCLCOLOR", "DESC_SCLCOLOR", 4, 0)]
        public Color ScaleLineColor {
            get { return ((RGPSGaugeV)_owner).ScaleLineColor; }
            set { ((RGPSGaugeV)_owner).ScaleLineColor = value; }
        }

        /// <summary>
        /// High Limit 時のバーの色
        /// </summary>
        [RGPCategory("GaugeScale")]
        [FromResource("PROP_LHCOLOR", "DESC_LHCOLOR", 5, 0)]
        public Color LHColor {
            get { return ((RGPSGaugeV)_owner).LHColor; }
            set { ((RGPSGaugeV)_owner).LHColor = value; }
        }

        /// <summary>
        /// Above High High/Below Low Low 時のバーの色
        /// </summary>

        [RGPCategory("GaugeScale")]
        [FromResource("PROP_LLHHCOLOR", "DESC_LLHHCOLOR", 6, 0)]
        public Color LLHHColor {
            get { return ((RGPSGaugeV)_owner).LLHHColor; }
            set { ((RGPSGaugeV)_owner).LLHHColor = value; }
        }

        // ゲージ部
        // -------------------------------------------------------------------------------------------
        /// <summary>
        /// ゲージ領域のサイズ
        /// </summary>

        [RGPCategory("GaugeIndicator")]
        [FromResource("PROP_GAUGEAREA", "DESC_GAUGEAREA", 1, 0)]
        [Browsable(false)]
        public Size GaugeAreaSize {
            // Subtracts the owner's margin totals from its bounds: for Bounds 200 by 100,
            // Margin.Horizontal 20 and Margin.Vertical 10, the result is 180 by 90. Nothing clamps
            // it, so a margin larger than the bounds gives a negative dimension.
            get { return new Size(((RGPSGaugeV)_owner).Bounds.Width - ((RGPSGaugeV)_owner).Margin.Horizontal, ((RGPSGaugeV)_owner).Bounds.Height - ((RGPSGaugeV)_owner).Margin.Vertical); }
        }

        /// <summary>
        /// プレートの色
        /// </summary>
        [RGPCategory("GaugeIndicator")]
        [Hidden("PlateColor")]
        [FromResource("PROP_PLTECOLOR", "DESC_PLTECOLOR", 2, 0)]
        public Color PlateColor {
            get { return ((RGPSGaugeV)_owner).PlateColor; }
            set { ((RGPSGaugeV)_owner).PlateColor = value; }
        }

        /// <summary>
        /// プレートの画像
        /// </summary>

        [RGPCategory("GaugeIndicator")]
        [Hidden("PlateImage")]
        [FromResource("PROP_PLTEIMAGE", "DESC_PLTEIMAGE", 3, 0)]
        [Editor(typeof(UIESelectImage), typeof(System.Drawing.Design.UITypeEditor))]
        public RGPImage PlateImage {
            get { return ((RGPSGaugeV)_owner).PlateImage; }
            set { ((RGPSGaugeV)_owner).PlateImage = value; }
        }

        /// <summary>
        /// ゲージバー色
        /// </summary>

        [RGPCategory("GaugeIndicator")]
        [FromResource("PROP_INDCOLOR", "DESC_INDCOLOR", 4, 0)]
        public Color IndicatorColor {
            get { return ((RGPSGaugeV)_owner).IndicatorColor; }
            set { ((RGPSGaugeV)_owner).IndicatorColor = value; }
        }

        /// <summary>
        /// ゲージ開始角度（meterのみ）
        /// </summary>
        [RGPCategory("GaugeIndicator")]
        [Hidden("StartAngle")]
        [FromResource("PROP_STTANGLE", "DESC_STTANGLE", 5, 0)]
        public double StartAngle {
            get {
                return ((RGPSGaugeV)_owner).StartAngle;
            }
            set {
                // Values outside 0 to 360 inclusive, and NaN, are ignored without any message, so
                // the owner keeps its previous angle: 400 or -10 leave it unchanged, while 0 and
                // 360 are accepted.
                if (value >= 0 && value <= 360) {
                    ((RGPSGaugeV)_owner).StartAngle = value;
                }
            }
        }

        /// <summary>
        /// ゲージ終了角度（meterのみ）
        /// </summary>
        [RGPCategory("GaugeIndicator")]
        [Browsable(false)]
        [FromResource("PROP_STPANGLE", "DESC_STPANGLE", 0, 0)]
        public double StopAngle {
            // Getter only; the value comes from the owner and cannot be edited through this class.
            get { return ((RGPSGaugeV)_owner).StopAngle; }
        }

        /// <summary>
        /// ゲージ角度（meterのみ）
        /// </summary>
        [RGPCategory("GaugeIndicator")]
        [Hidden("DeltaAngle")]
        [FromResource("PROP_DLTANGLE", "DESC_DLTANGLE", 6, 0)]
        public double DeltaAngle {
            get {
                return ((RGPSGaugeV)_owner).DeltaAngle;
            }
            set {
                // Out-of-range input is clamped rather than rejected: 45 becomes 90, 400 becomes
                // 360, and 180 passes through. NaN fails both comparisons and is handed to the
                // owner unchanged.
                if(value < 90) {
                    value = 90;
                } else if(value > 360) {
                    value = 360;
                }
                ((RGPSGaugeV)_owner).DeltaAngle = value;
            }
        }

        /// <summary>
        /// ゲージの種類
        /// </summary>
        [RGPCategory("GaugeIndicator")]
        [FromResource("PROP_INDTYPE", "DESC_INDTYPE", 7, 0)]
        public IndicatorTypeEnum IndicatorType {
            get { return ((RGPSGaugeV)_owner).IndicatorType; }
            set { ((RGPSGaugeV)_owner).IndicatorType = value; }
        }

        /// <summary>
        /// ゲージバーの大きさ
        /// </summary>
        [RGPCategory("GaugeIndicator")]
        [ReadOnly(true)]
        [FromResource("PROP_INDWIDTH", "DESC_INDWIDTH", 8, 0)]
        [Browsable(false)]
        public int IndicatorWidth {
            // Getter only, like ScaleWidth, so the indicator width is not editable here.
            get { return ((RGPSGaugeV)_owner).IndicatorWidth; }
        }

        #endregion

        #region インターフェイスの実装

        /// <summary>
        /// プロパティの表示可否の判定
        /// </summary>
        /// <param name="attrHidden">対象プロパティの非表示属性</param>
        /// <returns>true:表示、false:非表示</returns>
        public bool GetVisibilityA(HiddenAttribute attrHidden) {
            bool bRet = true;
            // The switch compares keys by exact, case-sensitive string equality; an unknown key,
            // or a null one, takes the default branch.
            switch (attrHidden.Key) {
                case "StartAngle":
                case "StopAngle":
                case "DeltaAngle":
                    // The three angle keys are visible only for the Meter gauge type; GaugeType is
                    // read from the owner on every call, so the answer follows the current
                    // setting.
                    bRet = (GaugeType == GaugeTypeEnum.Meter) ? true : false;
                    break;
                case "PlateColor":
                case "PlateImage":
                    // Plate settings are hidden for every gauge type.
                    bRet = false;
                    break;
                default:
                    bRet = true;
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// 文字列リソースの取得
        /// </summary>
        /// <param name="key"> 文字列に対応する辞書のキー</param>
        /// <returns>取得した文字列 取得に失敗した場合はnull（呼び出し側でnull判定する必要がある</returns>
        public String GetStringFromRM(String key) {
            // No culture is passed, so the lookup uses the current thread's UI culture and ignores
            // any override set through Resources.Culture, unlike the generated Resources
            // properties, which pass resourceCulture.
            return belnofen.rgp30.RGPAddinParts.SimpleGauge.Properties.Resources.ResourceManager.GetString(key);
        }
        #endregion

    }
}
