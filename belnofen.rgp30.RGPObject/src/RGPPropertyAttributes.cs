/*
 * Declares four property-only attributes. CaseExpressionAttribute and HiddenAttribute each carry
 * one string, and the other two are markers with no data.
 */
using System;

namespace belnofen.rgp30.RGPObject
{
    [AttributeUsage(AttributeTargets.Property)]
    public class CaseExpressionAttribute : Attribute
    {
        public string PropName { get; private set; } = "";
        public CaseExpressionAttribute(string propName)
        {
            PropName = propName;
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class IgnoreSystemAttribute : Attribute
    {
        public IgnoreSystemAttribute()
        {
        }
    }
    [AttributeUsage(AttributeTargets.Property)]
    public class HiddenAttribute : Attribute
    {
        private string _key;
        public HiddenAttribute(string key)
        {
            _key = key;
        }
        /// <summary>
        /// PropertyDisplayConverter passes this attribute to GetVisibility and treats the key
        /// "Text" specially.
        /// </summary>
        public string Key { get { return _key; } }
    }
    [AttributeUsage(AttributeTargets.Property)]
    public class ScreenTypeAttribute : Attribute
    {
        public ScreenTypeAttribute()
        {
        }
    }
}
