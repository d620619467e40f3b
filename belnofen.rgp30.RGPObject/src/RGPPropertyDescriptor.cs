using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Resources;
using System.Text;

namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// Wraps a property descriptor and passes every call through unchanged, except DisplayName and
    /// Description, which are looked up from resources, and, under Mono, the values that the grid
    /// sets and its editors (see below).
    /// </summary>
    public class RGPPropertyDescriptor : PropertyDescriptor
    {
        private static readonly bool _mono = Type.GetType("Mono.Runtime") != null;
        private PropertyDescriptor _desc;
        private object _instance;
        private static readonly object _none = new object();
        private object _next = _none;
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
            // Mono's grid reads the value again right after it sets one, and counts the set as a
            // change (and raises PropertyValueChanged, an undo step) only when that read gives the
            // value set; .NET's counts every set. That read gives it, so an array getter's copy, a
            // clamped number or a setter that drops the value (LimitD) still counts.
            object next = _next;
            _next = _none;
            return next != _none ? next : _desc.GetValue(component);
        }
        public override void ResetValue(object component)
        {
            _desc.ResetValue(component);
        }
        public override void SetValue(object component, object value)
        {
            _desc.SetValue(component, value);
            _next = _mono ? value : _none;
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
        /// <summary>
        /// .NET's grid sets any other object than the one it gave the editor; Mono's sets it only
        /// when it differs from the getter's, which an editor that changed the part itself (the
        /// gauge's Limit) has already made equal. There the read before the set gives the value
        /// the editor was given.
        /// </summary>
        public override object GetEditor(Type editorBaseType)
        {
            object editor = base.GetEditor(editorBaseType);
            return _mono && editor is UITypeEditor ? new EditorOnMono((UITypeEditor)editor, this) : editor;
        }
        private class EditorOnMono : UITypeEditor
        {
            private UITypeEditor _editor;
            private RGPPropertyDescriptor _owner;
            public EditorOnMono(UITypeEditor editor, RGPPropertyDescriptor owner) { _editor = editor; _owner = owner; }
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) => _editor.GetEditStyle(context);
            public override bool GetPaintValueSupported(ITypeDescriptorContext context) => _editor.GetPaintValueSupported(context);
            public override void PaintValue(PaintValueEventArgs e) => _editor.PaintValue(e);
            public override bool IsDropDownResizable => _editor.IsDropDownResizable;
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                object result = _editor.EditValue(context, provider, value);
                if (!ReferenceEquals(result, value)) _owner._next = value;
                return result;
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
