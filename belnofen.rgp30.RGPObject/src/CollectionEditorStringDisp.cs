/*
 * Edits an array of StringDisp through the stock collection dialog with adding and removing
 * switched off, following the other collection editors here. Its title reuses the Disp editor's
 * resource text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.ComponentModel;

namespace belnofen.rgp30.RGPObject
{
    public class CollectionEditorStringDisp : CollectionEditor
    {
        private Type _t;
        private List<StringDisp> _items = new List<StringDisp>();

        public CollectionEditorStringDisp(Type type)
            : base(typeof(List<StringDisp>))
        {
            _t = type;
        }

        protected override CollectionForm CreateCollectionForm()
        {
            CollectionForm collectionForm = base.CreateCollectionForm();

            // Hides the Add and Remove buttons, as the other collection editors do.
            CollectionEditorDevAddr.HideAddRemove(collectionForm);

            // Shares TXT_DISP_COLLECTION_EDITOR with CollectionEditorDisp, so both dialogs carry
            // the same title.
            collectionForm.Text = Properties.Resources.TXT_DISP_COLLECTION_EDITOR;
            return collectionForm;
        }

        protected override Type CreateCollectionItemType()
        {
            return typeof(List<StringDisp>);
        }


        /// <summary>
        /// Returning false keeps the original elements from being removed in the dialog.
        /// </summary>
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
            _items = new List<StringDisp>((StringDisp[])editValue);
            return (StringDisp[])editValue;
        }

        protected override object SetItems(object editValue, object[] value)
        {
            object[] objs = value;
            List<StringDisp> lib = new List<StringDisp>();
            foreach (object obj in objs)
            {
                lib.Add((StringDisp)obj);
            }
            // A new array is returned rather than writing into editValue, and its order follows
            // the rows of the dialog.
            return lib.ToArray();
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The base call runs the dialog, and its result is cast back to StringDisp[] for the
            // caller.
            return (StringDisp[])base.EditValue(context, provider, value);
        }
    }
}
