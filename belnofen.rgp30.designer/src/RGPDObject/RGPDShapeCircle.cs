/*
 * Circle part for the designer. Hit-testing treats the selection frame, the outline or the filled
 * area as clickable, and drawing fills and then strokes an ellipse inside Bounds.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using belnofen.rgp30.RGPObject;

namespace belnofen.rgp30.designer.RGPDObject
{
    public class RGPDShapeCircle : RGPDParts
    {
        public RGPDShapeCircle(RGPShapeCircle rgpParts) : base(rgpParts)
        {
        }
        public override bool HitTest(Point p)
        {
            // With Alternate fill, the point hits only between EditableBounds and SelectionBounds
            // shrunk by the handle size, that is on the frame ring and not in its interior.
            if (Selected)
            {
                using (var gp = new GraphicsPath(FillMode.Alternate))
                {
                    gp.AddRectangle(this.EditableBounds);
                    gp.AddRectangle(Rectangle.Inflate(this.SelectionBounds, -this._sizablePointSize.Width, -this._sizablePointSize.Height));
                    if (gp.IsVisible(p)) return true;
                }
            }
            // A fully transparent fill leaves only the outline clickable; a thin line is widened
            // to _selectedBoundsSpace so it stays easy to hit.
            if (this.RGPParts.DisplayData.FillColor.A == 0)
            {
                using (var gp = new GraphicsPath(FillMode.Alternate))
                using (var pen = new Pen(this.RGPParts.DisplayData.LineColor, (float)this.RGPParts.DisplayData.LineSize) { Alignment = PenAlignment.Inset })
                {
                    if (pen.Width < RGPDParts._selectedBoundsSpace) pen.Width = RGPDParts._selectedBoundsSpace;
                    
                    gp.AddEllipse(this.Bounds);
                    return gp.IsOutlineVisible(p, pen);
                }
            }
            else
            {
                using (var gp = new GraphicsPath(FillMode.Alternate))
                {
                    gp.AddEllipse(this.Bounds);
                    return gp.IsVisible(p);
                }
            }
        }


        public override void Draw(Graphics g)
        {
            var data = this.RGPParts.DisplayData;

            using (SolidBrush b = new SolidBrush(data.FillColor))
            {
                g.FillEllipse(b, this.Bounds);
            }

            // Inset alignment keeps the stroke inside Bounds, matching the outline hit test above.
            using (var pen = new Pen(data.LineColor, (float)data.LineSize) { Alignment = PenAlignment.Inset })
            {
                g.DrawEllipse(pen, this.Bounds);
            }
            base.Draw(g);
        }
    }
}
