/*
 * A property-grid category attribute whose names are shown as localized resource text. A property
 * takes it either with a plain name or with one of the Category enum values, which become their
 * names. When the grid asks for the display text, GetLocalizedString maps each known name to its
 * PROP_CAT_ resource and sends any other name to the base CategoryAttribute lookup.
 */
using System;
using System.ComponentModel;
using System.Text;

namespace belnofen.rgp30.RGPObject
{
    [AttributeUsage(AttributeTargets.Property)]
    public class RGPCategoryAttribute : CategoryAttribute
    {
        /// <summary>
        /// Categories given by name through the enum form of the attribute.
        /// </summary>
        public new enum Category
        {
            /// <summary>
            /// Common and Display both map to their own resource strings below, so the enum form
            /// always shows localized text.
            /// </summary>
            Common,
            Display,
        }

        /// <summary>
        /// Any name can be given; names outside the switch in GetLocalizedString get the base
        /// class's localization.
        /// </summary>
        public RGPCategoryAttribute(string category)
            : base(category)
        {
        }

        /// <summary>
        /// The enum form; the number is the place of the property within the category, which
        /// the grid takes from FromResource's order, so it is not kept here.
        /// </summary>
        public RGPCategoryAttribute(Category category, int order = 0)
            : base(category.ToString())
        {
        }

        protected override string GetLocalizedString(string value)
        {
            string s = "";
            s = Properties.Resources.ResourceManager.GetString("PROP_CAT_" + value);
            // Matching is exact and case-sensitive, so "common" falls to the default branch.
            switch (value)
            {
                case "Common":
                    s = Properties.Resources.PROP_CAT_Common;
                    break;
                case "Lamp":
                    s = Properties.Resources.PROP_CAT_Lamp;
                    break;
                case "Switch":
                    s = Properties.Resources.PROP_CAT_Switch;
                    break;
                case "SwitchAction":
                    s = Properties.Resources.PROP_CAT_SwitchAction;
                    break;
                case "Display":
                    s = Properties.Resources.PROP_CAT_Display;
                    break;
                case "Popup":
                    s = Properties.Resources.PROP_CAT_Popup;
                    break;
                case "ChangeScreenEx":
                    s = Properties.Resources.PROP_CAT_ChangeScreenEx;
                    break;
                case "ChangeSubScreenEx":
                    s = Properties.Resources.PROP_CAT_ChangeSubScreenEx;
                    break;
                case "Scale":
                    s = Properties.Resources.PROP_CAT_Scale;
                    break;
                case "ExecAction":
                    // The name ExecAction is shown with the Triggers resource text, not with a
                    // PROP_CAT_ExecAction one.
                    s = Properties.Resources.PROP_CAT_Triggers;
                    break;
                case "AlarmDisp":
                    s = Properties.Resources.PROP_CAT_AlarmDisp;
                    break;
                case "Communication":
                    s = Properties.Resources.PROP_CAT_Communication;
                    break;
                case "Camera":
                    s = Properties.Resources.PROP_CAT_Camera;
                    break;
                case "GaugeScale":
                    s = Properties.Resources.PROP_CAT_GaugeScale;
                    break;
                case "GaugeIndicator":
                    s = Properties.Resources.PROP_CAT_GaugeIndicator;
                    break;
                default:
                    // This covers the standard .NET category names; when the base finds no text,
                    // CategoryAttribute shows the name itself unchanged.
                    s = base.GetLocalizedString(value);
                    break;
            }
            return s;
        }
    }
}
