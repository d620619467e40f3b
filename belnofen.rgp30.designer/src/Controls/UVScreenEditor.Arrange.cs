/*
 * Handles arrange operations on the current screen's selected parts: stacking order, equal
 * spacing, alignment, and applying edited screen properties. BringToFront, SendToBack and
 * DoChangeRGPScreenProperties capture their do and undo data up front and pass a CommandA with two
 * delegates to _screen.Do. Those delegates run the change, then reset selection, scrollbars and
 * the buffer. Spacing and Align move parts directly with OffsetBounds between DrawBuffer(false)
 * and DrawBuffer(true), then call DoChangeRGPDPartsBounds. Screen property edits depend on
 * _backupProperties holding a pre-edit copy of the screen, keyed by the screen's UID.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using belnofen.rgp30.designer.Commands;
using belnofen.rgp30.designer.RGPDObject;
using belnofen.rgp30.designer.Util;
using System.Runtime.CompilerServices;

namespace belnofen.rgp30.designer.Controls
{
    public partial class UVScreenEditor : UserControl, IDisposable
    {
        /// <summary>
        /// Raises every selected part within its own parent's child list as one command. If nothing
        /// is selected, no command is recorded.
        /// </summary>
        public void BringToFront()
        {
            Log.Trace("BringToFront");
            List<RGPDParts> source = (from c in this._screen.Find<RGPDParts>(true, (RGPDParts c) => c.Selected)
            select c).ToList<RGPDParts>();
            if (source.Count == 0)
            {
                return;
            }
            // The do target is the parent's child count, taken before any move, so every selected
            // part under one parent gets the same target. For example, a parent with 5 children
            // gives target 5 to each selected child.
            Dictionary<RGPDParts, int> doInfo = source.ToDictionary((RGPDParts c) => c, (RGPDParts c) => c.Parent.Children.Count);
            // Undo targets are the current indices. They must be captured now, because the do
            // delegate changes them.
            Dictionary<RGPDParts, int> undoInfo = source.ToDictionary((RGPDParts c) => c, (RGPDParts c) => c.Parent.Children.IndexOf(c));
            // The do and undo delegates have identical bodies and differ only in the index map
            // passed to them.
            this._screen.Do(new CommandA(new object[]
            {
                doInfo
            }, new Action<Dictionary<RGPDParts, int>>(delegate(Dictionary<RGPDParts, int> infos)
            {
                List<RGPDParts> list = infos.Keys.ToList<RGPDParts>();
                // DrawBuffer gets the moved parts once before MoveTo (false) and once after
                // (true), so the buffer reflects both the old and the new stacking.
                this.DrawBuffer(false, list);
                foreach (RGPDParts rgpdparts in list)
                {
                    // MoveTo is given the part's current parent, so only its index within that
                    // parent changes.
                    rgpdparts.MoveTo(rgpdparts.Parent, infos[rgpdparts]);
                }
                this.BringToFrontDialog();
                this.DrawBuffer(true, list);
                // The moved parts are reselected after each do or undo, and listeners are notified
                // of the new selection.
                this.Select(list.ToArray());
                this.NotifyAfterSelect();
                this.AdjustScrollbars();
                this.RefreshBuffer(false);
            }), new object[]
            {
                undoInfo
            }, new Action<Dictionary<RGPDParts, int>>(delegate(Dictionary<RGPDParts, int> infos)
            {
                // Same steps as the do delegate, fed the indices captured before the move.
                List<RGPDParts> list2 = infos.Keys.ToList<RGPDParts>();
                this.DrawBuffer(false, list2);
                foreach (RGPDParts rgpdparts2 in list2)
                {
                    rgpdparts2.MoveTo(rgpdparts2.Parent, infos[rgpdparts2]);
                }
                this.BringToFrontDialog();
                this.DrawBuffer(true, list2);
                this.Select(list2.ToArray());
                this.NotifyAfterSelect();
                this.AdjustScrollbars();
                this.RefreshBuffer(false);
            })));
        }

        /// <summary>
        /// Lowers every selected part to index 0 of its parent's child list as one command. If
        /// nothing is selected, no command is recorded.
        /// </summary>
        public void SendToBack()
        {
            Log.Trace("SendToBack");
            List<RGPDParts> source = (from c in this._screen.Find<RGPDParts>(true, (RGPDParts c) => c.Selected)
            select c).ToList<RGPDParts>();
            if (source.Count == 0)
            {
                return;
            }
            // The list is reversed before the maps are built. Because every do target is 0, the
            // order in which parts are moved decides their final order at the bottom.
            source.Reverse();
            Dictionary<RGPDParts, int> doInfo = source.ToDictionary((RGPDParts c) => c, (RGPDParts c) => 0);
            // Each undo target is the part's current index plus one. For example, a part now at
            // index 2 gets target 3.
            Dictionary<RGPDParts, int> undoInfo = source.ToDictionary((RGPDParts c) => c, (RGPDParts c) => c.Parent.Children.IndexOf(c) + 1);
            this._screen.Do(new CommandA(new object[]
            {
                doInfo
            }, new Action<Dictionary<RGPDParts, int>>(delegate (Dictionary<RGPDParts, int> infos)
            {
                // Same body as BringToFront's delegates: redraw the old state, move, redraw the
                // new state, then reselect and refresh.
                List<RGPDParts> list = infos.Keys.ToList<RGPDParts>();
                this.DrawBuffer(false, list);
                foreach (RGPDParts rgpdparts in list)
                {
                    rgpdparts.MoveTo(rgpdparts.Parent, infos[rgpdparts]);
                }
                this.BringToFrontDialog();
                this.DrawBuffer(true, list);
                this.Select(list.ToArray());
                this.NotifyAfterSelect();
                this.AdjustScrollbars();
                this.RefreshBuffer(false);
            }), new object[]
            {
                undoInfo
            }, new Action<Dictionary<RGPDParts, int>>(delegate (Dictionary<RGPDParts, int> infos)
            {
                // Undo path, fed the index-plus-one map captured before the move.
                List<RGPDParts> list2 = infos.Keys.ToList<RGPDParts>();
                this.DrawBuffer(false, list2);
                foreach (RGPDParts rgpdparts2 in list2)
                {
                    rgpdparts2.MoveTo(rgpdparts2.Parent, infos[rgpdparts2]);
                }
                this.BringToFrontDialog();
                this.DrawBuffer(true, list2);
                this.Select(list2.ToArray());
                this.NotifyAfterSelect();
                this.AdjustScrollbars();
                this.RefreshBuffer(false);
            })));
        }

        /// <summary>
        /// Evens out the gaps between selected parts that share a PID. In each group, the first and
        /// last parts in sorted order stay fixed and only the parts between them move.
        /// </summary>
        public void Spacing(SpacingType type)
        {
            Log.Trace("Spacing");
            List<RGPDParts> source = this._screen.Find<RGPDParts>(true, (RGPDParts c) => c.Selected);
            List<IGrouping<string, RGPDParts>> list = (from c in source
            group c by c.PID).ToList<IGrouping<string, RGPDParts>>();
            // The method only continues if some group has three or more parts. Smaller groups
            // processed alongside a larger one move nothing, because their Skip(1).Take(Count - 2)
            // range is empty.
            if (list.All((IGrouping<string, RGPDParts> g) => g.Count<RGPDParts>() <= 2))
            {
                return;
            }
            // All selected parts go to DrawBuffer before the moves and again after them.
            this.DrawBuffer(false, source);
            using (List<IGrouping<string, RGPDParts>>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    IGrouping<string, RGPDParts> group = enumerator.Current;
                    RGPDParts parts = group.FirstOrDefault((RGPDParts r) => r.TopSelected) ?? group.FirstOrDefault<RGPDParts>();
                    Rectangle bounds = parts.Bounds;
                    List<RGPDParts> parts2 = group.ToList<RGPDParts>();
                    if (type == SpacingType.MakeHorizontalSpaceingEqual)
                    {
                        // Sorting by X makes the first and last entries the fixed outer parts,
                        // which Skip(1).Take(Count - 2) excludes.
                        parts2.Sort((RGPDParts a, RGPDParts b) => a.Bounds.X - b.Bounds.X);
                        double max = (double)parts2.Max((RGPDParts c) => c.Bounds.Left);
                        double num = (double)parts2.Min((RGPDParts c) => c.Bounds.Right);
                        double num2 = num;
                        // Free space is the largest left edge minus the smallest right edge, less
                        // the widths of the inner parts, split into Count - 1 gaps. For example,
                        // three parts 10 wide at X=0, 15 and 50 give 50 - 10 = 40, minus 10 = 30,
                        // over 2 gaps = 15 each.
                        double num3 = max - num;
                        using (IEnumerator<RGPDParts> enumerator2 = (from c in parts2.Skip(1)
                        select c).Take(parts2.Count - 2).GetEnumerator())
                        {
                            while (enumerator2.MoveNext())
                            {
                                RGPDParts parts3 = enumerator2.Current;
                                num3 -= (double)parts3.Bounds.Width;
                            }
                        }
                        num3 /= (double)(parts2.Count - 1);
                        using (IEnumerator<RGPDParts> enumerator3 = (from c in parts2.Skip(1)
                        select c).Take(parts2.Count - 2).GetEnumerator())
                        {
                            while (enumerator3.MoveNext())
                            {
                                RGPDParts parts4 = enumerator3.Current;
                                Rectangle bounds2 = parts4.Bounds;
                                // Each inner part is placed one gap after the running cursor, and
                                // the cursor then advances past the part's width. In the example,
                                // the middle part goes to X=25 and the cursor to 35, leaving 15
                                // before the last part. The int cast truncates fractional gaps.
                                bounds2.X = (int)(num2 + num3);
                                // OffsetBounds takes a delta, so the target X becomes a shift from
                                // the current X, with no vertical change.
                                parts4.OffsetBounds(bounds2.X - parts4.Bounds.X, 0);
                                num2 = num2 + num3 + (double)bounds2.Width;
                            }
                            // This skips the vertical branch, so each call spaces along one axis
                            // only.
                            continue;
                        }
                    }
                    if (type == SpacingType.MakeVerticalSpaceingEqual)
                    {
                        // Same computation on the vertical axis, using top edges, bottom edges and
                        // heights.
                        parts2.Sort((RGPDParts a, RGPDParts b) => a.Bounds.Y - b.Bounds.Y);
                        double max2 = (double)parts2.Max((RGPDParts c) => c.Bounds.Top);
                        double num4 = (double)parts2.Min((RGPDParts c) => c.Bounds.Bottom);
                        double num5 = num4;
                        double num6 = max2 - num4;
                        using (IEnumerator<RGPDParts> enumerator4 = (from c in parts2.Skip(1)
                        select c).Take(parts2.Count - 2).GetEnumerator())
                        {
                            while (enumerator4.MoveNext())
                            {
                                RGPDParts parts5 = enumerator4.Current;
                                num6 -= (double)parts5.Bounds.Height;
                            }
                        }
                        num6 /= (double)(parts2.Count - 1);
                        using (IEnumerator<RGPDParts> enumerator5 = (from c in parts2.Skip(1)
                        select c).Take(parts2.Count - 2).GetEnumerator())
                        {
                            while (enumerator5.MoveNext())
                            {
                                RGPDParts parts6 = enumerator5.Current;
                                Rectangle bounds3 = parts6.Bounds;
                                bounds3.Y = (int)(num5 + num6);
                                parts6.OffsetBounds(0, bounds3.Y - parts6.Bounds.Y);
                                num5 = num5 + num6 + (double)bounds3.Height;
                            }
                        }
                    }
                }
            }
            // No command is built here. After the final redraw, the bounds change is passed to
            // DoChangeRGPDPartsBounds.
            this.DrawBuffer(true, source);
            this.DoChangeRGPDPartsBounds();
        }

        /// <summary>
        /// Aligns selected parts to a reference part in their PID group. For FollowGrid, it snaps
        /// each selected part with CorrectLocationToFollowGrid instead.
        /// </summary>
        public void Align(AlignType type)
        {
            Log.Trace("Align");
            // Ordering by Level before grouping sets both the group order and the order within
            // each group, since grouping keeps source order. This decides the fallback reference
            // part and, for FollowGrid, which parts are processed first.
            List<RGPDParts> list = (from c in this._screen.Find<RGPDParts>(true, (RGPDParts c) => c.Selected)
            orderby c.Level
            select c).ToList<RGPDParts>();
            List<IGrouping<string, RGPDParts>> list2 = (from c in list
            group c by c.PID).ToList<IGrouping<string, RGPDParts>>();
            // Edge alignment needs at least two parts in some group, while FollowGrid runs even
            // for a single part.
            if (list.Count <= 0 || (type != AlignType.FollowGrid && list2.All((IGrouping<string, RGPDParts> g) => g.Count<RGPDParts>() <= 1)) || (type == AlignType.FollowGrid && list.Count <= 0))
            {
                return;
            }
            // Used by FollowGrid only. It holds the shift applied to each processed part, keyed by
            // that part's UID.
            Dictionary<string, Size> dictionary = new Dictionary<string, Size>();
            this.DrawBuffer(false, list);
            foreach (IGrouping<string, RGPDParts> source in list2)
            {
                // The reference bounds come from the group's first TopSelected part, or else from
                // its first part, which has the lowest Level.
                Rectangle bounds = (from r in source
                where r.TopSelected
                select r).FirstOrDefault<RGPDParts>() == null ? source.FirstOrDefault<RGPDParts>().Bounds : (from r in source
                where r.TopSelected
                select r).FirstOrDefault<RGPDParts>().Bounds;
                foreach (RGPDParts rgpdparts in source)
                {
                    // Works on a copy of the part's RGPParts bounds. The end of the loop applies
                    // the difference from those bounds as an offset.
                    Rectangle bounds2 = rgpdparts.RGPParts.Bounds;
                    if (type == AlignType.FollowGrid)
                    {
                        // A part whose PID matches the UID of a part already processed first takes
                        // that part's recorded shift, then is snapped. Its own total shift is
                        // recorded under its UID.
                        if (dictionary.ContainsKey(rgpdparts.PID))
                        {
                            bounds2.Location += dictionary[rgpdparts.PID];
                        }
                        bounds2 = this.CorrectLocationToFollowGrid(bounds2);
                        dictionary[rgpdparts.UID] = new Size(bounds2.X - rgpdparts.RGPParts.Bounds.X, bounds2.Y - rgpdparts.RGPParts.Bounds.Y);
                    }
                    else
                    {
                        // AlignType values not handled here leave the bounds unchanged, so the
                        // offset applied below is zero.
                        switch (type)
                        {
                            case AlignType.Lefts:
                                bounds2.X = bounds.Left;
                                break;
                            case AlignType.Centers:
                                // A centre is Right minus half the width, using integer division.
                                // For example, a reference at X=10 with width 20 has centre 20. A
                                // part at X=0 with width 10 has centre 5, so it shifts by 15 to
                                // X=15.
                                bounds2.X += bounds.Right - bounds.Width / 2 - (bounds2.Right - bounds2.Width / 2);
                                break;
                            case AlignType.Rights:
                                bounds2.X += bounds.Right - bounds2.Right;
                                break;
                            case AlignType.Tops:
                                bounds2.Y = bounds.Top;
                                break;
                            case AlignType.Middles:
                                // Same as Centers on the vertical axis: Bottom minus half the
                                // height.
                                bounds2.Y += bounds.Bottom - bounds.Height / 2 - (bounds2.Bottom - bounds2.Height / 2);
                                break;
                            case AlignType.Bottoms:
                                bounds2.Y += bounds.Bottom - bounds2.Bottom;
                                break;
                        }
                    }
                    // The delta is taken against RGPParts.Bounds, the same bounds read above.
                    rgpdparts.OffsetBounds(bounds2.X - rgpdparts.RGPParts.Bounds.X, bounds2.Y - rgpdparts.RGPParts.Bounds.Y);
                }
            }
            this.DrawBuffer(true, list);
            this.DoChangeRGPDPartsBounds();
        }

        /// <summary>
        /// Records the screen's current properties as one command, using the stored backup as the
        /// undo state.
        /// </summary>
        public void DoChangeRGPScreenProperties()
        {
            Log.Trace("DoChangeRGPScreenProperties");
            // Without a backup there is no undo state, so the method logs two errors and records
            // nothing.
            if (!this._backupProperties.ContainsKey(this._screen.UID))
            {
                Log.Error(string.Format("Not found backup property. {0}, {1}", this._screen, this._screen.UID), new object[0]);
                Log.Error("Cancel RedoUndo", new object[0]);
                return;
            }
            belnofen.rgp30.RGPObject.RGPBase item = this._backupProperties[this._screen.UID];
            belnofen.rgp30.RGPObject.RGPScreen redoScreen = null;
            try
            {
                // InhibitCheck is raised only for the copy, and the finally block resets it even
                // if the copy throws.
                belnofen.rgp30.RGPObject.RGPWorkspace.InhibitCheck = true;
                // Snapshot of the live screen, used as the redo state.
                redoScreen = RGPDSerializer.DeepCopy<belnofen.rgp30.RGPObject.RGPScreen>(this._screen.RGPScreen);
            }
            finally
            {
                belnofen.rgp30.RGPObject.RGPWorkspace.InhibitCheck = false;
            }
            this._screen.Do(new CommandA(new object[]
            {
                redoScreen
            }, new Action<belnofen.rgp30.RGPObject.RGPScreen>(delegate(belnofen.rgp30.RGPObject.RGPScreen screen)
            {
                Log.Debug(string.Format("  start do: {0:hh:mm:ss.fff}", DateTime.Now), new object[0]);
                try
                {
                    belnofen.rgp30.RGPObject.RGPWorkspace.InhibitCheck = true;
                    // Each run applies a new deep copy of the stored screen, so the object held by
                    // the command is never passed to CopyProperties.
                    RGPDSerializer.CopyProperties(RGPDSerializer.DeepCopy<belnofen.rgp30.RGPObject.RGPScreen>(screen), this._screen.RGPScreen);
                    this.ScreenPropertyValueChanged?.Invoke(this, new string[]
                    {
                        this._screen.UID
                    });
                    // The backup is replaced with a copy of the state just applied, so the next
                    // call uses it as its undo state.
                    this._backupProperties[screen.UID] = (belnofen.rgp30.RGPObject.RGPBase)RGPDSerializer.DeepCopy<belnofen.rgp30.RGPObject.RGPScreen>(screen);
                }
                finally
                {
                    belnofen.rgp30.RGPObject.RGPWorkspace.InhibitCheck = false;
                }
                // The selection is cleared, listeners are told, and the clip area is resized to
                // the possibly changed screen size.
                this.UnselectAll();
                this.NotifyAfterSelect();
                // The clip size is SizeOrigin times _ratio, truncated to int. For example, 800 ×
                // 1.5 gives 1200.
                this._screenClipBounds.Width = (int)(this._screen.RGPScreen.SizeOrigin.Width * this._ratio);
                this._screenClipBounds.Height = (int)(this._screen.RGPScreen.SizeOrigin.Height * this._ratio);
                this.AdjustScrollbars();
                this.RefreshBuffer(true);
                Log.Debug(string.Format("  end do: {0:hh:mm:ss.fff}", DateTime.Now), new object[0]);
            }), new object[]
            {
                item
            }, new Action<belnofen.rgp30.RGPObject.RGPScreen>(delegate(belnofen.rgp30.RGPObject.RGPScreen screen)
            {
                // Undo delegate: same steps as the do delegate, fed the backup captured when the
                // command was built.
                Log.Debug(string.Format("  start do: {0:hh:mm:ss.fff}", DateTime.Now), new object[0]);
                try
                {
                    belnofen.rgp30.RGPObject.RGPWorkspace.InhibitCheck = true;
                    // Undo applies a copy of the stored pre-edit screen, as redo does, then
                    // refreshes the backup from it.
                    RGPDSerializer.CopyProperties(RGPDSerializer.DeepCopy<belnofen.rgp30.RGPObject.RGPScreen>(screen), this._screen.RGPScreen);
                    this.ScreenPropertyValueChanged?.Invoke(this, new string[]
                    {
                        this._screen.UID
                    });
                    this._backupProperties[screen.UID] = (belnofen.rgp30.RGPObject.RGPBase)RGPDSerializer.DeepCopy<belnofen.rgp30.RGPObject.RGPScreen>(screen);
                }
                finally
                {
                    belnofen.rgp30.RGPObject.RGPWorkspace.InhibitCheck = false;
                }
                // Same post-apply steps as the do delegate: clear the selection, resize the clip
                // area, then refresh.
                this.UnselectAll();
                this.NotifyAfterSelect();
                this._screenClipBounds.Width = (int)(this._screen.RGPScreen.SizeOrigin.Width * this._ratio);
                this._screenClipBounds.Height = (int)(this._screen.RGPScreen.SizeOrigin.Height * this._ratio);
                this.AdjustScrollbars();
                this.RefreshBuffer(true);
                Log.Debug(string.Format("  end do: {0:hh:mm:ss.fff}", DateTime.Now), new object[0]);
            })));
        }
    }
}
