/*
 * Editable designer path shape in which PathPoints is a working copy of the source RGPShapePath
 * points. Moves, scaling and point edits change only this copy, while the source keeps the
 * committed points. Point handles, handle hit tests and handle cursors come from the source
 * points, while Draw and the outline hit test use the working copy. AcceptChanges writes the
 * working points back and recomputes the bounds, and RejectChanges reloads them from the source.
 * Paths whose bounds have zero width or height, such as horizontal or vertical lines, get their
 * own selection frame and cursor handling.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using belnofen.rgp30.RGPObject;
using Math = System.Math;

namespace belnofen.rgp30.designer.RGPDObject
{
    public class RGPDShapePath : RGPDParts
    {
        /// <summary>
        /// Working points, brought in step with RGPParts only through AcceptChanges and
        /// RejectChanges.
        /// </summary>
        public List<Point> PathPoints{ get; set; }

        public RGPDShapePath(RGPShapePath rgpParts)
            : base(rgpParts)
        {
            // ToList copies the points, so edits here leave the source shape untouched until
            // AcceptChanges.
            PathPoints = rgpParts.PathPoints.ToList();
        }

        public override Rectangle SelectionBounds
        {
            get
            {
                // Half the line width, rounded up, is added on each side so thick strokes fall
                // inside the frame; for example, LineSize 5 gives 2.5, rounded up to 3, which
                // grows the base bounds by 3 on every side.
                var offset = (int)Math.Ceiling(RGPParts.DisplayData.LineSize / 2f);
                return Rectangle.Inflate(base.SelectionBounds, offset, offset);
            }
        }
        public override bool ChangedBounds
        {
            get
            {
                // Bounds count as changed whenever the working points differ from the source
                // points in count, order or position.
                return PathPoints.Count != (RGPParts as RGPShapePath).PathPoints.Count ||
                    !PathPoints.SequenceEqual((RGPParts as RGPShapePath).PathPoints);
            }
        }

        public override void DrawEditableArea(Graphics g)
        {
            // Elements[0] is the X scale of the transform, so pens of width 1/scale stay about one
            // device pixel wide at any zoom.
            var scale = g.Transform.Elements[0];
            //高さまたは幅が0の場合特殊な描画を行う
            if(Bounds.Width != 0 && Bounds.Height != 0)
            {
                base.DrawEditableArea(g);
            }
            else 
            {
                // Zero-width or zero-height paths get a frame drawn twice, first solid white and
                // then dotted black, around SelectionBounds.
                using (var pen = new Pen(Color.White, 1/scale))
                using (var penDash = new Pen(Color.Black, 1/scale))
                {
                    pen.DashStyle = DashStyle.Solid;
                    penDash.DashStyle = DashStyle.Dot;
                    // The dots run 3 on and 3 off, measured in pen widths.
                    penDash.DashPattern = new float[] { 3, 3 };
                    pen.Alignment = PenAlignment.Inset;
                    penDash.Alignment = PenAlignment.Inset;

                    g.DrawRectangle(pen, SelectionBounds);
                    g.DrawRectangle(penDash, SelectionBounds);
                }
            }
            #region ────[描画処理]
            // One handle is drawn per committed point; the top-selected part gets white handles
            // with a black outline, and other parts get the inverse.
            var rects = (RGPParts as RGPShapePath).PathPoints.Select(p => GetSizablePointRectangle(p.X, p.Y));
            using (var penT = new Pen(Color.White, 1 / scale))
            using (var penD = new Pen(Color.Black, 1 / scale))
            using (var sbrushT = new SolidBrush(Color.White))
            using (var sbrushD = new SolidBrush(Color.Black))
            {
                penT.Alignment = PenAlignment.Inset;
                penD.Alignment = PenAlignment.Inset;

                foreach(var r in rects)
                {
                    if(TopSelected)
                    {
                        g.FillRectangle(sbrushT, r);
                        g.DrawRectangle(penD, r);
                    }
                    else
                    {
                        g.FillRectangle(sbrushD, r);
                        g.DrawRectangle(penT, r);
                    }
                }
            }
            #endregion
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
            //ポイント矩形
            var rects = (RGPParts as RGPShapePath).PathPoints.Select(pp => GetSizablePointRectangle(pp.X, pp.Y));
            // A click on any point handle is a hit, whether or not the shape is selected.
            if (rects.Any(r => r.Contains(p)))
            {
                return true;
            }
            //背景色、線色、線幅からの判定
            using (var path = new GraphicsPath(FillMode.Alternate))
            using (var pen = new Pen(RGPParts.DisplayData.LineColor, 
                RGPParts.DisplayData.LineSize > _selectedBoundsSpace ? 
                    RGPParts.DisplayData.LineSize : _selectedBoundsSpace))
            { 
                // The pen is at least _selectedBoundsSpace wide so thin lines stay clickable.
                // Closed paths with a visible fill are hit anywhere inside the polygon, while
                // closed paths with a fully transparent fill and open paths fall through to the
                // outline test.
                if(RGPParts.DisplayData.IsClose)
                {
                    path.AddPolygon(PathPoints.ToArray());
                    if(RGPParts.DisplayData.FillColor.A != 0)
                    { 
                        return path.IsVisible(p);
                    }
                }
                else
                {
                    path.AddLines(PathPoints.ToArray());
                }
                if(path.IsOutlineVisible(p, pen))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A handle returns MiddleCenter. A flat path returns MiddleCenter inside EditableBounds
        /// and the default value elsewhere, and every other path uses the base alignment.
        /// </summary>
        public override ContentAlignment GetCursorAlignment(Point p)
        {
            var rects = (RGPParts as RGPShapePath).PathPoints.Select(pp => GetSizablePointRectangle(pp.X, pp.Y));
            //ポイント矩形
            if (rects.Any(r => r.Contains(p)))
            {
                return ContentAlignment.MiddleCenter;
            }
            if(Bounds.Width == 0 || Bounds.Height == 0)
            {
                if (EditableBounds.Contains(p)) //編集用矩形
                {
                    return ContentAlignment.MiddleCenter;
                }
            }
            else
            { 
                return base.GetCursorAlignment(p);
            }
            return default(ContentAlignment);
        }
        public override Cursor GetCursor(Point p)
        {
            //編集用矩形、ポイント選択用矩形
            if (Selected)
            {
                //ポイント矩形
                var rects = (RGPParts as RGPShapePath).PathPoints.Select(pp => GetSizablePointRectangle(pp.X, pp.Y));
                // NoMove2D is shown only where the point lies both inside EditableBounds and on a
                // handle.
                if (EditableBounds.Contains(p) && rects.Any(r => r.Contains(p)))
                {
                    return Cursors.NoMove2D;
                }
            }
            // A flat path shows SizeAll over EditableBounds and the default cursor elsewhere,
            // instead of the base resize cursors.
            if(Bounds.Width == 0 || Bounds.Height == 0)
            {
                if (EditableBounds.Contains(p)) //編集用矩形
                {
                    return Cursors.SizeAll;
                }
            }
            else
            { 
                return base.GetCursor(p);
            }
            return Cursors.Default;
        }
        public override void Draw(Graphics g)
        {
            var disp = RGPParts.DisplayData;
            var points = PathPoints.ToArray();
            base.Draw(g);

            var prev = g.SmoothingMode;
            // Anti-aliasing is turned on only when both width and height are nonzero, and the
            // previous mode is restored at the end.
            if(Bounds.Width != 0 && Bounds.Height != 0)
            { 
                g.SmoothingMode = SmoothingMode.AntiAlias;
            }
            if (disp.IsClose)
            {
                using (var brush = new SolidBrush(disp.FillColor))
                using (var pen = new Pen(disp.LineColor, disp.LineSize) { LineJoin = LineJoin.Bevel }) //miter ベベル miterclipped round
                {
                    g.FillPolygon(brush, points);
                    g.DrawPolygon(pen, points);
                }
            }
            else
            {
                using (var pen = new Pen(disp.LineColor, disp.LineSize) { LineJoin = LineJoin.Bevel })
                {
                    g.DrawLines(pen, points);
            }
            }
            g.SmoothingMode = prev;
        }

        public override void OffsetBounds(int x, int y)
        {
            base.OffsetBounds(x, y);
            // Offsets are applied to the source points, not the current working points, so each
            // call gives the full displacement from the committed position; calling with (5,0)
            // twice still leaves the points 5 to the right.
            PathPoints = (RGPParts as RGPShapePath).PathPoints.Select(p => new Point(p.X + x, p.Y + y)).ToList();
        }
        public override void Resize(ContentAlignment resizeAlignment, int x, int y)
        {
            base.Resize(resizeAlignment, x, y);
            // Runs after base.Resize so the points are scaled into the bounds that call has just
            // updated.
            ScalePathPoints();
        }
        public override void Scale(RGPDParts parent)
        {
            base.Scale(parent);
            ScalePathPoints();
        }

        /// <summary>
        /// Finds the first committed point whose handle contains src and moves the working point at
        /// that index to dest. Bounds is then recomputed from the working points, even when no
        /// handle was hit.
        /// </summary>
        public void MovePoint(Point src, Point dest)
        {
            var point = 
                (RGPParts as RGPShapePath).PathPoints
                .Select((p, i) => new { Rect = GetSizablePointRectangle(p.X, p.Y), Index = i })
                .ToList()
                .Where(pi => pi.Rect.Contains(src))
                .ToList();
            if(point.Count > 0)
            { 
                PathPoints[point.First().Index] = dest;
            }
            AdjustBounds();
        }
        /// <summary>
        /// Removes the working point at the index of the first committed handle containing the
        /// mouse location; Bounds is not recomputed here.
        /// </summary>
        public void DeletePoint(Point mouseLocation)
        {
            var point = 
                (RGPParts as RGPShapePath).PathPoints
                    .Select((p, i) 
                        => new { Rect = GetSizablePointRectangle(p.X,p.Y) ,Index = i})
                    .ToList()
                    .Where(pi => pi.Rect.Contains(mouseLocation))
                    .FirstOrDefault();

            if(point != null)
            {
                PathPoints.RemoveAt(point.Index);
            }


        }
        public void AdjustBounds()
        {
            // Bounds becomes the union of zero-size rectangles at each point, the smallest box
            // touching them all; for example, (0,0) and (10,5) give X 0, Y 0, width 10 and height
            // 5. PathPoints must not be empty, because First throws on an empty list.
            Bounds = PathPoints.Select(p => new Rectangle(p.X, p.Y, 0, 0)).Aggregate(new Rectangle(PathPoints.First(), Size.Empty), (n, elm) => Rectangle.Union(n, elm));
        }

        public override void AcceptChanges()
        {
            base.AcceptChanges();
            var shapePath = RGPParts as RGPShapePath;
            // The source gets a new LinkedList built from the working points, so later edits to
            // the working list do not reach it.
            shapePath.PathPoints = new LinkedList<Point>(PathPoints);
            Bounds = PathPoints.Select(p => new Rectangle(p.X, p.Y, 0, 0)).Aggregate(new Rectangle(PathPoints.First(), Size.Empty), (n, elm) => Rectangle.Union(n, elm));
            shapePath.Bounds = Bounds;
        }
        public override void RejectChanges()
        {
            base.RejectChanges();
            var shapePath = RGPParts as RGPShapePath;
            // A fresh list copy, so later edits leave the committed source points untouched.
            PathPoints = shapePath.PathPoints.ToList();
            Bounds = shapePath.Bounds;
        }
        #region ────[Privates]────
        private void ScalePathPoints()
        {
            // Each committed point keeps its relative place when moved from the old bounds into
            // the current Bounds: its offset is multiplied by the new size over the old size using
            // integer division. For example, with old X 0 and RGPParts.Width 10, and new X 20 and
            // width 20, a point at X 5 maps to 5*20/10+20 = 30. Points on the old left or top edge
            // go straight to the new edge.
            PathPoints = (RGPParts as RGPShapePath).PathPoints.Select(p =>
            {
                var x = p.X - RGPParts.Bounds.X;
                var y = p.Y - RGPParts.Bounds.Y;
                return new Point(x == 0 ? Bounds.X : (x * Bounds.Width / RGPParts.Width) + Bounds.X,
                                    y == 0 ? Bounds.Y : (y * Bounds.Height / RGPParts.Height) + Bounds.Y);
            }).ToList();

        }
        #endregion
    }

}
