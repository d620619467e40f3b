using System;
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Text;

namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// Wraps a property descriptor and passes every call through unchanged, except DisplayName and
    /// Description, which are looked up from resources.
    /// </summary>
    public class RGPPropertyDescriptor : PropertyDescriptor
    {
        private PropertyDescriptor _desc;
        private object _instance;
        public RGPPropertyDescriptor(PropertyDescriptor desc, object instance) : base(desc)
        {
            _desc = desc;
            _instance = instance;
        }
        public override Type ComponentType => _desc.ComponentType;
        public override bool IsReadOnly => _desc.IsReadOnly;
        public override Type PropertyType => _desc.PropertyType;
        public override bool CanResetValue(object component)
        {
            return _desc.CanResetValue(component);
        }
        public override object GetValue(object component)
        {
            return _desc.GetValue(component);
        }
        public override void ResetValue(object component)
        {
            _desc.ResetValue(component);
        }
        public override void SetValue(object component, object value)
        {
            _desc.SetValue(component, value);
        }
        public override bool ShouldSerializeValue(object component)
        {
            return _desc.ShouldSerializeValue(component);
        }
        public override string DisplayName
        {
            get
            {
                // Lookup order is: the add-in's own resources (when the instance is an
                // IAddinProp), then this assembly's resources, then the wrapped descriptor's name.
                // An empty string is treated as not found.
                FromResourceAttribute atr = (FromResourceAttribute)_desc.Attributes[typeof(FromResourceAttribute)];
                if (atr != null)
                {
                    String ret = null;
                    if(_instance is IAddinProp)
                    {
                        ret = (_instance as IAddinProp).GetStringFromRM(atr.KeyDisplayName);
                    }
                    if(ret == null || ret == "")
                    {
                        ret = belnofen.rgp30.RGPObject.Properties.Resources.ResourceManager.GetString(atr.KeyDisplayName);
                    }
                    if (ret == null || ret == "")
                    {
                        ret = _desc.DisplayName;
                    }
                    // Each indent level adds two spaces. For example, Indent 2 gives "    Name".
                    ret = new string(' ', atr.Indent * 2) + ret;
                    return ret;
                }
                return _desc.DisplayName;
            }
        }
        public override string Name => base.Name;

        public override string Description
        {
            get
            {
                // Uses the same fallback order as DisplayName, but with no indent.
                FromResourceAttribute atr = (FromResourceAttribute)_desc.Attributes[typeof(FromResourceAttribute)];
                if (atr != null)
                {
                    String ret = null;
                    if (_instance is IAddinProp)
                    {
                        ret = (_instance as IAddinProp).GetStringFromRM(atr.KeyDescription);
                    }
                    if (ret == null || ret == "")
                    {
                        ret = belnofen.rgp30.RGPObject.Properties.Resources.ResourceManager.GetString(atr.KeyDescription);
                    }
                    if (ret == null || ret == "")
                    {
                        ret = _desc.Description;
                    }
                    return ret;
                }
                return _desc.Description;
            }
        }

    }
}
