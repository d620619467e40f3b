/*
 * Hosts a default tree view and lets callers put other tree views in front of it, relaying each
 * hosted tree's AfterSelect through this control's own AfterSelect event.
 */
using C1.Win.C1Command;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace belnofen.rgp30.designer.Controls
{
    public partial class UVPartsList : UserControl
    {
        public UVPartsList()
        {
            InitializeComponent();
        }
        [Category("UVPartsList")]
        public event Action<object, string[]> AfterSelect;

        public void ShowPartsList(PartsListTreeView treeView)
        {
            // Adding and subscribing only when the tree is not yet hosted keeps repeated calls
            // from subscribing twice, which would raise AfterSelect twice per selection.
            if (!Controls.Contains(treeView))
            {
                treeView.AfterSelect += treeView_AfterSelect;

                Controls.Add(treeView);
            }

            SuspendLayout();
            try
            {
                treeView.BringToFront();
            }
            finally
            {
                ResumeLayout();
            }
        }

        internal void HidePartsList(PartsListTreeView treeView)
        {
            // This is the designer-created default tree, not the parameter, so it is shown again
            // before the given tree is detached.
            this.treeView.Show();

            if (Controls.Contains(treeView))
            {
                treeView.AfterSelect -= treeView_AfterSelect;

                Controls.Remove(treeView);
            }
        }

        private void treeView_AfterSelect(object sender, string[] uids)
        {
            // Selections are dropped when nothing has subscribed.
            AfterSelect?.Invoke(sender, uids);
        }
    }
}
