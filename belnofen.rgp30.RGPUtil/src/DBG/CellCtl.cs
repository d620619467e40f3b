using System.Drawing;
using System.Windows.Forms;

namespace belnofen.rgp30.RGPUtil.DBG
{
    /// <summary>
    /// A debug label showing one expression cell: its type, text and state. It is 214 pixels
    /// wide, the width CellFrame lays its controls out for.
    /// </summary>
    public class CellCtl : Label
    {
        public CellCtl(ExpCell cell)
        {
            this.Cell = cell;
            this.Size = new Size(214, 40);
            this.BorderStyle = BorderStyle.FixedSingle;
            if (cell != null) this.Text = string.Format("{0} {1}\r\n{2}", cell.ValueType, cell.Text, cell.State);
        }

        public ExpCell Cell { get; private set; }
    }
}
