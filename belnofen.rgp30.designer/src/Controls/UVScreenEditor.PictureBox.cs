using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using belnofen.rgp30.designer.Commands;
using belnofen.rgp30.designer.RGPDObject;
using belnofen.rgp30.designer.Util;
using belnofen.rgp30.RGPObject;

namespace belnofen.rgp30.designer.Controls
{
    public partial class UVScreenEditor : UserControl
    {
        /// <summary>
        /// The part type chosen in the parts box, with the add-in's class name.
        /// </summary>
        [Serializable]
        public struct AdditionalPartsTypeStruct
        {
            public AdditionalPartsType PartsType;
            public string className;

            public static AdditionalPartsTypeStruct New()
            {
                return new AdditionalPartsTypeStruct { PartsType = AdditionalPartsType.None, className = null };
            }
        }

        /// <summary>
        /// The part the next press and drag on any editor adds; None selects instead.
        /// </summary>
        public static AdditionalPartsTypeStruct AdditionalParts = AdditionalPartsTypeStruct.New();

        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            Log.Trace("pictureBox_MouseDown");
            try
            {
                Focus();
                // A polygon gets its points from the clicks, and a running operation keeps its
                // start point.
                if (_status != MouseOperationStatus.None)
                {
                    return;
                }
                // The right button keeps the point too: the vertex menu works on it.
                _mouseDownLocation = PointToRGPScreen(e.Location);
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }
                _isMouseDown = true;
                var point = _screen.RGPScreen.FollowGrid ? FitToGrid(_mouseDownLocation) : _mouseDownLocation;
                switch (AdditionalParts.PartsType)
                {
                    case AdditionalPartsType.None:
                        // A press on a part selects it, so a drag moves it at once; a press on the
                        // background clears the selection. Ctrl toggles on release instead.
                        if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                        {
                            break;
                        }
                        _partsUnderCursor = GetHitParts(_mouseDownLocation);
                        if (_partsUnderCursor == null)
                        {
                            Select(new RGPDParts[0]);
                            NotifyAfterSelect();
                        }
                        else if (!_partsUnderCursor.Selected)
                        {
                            Select(_partsUnderCursor);
                            NotifyAfterSelect();
                        }
                        RefreshBuffer(false);
                        break;
                    case AdditionalPartsType.Line:
                        _linePoints.Clear();
                        _linePoints.Add(point);
                        _status = MouseOperationStatus.AddLine;
                        break;
                    case AdditionalPartsType.Polygon:
                        _linePoints.Clear();
                        _linePoints.Add(point);
                        _status = MouseOperationStatus.AddPolygon;
                        break;
                    default:
                        _mouseSelectionRectangle = new Rectangle(point, Size.Empty);
                        _status = MouseOperationStatus.Add;
                        break;
                }
                if (_status != MouseOperationStatus.None)
                {
                    Log.Info(string.Format("[{0}] begin status {1}", _screen, _status));
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Properties.Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Shows the buffer, then draws on top what changes while the mouse moves: the dragged
        /// parts, the selection frames, the rubber band and the outline of a part being added.
        /// </summary>
        private void pictureBox_Paint(object sender, PaintEventArgs e)
        {
            if (this.IsDisposed || _screen == null)
            {
                return;
            }
            try
            {
                var g = e.Graphics;
                // A scroll made while the buffer is redrawn shifts the old picture.
                if (_bufferRatio == _ratio)
                {
                    g.DrawImage(_bufferfg, _screenClipBounds.X - _bufferClipBounds.X, _screenClipBounds.Y - _bufferClipBounds.Y);
                }
                else
                {
                    g.DrawImage(_bufferfg, 0, 0);
                }
                g.TranslateTransform(_screenClipBounds.X, _screenClipBounds.Y);
                g.ScaleTransform(_ratio, _ratio);

                var selected = _screen.Find<RGPDParts>(true, c => c.Selected);
                // These operations leave the selected parts out of the buffer (a drag-copy keeps
                // the originals there), so they are drawn where the mouse has them now.
                if (_status == MouseOperationStatus.Move || _status == MouseOperationStatus.Resize
                    || _status == MouseOperationStatus.MovePoint || _status == MouseOperationStatus.DragCopy)
                {
                    foreach (var parts in selected)
                    {
                        parts.Draw(g);
                        foreach (var child in parts.Find<RGPDParts>(true))
                        {
                            child.Draw(g);
                        }
                    }
                }
                foreach (var parts in selected)
                {
                    parts.DrawEditableArea(g);
                }

                using (var wPen = new Pen(Color.White, 1 / _ratio))
                using (var bPen = new Pen(Color.Black, 1 / _ratio) { DashStyle = DashStyle.Dot })
                {
                    switch (_status)
                    {
                        case MouseOperationStatus.Select:
                        case MouseOperationStatus.Add:
                            g.DrawRectangle(wPen, _mouseSelectionRectangle);
                            g.DrawRectangle(bPen, _mouseSelectionRectangle);
                            break;
                        case MouseOperationStatus.AddLine:
                        case MouseOperationStatus.AddPolygon:
                            if (_linePoints.Count > 0)
                            {
                                var cursor = PointToRGPScreen(pictureBox.PointToClient(Cursor.Position));
                                var points = _linePoints.Concat(new[] { _screen.RGPScreen.FollowGrid ? FitToGrid(cursor) : cursor }).ToArray();
                                g.DrawLines(wPen, points);
                                g.DrawLines(bPen, points);
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void pictureBox_DragEnter(object sender, DragEventArgs e)
        {
            // A polygon needs its clicks, so it cannot be dropped.
            e.Effect = e.Data.GetDataPresent(typeof(AdditionalPartsTypeStruct))
                && ((AdditionalPartsTypeStruct)e.Data.GetData(typeof(AdditionalPartsTypeStruct))).PartsType != AdditionalPartsType.Polygon
                ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void pictureBox_DragDrop(object sender, DragEventArgs e)
        {
            Log.Trace("pictureBox_DragDrop");
            try
            {
                if (!e.Data.GetDataPresent(typeof(AdditionalPartsTypeStruct)))
                {
                    return;
                }
                var type = (AdditionalPartsTypeStruct)e.Data.GetData(typeof(AdditionalPartsTypeStruct));
                var p = PointToRGPScreen(pictureBox.PointToClient(new Point(e.X, e.Y)));
                if (_screen.RGPScreen.FollowGrid)
                {
                    p = FitToGrid(p);
                }
                // A dropped line gets its default length from one point.
                _linePoints.Clear();
                _linePoints.Add(p);
                _linePoints.Add(p);
                AddNewParts(type, new Rectangle(p, Size.Empty));
                _linePoints.Clear();
                Focus();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Properties.Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The first picture is drawn once the editor sits on a form (RefreshBuffer skips it before).
        /// </summary>
        private void UVScreenEditor_Load(object sender, EventArgs e)
        {
            AdjustScrollbars();
            RefreshBuffer(true);
        }

        private void UVScreenEditor_Resize(object sender, EventArgs e)
        {
            if (_screen == null)
            {
                return;
            }
            AdjustScrollbars();
            RefreshBuffer(true);
        }

        /// <summary>
        /// A double-click on a node of the parts list edits that part like one on the canvas.
        /// </summary>
        private void TreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _status == MouseOperationStatus.None)
            {
                pictureBox_MouseDoubleClick(sender, new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, 0));
            }
        }

        /// <summary>
        /// Records the working bounds and path points of every changed part as one undoable step:
        /// do commits them, undo puts the committed ones back.
        /// </summary>
        private void DoChangeRGPDPartsBounds()
        {
            Log.Trace("DoChangeRGPDPartsBounds");
            var changed = _screen.Find<RGPDParts>(true, c => c.ChangedBounds);
            var selected = _screen.Find<RGPDParts>(true, c => c.Selected);
            if (changed.Count == 0)
            {
                RefreshBuffer(false);
                return;
            }
            var doInfo = changed.ToDictionary(c => c, c => new BoundsInfo
            {
                Bounds = c.Bounds,
                PathPoints = (c as RGPDShapePath)?.PathPoints.ToList()
            });
            var undoInfo = changed.ToDictionary(c => c, c => new BoundsInfo
            {
                Bounds = c.RGPParts.Bounds,
                PathPoints = (c.RGPParts as RGPShapePath)?.PathPoints.ToList()
            });
            var apply = new Action<Dictionary<RGPDParts, BoundsInfo>, List<RGPDParts>>((infos, selection) =>
            {
                var children = infos.Keys.ToList();
                DrawBuffer(false, children);
                foreach (var info in infos)
                {
                    info.Key.Bounds = info.Value.Bounds;
                    if (info.Key is RGPDShapePath)
                    {
                        (info.Key as RGPDShapePath).PathPoints = info.Value.PathPoints.ToList();
                    }
                }
                foreach (var child in children)
                {
                    child.AcceptChanges();
                }
                // Groups around the changed parts take the union of their parts again.
                foreach (var group in _screen.Find<RGPDPartsGroup>(false, g => g.Exists<RGPDParts>(true, c => infos.ContainsKey(c))))
                {
                    group.AdjustBounds();
                    group.AcceptChanges();
                }
                PartsPropertyValueChanged?.Invoke(this, children.Select(c => c.UID).ToArray());
                BackupProperties(children);
                DrawBuffer(true, children);
                Select(selection.ToArray());
                NotifyAfterSelect();
                AdjustScrollbars();
                RefreshBuffer(false);
            });
            _screen.Do(new CommandA(new object[] { doInfo, selected }, apply, new object[] { undoInfo, selected }, apply));
        }

        /// <summary>
        /// Keeps dialog frames in front: each goes after the siblings that are not dialogs.
        /// </summary>
        private void BringToFrontDialog()
        {
            Func<RGPDBase, bool> isDialog = c => (c is RGPDFrame) && ((c as RGPDFrame).RGPParts as RGPFrame).FrameType == FrameTypeEnum.Dialog;
            foreach (var dialog in _screen.Find<RGPDFrame>(true, f => isDialog(f)))
            {
                var parent = dialog.Parent;
                if (parent != null && parent.Children.Skip(parent.Children.IndexOf(dialog) + 1).Any(c => !isDialog(c)))
                {
                    var selected = dialog.Selected;
                    dialog.MoveTo(parent);
                    dialog.Select(selected);
                }
            }
        }

        /// <summary>
        /// Shows the parts, with their nested parts, in the chosen state (0-F).
        /// </summary>
        private void UpdatePartsView(List<RGPDParts> parts)
        {
            foreach (var p in parts.Concat(parts.SelectMany(c => c.Find<RGPDParts>(true))).Distinct())
            {
                p.RGPParts.Value = Value;
            }
        }

        /// <summary>
        /// Distance from the point (px, py) to the segment (x1, y1)-(x2, y2).
        /// </summary>
        private static double GetDistance(int px, int py, int x1, int y1, int x2, int y2)
        {
            double dx = x2 - x1, dy = y2 - y1;
            double len = dx * dx + dy * dy;
            // The foot of the perpendicular, held on the segment.
            double t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((px - x1) * dx + (py - y1) * dy) / len));
            double nx = x1 + t * dx - px, ny = y1 + t * dy - py;
            return Math.Sqrt(nx * nx + ny * ny);
        }
    }
}
