using System;
using System.Windows.Forms;

namespace belnofen.rgp30.designer.Controls
{
    /// <summary>
    /// A tool strip button that acts as one of a group of radio buttons: the radio buttons of the
    /// same tool strip form the group, a click checks this one and unchecks the others.
    /// CheckChanged is raised for every button whose state changes, the one turning on and the
    /// one turning off.
    /// </summary>
    public class ToolStripRadioButton : ToolStripButton
    {
        public event EventHandler CheckChanged;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Checked = true;
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (Checked && Owner != null)
            {
                foreach (ToolStripItem item in Owner.Items)
                {
                    if (item != this && item is ToolStripRadioButton rb && rb.Checked)
                    {
                        rb.Checked = false;
                    }
                }
            }
            CheckChanged?.Invoke(this, e);
        }
    }
}
