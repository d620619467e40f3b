/*
 * Supplies a property-grid dropdown of screens from the folder that holds the edited object,
 * storing a screen UID and showing a numbered label. SetListItems rebuilds _list on each call: the
 * instance type, the property name and the ScreenListSourceAttribute on the property decide which
 * folder is read and which kind of screen, as a TargetType, is kept. GetStandardValues exposes the
 * UIDs, ConvertTo turns a UID into its label, and ConvertFrom turns a chosen label back into its
 * UID, each working on the freshly rebuilt list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;
using System.ComponentModel;

namespace belnofen.rgp30.RGPObject {
    public class ListScreenConverter : TypeConverter {
        /// <summary>
        /// Selects which screens SetListItems keeps; Inline and Other have no case of their own and
        /// are filtered like Screen by the switch's default branch.
        /// </summary>
        internal enum TargetType {
            Window,
            Dialog,
            Popup,
            Inline,
            Screen,
            Other
        };

        /// <summary>
        /// UID to numbered label, cleared and refilled on every SetListItems call.
        /// </summary>
        private Dictionary<string, string> _list = new Dictionary<string,string>();

        public ListScreenConverter() : base() { }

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

            // An unmatched label gives "", the no-selection key.
            if (value is string) {
                string getValue = "";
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
            // Only string-to-string conversion rebuilds the list, and a UID absent from it shows
            // as "". When no folder was found the list is empty, so every UID, "" included, shows
            // as "".
            if (destinationType == typeof(string) && value is string) {
                SetListItems(context);
                string val = (string)value;
                if (_list.ContainsKey(val)) {
                    return _list[val];
                } else {
                    return "";
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        protected void SetListItems(ITypeDescriptorContext context) {
            string lstType = "";
            // PropName matters only for an RGPScreenProperty, which lists nothing unless it is
            // "NextScreen".
            ScreenListSourceAttribute attr = (ScreenListSourceAttribute)context.PropertyDescriptor.Attributes[typeof(ScreenListSourceAttribute)];
            if (attr != null) {
                lstType = attr.PropName;
            }

            // Filter used when the instance branch sets none, e.g. for RGPLampSwitchProperty.
            TargetType type = TargetType.Screen;

            // Cleared before the folder lookup, so an unrecognised instance or a missing folder
            // leaves the list empty, without even the (n/a) entry.
            _list.Clear();

            RGPFolder folder = null;

            if (context.Instance is ScreenChangeAction) {
                folder = RGPWorkspace.GetFolderFromObjectID(((ScreenChangeAction)context.Instance).RGPParts.UID);
                type = TargetType.Screen;
            } else if (context.Instance is RGPFrameProperty) {
                RGPFrameProperty frameProp = (RGPFrameProperty)context.Instance;

                folder = RGPWorkspace.GetFolderFromObjectID(frameProp.Owner.UID);

                // The frame type picks the matching screen kind; any other frame type falls back
                // to ordinary screens.
                if (frameProp.FrameType == FrameTypeEnum.Dialog) {
                    type = TargetType.Dialog;
                } else if (frameProp.FrameType == FrameTypeEnum.Window) {
                    type = TargetType.Window;
                } else if (frameProp.FrameType == FrameTypeEnum.Inline) {
                    type = TargetType.Inline;
                } else {
                    type = TargetType.Screen;
                }
            } else if (context.Instance is RGPLampSwitchProperty) {
                folder = RGPWorkspace.GetFolderFromObjectID(((RGPLampSwitchProperty)context.Instance).Owner.UID);
            } else if (context.Instance is RGPFolderProperty) {
                folder = RGPWorkspace.GetFolderFromObjectID(((RGPFolderProperty)context.Instance).Owner.UID);
                // The property name picks the filter: "Screen" lists popups, while any other name,
                // the two checked below included, keeps Screen.
                if (context.PropertyDescriptor.Name == "Screen") {
                    type = TargetType.Popup;
                } else if (context.PropertyDescriptor.Name == "DstMainScreen") {
                    type = TargetType.Screen;
                } else if (context.PropertyDescriptor.Name == "ScreenTerm") {
                    type = TargetType.Screen;
                }
            } else if (context.Instance is FrameOpenAction) {
                folder = RGPWorkspace.GetFolderFromObjectID(((FrameOpenAction)context.Instance).RGPParts.UID);
                // A dialog-opening action lists dialog windows, any other one lists plain windows.
                if ((context.Instance as FrameOpenAction).IsDialog) {
                    type = TargetType.Dialog;
                } else {
                    type = TargetType.Window;
                }
            } else if (context.Instance is RGPScreenProperty) {
                if (lstType == "NextScreen") {
                    RGPScreenProperty screenProp = context.Instance as RGPScreenProperty;
                    folder = RGPWorkspace.GetFolderFromObjectID(screenProp.Owner.UID);
                    // Other screen types keep the default Screen filter.
                    if (screenProp.ScreenType == ScreenTypeEnum.Screen) {
                        type = TargetType.Screen;
                    } else if (screenProp.ScreenType == ScreenTypeEnum.Window) {
                        type = TargetType.Window;
                    }
                }
            } else if (context.Instance is TriggerActionChangeScreen) {
                // The trigger's ID is passed as the object id whose folder is searched.
                folder = RGPWorkspace.GetFolderFromObjectID((context.Instance as TriggerActionChangeScreen).ID);
                type = TargetType.Screen;
            } else if (context.Instance is TriggerActionChangeSubScreen) {
                folder = RGPWorkspace.GetFolderFromObjectID((context.Instance as TriggerActionChangeSubScreen).ID);
                type = TargetType.Window;
            }

            if (folder != null) {
                // The (n/a) entry keyed "" is added first, and only when a folder was found.
                _list.Add("", "0000: (n/a)");
                // index advances only when a screen is added, because each rejected screen hits
                // continue, which jumps to the next foreach iteration. With the Screen filter over
                // S1 (Screen), P (Popup), S2 (Screen) the labels are 0001: S1 and 0002: S2.
                int index = 1;
                foreach (RGPScreen screen in folder.Screens.Children.Values) {
                    // Null entries among the folder's children are skipped without using up a
                    // number.
                    if (screen != null) {
                        string ctrlDesc = "";
                        switch (type) {
                            case TargetType.Screen:
                                if (screen.ScreenType != ScreenTypeEnum.Screen) {
                                    continue;
                                } else {
                                    ctrlDesc = index.ToString("0000") + ": " + screen.Name;
                                    _list.Add(screen.UID, ctrlDesc);
                                    index++;
                                }
                                break;
                            case TargetType.Window:
                                // Window keeps non-dialog windows and Dialog keeps dialog windows,
                                // so each window screen belongs to exactly one of the two lists,
                                // chosen by its IsDialog flag.
                                if (screen.ScreenType != ScreenTypeEnum.Window || screen.IsDialog) {
                                    continue;
                                } else {
                                    ctrlDesc = index.ToString("0000") + ": " + screen.Name;
                                    _list.Add(screen.UID, ctrlDesc);
                                    index++;
                                }
                                break;
                            case TargetType.Dialog:
                                if (screen.ScreenType != ScreenTypeEnum.Window || !screen.IsDialog) {
                                    continue;
                                } else {
                                    ctrlDesc = index.ToString("0000") + ": " + screen.Name;
                                    _list.Add(screen.UID, ctrlDesc);
                                    index++;
                                }
                                break;
                            case TargetType.Popup:
                                // Popup lists only popup screens, the filter chosen for a folder's
                                // "Screen" property.
                                if (screen.ScreenType != ScreenTypeEnum.Popup) {
                                    continue;
                                } else {
                                    ctrlDesc = index.ToString("0000") + ": " + screen.Name;
                                    _list.Add(screen.UID, ctrlDesc);
                                    index++;
                                }
                                break;
                            default:
                                // Reached for Inline and Other; it lists ordinary screens just as
                                // the Screen case does.
                                if (screen.ScreenType != ScreenTypeEnum.Screen) {
                                    continue;
                                } else {
                                    ctrlDesc = index.ToString("0000") + ": " + screen.Name;
                                    _list.Add(screen.UID, ctrlDesc);
                                    index++;
                                }
                                break;
                        }
                    }
                }
            }
        }
    }
}
