using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Text;

namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// Wraps a property descriptor and passes every call through unchanged, except DisplayName and
    /// Description, which are looked up from resources, and array values under Mono (see below).
    /// </summary>
    public class RGPPropertyDescriptor : PropertyDescriptor
    {
        private static readonly bool _mono = Type.GetType("Mono.Runtime") != null;
        private PropertyDescriptor _desc;
        private object _instance;
        private Array _set;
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
            // Mono's grid counts a set as made only when the getter then gives the value set, and
            // the array getters return copies: a copy equal to the array set stands for it.
            object value = _desc.GetValue(component);
            return StructuralComparisons.StructuralEqualityComparer.Equals(_set, value) ? _set : value;
        }
        public override void ResetValue(object component)
        {
            _desc.ResetValue(component);
        }
        public override void SetValue(object component, object value)
        {
            _desc.SetValue(component, value);
            _set = _mono ? value as Array : null;
        }
        public override bool ShouldSerializeValue(object component)
        {
            return _desc.ShouldSerializeValue(component);
        }
        /// <summary>
        /// The array getters return copies, and Mono's grid puts an element edited under an array
        /// into that copy without setting the array back; there each element sets it back.
        /// </summary>
        public override TypeConverter Converter
        {
            get
            {
                if (_mono && base.Converter is ArrayConverter)
                {
                    return new ArrayElementConverter(this);
                }
                return base.Converter;
            }
        }
        private class ArrayElementConverter : ArrayConverter
        {
            private RGPPropertyDescriptor _array;
            public ArrayElementConverter(RGPPropertyDescriptor array) { _array = array; }
            public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
            {
                PropertyDescriptorCollection pc = new PropertyDescriptorCollection(null);
                foreach (PropertyDescriptor desc in base.GetProperties(context, value, attributes))
                {
                    pc.Add(new ArrayElementDescriptor(desc, _array));
                }
                return pc;
            }
        }
        private class ArrayElementDescriptor : RGPPropertyDescriptor
        {
            private RGPPropertyDescriptor _array;
            public ArrayElementDescriptor(PropertyDescriptor desc, RGPPropertyDescriptor array) : base(desc, null) { _array = array; }
            public override void SetValue(object component, object value)
            {
                base.SetValue(component, value);
                _array.SetValue(_array._instance, component);
            }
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
