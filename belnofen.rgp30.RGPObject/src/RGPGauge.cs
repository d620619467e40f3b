/*
 * Models a gauge screen part (tank, meter or bar) that reads one device address and shows its
 * value against a range and up to four alarm limits. Every bound and limit is held twice, as a
 * decimal for the integer data types and as a float for Float, and DataType decides which set is
 * active. Bound and limit setters store through SetPropertyLmt, which runs CheckLimit and rolls
 * the field back when the enabled values stop running strictly from max through HH, H, L and LL to
 * min (or the reverse). SetLimit then clamps the active set into the range of the data type. Check
 * repeats the ordering test for the project checker, and the static RGPWorkspace.InhibitCheck
 * switch turns these checks off.
 */
using belnofen.rgp30.RGPObject.Properties;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace belnofen.rgp30.RGPObject
{

    public class RGPGauge : RGPParts
    {
        /// <summary>
        /// Members are powers of two, and the DataType setter casts them straight to
        /// SlaveDriver.Common.AccessType, so renumbering a member changes the access type written
        /// to the monitor address.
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

        /// <summary>
        /// Only TankA, MeterA and VerticalGauge get their own image in the GaugeType setter; every
        /// other member falls back to the "tank" image.
        /// </summary>
        public enum GaugeTypeEnum
        {
            TankA = 0,
            TankB = 1,
            MeterA = 16,
            MeterB = 17,
            MeterC = 18,
            VerticalGauge = 48,
            HorizontalGauge = 49
        }

        /// <summary>
        /// Each colour constant is rebuilt from its ARGB integer, which gives an unnamed Color: it
        /// has the same value as the named colour but does not compare equal to it, because Color
        /// equality also compares the known-colour and name state.
        /// </summary>
        public static readonly Color COL_IND_TANK = Color.FromArgb(Color.DarkBlue.ToArgb());

        public static readonly Color COL_LH_TANK = Color.FromArgb(Color.Yellow.ToArgb());

        public static readonly Color COL_LLHH_TANK = Color.FromArgb(Color.Red.ToArgb());

        public static readonly Color COL_IND_METER = Color.FromArgb(Color.DarkBlue.ToArgb());

        public static readonly Color COL_LH_METER = Color.FromArgb(Color.Yellow.ToArgb());

        public static readonly Color COL_LLHH_METER = Color.FromArgb(Color.Red.ToArgb());

        public static readonly Color COL_IND_BAR = Color.FromArgb(Color.Lime.ToArgb());

        public static readonly Color COL_LH_BAR = Color.FromArgb(Color.Yellow.ToArgb());

        public static readonly Color COL_LLHH_BAR = Color.FromArgb(Color.Red.ToArgb());

        /// <summary>
        /// The single device address the gauge reads; GetReadAddresses returns it and the DataType
        /// setter writes its access type.
        /// </summary>
        private DevAddress _monitorAddress;

        private RGPGauge.GaugeTypeEnum _gaugeType;

        /// <summary>
        /// I16 by default; it picks whether the decimal or the float set of bounds and limits is
        /// active, and which native range SetLimit clamps to.
        /// </summary>
        private RGPGauge.DataTypeEnum _dataType = RGPGauge.DataTypeEnum.I16;

        /// <summary>
        /// The decimal bounds serve every integer data type, and their setters truncate values to
        /// whole numbers.
        /// </summary>
        private decimal _minD;

        private decimal _maxD = 10000m;

        /// <summary>
        /// The float bounds are used only when the data type is Float and are never truncated.
        /// </summary>
        private float _minF;

        private float _maxF = 10000f;

        /// <summary>
        /// Each limit has an enable flag plus a decimal and a float value. CheckLimit skips a
        /// disabled limit and compares the next enabled one with the last value it checked.
        /// </summary>
        private bool _enableL;

        private decimal _lD;

        private float _lF;

        private bool _enableLL;

        private decimal _llD;

        private float _llF;

        private bool _enableH;

        /// <summary>
        /// H and HH start at 10000, equal to the default maximum. They pass CheckLimit only while
        /// disabled, because an enabled limit must lie strictly inside the range.
        /// </summary>
        private decimal _hD = 10000m;

        private float _hF = 10000f;

        private bool _enableHH;

        private decimal _hhD = 10000m;

        private float _hhF = 10000f;

        /// <summary>
        /// Stays Color.Empty until DefaultParts, the copy constructor or a colour setter assigns
        /// one; the main constructor does not set it.
        /// </summary>
        private Color _indicatorColor = Color.Empty;

        private Color _LHColor = Color.Yellow;

        private Color _LLHHColor = Color.Red;

        private Disp _disp;

        /// <summary>
        /// Gives the range the current data type can hold, for example L = 0 and H = 65535 for U16,
        /// or plus and minus float.MaxValue as a double for Float. A data type outside the switch
        /// returns default(HL). The value is rebuilt on every read, so each comparison in SetLimit
        /// recomputes it.
        /// </summary>
        private HL NativeHL
        {
            get
            {
                HL result = default(HL);
                switch (this._dataType)
                {
                    case RGPGauge.DataTypeEnum.Float:
                        result.H = 3.4028234663852886E+38;
                        result.L = -3.4028234663852886E+38;
                        break;
                    case RGPGauge.DataTypeEnum.I8:
                        result.H = 127.0;
                        result.L = -128.0;
                        break;
                    case RGPGauge.DataTypeEnum.U8:
                        result.H = 255.0;
                        result.L = 0.0;
                        break;
                    case RGPGauge.DataTypeEnum.I16:
                        result.H = 32767.0;
                        result.L = -32768.0;
                        break;
                    case RGPGauge.DataTypeEnum.U16:
                        result.H = 65535.0;
                        result.L = 0.0;
                        break;
                    case RGPGauge.DataTypeEnum.I32:
                        result.H = 2147483647.0;
                        result.L = -2147483648.0;
                        break;
                    case RGPGauge.DataTypeEnum.U32:
                        result.H = 4294967295.0;
                        result.L = 0.0;
                        break;
                }
                return result;
            }
        }

        /// <summary>
        /// The drawing description handed to DisplayData.SetDisp; GaugeType, DefaultParts and the
        /// constructors call SetDisp again after changing its image.
        /// </summary>
        public Disp Disp
        {
            get
            {
                return this._disp;
            }
            set
            {
                base.SetProperty<Disp>(ref this._disp, value, "Disp");
            }
        }

        public RGPGauge.GaugeTypeEnum GaugeType
        {
            get
            {
                return this._gaugeType;
            }
            set
            {
                // The type is stored first. The image is replaced only when a Disp exists, so on a
                // gauge without one the setter just records the type.
                base.SetProperty<RGPGauge.GaugeTypeEnum>(ref this._gaugeType, value, "GaugeType");
                if (this._disp != null)
                {
                    if (value == RGPGauge.GaugeTypeEnum.TankA)
                    {
                        this._disp.Image = RGPImage.FromInternal("TankA", this);
                    }
                    else
                    {
                        if (value == RGPGauge.GaugeTypeEnum.MeterA)
                        {
                            this._disp.Image = RGPImage.FromInternal("MeterA", this);
                        }
                        else
                        {
                            if (value == RGPGauge.GaugeTypeEnum.VerticalGauge)
                            {
                                this._disp.Image = RGPImage.FromInternal("VerticalGauge", this);
                            }
                            else
                            {
                                this._disp.Image = RGPImage.FromInternal("tank", this);
                            }
                        }
                    }
                    // Passes the changed image to the display data.
                    base.DisplayData.SetDisp(this.Disp);
                }
            }
        }

        public DevAddress MonitorAddress
        {
            get
            {
                return this._monitorAddress;
            }
            set
            {
                base.SetProperty<DevAddress>(ref this._monitorAddress, value, "MonitorAddress");
            }
        }

        public RGPGauge.DataTypeEnum DataType
        {
            get
            {
                return this._dataType;
            }
            set
            {
                // The address's access type follows the data type through a direct enum cast. This
                // step is skipped while InhibitCheck is set or when there is no address.
                if (this._monitorAddress != null && !RGPWorkspace.InhibitCheck)
                {
                    this._monitorAddress.AccessType = (SlaveDriver.Common.AccessType)value;
                }
                base.SetProperty<RGPGauge.DataTypeEnum>(ref this._dataType, value, "DataType");
                // Clamps the now-active set into the new native range; switching from I16 to U8,
                // for example, turns the default MaxD of 10000 into 255.
                this.SetLimit();
            }
        }

        public decimal MaxD
        {
            get
            {
                return this._maxD;
            }
            set
            {
                // A maximum equal to the current minimum is rejected before anything is stored;
                // the comparison uses the value as passed, before truncation.
                if (this._minD == value && !RGPWorkspace.InhibitCheck)
                {
                    throw new RGPException(Resources.ERR_EQUAL_MIN_MAX);
                }
                // The (long) cast drops the fraction toward zero, so 12.7 is stored as 12 and -3.9
                // as -3, and a decimal outside the long range throws OverflowException here.
                // SetPropertyLmt puts the old value back if the new ordering fails.
                this.SetPropertyLmt<decimal>(ref this._maxD, (decimal)(long)value, "MaxD");
                // SetLimit runs after the ordering check and pulls the stored value into the
                // native range of the data type.
                this.SetLimit();
            }
        }

        public float MaxF
        {
            get
            {
                return this._maxF;
            }
            set
            {
                // The equality test uses the current float minimum; the float value is stored
                // without truncation.
                if (this._minF == value && !RGPWorkspace.InhibitCheck)
                {
                    throw new RGPException(Resources.ERR_EQUAL_MIN_MAX);
                }
                this.SetPropertyLmt<float>(ref this._maxF, value, "MaxF");
                this.SetLimit();
            }
        }

        public decimal MinD
        {
            get
            {
                return this._minD;
            }
            set
            {
                // Works like MaxD with the roles swapped: a value equal to the current maximum
                // throws, and otherwise the value is truncated, checked and clamped.
                if (this._maxD == value && !RGPWorkspace.InhibitCheck)
                {
                    throw new RGPException(Resources.ERR_EQUAL_MIN_MAX);
                }
                this.SetPropertyLmt<decimal>(ref this._minD, (decimal)(long)value, "MinD");
                this.SetLimit();
            }
        }

        public float MinF
        {
            get
            {
                return this._minF;
            }
            set
            {
                if (this._maxF == value && !RGPWorkspace.InhibitCheck)
                {
                    throw new RGPException(Resources.ERR_EQUAL_MIN_MAX);
                }
                this.SetPropertyLmt<float>(ref this._minF, value, "MinF");
                this.SetLimit();
            }
        }

        public bool EnableL
        {
            get
            {
                return this._enableL;
            }
            set
            {
                // Enable flags are stored without CheckLimit. Switching a limit on is therefore
                // first validated by Check or by the next change to a bound or limit value.
                base.SetProperty<bool>(ref this._enableL, value, "EnableL");
            }
        }

        public decimal LD
        {
            get
            {
                return this._lD;
            }
            set
            {
                // Limit values are truncated and checked like the bounds, but SetLimit does not
                // clamp them here; that happens only when the data type or a bound changes.
                this.SetPropertyLmt<decimal>(ref this._lD, (decimal)(long)value, "LD");
            }
        }

        public float LF
        {
            get
            {
                return this._lF;
            }
            set
            {
                // Float limits are checked but not truncated.
                this.SetPropertyLmt<float>(ref this._lF, value, "LF");
            }
        }

        public bool EnableLL
        {
            get
            {
                return this._enableLL;
            }
            set
            {
                base.SetProperty<bool>(ref this._enableLL, value, "EnableLL");
            }
        }

        public decimal LLD
        {
            get
            {
                return this._llD;
            }
            set
            {
                this.SetPropertyLmt<decimal>(ref this._llD, (decimal)(long)value, "LLD");
            }
        }

        public float LLF
        {
            get
            {
                return this._llF;
            }
            set
            {
                this.SetPropertyLmt<float>(ref this._llF, value, "LLF");
            }
        }

        public bool EnableH
        {
            get
            {
                return this._enableH;
            }
            set
            {
                base.SetProperty<bool>(ref this._enableH, value, "EnableH");
            }
        }

        public decimal HD
        {
            get
            {
                return this._hD;
            }
            set
            {
                this.SetPropertyLmt<decimal>(ref this._hD, (decimal)(long)value, "HD");
            }
        }

        public float HF
        {
            get
            {
                return this._hF;
            }
            set
            {
                this.SetPropertyLmt<float>(ref this._hF, value, "HF");
            }
        }

        public bool EnableHH
        {
            get
            {
                return this._enableHH;
            }
            set
            {
                base.SetProperty<bool>(ref this._enableHH, value, "EnableHH");
            }
        }

        public decimal HHD
        {
            get
            {
                return this._hhD;
            }
            set
            {
                this.SetPropertyLmt<decimal>(ref this._hhD, (decimal)(long)value, "HHD");
            }
        }

        public float HHF
        {
            get
            {
                return this._hhF;
            }
            set
            {
                this.SetPropertyLmt<float>(ref this._hhF, value, "HHF");
            }
        }

        /// <summary>
        /// The Color itself is kept out of XML, and xIndicatorColor carries it as an ARGB integer
        /// instead.
        /// </summary>
        [XmlIgnore]
        public Color IndicatorColor
        {
            get
            {
                return this._indicatorColor;
            }
            set
            {
                base.SetProperty<Color>(ref this._indicatorColor, value, "IndicatorColor");
            }
        }

        /// <summary>
        /// Round-trips the indicator colour as a 32-bit ARGB value. Reading it back through
        /// Color.FromArgb gives an unnamed colour, and the change is reported under the name
        /// xIndicatorColor, not IndicatorColor.
        /// </summary>
        public int xIndicatorColor
        {
            get
            {
                return this._indicatorColor.ToArgb();
            }
            set
            {
                base.SetProperty<Color>(ref this._indicatorColor, Color.FromArgb(value), "xIndicatorColor");
            }
        }

        /// <summary>
        /// Serialised only through xLHColor as an ARGB integer.
        /// </summary>
        [XmlIgnore]
        public Color LHColor
        {
            get
            {
                return this._LHColor;
            }
            set
            {
                base.SetProperty<Color>(ref this._LHColor, value, "LHColor");
            }
        }

        public int xLHColor
        {
            get
            {
                return this._LHColor.ToArgb();
            }
            set
            {
                base.SetProperty<Color>(ref this._LHColor, Color.FromArgb(value), "xLHColor");
            }
        }

        /// <summary>
        /// Serialised only through xLLHHColor as an ARGB integer.
        /// </summary>
        [XmlIgnore]
        public Color LLHHColor
        {
            get
            {
                return this._LLHHColor;
            }
            set
            {
                base.SetProperty<Color>(ref this._LLHHColor, value, "LLHHColor");
            }
        }

        public int xLLHHColor
        {
            get
            {
                return this._LLHHColor.ToArgb();
            }
            set
            {
                base.SetProperty<Color>(ref this._LLHHColor, Color.FromArgb(value), "xLLHHColor");
            }
        }

        /// <summary>
        /// Builds a new gauge for the style named by args[1]. "GG_TANK" gives a 200x300 TankA,
        /// "GG_BAR" a 120x300 VerticalGauge, and anything else a 300x300 MeterA, each with its own
        /// colour constants. Exactly two args are required, otherwise a plain Exception is thrown.
        /// parent must be an RGPScreen, because the final name comes from its GetDefaultName("GG")
        /// and replaces the name passed in.
        /// </summary>
        public static RGPGauge DefaultParts(RGPBase parent, string name, Point location, int value, params object[] args)
        {
            if (args.Length != 2)
            {
                throw new Exception("Invalid args.");
            }
            RGPGauge rGPGauge = new RGPGauge(parent, name)
            {
                Location = location
            };
            string text = "";
            // A non-string args[1] makes the cast throw. The exception is swallowed and text stays
            // empty, which selects the meter; a null args[1] also ends in the meter branch.
            try
            {
                text = ((string)args[1]);
            }
            catch
            {
            }
            if (text == "GG_TANK")
            {
                rGPGauge.Size = new Size(200, 300);
                rGPGauge.Disp.Image = RGPImage.FromInternal("TankA", rGPGauge);
                // Disp already exists after construction, so the GaugeType setter assigns the same
                // image again and calls SetDisp.
                rGPGauge.GaugeType = RGPGauge.GaugeTypeEnum.TankA;
                rGPGauge.IndicatorColor = RGPGauge.COL_IND_TANK;
                rGPGauge.LHColor = RGPGauge.COL_LH_TANK;
                rGPGauge.LLHHColor = RGPGauge.COL_LLHH_TANK;
            }
            else
            {
                if (text == "GG_BAR")
                {
                    rGPGauge.Size = new Size(120, 300);
                    rGPGauge.Disp.Image = RGPImage.FromInternal("VerticalGauge", rGPGauge);
                    rGPGauge.GaugeType = RGPGauge.GaugeTypeEnum.VerticalGauge;
                    rGPGauge.IndicatorColor = RGPGauge.COL_IND_BAR;
                    rGPGauge.LHColor = RGPGauge.COL_LH_BAR;
                    rGPGauge.LLHHColor = RGPGauge.COL_LLHH_BAR;
                }
                else
                {
                    rGPGauge.Size = new Size(300, 300);
                    rGPGauge.Disp.Image = RGPImage.FromInternal("MeterA", rGPGauge);
                    rGPGauge.GaugeType = RGPGauge.GaugeTypeEnum.MeterA;
                    rGPGauge.IndicatorColor = RGPGauge.COL_IND_METER;
                    rGPGauge.LHColor = RGPGauge.COL_LH_METER;
                    rGPGauge.LLHHColor = RGPGauge.COL_LLHH_METER;
                }
            }
            // Registers the finished image with the display data once type and colours are set.
            rGPGauge.DisplayData.SetDisp(rGPGauge.Disp);
            rGPGauge.Name = ((RGPScreen)parent).GetDefaultName("GG");
            return rGPGauge;
        }

        /// <summary>
        /// Requires the enabled limits to lie strictly between max and min in the order max, HH, H,
        /// L, LL, min. It uses the float values when IsFloat is true and the decimals otherwise,
        /// and does nothing while InhibitCheck is set. When max is below min, the chain must rise
        /// instead of fall. Example: max 100, min 0, HH 90 enabled, H disabled and L 95 enabled
        /// fail at 90 &lt;= 95, and the message names HH and L.
        /// </summary>
        public static void CheckLimit(bool IsFloat, float fMax, float fMin, float fHH, float fH, float fL, float fLL, decimal dMax, decimal dMin, decimal dHH, decimal dH, decimal dL, decimal dLL, bool enableHH, bool enableH, bool enableL, bool enableLL)
        {
            bool inhibitCheck = RGPWorkspace.InhibitCheck;
            if (!inhibitCheck)
            {
                bool flag = false;
                decimal d = default(decimal);
                float num = 0f;
                string text = Resources.PROP_MAX.Trim();
                string text2 = "";
                if (IsFloat)
                {
                    // Equal bounds throw at once, since they give the chain no direction.
                    if (fMax == fMin)
                    {
                        throw new RGPException(Resources.ERR_EQUAL_MIN_MAX);
                    }
                    // flag marks an inverted range. With max 0 and min 100, for example, each
                    // enabled limit must be above the value before it.
                    if (fMax < fMin)
                    {
                        flag = true;
                    }
                    // num walks down the chain holding the last compared value, and text keeps
                    // that value's name for ERR_INVALID_VAL_OR.
                    num = fMax;
                    if (enableHH)
                    {
                        text2 = Resources.PROP_HH;
                        if (flag)
                        {
                            if (num >= fHH)
                            {
                                throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, text, text2));
                            }
                        }
                        else
                        {
                            // Equality fails too, so a limit equal to max or to the previous
                            // enabled limit is rejected.
                            if (num <= fHH)
                            {
                                throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, text, text2));
                            }
                        }
                        num = fHH;
                        text = text2;
                    }
                    if (enableH)
                    {
                        text2 = Resources.PROP_H;
                        if (flag)
                        {
                            if (num >= fH)
                            {
                                throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, text, text2));
                            }
                        }
                        else
                        {
                            if (num <= fH)
                            {
                                throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, text, text2));
                            }
                        }
                        num = fH;
                        text = text2;
                    }
                    if (enableL)
                    {
                        text2 = Resources.PROP_L;
                        if (flag)
                        {
                            if (num >= fL)
                            {
                                throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, text, text2));
                            }
                        }
                        else
                        {
                            if (num <= fL)
                            {
                                throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, text, text2));
                            }
                        }
                        num = fL;
                        text = text2;
                    }
                    if (enableLL)
                    {
                        text2 = Resources.PROP_LL;
                        if (flag)
                        {
                            if (num >= fLL)
                            {
                                throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, text, text2));
                            }
                        }
                        else
                        {
                            if (num <= fLL)
                            {
                                throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, text, text2));
                            }
                        }
                        num = fLL;
                        text = text2;
                    }
                    // Closes the chain against the minimum. With no limit enabled this only
                    // repeats the max/min direction test, which then passes.
                    text2 = Resources.PROP_MIN.Trim();
                    if (flag)
                    {
                        if (num >= fMin)
                        {
                            throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, text, text2));
                        }
                    }
                    else
                    {
                        if (num <= fMin)
                        {
                            throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, text, text2));
                        }
                    }
                }
                else
                {
                    // The decimal path walks the same chain for the integer data types. The float
                    // arguments are ignored here, just as the float path ignores the decimals.
                    if (dMax == dMin)
                    {
                        throw new RGPException(Resources.ERR_EQUAL_MIN_MAX);
                    }
                    if (dMax < dMin)
                    {
                        flag = true;
                    }
                    // d holds the last compared value, as num does in the float path.
                    d = dMax;
                    if (enableHH)
                    {
                        text2 = Resources.PROP_HH;
                        if (flag)
                        {
                            if (d >= dHH)
                            {
                                throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, text, text2));
                            }
                        }
                        else
                        {
                            if (d <= dHH)
                            {
                                throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, text, text2));
                            }
                        }
                        d = dHH;
                        text = text2;
                    }
                    if (enableH)
                    {
                        text2 = Resources.PROP_H;
                        if (flag)
                        {
                            if (d >= dH)
                            {
                                throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, text, text2));
                            }
                        }
                        else
                        {
                            if (d <= dH)
                            {
                                throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, text, text2));
                            }
                        }
                        d = dH;
                        text = text2;
                    }
                    if (enableL)
                    {
                        text2 = Resources.PROP_L;
                        if (flag)
                        {
                            if (d >= dL)
                            {
                                throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, text, text2));
                            }
                        }
                        else
                        {
                            if (d <= dL)
                            {
                                throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, text, text2));
                            }
                        }
                        d = dL;
                        text = text2;
                    }
                    if (enableLL)
                    {
                        text2 = Resources.PROP_LL;
                        if (flag)
                        {
                            if (d >= dLL)
                            {
                                throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, text, text2));
                            }
                        }
                        else
                        {
                            if (d <= dLL)
                            {
                                throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, text, text2));
                            }
                        }
                        d = dLL;
                        text = text2;
                    }
                    text2 = Resources.PROP_MIN.Trim();
                    if (flag)
                    {
                        if (d >= dMin)
                        {
                            throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, text, text2));
                        }
                    }
                    else
                    {
                        if (d <= dMin)
                        {
                            throw new RGPException(string.Format(Resources.ERR_INVALID_VAL_OR, text, text2));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps a gauge type to its indicator colour: TankA to the tank colour, VerticalGauge to
        /// the bar colour, and every other type to the meter colour. The starting Black is always
        /// overwritten.
        /// </summary>
        private static Color GetDefIndColor(RGPGauge.GaugeTypeEnum type)
        {
            Color result = Color.Black;
            if (type == RGPGauge.GaugeTypeEnum.TankA)
            {
                result = RGPGauge.COL_IND_TANK;
            }
            else
            {
                if (type == RGPGauge.GaugeTypeEnum.VerticalGauge)
                {
                    result = RGPGauge.COL_IND_BAR;
                }
                else
                {
                    result = RGPGauge.COL_IND_METER;
                }
            }
            return result;
        }

        /// <summary>
        /// Creates only the property object. The monitor address and Disp stay null and every other
        /// field keeps its initialiser, so GetReadAddresses returns an array holding null.
        /// </summary>
        public RGPGauge()
        {
            this._prop = new RGPGaugeProperty(this);
        }

        public RGPGauge(RGPBase parent, string name) : base(parent, name)
        {
            this._monitorAddress = RGPWorkspace.GetDefaultAddress(false, 0, this);
            this._disp = new Disp(this);
            // Background and border are made transparent with zero width, so only the gauge image
            // is drawn.
            this._disp.BackColor = RGPTools.ConvColor(Color.Transparent);
            this._disp.BorderColor = RGPTools.ConvColor(Color.Transparent);
            this._disp.BorderSize = 0;
            RGPGauge.GetDefIndColor(this._gaugeType);
            // Clamps the starting bounds, 0 to 10000 under I16, into the native range of -32768 to
            // 32767; the defaults already fit, so nothing changes.
            this.SetLimit();
            base.DisplayData.SetDisp(this.Disp);
            this._prop = new RGPGaugeProperty(this);
        }

        /// <summary>
        /// Copies tmp's settings through the public setters, so each value goes through the same
        /// equality guard, truncation, ordering check, rollback and clamping as a user edit. Those
        /// checks compare against whatever has been copied so far, so the order matters: type and
        /// data type come first, then bounds, and each enable flag before its limit values.
        /// </summary>
        public RGPGauge(RGPBase parent, string name, RGPGauge tmp) : base(parent, name, tmp)
        {
            // An address exists before DataType is copied, so the DataType setter has one to write
            // the access type to; tmp's address replaces it two lines later.
            this._monitorAddress = RGPWorkspace.GetDefaultAddress(false, 0, this);
            this.UID = tmp.UID;
            // _disp may still be null here, in which case the setter only stores the type and no
            // image is loaded.
            this.GaugeType = tmp.GaugeType;
            this.DataType = tmp.DataType;
            this.MonitorAddress = tmp.MonitorAddress;
            this.Disp = tmp.Disp;
            this.MaxD = tmp.MaxD;
            this.MaxF = tmp.MaxF;
            this.MinD = tmp.MinD;
            this.MinF = tmp.MinF;
            this.EnableL = tmp.EnableL;
            this.LD = tmp.LD;
            this.LF = tmp.LF;
            this.EnableLL = tmp.EnableLL;
            this.LLD = tmp.LLD;
            this.LLF = tmp.LLF;
            this.EnableH = tmp.EnableH;
            this.HD = tmp.HD;
            this.HF = tmp.HF;
            this.EnableHH = tmp.EnableHH;
            this.HHD = tmp.HHD;
            this.HHF = tmp.HHF;
            // Clamps the whole copied set once more after every value is in place.
            this.SetLimit();
            base.DisplayData.SetDisp(this.Disp);
            // RGP6_N projects reset the source's indicator colour to the default for its gauge type
            // before it is copied; this also changes tmp itself.
            if (RGPWorkspace.GetContext().Project.Model == ModelEnum.RGP6_N)
            {
                tmp._indicatorColor = RGPGauge.GetDefIndColor(tmp._gaugeType);
            }
            // Colours are written straight into the fields, bypassing SetProperty.
            this._indicatorColor = tmp._indicatorColor;
            this._LHColor = tmp._LHColor;
            this._LLHHColor = tmp._LLHHColor;
            this._prop = new RGPGaugeProperty(this);
        }

        public override void RemoveRGP6Prop()
        {
        }

        /// <summary>
        /// The gauge only reads: it returns one address here, no interlock address and no write
        /// addresses.
        /// </summary>
        public override DevAddress[] GetReadAddresses()
        {
            return new System.Collections.Generic.List<DevAddress>
            {
                this.MonitorAddress
            }.ToArray();
        }

        public override DevAddress GetInterlockAddresse()
        {
            return null;
        }

        public override DevAddress[] GetWriteAddresses()
        {
            return new DevAddress[0];
        }

        public override void UpdatePartsView()
        {
            base.DisplayData.SetDisp(this.Disp);
        }

        /// <summary>
        /// Adds the limit-ordering test to the base check. If CheckLimit throws, the result becomes
        /// a non-warning failure with reason InvalidPartsParam, and the callback, if given, gets
        /// the UID and a new Exception carrying only the message. If it does not throw, the base
        /// result is returned unchanged.
        /// </summary>
        public override RGPCheckResult Check(RGPProject.CheckResult resultCallback)
        {
            bool flag = false;
            RGPCheckResult result = default(RGPCheckResult);
            result = base.Check(resultCallback);
            try
            {
                this.CheckLimit();
            }
            catch (Exception ex)
            {
                // flag is always false, so this forces Result to false whatever the base check
                // returned.
                result.Result &= flag;
                result.Reason = ReasonEnum.InvalidPartsParam;
                result.IsWarning = false;
                if (resultCallback != null)
                {
                    resultCallback(result.Reason, this.UID, new Exception(ex.Message));
                }
            }
            return result;
        }

        /// <summary>
        /// Stores value through SetProperty, then runs CheckLimit against all current bounds and
        /// limits. If that throws, the previous value is written straight back with no message and
        /// no second SetProperty call, and the return value is still what SetProperty reported.
        /// Example: with max 100 and HH enabled at 90, setting MaxD to 80 stores 80, fails on 80
        /// &lt;= 90 and restores 100.
        /// </summary>
        public bool SetPropertyLmt<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            bool flag = false;
            T t = field;
            flag = base.SetProperty<T>(ref field, value, propertyName);
            try
            {
                this.CheckLimit();
            }
            catch
            {
                field = t;
            }
            return flag;
        }

        private void CheckD(ref decimal v, decimal old)
        {
            try
            {
                this.CheckLimit();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "RGP-Designer", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                v = old;
            }
        }

        /// <summary>
        /// Passes both sets to the static check, and the data type decides which set is actually
        /// tested.
        /// </summary>
        private void CheckLimit()
        {
            if (!RGPWorkspace.InhibitCheck)
            {
                RGPGauge.CheckLimit(this._dataType == RGPGauge.DataTypeEnum.Float, this._maxF, this._minF, this._hhF, this._hF, this._lF, this._llF, this._maxD, this._minD, this._hhD, this._hD, this._lD, this._llD, this._enableHH, this._enableH, this._enableL, this._enableLL);
            }
        }

        /// <summary>
        /// Clamps max, min and all four limits of the active set, float or decimal, into NativeHL,
        /// whether or not a limit is enabled; the inactive set is left alone. Fields are written
        /// directly, so neither SetProperty nor CheckLimit runs for a clamped value.
        /// </summary>
        private void SetLimit()
        {
            if (this._dataType == RGPGauge.DataTypeEnum.Float)
            {
                // For Float the bounds are plus and minus float.MaxValue, so only infinities
                // change in practice: +Infinity becomes float.MaxValue, while NaN fails both
                // comparisons and is kept.
                if ((double)this._maxF > this.NativeHL.H)
                {
                    this._maxF = (float)this.NativeHL.H;
                }
                if ((double)this._maxF < this.NativeHL.L)
                {
                    this._maxF = (float)this.NativeHL.L;
                }
                if ((double)this._minF > this.NativeHL.H)
                {
                    this._minF = (float)this.NativeHL.H;
                }
                if ((double)this._minF < this.NativeHL.L)
                {
                    this._minF = (float)this.NativeHL.L;
                }
                if ((double)this._hhF > this.NativeHL.H)
                {
                    this._hhF = (float)this.NativeHL.H;
                }
                if ((double)this._hhF < this.NativeHL.L)
                {
                    this._hhF = (float)this.NativeHL.L;
                }
                if ((double)this._hF > this.NativeHL.H)
                {
                    this._hF = (float)this.NativeHL.H;
                }
                if ((double)this._hF < this.NativeHL.L)
                {
                    this._hF = (float)this.NativeHL.L;
                }
                if ((double)this._lF > this.NativeHL.H)
                {
                    this._lF = (float)this.NativeHL.H;
                }
                if ((double)this._lF < this.NativeHL.L)
                {
                    this._lF = (float)this.NativeHL.L;
                }
                if ((double)this._llF > this.NativeHL.H)
                {
                    this._llF = (float)this.NativeHL.H;
                }
                if ((double)this._llF < this.NativeHL.L)
                {
                    this._llF = (float)this.NativeHL.L;
                }
            }
            else
            {
                // Decimals are compared as doubles. Under U8, for example, a MaxD of 10000 becomes
                // 255 and a MinD of -5 becomes 0.
                if ((double)this._maxD > this.NativeHL.H)
                {
                    this._maxD = (decimal)this.NativeHL.H;
                }
                if ((double)this._maxD < this.NativeHL.L)
                {
                    this._maxD = (decimal)this.NativeHL.L;
                }
                if ((double)this._minD > this.NativeHL.H)
                {
                    this._minD = (decimal)(long)this.NativeHL.H;
                }
                if ((double)this._minD < this.NativeHL.L)
                {
                    this._minD = (decimal)this.NativeHL.L;
                }
                if ((double)this._hhD > this.NativeHL.H)
                {
                    this._hhD = (decimal)this.NativeHL.H;
                }
                if ((double)this._hhD < this.NativeHL.L)
                {
                    this._hhD = (decimal)this.NativeHL.L;
                }
                if ((double)this._hD > this.NativeHL.H)
                {
                    this._hD = (decimal)this.NativeHL.H;
                }
                if ((double)this._hD < this.NativeHL.L)
                {
                    this._hD = (decimal)this.NativeHL.L;
                }
                if ((double)this._lD > this.NativeHL.H)
                {
                    this._lD = (decimal)this.NativeHL.H;
                }
                if ((double)this._lD < this.NativeHL.L)
                {
                    this._lD = (decimal)this.NativeHL.L;
                }
                if ((double)this._llD > this.NativeHL.H)
                {
                    this._llD = (decimal)this.NativeHL.H;
                }
                if ((double)this._llD < this.NativeHL.L)
                {
                    this._llD = (decimal)this.NativeHL.L;
                }
            }
        }
    }
}
