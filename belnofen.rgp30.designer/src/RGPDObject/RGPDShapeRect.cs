/*
 * Rectangle shape that fills and outlines its Bounds with inset pens, so the stroke stays inside
 * Bounds. Its hit test first accepts the editing rectangles when the shape is selected. A fill
 * with alpha 0 can be hit only on a band along its edge, at least _selectedBoundsSpace wide, so
 * clicks in the empty interior miss. Any other fill uses the base hit test. The base drawing is
 * added only when no visible line is drawn.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using belnofen.rgp30.RGPObject;

namespace belnofen.rgp30.designer.RGPDObject
{
    public class RGPDShapeRect : RGPDParts
    {
        public RGPDShapeRect(RGPShapeRect rgpParts)
            : base(rgpParts)
        {
        }

        public override bool HitTest(Point p)
        {
            //編集用矩形、ポイント選択用矩形
            if (Selected)
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddRectangle(EditableBounds);
                    path.AddRectangle(Rectangle.Inflate(SelectionBounds, -_sizablePointSize.Width, -_sizablePointSize.Height));
                    if (path.IsVisible(p))
                    {
                        return true;
                    }
                }
            }
            if (RGPParts.DisplayData.FillColor.A == 0)
            {
                using (GraphicsPath path = new GraphicsPath())
                using(Pen pen = new Pen(RGPParts.DisplayData.LineColor, RGPParts.DisplayData.LineSize) { Alignment = PenAlignment.Inset })
                { 
                    if(pen.Width < _selectedBoundsSpace)
                    {
                        pen.Width = _selectedBoundsSpace;
                    }
                    path.AddRectangle(Bounds);
                    return path.IsOutlineVisible(p, pen);
                }
            }
            return base.HitTest(p);
        }

        public override void Draw(Graphics g)
        {
            var disp = RGPParts.DisplayData;
            using (SolidBrush brush = new SolidBrush(disp.FillColor))
            {
                g.FillRectangle(brush, Bounds);
            }

            using (Pen pen = new Pen(disp.LineColor, disp.LineSize) { Alignment = PenAlignment.Inset })
            {
                g.DrawRectangle(pen, Bounds);
            }
            //線が書かれていない場合は選択矩形が描かれないので
            if (disp.LineSize == 0 || disp.LineColor.ToArgb() == Color.Transparent.ToArgb())
            {
                base.Draw(g);
            }
        }
    }

}
