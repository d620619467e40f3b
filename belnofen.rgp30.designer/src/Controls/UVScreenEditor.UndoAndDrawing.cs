/*
 * Implements the screen editor's property-change undo/redo, scrollbar sizing and off-screen
 * rendering. DoChangeRGPPartstProperties either hands bounds edits on to DoChangeRGPDPartsBounds
 * or records a command with before/after snapshots of the selected parts' models. Each side of
 * that command copies its snapshots back into the live models, refreshes the cached backups, part
 * views, tree text, selection and scrollbars, then redraws. AdjustScrollbars keeps
 * _screenClipBounds, a negative pixel offset of the view, within the range the scrollbars can
 * reach. DrawBuffer renders background, border, grid and parts into _bufferbg using that offset
 * and _ratio, and PointToRGPScreen maps view points back into screen coordinates.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using belnofen.rgp30.designer.Commands;
using belnofen.rgp30.designer.RGPDObject;
using belnofen.rgp30.designer.Util;
using belnofen.rgp30.designer.Windows;

using belnofen.rgp30.RGPObject;

#endregion

namespace belnofen.rgp30.designer.Controls
{
    public partial class UVScreenEditor : UserControl, IDisposable
    {
        #region Method
        /// <summary>
        /// p[cvpeB̖₷
        /// </summary>
        public void DoChangeRGPPartstProperties()
        {
            // Turns the edits on the selected parts into one undoable command, or passes them to
            // the bounds path when any part's bounds changed.
            Log.Trace("DoChangeRGPPartstProperties");

            // selectedProperty xɑΏۂwp[ctBđIĂȂƂ͌BTreeView̑Ή邽НA
            var selectedProperty =
                this._screen.Find<RGPDParts>(true, c => c.Selected).OrderBy(c => c.TopSelected).Cast<RGPDBase>().ToList();
            // With nothing selected there is nothing to record, so no command is added.
            if (selectedProperty.Count == 0)
            {
                return;
            }

            // ύXAgsȂƂ͏ᑬAgsł͍ggsuۑvƂc
            if (this._screen.Exists<RGPDParts>(true, c => c.ChangedBounds))
            {
                // Bounds edits go through DoChangeRGPDPartsBounds instead of a property command;
                // the method returns after it.
                Log.Info("changed bounds property");

                // Boundssɒ`͕`悵܂
                // ߁ARaw݂ŕK`悷悤ɂAo^ꂽoCi[
                var children = selectedProperty.Cast<RGPDParts>().ToList();
                // The buffer is drawn with false before the parts' bounds are updated and with
                // true after, around the same list of children.
                this.DrawBuffer(false, children);
                foreach (var child in children)
                {
                    // The model's bounds are read before AcceptChanges so they can be compared
                    // with the part's bounds afterwards.
                    var bounds = child.RGPParts.Bounds;
                    child.AcceptChanges();
                    if (child.Bounds.Size != bounds.Size)
                    {
                        // A size change is applied as a resize anchored at the bottom right by the
                        // difference, e.g. part 100x50 and model 120x50 give Resize(BottomRight,
                        // 20, 0); an equal size only moves the part.
                        child.Resize(ContentAlignment.BottomRight, bounds.Width - child.Bounds.Width,
                            bounds.Height - child.Bounds.Height);
                    }
                    else
                    {
                        child.Bounds = bounds;
                    }
                }

                this.DrawBuffer(true, children);

                this.DoChangeRGPDPartsBounds();
                return;
            }

            // PropertyslyRoutpdiΏہAgtZbgj
            var before = selectedProperty.Cast<RGPDBase>().ToDictionary((o) => o, (o) => this._backupProperties[o.UID]);
            var after = new Dictionary<RGPDBase, RGPBase>();
            try
            {
                // The check flag is raised only around the deep copies and lowered in finally, so
                // an exception cannot leave it set.
                RGPWorkspace.InhibitCheck = true;
                // The "after" state is a deep copy of every selected model, taken in parallel.
                after = selectedProperty.AsParallel().ToDictionary(
                    (o) => o,
                    (o) => o.RGPBase.DeepCopy<RGPBase>());
            }
            finally
            {
                RGPWorkspace.InhibitCheck = false;
            }

            // The first action and its argument apply the "after" snapshots; the second pair
            // restores the "before" snapshots. Both refresh the same views in the same order.
            this._screen.Do(new CommandA(new object[] { after }, new Action<Dictionary<RGPDBase, RGPBase>>(
                (Dictionary<RGPDBase, RGPBase> infos) =>
                {
                    Log.Debug($"  start do: {DateTime.Now:hh:mm:ss.fff}");

                    // The keys all come from a search for RGPDParts, so this filter keeps every
                    // entry.
                    var children = infos.Where((i) => i.Key is RGPDParts).Select((i) => i.Key).Cast<RGPDParts>()
                        .ToList();

                    DWait.Execute(() =>
                    {
                        foreach (var info in infos)
                        {
                            RGPWorkspace.InhibitCheck = true;
                            try
                            {
                                // A fresh copy of the stored snapshot is written into the live
                                // model, so the snapshot held by the command stays as it was for
                                // the next replay.
                                info.Value.DeepCopy<RGPBase>().CopyProperties(info.Key.RGPBase);
                                // LbVtvpeB[ۑ
                                this._backupProperties[info.Key.UID] = info.Value.DeepCopy<RGPBase>();
                            }
                            finally
                            {
                                RGPWorkspace.InhibitCheck = false;
                            }
                        }

                        // Part views and the buffer are refreshed inside DWait.Execute, after
                        // every model has been updated.
                        UpdatePartsView(children);
                        this.DrawBuffer(true, children);
                    });

                    // Listeners get the UIDs of the changed parts only after their models and
                    // views are updated.
                    PartsPropertyValueChanged?.Invoke(this, children.Select(c => c.UID).ToArray());

                    // Tree node captions are rebuilt from each model's ToString between
                    // BeginUpdate and EndUpdate, so the tree repaints once.
                    this.TreeView.BeginUpdate();
                    foreach (var child in children)
                    {
                        child.TreeNode.Text = child.RGPParts.ToString();
                    }
                    this.TreeView.EndUpdate();

                    // Reselecting the changed parts also deselects every other part before
                    // observers are notified.
                    this.Select(children.ToArray());
                    this.NotifyAfterSelect();
                    this.AdjustScrollbars();
                    this.RefreshBuffer(false);
                    Log.Debug($"  end do: {DateTime.Now:hh:mm:ss.fff}");
                }
                ), new object[] { before }, new Action<Dictionary<RGPDBase, RGPBase>>(
                (Dictionary<RGPDBase, RGPBase> infos) =>
                {
                    Log.Debug($"  start do: {DateTime.Now:hh:mm:ss.fff}");

                    var children = infos.Where((i) => i.Key is RGPDParts).Select((i) => i.Key).Cast<RGPDParts>()
                        .ToList();

                    DWait.Execute(() =>
                    {
                        foreach (var info in infos)
                        {
                            RGPWorkspace.InhibitCheck = true;
                            try
                            {
                                // Same restore as the other action, with the snapshot copied into
                                // the live model.
                                info.Value.DeepCopy<RGPBase>().CopyProperties(info.Key.RGPBase);
                                // LbVtvpeB[ۑ
                                this._backupProperties[info.Key.UID] = info.Key.RGPBase.DeepCopy<RGPBase>();
                            }
                            finally
                            {
                                RGPWorkspace.InhibitCheck = false;
                            }
                        }

                        UpdatePartsView(children);
                        this.DrawBuffer(true, children);
                    });

                    PartsPropertyValueChanged?.Invoke(this, children.Select(c => c.UID).ToArray());

                    this.TreeView.BeginUpdate();
                    foreach (var child in children)
                    {
                        child.TreeNode.Text = child.RGPParts.ToString();
                    }
                    this.TreeView.EndUpdate();
                    this.Select(children.ToArray());
                    this.NotifyAfterSelect();
                    this.AdjustScrollbars();
                    this.RefreshBuffer(false);
                    Log.Debug($"  end do: {DateTime.Now:hh:mm:ss.fff}");
                }
                )));
        }

        /// <summary>
        /// ɖ߂B
        /// ]皚߂ǂɂłB
        /// </summary>
        public void Redo()
        {
            // Redo and Undo go straight to the screen's command history, which runs the stored
            // actions.
            this._screen.Redo();
        }

        /// <summary>
        /// ̑ɖ߂B
        /// ]皚߂ǂɂłB
        /// </summary>
        public void Undo()
        {
            this._screen.Undo();
        }

        internal void SetValue(int val)
        {
            // After the value is set, every part view on the screen is refreshed.
            Value = val;
            UpdatePartsView(this._screen.Find<RGPDParts>(true));
        }

        /// <summary>
        /// scpl̍vōsB
        /// Xicj͔ɖȂB
        /// </summary>
        private void AdjustScrollbars()
        {
            // Sizes both scrollbars to the larger of the screen and the area its parts reach, and
            // clamps the view offset to what each bar can show. Any exception is logged and not
            // rethrown.
            try
            {
                var partsList = this._screen.Find<RGPDParts>(true);

                #region Horizontal scroll bar
                // Starts from the clip width; it grows only when a part reaches past the screen's
                // own width.
                var width = this._screenClipBounds.Width;

                // i܂oĂ邩
                if (partsList.Count > 0)
                {
                    // p[cςłgDĂꍇ
                    var partsMaxRight = partsList.Select((r) => r.Bounds.Right).Max();
                    if (this._screen.RGPScreen.SizeOrigin.Width < partsMaxRight)
                    {
                        // The comparison is in screen units and the result in view pixels, e.g.
                        // screen width 800, rightmost part edge 900, ratio 1.5 give width 1350.
                        width = (int)(partsMaxRight * this._ratio);
                    }
                }

                // The old value is kept so a scroll back to the left can be redrawn by the
                // distance moved.
                var bakValue = this.hScrollBar.Value;

                // グoKv
                if (this.pictureBox.Width < width)
                {
                    this.panel4HScrollBar.Visible = true;
                    this.hScrollBar.Minimum = 0;
                    this.hScrollBar.Maximum = width;
                    this.hScrollBar.LargeChange = this.pictureBox.Width > 0 ? this.pictureBox.Width : 0;

                    // vwMax is the largest value reachable through the bar, e.g. Maximum 1350 and
                    // LargeChange 500 give 851.
                    var vwMax = this.hScrollBar.Maximum - this.hScrollBar.LargeChange + 1;
                    // The offset is zero or negative; it is clamped to the range -vwMax to 0, so
                    // the view cannot scroll before the left edge or past the end.
                    if (0 < this._screenClipBounds.X)
                    {
                        this._screenClipBounds.X = 0;
                    }
                    else if (vwMax < -this._screenClipBounds.X)
                    {
                        this._screenClipBounds.X = -vwMax;
                    }

                    // The bar value is the offset's magnitude, capped at vwMax.
                    this.hScrollBar.Value = Math.Abs(this._screenClipBounds.X) > vwMax
                        ? vwMax
                        : Math.Abs(this._screenClipBounds.X);
                }
                else
                {
                    // When everything fits, the bar's panel is hidden and the view snaps back to
                    // the left edge.
                    this.panel4HScrollBar.Visible = false;
                    this._screenClipBounds.X = 0;
                    this.hScrollBar.Value = 0;
                }

                // `B`{ɖ߂B
                if (!this._isBuffering && this.hScrollBar.Value < bakValue)
                {
                    // Only a decrease in value redraws the buffer here, and not while buffering is
                    // in progress.
                    this.DrawBuffer(bakValue - this.hScrollBar.Value, Orientation.Horizontal);
                }
                #endregion
                #region Vertical scroll bar
                // Vertical pass: the same steps as the horizontal one, using part bottoms, heights
                // and the vertical bar.
                var height = this._screenClipBounds.Height;

                // i܂oĂ邩
                if (partsList.Count > 0)
                {
                    // p[cςłgDĂꍇ
                    var partsMaxBottom = partsList.Select((r) => r.Bounds.Bottom).Max();
                    if (this._screen.RGPScreen.SizeOrigin.Height < partsMaxBottom)
                    {
                        height = (int)(partsMaxBottom * this._ratio);
                    }
                }

                bakValue = this.vScrollBar.Value;

                // グoKv
                if (this.pictureBox.Height < height)
                {
                    // The vertical bar itself is shown or hidden, not a panel around it.
                    this.vScrollBar.Visible = true;
                    this.vScrollBar.Minimum = 0;
                    this.vScrollBar.Maximum = height;
                    this.vScrollBar.LargeChange = this.pictureBox.Height > 0 ? this.pictureBox.Height : 0;
                    var vwMax = this.vScrollBar.Maximum - this.vScrollBar.LargeChange + 1;
                    if (0 < this._screenClipBounds.Y)
                    {
                        this._screenClipBounds.Y = 0;
                    }
                    else if (vwMax < -this._screenClipBounds.Y)
                    {
                        // SBƂ傭̂Ė߂
                        this._screenClipBounds.Y = -vwMax;
                    }

                    this.vScrollBar.Value = Math.Abs(this._screenClipBounds.Y) > vwMax
                        ? vwMax
                        : Math.Abs(this._screenClipBounds.Y);
                }
                else
                {
                    this.vScrollBar.Visible = false;
                    this._screenClipBounds.Y = 0;
                    this.vScrollBar.Value = 0;
                }

                // `B`{ɖ߂B
                if (!this._isBuffering && this.vScrollBar.Value < bakValue)
                {
                    this.DrawBuffer(bakValue - this.vScrollBar.Value, Orientation.Vertical);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // A failure while sizing is logged and leaves the bars as they were at that point.
                Log.Error(ex);
            }
        }

        /// <summary>
        /// wg[ύX\ʏ}bsO̍W|C{
        /// - B
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private Point PointToRGPScreen(Point p)
        {
            // Inverts the drawing transform: remove the offset, then divide by the ratio. E.g. X
            // 20, offset -100, ratio 2 give (20+100)/2 = 60.
            return new Point(
                (int)((p.X - this._screenClipBounds.X) / this._ratio),
                (int)((p.Y - this._screenClipBounds.Y) / this._ratio));
        }

        /// <summary>
        /// wg[ύX\ʏ}bsO̍W|C{
        /// CU[W邽߂2
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private Point PointToRGPScreen(int x, int y)
        {
            // Convenience overload that wraps the coordinates in a Point.
            return this.PointToRGPScreen(new Point(x, y));
        }

        /// <summary>
        /// bp[c̎qIɂB
        /// </summary>
        /// <param name="children">磍ɂp[c</param>
        private void Select(params RGPDParts[] children)
        {
            // Every part not in the list is deselected and each listed part is selected; tree
            // updates are suspended meanwhile and resumed in finally.
            this.TreeView.BeginUpdate();
            this.TreeView.SuspendLayout();
            try
            {
                foreach (var elem in this._screen.Find<RGPDParts>(true, (p) => !children.Contains(p)))
                {
                    elem.Select(false);
                }

                foreach (var elem in children)
                {
                    elem.Select(true);
                }
            }
            finally
            {
                this.TreeView.ResumeLayout();
                this.TreeView.EndUpdate();
            }
        }

        /// <summary>
        /// bp[c̎qIɂB
        /// </summary>
        /// <param name="children">磍ɂp[c</param>
        private void ToggleSelection(params RGPDParts[] children)
        {
            // Flips each listed part independently, leaving other parts' selection unchanged.
            foreach (var child in children)
            {
                child.Select(!child.Selected);
            }
        }

        /// <summary>
        /// 쓮O`悷邽߂̂̂
        /// Xڎw定ăO`悷B
        /// </summary>
        /// <param name="g">摜</param>
        /// <param name="rct">`͈</param>
        /// <param name="size">O̊Ԋu</param>
        /// <param name="color">O̐F</param>
        private void DrawGrid(Graphics g, Rectangle rct, int size, Color color)
        {
            // Visits every pixel of the rectangle and draws a dot only where both coordinates are
            // multiples of size, so size must be positive. E.g. size 10 over 800x600 draws 80 x 60
            // = 4800 dots.
            using (var brush = new SolidBrush(color))
            {
                for (var y = rct.Top; y < rct.Bottom; y++)
                {
                    for (var x = rct.Left; x < rct.Right; x++)
                    {
                        if (y % size != 0 || x % size != 0)
                        {
                            continue;
                        }

                        // The dot is 1/ratio wide, so after the scale transform it covers one view
                        // pixel at any zoom.
                        g.FillRectangle(brush, new RectangleF(x, y, 1.0f / this._ratio, 1.0f / this._ratio));
                    }
                }
            }
        }

        /// <summary>
        /// XN[IubtOɕ`B
        /// ȉɂ͂pictureBox1Ƃ₵܂B
        /// 
        /// ĂԋɕXN[Iubgo[hAptB[h
        /// Xɉxom̕`Ƃ͎ĂܤςȂƂmׁB
        /// Ȃ̂ŁAbZ[Wɓꂽ̂ȂꍇAtŕȂB
        /// IgubgăR}h[h̔ĂԂɏ]͂ĂB
        /// 
        /// </summary>
        /// <param name="ratio">1Ɛlbg炢͂B1.1Ȃ110%B0.5Ȃ50%B</param>
        /// <param name="screenClipBounds">ꕔowLt邽߂̃ZbgBnull\B</param>
        private void DrawBuffer(float ratio, Rectangle screenClipBounds)
        {
            // Renders the whole screen into _bufferbg at the given ratio and offset; a disposed
            // control draws nothing.
            if (this.IsDisposed)
            {
                return;
            }

            // The lock keeps two renders from writing into the shared buffer at once.
            lock (this._drawLockObject)
            {
                using (var g = Graphics.FromImage(this._bufferbg))
                {
                    // oO\邽߁B
                    g.Clear(this.pictureBox.BackColor);
                    g.SetClip(this.Bounds);
                    // Translate then scale puts the ratio on part coordinates and the offset in
                    // view pixels: with ratio 2 and offset -100, screen X 60 lands at 60*2-100 =
                    // 20.
                    g.TranslateTransform(screenClipBounds.X, screenClipBounds.Y);
                    g.ScaleTransform(ratio, ratio);

                    // 
                    using (var bakBackBrush = new SolidBrush(this._screen.RGPScreen.BackgroundColor))
                    {
                        // The screen area is filled with its background colour before the image,
                        // border, grid and parts are drawn over it.
                        g.FillRectangle(bakBackBrush,
                            new Rectangle(0, 0, this._screen.RGPScreen.SizeOrigin.Width,
                                this._screen.RGPScreen.SizeOrigin.Height));
                    }

                    //摜
                    if (this._screen.RGPScreen.BackgroundImage != null &&
                        this._screen.RGPScreen.BackgroundImage.GetImage(this._screen.RGPScreen.SizeOrigin) != null)
                    {
                        g.DrawImage(this._screen.RGPScreen.BackgroundImage.GetImage(this._screen.RGPScreen.SizeOrigin),
                            0, 0, this._screen.RGPScreen.SizeOrigin.Width, this._screen.RGPScreen.SizeOrigin.Height);
                    }

                    // ljB
                    if (this._screen.RGPScreen.BorderSize > 0)
                    {
                        using (SolidBrush borderBrush = new SolidBrush(this._screen.RGPScreen.BorederColor))
                        {
                            // Four strips of BorderSize thickness are drawn along the top, left,
                            // bottom and right edges, all inside the screen size.
                            g.FillRectangle(borderBrush, 0, 0, this._screen.RGPScreen.SizeOrigin.Width,
                                this._screen.RGPScreen.BorderSize);
                            g.FillRectangle(borderBrush, 0, 0, this._screen.RGPScreen.BorderSize,
                                this._screen.RGPScreen.SizeOrigin.Height);
                            g.FillRectangle(borderBrush, 0,
                                this._screen.RGPScreen.SizeOrigin.Height - this._screen.RGPScreen.BorderSize,
                                this._screen.RGPScreen.SizeOrigin.Width, this._screen.RGPScreen.BorderSize);
                            g.FillRectangle(borderBrush,
                                this._screen.RGPScreen.SizeOrigin.Width - this._screen.RGPScreen.BorderSize, 0,
                                this._screen.RGPScreen.BorderSize, this._screen.RGPScreen.SizeOrigin.Height);
                        }
                    }

                    // `
                    if (this._screen.RGPScreen.ShowGrid)
                    {
                        // The grid covers the full screen size at GridSize spacing.
                        this.DrawGrid(g, new Rectangle(0, 0, this._screen.RGPScreen.SizeOrigin.Width,
                                this._screen.RGPScreen.SizeOrigin.Height),
                            this._screen.RGPScreen.GridSize, this._screen.RGPScreen.GridColor);
                    }

                    // During a drag-copy, a selected part is drawn at its model bounds and path.
                    // Its live bounds and path points are then restored, so the drag preview
                    // keeps its position.
                    if (this._status == MouseOperationStatus.DragCopy)
                    {
                        // TEdit͂Ƃcp[c
                        var add = this._screen.Find<RGPDParts>(true, p => p.Visible);

                        // Add
                        foreach (var drawChild in add)
                        {
                            if (drawChild.Selected)
                            {
                                // The live bounds and, for path shapes, a copy of the path points
                                // are saved before being swapped for the model's values.
                                var bc = new BoundsInfo { Bounds = drawChild.Bounds };
                                bc.PathPoints = (drawChild as RGPDShapePath)?.PathPoints.ToList();
                                var bc2 = bc;

                                // Drawn at the model's bounds so the buffer shows the part at its
                                // model position.
                                drawChild.Bounds = drawChild.RGPParts.Bounds;

                                if (drawChild as RGPDShapePath != null)
                                {
                                    (drawChild as RGPDShapePath).PathPoints =
                                        (drawChild.RGPParts as RGPShapePath).PathPoints.ToList();
                                }

                                drawChild.Draw(g);

                                //rz
                                drawChild.Bounds = bc2.Bounds;
                                if (drawChild as RGPDShapePath != null)
                                {
                                    (drawChild as RGPDShapePath).PathPoints = bc2.PathPoints;
                                }
                            }
                            else
                            {
                                // Unselected parts are drawn as they are.
                                drawChild.Draw(g);
                            }
                        }
                    }
                    else
                    {
                        // `NrBg`(Add/Edit)
                        foreach (var child in this._screen.Find<RGPDParts>(true, c => c.Visible))
                        {
                            // While moving, resizing or moving a point, selected parts are left
                            // out of the buffer; in every other state all visible parts are drawn.
                            if (this._status == MouseOperationStatus.Move ||
                                this._status == MouseOperationStatus.Resize ||
                                this._status == MouseOperationStatus.MovePoint)
                            {
                                if (!child.Selected)
                                {
                                    child.Draw(g);
                                }
                            }
                            else
                            {
                                child.Draw(g);
                            }
                        }
                    }
                }

                // ǉ
                this._drawSelectedBounds = false;
                // bt@XVǉBlbNf͕`XIH
                this._bufferClipBounds = screenClipBounds;
                // Records the offset and ratio the buffer was drawn with, alongside the cleared
                // flag, so other code can tell what the buffer holds.
                this._bufferRatio = ratio;
            }
        }
        #endregion
    }
}
