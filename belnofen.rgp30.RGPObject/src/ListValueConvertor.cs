/*
 * Supplies a property-grid dropdown over integer codes drawn from a shared static table of
 * labelled lists. kvList needs an entry keyed 0 before an instance is created, since each instance
 * starts on kvList[0]. SetListItems then switches _list to the list named by the property's
 * ListTypeAttribute. The stored value is an int key, shown through ConvertTo as its label and
 * recovered from a chosen label by ConvertFrom.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;
using System.ComponentModel;

namespace belnofen.rgp30.RGPObject {
    public class ListValueConvertor : TypeConverter {
        public enum ListTypeEnum { None = -1, DriverList = 0, DeviceList = 1 };

        /// <summary>
        /// Outer key is the int value of a ListTypeEnum; each inner list maps a code to its label.
        /// Being static, the table is shared by every instance.
        /// </summary>
        public static SortedList<int, SortedList<int, string>> kvList = new SortedList<int, SortedList<int, string>>();

        /// <summary>
        /// Starts on the list keyed 0 (DriverList); the instance then keeps whichever list
        /// SetListItems chose last.
        /// </summary>
        SortedList<int, string> _list = kvList[0];

        public ListValueConvertor() : base() { }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
            SetListItems(context);
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
            SetListItems(context);
            return new StandardValuesCollection(_list.Keys.ToArray());
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
            return true; // Display dropdown only
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            if (sourceType == typeof(string)) {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override Object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value) {
            SetListItems(context);

            if (value is string) {
                // -1 is returned when no label matches, the same key ConvertTo falls back to.
                int getValue = -1;
                foreach (KeyValuePair<int, string> pair in _list) {
                    if (pair.Value == (string)value) {
                        getValue = pair.Key;
                        break;
                    }
                }
                return getValue;
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            if (destinationType == typeof(int)) {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override Object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
            if (destinationType == typeof(string) && value is int) {
                // Without a property descriptor SetListItems has no attributes to read, so the
                // list stays unchanged.
                if (context != null && context.PropertyDescriptor != null) {
                    SetListItems(context);
                }
                // Looks the value up in the list chosen by the property's ListTypeAttribute, or in
                // the last selected list when there is no property context.
                int val = (int)value;
                // An unknown code shows the label stored under -1, so the selected list needs a -1
                // entry or the indexer throws KeyNotFoundException.
                if (_list.ContainsKey(val)) {
                    return _list[val];
                } else {
                    return _list[-1];
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        private void SetListItems(ITypeDescriptorContext context) {
            // Scans all attributes; if none is a ListTypeAttribute, _list keeps its previous list.
            // The enum value is cast to int to index kvList, so None selects key -1 and DeviceList
            // key 1.
            foreach (Attribute attr in context.PropertyDescriptor.Attributes) {
                if (attr.GetType() == typeof(ListTypeAttribute) && attr != null) {
                    _list = kvList[(int)((ListTypeAttribute)attr).ListType];
                }
            }
        }
    }
}
