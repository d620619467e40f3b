using System;
using System.Windows.Forms;

namespace belnofen.rgp30.designer.Controls
{
    /// <summary>
    /// A NumericUpDown hosted in a tool strip.
    /// </summary>
    public class ToolStripNumericUpDown : ToolStripControlHost
    {
        public ToolStripNumericUpDown()
            : base(new NumericUpDown())
        {
            NumericUpDown.ValueChanged += (s, e) => ValueChanged?.Invoke(this, e);
        }

        public NumericUpDown NumericUpDown => (NumericUpDown)Control;

        /// <summary>The size comes from the form's resources (Mono's tool strip would give the spin buttons only).</summary>
        public override System.Drawing.Size GetPreferredSize(System.Drawing.Size constrainingSize) => Size;

        public event EventHandler ValueChanged;

        public decimal Increment
        {
            get => NumericUpDown.Increment;
            set => NumericUpDown.Increment = value;
        }

        public decimal Minimum
        {
            get => NumericUpDown.Minimum;
            set => NumericUpDown.Minimum = value;
        }

        public decimal Maximum
        {
            get => NumericUpDown.Maximum;
            set => NumericUpDown.Maximum = value;
        }

        public decimal Value
        {
            get => NumericUpDown.Value;
            set => NumericUpDown.Value = value;
        }
    }
}
