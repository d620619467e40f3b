/*
 * Edits an array of DevAddress in the property grid with the stock CollectionEditor dialog,
 * limited to changing existing elements. CreateCollectionForm hides the add and remove controls
 * through HideAddRemove, which the other collection editors in this namespace reuse, and sets a
 * localized title. GetItems hands the incoming DevAddress[] to the dialog, and SetItems copies the
 * edited rows into a new DevAddress[] that EditValue returns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.ComponentModel;

namespace belnofen.rgp30.RGPObject
{
    public class CollectionEditorDevAddr : CollectionEditor
    {
        private Type _t;
        private List<DevAddress> _items = new List<DevAddress>();

        public CollectionEditorDevAddr(Type type)
            : base(typeof(List<DevAddress>))
        {
            _t = type;
        }

        protected override CollectionForm CreateCollectionForm()
        {
            CollectionForm collectionForm = base.CreateCollectionForm();

            HideAddRemove(collectionForm);

            collectionForm.Text = Properties.Resources.TXT_DEV_ADDR_COLLECTION_EDITOR;
            return collectionForm;
        }

        /// <summary>
        /// Hides the Add and Remove buttons: on .NET the second child of the form's layout panel
        /// holds them; Mono's form holds its controls itself (Controls[0] has none).
        /// </summary>
        internal static void HideAddRemove(Form collectionForm)
        {
            // Expects the form to hold at least one control, since Controls[0] is read unchecked;
            // a first child with more than one child of its own is taken as the .NET layout.
            if (collectionForm.Controls[0].Controls.Count > 1)
            {
                collectionForm.Controls[0].Controls[1].Visible = false;
            }
            else
            {
                foreach (Control c in collectionForm.Controls)
                {
                    // Matching is by type or exact caption, so any ComboBox on the form is hidden
                    // too, and buttons captioned otherwise stay visible.
                    if (c is ComboBox || c.Text == "Add" || c.Text == "Remove")
                    {
                        c.Visible = false;
                    }
                }
            }
        }

        protected override Type CreateCollectionItemType()
        {
            return typeof(List<DevAddress>);
        }


        /// <summary>
        /// Returning false keeps the dialog from removing items that came in with the collection.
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
            _items = new List<DevAddress>((DevAddress[])editValue);
            return (DevAddress[])editValue;
        }

        protected override object SetItems(object editValue, object[] value)
        {
            object[] objs = value;
            List<DevAddress> lib = new List<DevAddress>();
            foreach (object obj in objs)
            {
                lib.Add((DevAddress)obj);
            }
            return lib.ToArray();
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return (DevAddress[])base.EditValue(context, provider, value);
        }
    }
}
