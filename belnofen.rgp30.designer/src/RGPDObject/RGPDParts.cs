/*
 * Designer-side wrapper around a model part that keeps a working copy of the part's rectangle in
 * Bounds, separate from the committed RGPParts.Bounds, and commits or restores it through
 * AcceptChanges and RejectChanges. Move, resize and scale operations compute from the committed
 * rectangle and write only Bounds, so a drag can recompute from its starting point on every mouse
 * move. Hit testing and cursor selection use three nested rectangles (Bounds, SelectionBounds and
 * EditableBounds) and the same handle rectangles that DrawEditableArea paints. Selection state
 * lives on the tree node built in the constructor. Protected drawing helpers let subclasses paint
 * background, image, border and text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using belnofen.rgp30.designer.Controls;
using belnofen.rgp30.designer.Util;
using belnofen.rgp30.RGPData;
using belnofen.rgp30.RGPObject;
using belnofen.rgp30.RGPUtil;

namespace belnofen.rgp30.designer.RGPDObject
{
    /// <summary>
    /// Base for designer parts; subclasses override Draw and may raise _minimumSize, which Resize
    /// and Scale enforce.
    /// </summary>
    [Serializable]
    public abstract class RGPDParts : RGPDBase
    {
        /// <summary>
        /// Half-size of a resize handle: a handle spans 3 pixels each way from its centre point,
        /// and EditableBounds reaches this far beyond SelectionBounds so the handles on the frame
        /// stay hittable.
        /// </summary>
        protected Size _sizablePointSize = new Size(3, 3);
        /// <summary>
        /// Gap between a part's Bounds and its selection frame, shared by every part because it is
        /// static.
        /// </summary>
        protected static int _selectedBoundsSpace = 5;
        /// <summary>
        /// Lower bound enforced by Resize and Scale; it is zero here, so only negative sizes get
        /// clamped.
        /// </summary>
        protected Size _minimumSize = new Size(0, 0);

        /// <summary>
        /// Bounds starts as a copy of the model rectangle, so ChangedBounds is false until an edit.
        /// The tree node links back to this part and is what Selected, TopSelected and Level read.
        /// </summary>
        public RGPDParts(RGPParts rgpParts)
            : base(rgpParts)
        {
            this.Bounds = rgpParts.Bounds;
            TreeNode = new PartsListNode()
            {
                RGPDParts = this,
                Text = this.RGPParts.ToString(),
                Drag = true,
                Drop = false,
                ParentFixed = true,
                LevelFixed = false,
                AllowToInsert = true
            };
        }

        //RGPDPartsのﾂﾘｰﾉｰﾄﾞ階層（Levelの設定はﾒﾆｭｰ表示のためにあるもの）
        public int Level
        {
            get
            {
                return (TreeNode != null) ? TreeNode.Level : -1;
            }
        }

        /// <summary>
        /// Typed view of RGPBase; the getter yields null if RGPBase holds something that is not an
        /// RGPParts.
        /// </summary>
        public RGPParts RGPParts
        {
            get
            {
                return this.RGPBase as RGPParts;
            }
            set
            {
                this.RGPBase = value;
            }
        }

        /// <summary>
        /// True while the working Bounds differs from the committed model rectangle, meaning an
        /// edit is pending.
        /// </summary>
        public virtual bool ChangedBounds
        {
            get
            {
                return Bounds != RGPParts.Bounds;
            }
        }
        public virtual Rectangle Bounds { get; set; }

        /// <summary>
        /// Bounds grown by 5 on each side; for example Bounds (10,10,20,20) gives (5,5,30,30).
        /// </summary>
        public virtual Rectangle SelectionBounds
        {
            get
            {
                return Rectangle.Inflate(Bounds, _selectedBoundsSpace, _selectedBoundsSpace);
            }
        }

        /// <summary>
        /// SelectionBounds grown by the handle half-size, 3 more per side; continuing the example,
        /// (2,2,36,36). This covers the handles, which are centred on the selection frame.
        /// </summary>
        public virtual Rectangle EditableBounds
        {
            get
            {
                return Rectangle.Inflate(SelectionBounds, _sizablePointSize.Width, _sizablePointSize.Height);
            }
        }

        public bool Visible
        {
            get
            {
                return this.RGPParts.Visible;
            }
        }

        public bool Selected
        {
            get
            {
                return this.TreeNode.Selected;
            }
        }

        public bool TopSelected
        {
            get
            {
                return this.TreeNode.TopSelected;
            }
        }

        public void Select(bool select)
        {
            this.TreeNode.Selected = select;
        }

        /// <summary>
        /// Writes the working Bounds into the model after the base commit; afterwards ChangedBounds
        /// is false.
        /// </summary>
        public override void AcceptChanges()
        {
            base.AcceptChanges();
            this.RGPParts.Bounds = this.Bounds;
        }

        /// <summary>
        /// Discards the working Bounds by copying the committed model rectangle back.
        /// </summary>
        public override void RejectChanges()
        {
            base.RejectChanges();
            this.Bounds = RGPParts.Bounds;
        }

        /// <summary>
        /// Appends at the end: the index equals Children.Count, so the overload below finds no
        /// neighbour and calls Add.
        /// </summary>
        public virtual void MoveTo(RGPDBase parent)
        {
            this.MoveTo(parent, parent.Children.Count);
        }
        /// <summary>
        /// The target neighbour is captured before Remove. When this part already sits in parent,
        /// removing it shifts indices, and inserting before that neighbour's node index keeps the
        /// intended position. When that neighbour is this part itself, it goes back to index: a
        /// removed node has no index (Mono reports 0).
        /// </summary>
        public virtual void MoveTo(RGPDBase parent, int index)
        {
            // A child at index that is not an RGPDParts also yields null, so this part is appended
            // instead. Example: children [A, B, C], moving A to index 2: the neighbour is C, after
            // Remove C sits at index 1, and inserting at 1 gives [B, A, C].
            RGPDParts rgpdElement =
                (parent.Children.Count > index) ? parent.Children[index] as RGPDParts : null;
            this.Remove();
            if (rgpdElement != null)
            {
                parent.Insert(rgpdElement == this ? index : rgpdElement.TreeNode.Index, this);
            }
            else
            {
                parent.Add(this);
            }
        }

        /// <summary>
        /// Draws only a placeholder outline, and only for parts whose model has no border width or
        /// a border colour with the same ARGB value as Color.Transparent, so borderless parts stay
        /// visible in the designer.
        /// </summary>
        public virtual void Draw(Graphics g)
        {
            //枠線が存在しないﾊﾟｰﾂについて破線枠を描画

            if (RGPParts.BorderSize == 0 || RGPParts.BorderColor.ToArgb() == Color.Transparent.ToArgb())
            {
                // Element 0 of the transform is its horizontal scale for a scaling transform; a
                // pen width of 1/scale comes out about one device pixel wide at any zoom, e.g. 0.5
                // at 200%.
                var elem0 = g.Transform.Elements[0];

                using (
                    var wPen = new Pen(Color.White, 1 / elem0)
                    {
                        DashStyle = DashStyle.Solid,
                        Alignment = PenAlignment.Inset
                    }
                )
                {
                    using (
                        var bPen = new Pen(Color.Black, 1 / elem0)
                        {
                            DashStyle = DashStyle.Dot,
                            Alignment = PenAlignment.Inset
                        }
                    )
                    {
                        // The solid white line under the dotted black one keeps the frame visible
                        // on both light and dark backgrounds.
                        g.DrawRectangle(wPen, Bounds);
                        g.DrawRectangle(bPen, Bounds);
                    }
                }
            }
        }

        /// <summary>
        /// Offsets from the committed model rectangle, not from the current Bounds, so x and y are
        /// the total drag distance; e.g. with the model at (10,10), calling with (3,4) twice leaves
        /// Bounds at (13,14), not (16,18).
        /// </summary>
        public virtual void OffsetBounds(int x, int y)
        {
            Rectangle newBounds = RGPParts.Bounds;
            newBounds.Offset(x, y);
            this.Bounds = newBounds;
        }

        /// <summary>
        /// Like OffsetBounds, starts from the committed rectangle, so x and y are the total
        /// movement of the dragged handle. Left and top handles move that edge and change the size
        /// by the opposite amount, keeping the far edge fixed; e.g. TopLeft on (10,10,100,50) with
        /// x=5, y=-5 gives (15,5,95,55). MiddleCenter and other values leave the committed
        /// rectangle unchanged.
        /// </summary>
        public virtual void Resize(ContentAlignment resizeAlignment, int x, int y)
        {
            Rectangle newBounds = RGPParts.Bounds;
            switch (resizeAlignment)
            {
                case ContentAlignment.TopLeft:
                    newBounds = new Rectangle(newBounds.X + x, newBounds.Y + y, newBounds.Width - x, newBounds.Height - y);
                    break;
                case ContentAlignment.TopCenter:
                    newBounds = new Rectangle(newBounds.X, newBounds.Y + y, newBounds.Width, newBounds.Height - y);
                    break;
                case ContentAlignment.TopRight:
                    newBounds = new Rectangle(newBounds.X, newBounds.Y + y, newBounds.Width + x, newBounds.Height - y);
                    break;
                case ContentAlignment.MiddleLeft:
                    newBounds = new Rectangle(newBounds.X + x, newBounds.Y, newBounds.Width - x, newBounds.Height);
                    break;
                case ContentAlignment.MiddleRight:
                    newBounds = new Rectangle(newBounds.X, newBounds.Y, newBounds.Width + x, newBounds.Height);
                    break;
                case ContentAlignment.BottomLeft:
                    newBounds = new Rectangle(newBounds.X + x, newBounds.Y, newBounds.Width - x, newBounds.Height + y);
                    break;
                case ContentAlignment.BottomCenter:
                    newBounds = new Rectangle(newBounds.X, newBounds.Y, newBounds.Width, newBounds.Height + y);
                    break;
                case ContentAlignment.BottomRight:
                    newBounds = new Rectangle(newBounds.X, newBounds.Y, newBounds.Width + x, newBounds.Height + y);
                    break;
                default:
                    break;
            }
            // When the result is narrower than the minimum, the missing width goes on the side
            // being dragged: for left handles X moves back as well, so the right edge stays put;
            // e.g. minimum 10 and width 4 at X 50 become width 10 at X 44. Centre handles never
            // change width and are skipped.
            if (newBounds.Width < _minimumSize.Width)
            {
                int widthDiff = _minimumSize.Width - newBounds.Width;
                switch (resizeAlignment)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.BottomLeft:
                        newBounds.X = newBounds.X - widthDiff;
                        newBounds.Width = newBounds.Width + widthDiff;
                        break;
                    case ContentAlignment.TopRight:
                    case ContentAlignment.MiddleRight:
                    case ContentAlignment.BottomRight:
                        newBounds.Width = newBounds.Width + widthDiff;
                        break;
                    default:
                        break;
                }
            }
            // Same clamp vertically: top handles move Y up by the shortfall so the bottom edge
            // stays fixed.
            if (newBounds.Height < _minimumSize.Height)
            {
                int heightDiff = _minimumSize.Height - newBounds.Height;
                switch (resizeAlignment)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopCenter:
                    case ContentAlignment.TopRight:
                        newBounds.Y = newBounds.Y - heightDiff;
                        newBounds.Height = newBounds.Height + heightDiff;
                        break;
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomCenter:
                    case ContentAlignment.BottomRight:
                        newBounds.Height = newBounds.Height + heightDiff;
                        break;
                    default:
                        break;
                }
            }
            Bounds = newBounds;
        }

        /// <summary>
        /// Maps this part's committed position and size, measured relative to the parent's
        /// committed rectangle, onto the parent's current Bounds, so the parent's Bounds must be
        /// updated first. Example: parent committed at (0,0,100,100) and now (0,0,200,100); a child
        /// at X 50 with width 20 becomes X 100 with width 40.
        /// </summary>
        public virtual void Scale(RGPDParts parent)
        {
            var bounds = Bounds;
            var diffX = RGPParts.X - parent.RGPParts.Bounds.X;
            var diffY = RGPParts.Y - parent.RGPParts.Bounds.Y;

            // A zero offset snaps straight to the parent's new edge without dividing by the
            // parent's width.
            bounds.X = (int)(
                (diffX == 0)
                    ? parent.Bounds.X
                    : Math.Round((double)diffX * parent.Bounds.Width / parent.RGPParts.Width + parent.Bounds.X)
            );
            bounds.Y = (int)(
                (diffY == 0)
                    ? parent.Bounds.Y
                    : Math.Round((double)diffY * parent.Bounds.Height / parent.RGPParts.Height + parent.Bounds.Y)
            );

            // With a zero-width or zero-height parent, the size on that axis keeps the current
            // Bounds value.
            if (parent.RGPParts.Width > 0)
                bounds.Width = (int)Math.Round((double)RGPParts.Width * parent.Bounds.Width / parent.RGPParts.Width);
            if (parent.RGPParts.Height > 0)
                bounds.Height = (int)Math.Round((double)RGPParts.Height * parent.Bounds.Height / parent.RGPParts.Height);

            // Rounding can shrink a size below the minimum, so it is raised here; the position is
            // not adjusted.
            if (bounds.Width < _minimumSize.Width) bounds.Width = _minimumSize.Width;
            if (bounds.Height < _minimumSize.Height) bounds.Height = _minimumSize.Height;
            Bounds = bounds;
        }

        /// <summary>
        /// Draws the selection frame on SelectionBounds with a 3-on, 3-off dash, then eight round
        /// handles, all one device pixel wide as in Draw.
        /// </summary>
        public virtual void DrawEditableArea(Graphics g)
        {
            var elem0 = g.Transform.Elements[0];
            using (
                var wPen = new Pen(Color.White, 1 / elem0)
                {
                    DashStyle = DashStyle.Solid,
                    Alignment = PenAlignment.Inset
                }
            )
            {
                using (
                    var bPen = new Pen(Color.Black, 1 / elem0)
                    {
                        DashStyle = DashStyle.Dot,
                        DashPattern = new float[] { 3, 3 },
                        Alignment = PenAlignment.Inset
                    }
                )
                {
                    g.DrawRectangle(wPen, SelectionBounds);
                    g.DrawRectangle(bPen, SelectionBounds);
                }
            }
            // Handle centres run clockwise from the top-left corner through each corner and edge
            // midpoint; GetCursorAlignment builds the same rectangles for hit testing, so the two
            // lists must change together.
            var points = new List<Rectangle>(){
                GetSizablePointRectangle(SelectionBounds.Left, SelectionBounds.Top),
                GetSizablePointRectangle(SelectionBounds.Left + (SelectionBounds.Width / 2), SelectionBounds.Top),
                GetSizablePointRectangle(SelectionBounds.Right, SelectionBounds.Top),
                GetSizablePointRectangle(SelectionBounds.Right, SelectionBounds.Top + (SelectionBounds.Height / 2)),
                GetSizablePointRectangle(SelectionBounds.Right, SelectionBounds.Bottom),
                GetSizablePointRectangle(SelectionBounds.Left + (SelectionBounds.Width / 2), SelectionBounds.Bottom),
                GetSizablePointRectangle(SelectionBounds.Left, SelectionBounds.Bottom),
                GetSizablePointRectangle(SelectionBounds.Left, SelectionBounds.Top + (SelectionBounds.Height / 2))
            };
            using (
                var wPen = new Pen(Color.White, 1 / elem0)
                {
                    Alignment = PenAlignment.Inset
                }
            )
            {
                using (
                    var bPen = new Pen(Color.Black, 1 / elem0)
                    {
                        Alignment = PenAlignment.Inset
                    }
                )
                {
                    using (
                        var wBrush = new SolidBrush(Color.White)
                    )
                    {
                        using (
                            var bBrush = new SolidBrush(Color.Black)
                        )
                        {
                            foreach (var point in points)
                            {
                                // The top selected part gets white handles outlined in black and
                                // any other part the inverse, so the primary selection stands out.
                                if (TopSelected)
                                {
                                    g.FillEllipse(wBrush, point);
                                    g.DrawEllipse(bPen, point);
                                }
                                else
                                {
                                    g.FillEllipse(bBrush, point);
                                    g.DrawEllipse(wPen, point);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A selected part also answers for its selection margin and handles, out to
        /// EditableBounds; an unselected one answers only for its own Bounds.
        /// </summary>
        public virtual bool HitTest(Point p)
        {
            if (Selected)
            {
                return EditableBounds.Contains(p);
            }
            else
            {
                return Bounds.Contains(p);
            }
        }

        /// <summary>
        /// Returns the resize handle or edge under the point, or MiddleCenter for moving; 0, which
        /// is not a ContentAlignment member, means none. The checks run in order (interior, then
        /// the eight handles, then the four edge strips) and the first match wins.
        /// </summary>
        public virtual ContentAlignment GetCursorAlignment(Point p)
        {
            if (!Selected)
            {
                if (Bounds.Contains(p))
                {
                    return ContentAlignment.MiddleCenter;
                }
            }
            if (Selected)
            {
                // For a selected part the interior is SelectionBounds shrunk by the handle size,
                // (8,8,24,24) in the earlier example; anything outside it but inside
                // EditableBounds is the handle ring.
                if (Rectangle.Inflate(SelectionBounds, -_sizablePointSize.Width, -_sizablePointSize.Height).Contains(p))
                {
                    return ContentAlignment.MiddleCenter;
                }
            }
            if (Selected)
            {
                if (EditableBounds.Contains(p))
                {
                    var points = new Dictionary<ContentAlignment, Rectangle>() {
                        {ContentAlignment.TopLeft, GetSizablePointRectangle(SelectionBounds.Left, SelectionBounds.Top)},
                        {ContentAlignment.TopCenter, GetSizablePointRectangle(SelectionBounds.Left + (SelectionBounds.Width / 2), SelectionBounds.Top)},
                        {ContentAlignment.TopRight, GetSizablePointRectangle(SelectionBounds.Right, SelectionBounds.Top)},
                        {ContentAlignment.MiddleLeft, GetSizablePointRectangle(SelectionBounds.Left, SelectionBounds.Top + (SelectionBounds.Height / 2))},
                        {ContentAlignment.MiddleRight, GetSizablePointRectangle(SelectionBounds.Right, SelectionBounds.Top + (SelectionBounds.Height / 2))},
                        {ContentAlignment.BottomLeft, GetSizablePointRectangle(SelectionBounds.Left, SelectionBounds.Bottom)},
                        {ContentAlignment.BottomCenter, GetSizablePointRectangle(SelectionBounds.Left + (SelectionBounds.Width / 2), SelectionBounds.Bottom)},
                        {ContentAlignment.BottomRight, GetSizablePointRectangle(SelectionBounds.Right, SelectionBounds.Bottom)},
                    };
                    foreach (var item in points)
                    {
                        var key = item.Key;
                        var rectangle = item.Value;
                        if (rectangle.Contains(p))
                        {
                            return key;
                        }
                    }

                    // Points between handles fall back to strips along each edge: a handle
                    // rectangle stretched by half the frame's width or height, 6 pixels thick.
                    // Corners have no strip, so resizing diagonally needs the corner handle
                    // itself.
                    var pointsEdges = new Dictionary<ContentAlignment, Rectangle>() {
                        {ContentAlignment.TopCenter,
                            Rectangle.Inflate(GetSizablePointRectangle(SelectionBounds.Left + (SelectionBounds.Width / 2), SelectionBounds.Top), SelectionBounds.Width / 2, 0)},
                        {ContentAlignment.MiddleLeft,
                            Rectangle.Inflate(GetSizablePointRectangle(SelectionBounds.Left, SelectionBounds.Top + (SelectionBounds.Height / 2)), 0, SelectionBounds.Height / 2)},
                        {ContentAlignment.MiddleRight,
                            Rectangle.Inflate(GetSizablePointRectangle(SelectionBounds.Right, SelectionBounds.Top + (SelectionBounds.Height / 2)), 0, SelectionBounds.Height / 2)},
                        {ContentAlignment.BottomCenter,
                            Rectangle.Inflate(GetSizablePointRectangle(SelectionBounds.Left + (SelectionBounds.Width / 2), SelectionBounds.Bottom), SelectionBounds.Width / 2, 0)},
                    };
                    foreach (var item in pointsEdges)
                    {
                        var key = item.Key;
                        var rectangle = item.Value;
                        if (rectangle.Contains(p))
                        {
                            return key;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Translates the alignment into a matching resize cursor, SizeAll for moving, and the
        /// default arrow for 0.
        /// </summary>
        public virtual Cursor GetCursor(Point p)
        {
            Cursor defaultCursor = Cursors.Default;
            switch (GetCursorAlignment(p))
            {
                case ContentAlignment.TopLeft:
                    return Cursors.SizeNWSE;
                case ContentAlignment.TopCenter:
                    return Cursors.SizeNS;
                case ContentAlignment.TopRight:
                    return Cursors.SizeNESW;
                case ContentAlignment.MiddleLeft:
                    return Cursors.SizeWE;
                case ContentAlignment.MiddleRight:
                    return Cursors.SizeWE;
                case ContentAlignment.BottomLeft:
                    return Cursors.SizeNESW;
                case ContentAlignment.BottomCenter:
                    return Cursors.SizeNS;
                case ContentAlignment.BottomRight:
                    return Cursors.SizeNWSE;
                case ContentAlignment.MiddleCenter:
                    return Cursors.SizeAll;
                default:
                    return Cursors.Default;
            }
        }

        /// <summary>
        /// Inflating an empty rectangle at the point by 3 each way gives a 6 by 6 square centred on
        /// it, (x-3, y-3, 6, 6).
        /// </summary>
        protected Rectangle GetSizablePointRectangle(int x, int y)
        {
            var bounds = new Rectangle(x, y, 0, 0);
            bounds.Inflate(_sizablePointSize);
            return bounds;
        }

        //ﾕｰｻﾞ定義で表示内容を変える汎用関数
        protected void DrawBackColor(Graphics g, RGPParts parts)
        {
            // Fills the whole working Bounds with the display's back colour.
            using (SolidBrush backgroundBrush = new SolidBrush(parts.DisplayData.BackColor))
            {
                g.FillRectangle(backgroundBrush, this.Bounds);
            }
        }

        /// <summary>
        /// Drawing errors, such as from an unusable image, are logged and swallowed so the rest of
        /// the part and the canvas still paint.
        /// </summary>
        protected void DrawBackImage(Graphics g, RGPParts parts)
        {
            DisplayData display = parts.DisplayData;
            try
            {
                if (display.BackGround != null)
                {
                    g.DrawImage(display.BackGround, this.Bounds);
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }
        }

        /// <summary>
        /// Draws nothing for null or empty text. Alignments other than Left/Right horizontally and
        /// Top/Bottom vertically fall back to centred.
        /// </summary>
        protected void DrawText(Graphics g, RGPParts parts)
        {
            DisplayData display = parts.DisplayData;
            if (!String.IsNullOrEmpty(display.Text))
            {

                // GenericTypographic leaves out the extra padding GDI+ adds around text, so
                // measuring and placement follow the glyphs closely.
                StringFormat format = new StringFormat(StringFormat.GenericTypographic);

                //ﾃｷｽﾄ内容の横位置
                if (display.TextAlign == TextAlign.Left)
                {
                    format.Alignment = StringAlignment.Near;
                }
                else if (display.TextAlign == TextAlign.Right)
                {
                    format.Alignment = StringAlignment.Far;
                }
                else
                {
                    format.Alignment = StringAlignment.Center;
                }

                //ﾃｷｽﾄ内容の縦位置
                if (display.TextVAlign == TextVAlign.Top)
                {
                    format.LineAlignment = StringAlignment.Near;
                }
                else if (display.TextVAlign == TextVAlign.Bottom)
                {
                    format.LineAlignment = StringAlignment.Far;
                }
                else
                {
                    format.LineAlignment = StringAlignment.Center;
                }

                float fontSize = display.Font.SizeInPoints * 1.0f;
                // A new Font with the same family, point size and style is created here and
                // disposed after drawing.
                using (Font font = new Font(display.Font.FontFamily, fontSize, display.Font.Style))
                {
                    using (SolidBrush brush = new SolidBrush(display.ForeColor))
                    {
                        // Measured with wrapping at the part's width, so the height reflects the
                        // wrapped lines.
                        SizeF fontsize = g.MeasureString(display.Text, font, Bounds.Width);
                        Rectangle drawRectangle = Bounds;

                        // If the text is taller than the part, the layout box grows equally above
                        // and below so its centre stays put; e.g. Bounds height 20 and text height
                        // 31 give diff 5, Y minus 5 and height 30. The clip set below still limits
                        // the visible text to Bounds.
                        if (drawRectangle.Height < fontsize.Height)
                        {
                            int diff = (int)((fontsize.Height - drawRectangle.Height) / 2.0f);
                            drawRectangle.Y -= diff;
                            drawRectangle.Height += diff * 2;
                        }

                        //元々の領域を保管しておく
                        RectangleF def = g.ClipBounds;
                        //範囲外を描画しないように制御
                        g.SetClip(Rectangle.Intersect(Bounds, Rectangle.Round(def)));

                        // The clip is Bounds intersected with the existing clip, so text never
                        // spills outside either; finally restores the saved clip even if
                        // DrawString throws.
                        try
                        {
                            //ﾊﾟｰﾂﾃｷｽﾄ（内容）を表示
                            g.DrawString(display.Text, font, brush, drawRectangle, format);
                        }
                        finally
                        {
                            //ｸﾘｯﾌﾟ領域を元に戻す
                            g.SetClip(def);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parts without a visible border get the same two-tone dashed placeholder as the selection
        /// frame; otherwise the border uses the display's colour and width. Inset alignment keeps
        /// the pen inside Bounds, so a thick border does not grow the drawn area.
        /// </summary>
        protected void DrawBorder(Graphics g, RGPParts parts)
        {
            DisplayData display = parts.DisplayData;
            Color borderColor = display.BorderColor;

            if (display.BorderColor.ToArgb() == Color.Transparent.ToArgb()
                || display.BorderSize == 0)
            {
                float elm0 = g.Transform.Elements[0];

                using (
                    Pen wPen = new Pen(Color.White, 1 / elm0)
                    {
                        DashStyle = DashStyle.Solid,
                        Alignment = PenAlignment.Inset
                    }
                )
                {
                    using (
                        Pen bPen = new Pen(Color.Black, 1 / elm0)
                        {
                            DashStyle = DashStyle.Dot,
                            DashPattern = new float[] { 3, 3 },
                            Alignment = PenAlignment.Inset
                        }
                    )
                    {
                        g.DrawRectangle(wPen, Bounds);
                        g.DrawRectangle(bPen, Bounds);
                    }
                }
            }
            else
            {
                using (Pen pen = new Pen(display.BorderColor, display.BorderSize))
                {
                    pen.Alignment = PenAlignment.Inset;
                    g.DrawRectangle(pen, Bounds);
                }
            }
        }
    }
}
