/*
 * Supplies a property-grid dropdown of the frames on the screen related to the edited object,
 * storing a frame UID while showing a numbered label. Each standard-value and conversion hook,
 * except GetStandardValuesExclusive, first rebuilds _list from the current context through
 * SetListItems, so the dictionary only holds data for the call in progress. ConvertTo turns a
 * stored UID into its label, and ConvertFrom turns a chosen label back into its UID.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;
using System.ComponentModel;

namespace belnofen.rgp30.RGPObject {
    public class ListFrameConverter : TypeConverter {
        /// <summary>
        /// Maps frame UID to display label; the empty key stands for no selection and is added
        /// first on each rebuild.
        /// </summary>
        private Dictionary<string, string> _list = new Dictionary<string, string>();

        public ListFrameConverter() : base() { }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
            SetListItems(context);
            return true;
        }

        /// <summary>
        /// The dropdown holds the keys (UIDs); the grid shows each one through ConvertTo, so the
        /// user sees labels.
        /// </summary>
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
                string getValue = "";
                // Reverse lookup by label with a linear scan: a label that is not in the rebuilt
                // list, such as one for a frame that no longer qualifies, yields "" and so clears
                // the selection.
                foreach (KeyValuePair<string, string> pair in _list) {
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
            if (destinationType == typeof(string)) {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override Object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
            SetListItems(context);
            if (destinationType == typeof(string) && value is string) {
                string val = (string)value;
                // A UID missing from the current list, e.g. a deleted frame, shows as blank rather
                // than as the raw UID.
                if (_list.ContainsKey(val)) {
                    return _list[val];
                } else {
                    return "";
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        private void SetListItems(ITypeDescriptorContext context) {
            _list.Clear();
            _list.Add("", "0000: (n/a)");

            string screenId = "";
            bool isDialog = false;

            // For a FrameOpenAction the screen is found from the part that owns the action, and
            // IsDialog decides whether dialog or window frames are offered. The other two instance
            // types supply a screen id directly and leave isDialog false, so they list only window
            // frames. Any other instance leaves screenId empty and gives just the (n/a) entry.
            if (context.Instance is FrameOpenAction) {
                FrameOpenAction action = (FrameOpenAction)context.Instance;
                screenId = RGPWorkspace.GetScreenFromObjectID(action.RGPParts.UID).UID;
                isDialog = action.IsDialog;
            } else if (context.Instance is RGPLampSwitchProperty) {
                screenId = ((RGPLampSwitchProperty)context.Instance).Owner.PID;
            } else if (context.Instance is TriggerActionChangeSubScreen) {
                screenId = ((TriggerActionChangeSubScreen)context.Instance).ID;
            }

            if (screenId.Length > 0) {
                RGPScreen screen = RGPWorkspace.GetScreenFromObjectID(screenId);
                if (screen != null) {
                    List<RGPParts> partsList = screen.GetPartsList(true);
                    // index counts only frames actually added, so numbering stays contiguous: for
                    // Window A, Dialog B, Window C with isDialog false the labels are 0001: A and
                    // 0002: C.
                    int index = 1;
                    foreach (RGPParts p in partsList) {
                        if (p is RGPFrame) {
                            RGPFrame frame = (RGPFrame)p;
                            // Inline frames, and any frame type other than Dialog or Window, are
                            // never listed.
                            if (frame.FrameType == FrameTypeEnum.Inline) {
                                // None
                            } else {
                                if (isDialog && frame.FrameType == FrameTypeEnum.Dialog) {
                                    // Dictionary.Add throws if the same UID is met twice in the
                                    // parts list.
                                    _list.Add(frame.UID, index.ToString("0000") + ": " + frame.Name);
                                    index++;
                                } else if (!isDialog && frame.FrameType == FrameTypeEnum.Window) {
                                    _list.Add(frame.UID, index.ToString("0000") + ": " + frame.Name);
                                    index++;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
