/*
 * Lays out CellCtl controls left to right in a panel. Each Append adds a control and raises
 * RequireFrameEvent, so a handler can build the next layer's frame, then repositions every
 * control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace belnofen.rgp30.RGPUtil.DBG
{
    public class CellFrame : Panel
    {
        private List<CellCtl> _ctls = new List<CellCtl>();
        public event RequireFrameEventDelegate RequireFrameEvent;
        public CellFrame()
        {
        }

        public int Layer { get; private set; }

        /// <summary>
        /// Layer is recorded before the null check, so a control without a Cell still changes Layer
        /// but is neither added nor announced.
        /// </summary>
        public void Append(CellCtl ctl, int layer)
        {
            Layer = layer;
            if (ctl.Cell == null) return;
            this._ctls.Add(ctl);
            this.Controls.Add(ctl);
            if (RequireFrameEvent != null && ctl.Cell != null) RequireFrameEvent(this, new RequireFrameEventArgs(Layer + 1, ctl.Cell.Left, ctl.Cell.Right, ctl.Cell.Arg));
            ShowControls();
        }
        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            ShowControls();
        }

        private void ShowControls()
        {
            // Each control sits at its index times its width plus 6, while the frame is sized at
            // 220 per control: three 200-wide controls sit at 0, 206 and 412 in a 660-wide frame.
            for (int i = 0; i < this._ctls.Count; i++)
            {
                CellCtl ctl = this._ctls[i];
                ctl.Left = i * (ctl.Width + 6);
            }
            this.Width = this._ctls.Count * 220;
        }
    }
}
