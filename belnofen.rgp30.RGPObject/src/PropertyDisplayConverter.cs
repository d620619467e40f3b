/*
 * Builds the list of properties a PropertyGrid shows for an object. It drops properties whose
 * HiddenAttribute fails GetVisibility, wraps each kept one in RGPPropertyDescriptor so it gets a
 * resource-based name, and orders them by FromResourceAttribute.Order and then by display name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// 表示するプロパティをフィルタリングする制御クラス
    /// </summary>
    public class PropertyDisplayConverter : TypeConverter
    {
        public PropertyDisplayConverter()
        {
        }

        /// <summary>
        /// セッティングする属性があれば判定するタイプコンバータ
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, 
                                                                    object instance,
                                                                    Attribute[] filters)
        {
            PropertyDescriptorCollection pc = new PropertyDescriptorCollection(null);
            // noCustomTypeDesc is true, so any custom type description on the instance is not
            // consulted when reading its properties.
            foreach (PropertyDescriptor desc in TypeDescriptor.GetProperties(instance, filters, true))
            {
                bool bAdd = true;
                var attr = (HiddenAttribute)desc.Attributes[typeof(HiddenAttribute)];
                if(attr != null)
                {
                    // A property keyed "Text" gets the extra option 0x01 only when the parent grid
                    // entry's display name equals the PROP_FIGURE_TABLE resource. Every other
                    // hidden property is judged without options.
                    if(attr.Key == "Text")
                    {
                        if(context.PropertyDescriptor != null && context.PropertyDescriptor.DisplayName == Properties.Resources.PROP_FIGURE_TABLE)
                        {
                            bAdd = GetVisibility(attr, instance, 0x01);
                        }
                        else
                        {
                            bAdd = GetVisibility(attr, instance);
                        }
                    }
                    else
                    {
                        bAdd = GetVisibility(attr, instance);
                    }
                }
                if(bAdd)
                {
                    // Properties without HiddenAttribute are always kept.
                    pc.Add(new RGPPropertyDescriptor(desc, instance));
                }
            }
            return Sort(pc);
        }
        /// <summary>
        /// 表示、非表示を判定する関数
        /// IAddinPropのインターフェースを持ったクラスは、addinからの応答を優先する
        /// </summary>
        public virtual bool GetVisibility(HiddenAttribute attrHidden, object instance, params int[] option)
        {
            // The base rule ignores option. An IAddinProp instance decides for itself, and any
            // other instance is always visible; subclasses can override this.
            if (instance is IAddinProp)
            {
                return (instance as IAddinProp).GetVisibilityA(attrHidden);
            }
            return true;
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        protected PropertyDescriptorCollection Sort(PropertyDescriptorCollection pdc)
        {
            // Keys are the zero-padded order plus the display name. For example, Order 3 and the
            // name "Size" give "0003_Size".
            var sortedList = new SortedList<string, string>();
            foreach(PropertyDescriptor desc in pdc)
            {
                var atr = (FromResourceAttribute)desc.Attributes[typeof(FromResourceAttribute)];
                if(atr == null)
                {
                    // Without FromResourceAttribute the key uses "0000", so the property sorts
                    // with order 0. If two properties give the same key, SortedList.Add throws
                    // ArgumentException.
                    sortedList.Add(string.Format("{0}_{1}","0000", desc.DisplayName), desc.Name);
                }
                else
                {
                    sortedList.Add(string.Format("{0:0000}_{1}", atr.Order, desc.DisplayName), desc.Name);
                }
            }
            // Display names here come from RGPPropertyDescriptor, so indent spaces are part of
            // each key. The names passed in key order set the final order.
            return pdc.Sort(sortedList.Values.ToArray());
        }
    }
}
