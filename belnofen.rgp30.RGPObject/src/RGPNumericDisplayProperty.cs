/*
 * Exposes a numeric display part's settings to a property grid by forwarding each property to the
 * owning RGPNumericDisplay, so the grid and the part always share one set of values. The
 * attributes on each property supply its category, resource keys and display rules, and the
 * getters and setters read or write the owner directly. Two setters do more than forward.
 * Switching the data type to Float resets the scaling settings first. The four alarm thresholds
 * are clamped to ±1e10 while their matching enable flag is on.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using belnofen.rgp30.RGPData;

namespace belnofen.rgp30.RGPObject
{
    #region RGPNumericDisplayProperty
    /// <summary>
    /// Every property below casts _owner to RGPNumericDisplay, so an owner of any other type makes
    /// each get or set throw InvalidCastException. No value is cached here, so a change made
    /// directly on the part shows up on the next read.
    /// </summary>
    [TypeConverter(typeof(PropAttrNumericDisplayConverter))]
    public class RGPNumericDisplayProperty : RGPPartsProperty
    {
        public RGPNumericDisplayProperty(RGPBase owner)
            : base(owner)
        {
        }

        /// <summary>
        /// The CaseExpression attribute ties this property to EnableInput. The getter and setter
        /// only forward to the part's MonitorAddress.
        /// </summary>
        [RGPCategory("Common")]
        [CaseExpression("EnableInput")]
        [Hidden("MonitorAddress")]
        [FromResource("PROP_MONADDR", "DESC_MONADDR", 0, 0)]
        public DevAddress MonitorAddress
        {
            get { return ((RGPNumericDisplay)_owner).MonitorAddress; }
            set { ((RGPNumericDisplay)_owner).MonitorAddress = value; }
        }

        [RGPCategory("Common")]
        [Hidden("DataType")]
        [FromResource("PROP_DATATYPE", "DESC_DATATYPE", 0, 0)]
        public RGPNumericDisplay.DataTypeEnum DataType
        {
            get { return ((RGPNumericDisplay)_owner).DataType; }
            set
            {
                // The current DataType is read before the new value is written, so the reset runs
                // only on an actual change into Float. Example: Int to Float turns EnableScaling
                // off and sets ScalingType to Offsett_Gain. Float to Float leaves both untouched.
                // Leaving Float for another type resets nothing.
                if (value == RGPNumericDisplay.DataTypeEnum.Float && ((RGPNumericDisplay)_owner).DataType != RGPNumericDisplay.DataTypeEnum.Float)
                {
                    ((RGPNumericDisplay)_owner).EnableScaling = false;
                    ((RGPNumericDisplay)_owner).ScalingType = ScalingTypeEnum.Offsett_Gain;
                }
                ((RGPNumericDisplay)_owner).DataType = value;
            }
        }

        /// <summary>
        /// MonitorAddress's CaseExpression names this flag. Setting it only forwards to the part,
        /// so any effect on other properties comes from the part or the grid.
        /// </summary>
        [RGPCategory("Common")]
        [Hidden("EnableInput")]
        [FromResource("PROP_ENABLEINPUT", "DESC_ENABLEINPUT", 0, 0)]
        public bool EnableInput
        {
            get { return ((RGPNumericDisplay)_owner).EnableInput; }
            set { ((RGPNumericDisplay)_owner).EnableInput = value; }
        }

        [RGPCategory("Common")]
        [Hidden("EnableInterlock")]
        [FromResource("PROP_ENABLEILOCK", "DESC_ENABLEILOCK", 0, 0)]
        public bool EnableInterlock
        {
            get { return ((RGPNumericDisplay)_owner).EnableInterlock; }
            set { ((RGPNumericDisplay)_owner).EnableInterlock = value; }
        }
        /// <summary>
        /// Among the properties here, only this one carries IgnoreExpression. Its getter and setter
        /// still forward to the part without any change.
        /// </summary>
        [RGPCategory("Common")]
        [Hidden("InterlockAddress")]
        [FromResource("PROP_ILOCKADDR", "DESC_ILOCKADDR", 0, 0)]
        [IgnoreExpression]
        public DevAddress InterlockAddress
        {
            get { 
                return ((RGPNumericDisplay)_owner).InterlockAddress; 
                
            }
            set { ((RGPNumericDisplay)_owner).InterlockAddress = value; }
        }

        [RGPCategory("Common")]
        [Hidden("InterlockCondition")]
        [FromResource("PROP_ILOCKCOND", "DESC_ILOCKCOND", 0, 0)]
        public InterlockCondition InterlockCondition
        {
            get { return ((RGPNumericDisplay)_owner).InterlockCondition; }
            set { ((RGPNumericDisplay)_owner).InterlockCondition = value; }
        }
        [RGPCategory("Common")]
        [Hidden("EnableInputRange")]
        [FromResource("PROP_ENABLERANGE", "DESC_ENABLERANGE", 0, 0)]
        public bool EnableInputRange
        {
            get { return ((RGPNumericDisplay)_owner).EnableInputRange; }
            set { ((RGPNumericDisplay)_owner).EnableInputRange = value; }
        }

        /// <summary>
        /// Limit is passed by reference to and from the part, so the grid edits the part's own
        /// Limit object, not a copy.
        /// </summary>
        [RGPCategory("Common")]
        [Hidden("LimitF")]
        [FromResource("PROP_LIMMIT", "DESC_LIMMIT", 0, 0)]
        public Limit LimitF
        {
            get { return ((RGPNumericDisplay)_owner).LimitF; }
            set { ((RGPNumericDisplay)_owner).LimitF = value; }
        }
        [RGPCategory("Common")]
        [Hidden("LimitD")]
        [FromResource("PROP_LIMMIT", "DESC_LIMMIT", 0, 0)]
        public Limit LimitD
        {
            get { return ((RGPNumericDisplay)_owner).LimitF; }
            set { }
        }

        [RGPCategory("Display")]
        [Hidden("Disp")]
        [FromResource("PROP_PARTSFIGURE", "DESC_PARTSFIGURE", 0, 0)]
        public DataDisp Disp
        {
            get { return ((RGPNumericDisplay)_owner).Disp; }
            set { ((RGPNumericDisplay)_owner).Disp = value; }
        }

        [RGPCategory("Display")]
        [Hidden("DecimalPlace")]
        [FromResource("PROP_DECPLACE", "DESC_DECPLACE", 0, 0)]
        public int DecimalPlace
        {
            get { return ((RGPNumericDisplay)_owner).DecimalPlace; }
            set { ((RGPNumericDisplay)_owner).DecimalPlace = value; }
        }

        [RGPCategory("Display")]
        [Hidden("FixedPoint")]
        [FromResource("PROP_FIXEDPOINT", "DESC_FIXEDPOINT", 0, 0)]
        public int FixedPoint
        {
            get { return ((RGPNumericDisplay)_owner).FixedPoint; }
            set { ((RGPNumericDisplay)_owner).FixedPoint = value; }
        }

        /// <summary>
        /// The DataType setter can turn this off on its own when the type switches to Float. A
        /// value set here can therefore be overwritten by a later type change.
        /// </summary>
        [RGPCategory("Scale")]
        [Hidden("EnableScaling")]
        [FromResource("PROP_ENABLESCALE", "DESC_ENABLESCALE", 0, 0)]
        public bool EnableScaling
        {
            get { return ((RGPNumericDisplay)_owner).EnableScaling; }
            set { ((RGPNumericDisplay)_owner).EnableScaling = value; }
        }

        /// <summary>
        /// ListScalingTypeConverter supplies the list of choices shown in the grid. The DataType
        /// setter forces this value back to Offsett_Gain when the type becomes Float.
        /// </summary>
        [RGPCategory("Scale")]
        [Hidden("ScalingType")]
        [FromResource("PROP_SCALETYPE", "DESC_SCALETYPE", 0, 0)]
        [TypeConverter(typeof(ListScalingTypeConverter))]
        public ScalingTypeEnum ScalingType
        {
            get { return ((RGPNumericDisplay)_owner).ScalingType; }
            set { ((RGPNumericDisplay)_owner).ScalingType = value; }
        }

        [RGPCategory("Scale")]
        [Hidden("ScaleCoefficient")]
        [FromResource("PROP_SCALECOFF", "DESC_SCALECOFF", 0, 0)]
        public float ScaleCoefficient
        {
            get { return ((RGPNumericDisplay)_owner).ScaleCoefficient; }
            set { ((RGPNumericDisplay)_owner).ScaleCoefficient = value; }
        }

        [RGPCategory("Scale")]
        [Hidden("ScaleOffset")]
        [FromResource("PROP_OFFSET", "DESC_OFFSET", 0, 0)]
        public float ScaleOffset
        {
            get { return ((RGPNumericDisplay)_owner).ScaleOffset; }
            set { ((RGPNumericDisplay)_owner).ScaleOffset = value; }
        }

        /// <summary>
        /// Zb, Sb, Zr and Sr forward any float to the part unchecked, including negative, zero or
        /// NaN values.
        /// </summary>
        [RGPCategory("Scale")]
        [Hidden("Zb")]
        [FromResource("PROP_ZB", "DESC_ZB", 0, 0)]
        public float Zb
        {
            get { return ((RGPNumericDisplay)_owner).Zb; }
            set { ((RGPNumericDisplay)_owner).Zb = value; }
        }

        [RGPCategory("Scale")]
        [Hidden("Sb")]
        [FromResource("PROP_SB", "DESC_SB", 0, 0)]
        public float Sb
        {
            get { return ((RGPNumericDisplay)_owner).Sb; }
            set { ((RGPNumericDisplay)_owner).Sb = value; }
        }

        [RGPCategory("Scale")]
        [Hidden("Zr")]
        [FromResource("PROP_ZR", "DESC_ZR", 0, 0)]
        public float Zr
        {
            get { return ((RGPNumericDisplay)_owner).Zr; }
            set { ((RGPNumericDisplay)_owner).Zr = value; }
        }

        [RGPCategory("Scale")]
        [Hidden("Sr")]
        [FromResource("PROP_RB", "DESC_RB", 0, 0)]
        public float Sr
        {
            get { return ((RGPNumericDisplay)_owner).Sr; }
            set { ((RGPNumericDisplay)_owner).Sr = value; }
        }

        /// <summary>
        /// EnableHH decides whether HH is clamped when it is written. Turning the flag on later
        /// does not re-clamp an HH value already stored.
        /// </summary>
        [RGPCategory("AlarmDisp")]
        [Hidden("EnableHH")]
        [FromResource("PROP_ENABLE_AHH", "DESC_ENABLE_AHH", 1, 0)]
        public bool EnableHH
        {
            get { return ((RGPNumericDisplay)_owner).EnableHH; }
            set { ((RGPNumericDisplay)_owner).EnableHH = value; }
        }

        [RGPCategory("AlarmDisp")]
        [Hidden("HH")]
        [FromResource("PROP_AHH", "DESC_AHH", 2, 1)]
        public double HH
        {
            get { return ((RGPNumericDisplay)_owner).HH; }
            set
            {
                // The getter reads EnableHH from the part at write time. Example: with EnableHH
                // true, 2e10 is stored as 1e10 and -5e12 as -1e10. With EnableHH false, 2e10 is
                // stored unchanged.
                if (EnableHH == true)
                {
                    if (value > 1e10)
                    {
                        value = 1e10;
                    }
                    if (value < -1e10)
                    {
                        value = -1e10;
                    }
                }
                ((RGPNumericDisplay)_owner).HH = value;
            }
        }

        /// <summary>
        /// Forwards the display settings used for the HH alarm. The value is not checked.
        /// </summary>
        [RGPCategory("AlarmDisp")]
        [Hidden("DispHH")]
        [FromResource("PROP_DISP_AHH", "DESC_DISP_AHH", 3, 1)]
        public DataDisp DispHH
        {
            get { return ((RGPNumericDisplay)_owner).DispHH; }
            set { ((RGPNumericDisplay)_owner).DispHH = value; }
        }

        [RGPCategory("AlarmDisp")]
        [Hidden("EnableH")]
        [FromResource("PROP_ENABLE_AH", "DESC_ENABLE_AH", 4, 0)]
        public bool EnableH
        {
            get { return ((RGPNumericDisplay)_owner).EnableH; }
            set { ((RGPNumericDisplay)_owner).EnableH = value; }
        }

        [RGPCategory("AlarmDisp")]
        [Hidden("H")]
        [FromResource("PROP_AH", "DESC_AH", 5, 1)]
        public double H
        {
            get { return ((RGPNumericDisplay)_owner).H; }
            set
            {
                // Same clamp as HH, gated by EnableH. With EnableH true, 3e11 is stored as 1e10.
                if (EnableH == true)
                {
                    if (value > 1e10)
                    {
                        value = 1e10;
                    }
                    if (value < -1e10)
                    {
                        value = -1e10;
                    }
                }
                ((RGPNumericDisplay)_owner).H = value;
            }
        }

        [RGPCategory("AlarmDisp")]
        [Hidden("DispH")]
        [FromResource("PROP_DISP_AH", "DESC_DISP_AH", 6, 1)]
        public DataDisp DispH
        {
            get { return ((RGPNumericDisplay)_owner).DispH; }
            set { ((RGPNumericDisplay)_owner).DispH = value; }
        }

        [RGPCategory("AlarmDisp")]
        [Hidden("EnableL")]
        [FromResource("PROP_ENABLE_AL", "DESC_ENABLE_AL", 7, 0)]
        public bool EnableL
        {
            get { return ((RGPNumericDisplay)_owner).EnableL; }
            set { ((RGPNumericDisplay)_owner).EnableL = value; }
        }

        [RGPCategory("AlarmDisp")]
        [Hidden("L")]
        [FromResource("PROP_AL", "DESC_AL", 8, 1)]
        public double L
        {
            get { return ((RGPNumericDisplay)_owner).L; }
            set
            {
                // Same clamp, gated by EnableL. Values between -1e10 and 1e10 pass through
                // unchanged in both cases.
                if (EnableL == true)
                {
                    if (value > 1e10)
                    {
                        value = 1e10;
                    }
                    if (value < -1e10)
                    {
                        value = -1e10;
                    }
                }
                ((RGPNumericDisplay)_owner).L = value;
            }
        }

        [RGPCategory("AlarmDisp")]
        [Hidden("DispL")]
        [FromResource("PROP_DISP_AL", "DESC_DISP_AL", 9, 1)]
        public DataDisp DispL
        {
            get { return ((RGPNumericDisplay)_owner).DispL; }
            set { ((RGPNumericDisplay)_owner).DispL = value; }
        }

        [RGPCategory("AlarmDisp")]
        [Hidden("EnableLL")]
        [FromResource("PROP_ENABLE_ALL", "DESC_ENABLE_ALL", 10, 0)]
        public bool EnableLL
        {
            get { return ((RGPNumericDisplay)_owner).EnableLL; }
            set { ((RGPNumericDisplay)_owner).EnableLL = value; }
        }

        [RGPCategory("AlarmDisp")]
        [Hidden("LL")]
        [FromResource("PROP_ALL", "DESC_ALL", 11, 1)]
        public double LL
        {
            get { return ((RGPNumericDisplay)_owner).LL; }
            set
            {
                // Same clamp, gated by EnableLL. With EnableLL false, -2e10 is stored as given.
                if (EnableLL == true)
                {
                    if (value > 1e10)
                    {
                        value = 1e10;
                    }
                    if (value < -1e10)
                    {
                        value = -1e10;
                    }
                }
                ((RGPNumericDisplay)_owner).LL = value;
            }
        }

        [RGPCategory("AlarmDisp")]
        [Hidden("DispLL")]
        [FromResource("PROP_DISP_ALL", "DESC_DISP_ALL", 12, 1)]
        public DataDisp DispLL
        {
            get { return ((RGPNumericDisplay)_owner).DispLL; }
            set { ((RGPNumericDisplay)_owner).DispLL = value; }
        }


    }
    #endregion
}
