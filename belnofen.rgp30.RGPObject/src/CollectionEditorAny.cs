/*
 * A property-grid collection editor for arrays of T. The base CollectionEditor opens its dialog,
 * GetItems turns the incoming T[] into the rows shown, and SetItems turns the edited rows back
 * into a new T[] that EditValue hands back. Adding and removing are shut off, both by hiding the
 * buttons in CreateCollectionForm and by refusing to remove original items, so only the existing
 * elements can be edited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace belnofen.rgp30.RGPObject
{
    public class CollectionEditorAny<T> : CollectionEditor
    {
        private Type _t;
        private List<T> _items = new List<T>();

        public CollectionEditorAny(Type type)
            : base(typeof(List<T>))
        {
            _t = type;
        }

        protected override CollectionForm CreateCollectionForm()
        {
            CollectionForm collectionForm = base.CreateCollectionForm();

            // Hides the Add and Remove buttons, as the other collection editors do.
            CollectionEditorDevAddr.HideAddRemove(collectionForm);

            // The dialog title is built from the element type's short name, not from a resource
            // string.
            collectionForm.Text = typeof(T).Name + " Collection Edior";
            return collectionForm;
        }
        void c_click(object sender, EventArgs e)
        {

        }
        protected override Type CreateCollectionItemType()
        {
            return typeof(List<T>);
        }

        protected override bool CanRemoveInstance(object value)
        {
            return false;
        }

        protected override bool CanSelectMultipleInstances()
        {
            return true;
        }

        protected override object[] GetItems(object editValue)
        {
            // Requires editValue to be a T[]; any other value fails the cast.
            _items = new List<T>((T[])editValue);
            return (object[])editValue;
        }

        protected override object SetItems(object editValue, object[] value)
        {
            object[] objs = value;
            List<T> lib = new List<T>();
            foreach (object obj in objs)
            {
                lib.Add((T)obj);
            }
            return lib.ToArray();
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return (T[])base.EditValue(context, provider, value);
        }
    }
}
