/*
 * The same editor as for DevAddress, for arrays of Disp. The dialog shows the elements of the
 * incoming Disp[], shares the add/remove hiding of CollectionEditorDevAddr, and returns a new
 * Disp[] built from the edited rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.ComponentModel;

namespace belnofen.rgp30.RGPObject
{
    public class CollectionEditorDisp : CollectionEditor
    {
        private Type _t;
        private List<Disp> _items = new List<Disp>();

        public CollectionEditorDisp(Type type)
            : base(typeof(List<Disp>))
        {
            _t = type;
        }

        protected override CollectionForm CreateCollectionForm()
        {
            CollectionForm collectionForm = base.CreateCollectionForm();

            // Hides the Add and Remove buttons, as the other collection editors do.
            CollectionEditorDevAddr.HideAddRemove(collectionForm);

            collectionForm.Text = Properties.Resources.TXT_DISP_COLLECTION_EDITOR;
            return collectionForm;
        }

        protected override Type CreateCollectionItemType()
        {
            return typeof(List<Disp>);
        }


        protected override bool CanRemoveInstance(object value)
        {
            return false;
        }


        /// <summary>
        /// True lets several rows be selected at once, so the grid edits their shared properties
        /// together.
        /// </summary>
        protected override bool CanSelectMultipleInstances()
        {
            return true;
        }

        protected override object[] GetItems(object editValue)
        {
            // editValue must be a Disp[]; a value of any other type fails the cast before the
            // dialog is filled.
            _items = new List<Disp>((Disp[])editValue);
            return (Disp[])editValue;
        }

        protected override object SetItems(object editValue, object[] value)
        {
            object[] objs = value;
            List<Disp> lib = new List<Disp>();
            foreach (object obj in objs)
            {
                // Each edited row is cast back to Disp, so a row of another type throws
                // InvalidCastException.
                lib.Add((Disp)obj);
            }
            return lib.ToArray();
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return (Disp[])base.EditValue(context, provider, value);
        }
    }
}
