/*
 * Carries the data for RequireFrameEvent: a layer number and three cells. CellFrame.Append fills
 * them with its layer plus one and its cell's Left, Right and Arg.
 */
using System;

namespace belnofen.rgp30.RGPUtil.DBG
{
    public class RequireFrameEventArgs : EventArgs
    {
        public RequireFrameEventArgs(int layer, ExpCell leftCell, ExpCell rightCell, ExpCell centerCell)
        {
            this.Layer = layer;
            this.LeftCell = leftCell;
            this.RightCell = rightCell;
            this.CenterCell = centerCell;
        }

        public int Layer { get; private set; }
        public ExpCell LeftCell { get; private set; }
        public ExpCell RightCell { get; private set; }
        public ExpCell CenterCell { get; private set; }
    }
}
