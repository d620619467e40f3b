/*
 * Exposes a gauge's settings to a property grid by forwarding each property's get and set to the
 * owning RGPGauge, reached by casting _owner. The limit values come in decimal (D) and float (F)
 * pairs with an enable flag per alarm level; these are hidden from browsing and summed up instead
 * by the derived, read-only Limit property. Limit builds a LimitView of strings, picking the float
 * or decimal member by DataType and writing "Disable" for levels that are switched off.
 * LimitView's editor, UIEDLimitView, opens a modal dialog for the owner and, on OK, returns a
 * freshly rebuilt Limit so the grid shows the gauge's current values.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;

using belnofen.rgp30;
using belnofen.rgp30.RGPObject;
using belnofen.rgp30.RGPData;
using belnofen.rgp30.RGPConfig;

namespace belnofen.rgp30.RGPObject
{
    [TypeConverter(typeof(PropAttrGaugeConverter))]
    public class RGPGaugeProperty : RGPPartsProperty
    {
        /// <summary>
        /// The owner must be an RGPGauge: every accessor below casts _owner to it, so any other
        /// owner type makes each get or set throw InvalidCastException.
        /// </summary>
        public RGPGaugeProperty(RGPBase owner)
            : base(owner)
        {
        }

        #region Common

        [RGPCategory("Common")] 
        [Hidden("GaugeType")]
        public RGPGauge.GaugeTypeEnum GaugeType
        {
            get { return ((RGPGauge)_owner).GaugeType; }
            set { ((RGPGauge)_owner).GaugeType = value; }
        }

        [RGPCategory("Common")]
        [Hidden("DataType")]
        [FromResource("PROP_DATATYPE", "DESC_DATATYPE")]
        public RGPGauge.DataTypeEnum DataType
        {
            get { return ((RGPGauge)_owner).DataType; }
            set { ((RGPGauge)_owner).DataType = value; }
        }

        [RGPCategory("Common")]
        [Hidden("MonitorAddress")]
        [FromResource("PROP_MONADDR", "DESC_MONADDR")]
        public DevAddress MonitorAddress
        {
            get { return ((RGPGauge)_owner).MonitorAddress; }
            set { ((RGPGauge)_owner).MonitorAddress = value; }
        }

        #endregion

        #region Display

        /// <summary>
        /// XmlIgnore keeps this derived summary out of serialization; the underlying D, F and
        /// Enable properties carry the actual data.
        /// </summary>
        [RGPCategory("Display")]
        [XmlIgnore]
        public LimitView Limit
        {
            get
            {
                // A new view is built on every read, so it always reflects the gauge's present
                // state rather than a cached copy.
                LimitView view = new LimitView();
                // DataType chooses which member of each pair is shown; the other member is ignored
                // here even if it holds a value. ToString uses the current culture, so 1.5 may
                // appear as "1,5".
                view.Max = DataType == RGPGauge.DataTypeEnum.Float ? MaxF.ToString() : MaxD.ToString();
                view.Min = DataType == RGPGauge.DataTypeEnum.Float ? MinF.ToString() : MinD.ToString();
                // Nested conditional: the enable flag is checked first, then DataType. For
                // example, EnableHH false gives "Disable" whatever HHF or HHD hold; EnableHH true
                // with DataType Float and HHF 90 gives "90".
                view.HH = EnableHH ? DataType == RGPGauge.DataTypeEnum.Float ? HHF.ToString() : HHD.ToString() : "Disable";
                view.H = EnableH ? DataType == RGPGauge.DataTypeEnum.Float ? HF.ToString() : HD.ToString() : "Disable";
                view.L = EnableL ? DataType == RGPGauge.DataTypeEnum.Float ? LF.ToString() : LD.ToString() : "Disable";
                view.LL = EnableLL ? DataType == RGPGauge.DataTypeEnum.Float ? LLF.ToString() : LLD.ToString() : "Disable";
                return view;
            }
            // Assignments are discarded. The grid may still call this after editing, but the
            // getter rebuilds from the gauge, so only what the gauge holds is ever shown.
            set
            { }
        }

        /// <summary>
        /// Browsable(false) hides every D/F limit and enable flag from the grid; they stay
        /// reachable in code and through the Limit summary and its editor.
        /// </summary>
        [RGPCategory("Display")]
        [Hidden("MaxD")]
        [FromResource("PROP_MAX", "DESC_MAX")]
        [Browsable(false)]
        public decimal MaxD
        {
            get { return ((RGPGauge)_owner).MaxD; }
            set { ((RGPGauge)_owner).MaxD = value; }
        }

        [RGPCategory("Display")]
        [Hidden("MaxF")]
        [FromResource("PROP_MAX", "DESC_MAX")]
        [Browsable(false)]
        public float MaxF
        {
            get { return ((RGPGauge)_owner).MaxF; }
            set { ((RGPGauge)_owner).MaxF = value; }
        }

        [RGPCategory("Display")]
        [Hidden("MinD")]
        [FromResource("PROP_MIN", "DESC_MIN")]
        [Browsable(false)]
        public decimal MinD
        {
            get { return ((RGPGauge)_owner).MinD; }
            set { ((RGPGauge)_owner).MinD = value; }
        }

        [RGPCategory("Display")]
        [Hidden("MinF")]
        [FromResource("PROP_MIN", "DESC_MIN")]
        [Browsable(false)]
        public float MinF
        {
            get { return ((RGPGauge)_owner).MinF; }
            set { ((RGPGauge)_owner).MinF = value; }
        }

        /// <summary>
        /// Turning a level off does not clear its stored D or F value; Limit merely shows "Disable"
        /// in its place, and the value comes back when the flag is set again.
        /// </summary>
        [RGPCategory("Display")]
        [Hidden("EnableL")]
        [FromResource("PROP_ENABLE_L", "DESC_ENABLE_L")]
        [Browsable(false)]
        public bool EnableL
        {
            get { return ((RGPGauge)_owner).EnableL; }
            set { ((RGPGauge)_owner).EnableL = value; }
        }

        [RGPCategory("Display")]
        [Hidden("LD")]
        [FromResource("PROP_L", "DESC_L")]
        [Browsable(false)]
        public decimal LD
        {
            get { return ((RGPGauge)_owner).LD; }
            set { ((RGPGauge)_owner).LD = value; }
        }

        [RGPCategory("Display")]
        [Hidden("LF")]
        [FromResource("PROP_L", "DESC_L")]
        [Browsable(false)]
        public float LF
        {
            get { return ((RGPGauge)_owner).LF; }
            set { ((RGPGauge)_owner).LF = value; }
        }

        [RGPCategory("Display")]
        [Hidden("EnableLL")]
        [FromResource("PROP_ENABLE_LL", "DESC_ENABLE_LL")]
        [Browsable(false)]
        public bool EnableLL
        {
            get { return ((RGPGauge)_owner).EnableLL; }
            set { ((RGPGauge)_owner).EnableLL = value; }
        }

        [RGPCategory("Display")]
        [Hidden("LLD")]
        [FromResource("PROP_LL", "DESC_LL")]
        [Browsable(false)]
        public decimal LLD
        {
            get { return ((RGPGauge)_owner).LLD; }
            set { ((RGPGauge)_owner).LLD = value; }
        }

        [RGPCategory("Display")]
        [Hidden("LLF")]
        [FromResource("PROP_LL", "DESC_LL")]
        [Browsable(false)]
        public float LLF
        {
            get { return ((RGPGauge)_owner).LLF; }
            set { ((RGPGauge)_owner).LLF = value; }
        }

        [RGPCategory("Display")]
        [Hidden("EnableH")]
        [FromResource("PROP_ENABLE_H", "DESC_ENABLE_H")]
        [Browsable(false)]
        public bool EnableH
        {
            get { return ((RGPGauge)_owner).EnableH; }
            set { ((RGPGauge)_owner).EnableH = value; }
        }

        [RGPCategory("Display")]
        [Hidden("HD")]
        [FromResource("PROP_H", "DESC_H")]
        [Browsable(false)]
        public decimal HD
        {
            get { return ((RGPGauge)_owner).HD; }
            set { ((RGPGauge)_owner).HD = value; }
        }

        [RGPCategory("Display")]
        [Hidden("HF")]
        [FromResource("PROP_H", "DESC_H")]
        [Browsable(false)]
        public float HF
        {
            get { return ((RGPGauge)_owner).HF; }
            set { ((RGPGauge)_owner).HF = value; }
        }

        [RGPCategory("Display")]
        [Hidden("EnableHH")]
        [FromResource("PROP_ENABLE_HH", "DESC_ENABLE_HH")]
        [Browsable(false)]
        public bool EnableHH
        {
            get { return ((RGPGauge)_owner).EnableHH; }
            set { ((RGPGauge)_owner).EnableHH = value; }
        }

        [RGPCategory("Display")]
        [Hidden("HHD")]
        [FromResource("PROP_HH", "DESC_HH")]
        [Browsable(false)]
        public decimal HHD
        {
            get { return ((RGPGauge)_owner).HHD; }
            set { ((RGPGauge)_owner).HHD = value; }
        }

        [RGPCategory("Display")]
        [Hidden("HHF")]
        [FromResource("PROP_HH", "DESC_HH")]
        [Browsable(false)]
        public float HHF
        {
            get { return ((RGPGauge)_owner).HHF; }
            set { ((RGPGauge)_owner).HHF = value; }
        }

        /// <summary>
        /// The colour properties pass straight through to the gauge and, having no
        /// Browsable(false), appear in the grid directly.
        /// </summary>
        [RGPCategory("Display")]
        [Hidden("IndicatorColor")]
        [FromResource("PROP_COL_IND", "DESC_COL_IND")]
        public Color IndicatorColor
        {
            get { return ((RGPGauge)_owner).IndicatorColor; }
            set { ((RGPGauge)_owner).IndicatorColor = value; }
        }

        [RGPCategory("Display")]
        [Hidden("LHColor")]
        [FromResource("PROP_COL_LH", "DESC_COL_LH")]
        public Color LHColor
        {
            get { return ((RGPGauge)_owner).LHColor; }
            set { ((RGPGauge)_owner).LHColor = value; }
        }

        [RGPCategory("Display")]
        [Hidden("LLHHColor")]
        [FromResource("PROP_COL_LLHH", "DESC_COL_LHLH")]
        public Color LLHHColor
        {
            get { return ((RGPGauge)_owner).LLHHColor; }
            set { ((RGPGauge)_owner).LLHHColor = value; }
        }

        #endregion
    }

    /// <summary>
    /// A struct, so the grid receives a copy; every member is ReadOnly, which leaves the modal
    /// editor as the only way to change limits from the grid.
    /// </summary>
    [TypeConverter(typeof(PropertyDisplayConverter))]
    [Editor(typeof(UIEDLimitView), typeof(UITypeEditor))]
    public struct LimitView
    {
        [FromResource("PROP_MAX", "DESC_MAX")]
        [ReadOnly(true)]
        public string Max { get; set; }
        [FromResource("PROP_MIN", "DESC_MIN")]
        [ReadOnly(true)]
        public string Min { get; set; }
        [FromResource("PROP_HH", "DESC_HH")]
        [ReadOnly(true)]
        public string HH { get; set; }
        [FromResource("PROP_H", "DESC_H")]
        [ReadOnly(true)]
        public string H { get; set; }
        [FromResource("PROP_L", "DESC_L")]
        [ReadOnly(true)]
        public string L { get; set; }
        [FromResource("PROP_LL", "DESC_LL")]
        [ReadOnly(true)]
        public string LL { get; set; }
        
        /// <summary>
        /// This is the collapsed text shown in the grid cell, for example "Max:100, Min:0,
        /// HH:Disable, H:80, L:20, LL:Disable".
        /// </summary>
        public override string ToString()
        {
            return string.Format("Max:{0}, Min:{1}, HH:{2}, H:{3}, L:{4}, LL:{5}", Max, Min, HH, H, L, LL);
        }
    }

    class UIEDLimitView : UITypeEditor
    {
        /// <summary>
        /// Modal style makes the grid show an ellipsis button that calls EditValue.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        /// <summary>
        /// Returning the incoming value unchanged tells the grid nothing was edited; this happens
        /// when no editor service is available, when the edited instance is not an
        /// RGPGaugeProperty, or when the dialog is not closed with OK.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService esvc = null;
            if (provider != null) esvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (esvc == null) return value;

            RGPGaugeProperty src = null;
            if (context.Instance is RGPGaugeProperty) src = (RGPGaugeProperty)context.Instance;
            else return value;

            // The dialog is created for the gauge itself (src.Owner), not for the property
            // wrapper, and the using block disposes it once it closes.
            using (DProperty dlg = (DProperty)DProperty.CreateDialog(src.Owner))
            {
                dlg.InitControls(null);
                // On OK the result is read back through src.Limit, so the view reflects whatever
                // the dialog left in the gauge.
                if (esvc.ShowDialog(dlg) == DialogResult.OK) return src.Limit;
                return value;
            }
        }
    }
}
