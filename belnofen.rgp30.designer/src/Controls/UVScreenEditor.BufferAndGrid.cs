/*
 * Renders the editor's off-screen image of the designed screen and keeps grid snapping, the
 * context menu and the adding of parts in step with it. Both DrawBuffer overloads paint into
 * _bufferbg while holding _drawLockObject. Each paints the same layers: background colour,
 * background image, border strips, optional grid, then the parts. Each limits the repaint with a
 * clip, either around given parts or around the strip uncovered by a scroll plus the selected
 * parts. The FitToGrid methods round coordinates and offsets to multiples of GridSize. AddParts
 * checks new parts with CanAddParts, then wraps adding and removing them in a command whose
 * actions redraw the buffer, change the selection and raise AfterSelect through NotifyAfterSelect,
 * which also refreshes the context menu.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using belnofen.rgp30.designer.Commands;
using belnofen.rgp30.designer.Properties;
using belnofen.rgp30.designer.RGPDObject;
using belnofen.rgp30.RGPObject;

namespace belnofen.rgp30.designer.Controls
{
    public partial class UVScreenEditor : System.Windows.Forms.UserControl, IDisposable
    {
        /// <summary>
        /// バックバッファを描画する
        /// </summary>
        /// <param name="draw">一部分のみ描画する？</param>
        /// <param name="drawChildren">draw が true かつ、drawChildren.Count > 0 な場合、ここに指定したパーツだけ描画する</param>
        private void DrawBuffer(bool draw, System.Collections.Generic.List<belnofen.rgp30.designer.RGPDObject.RGPDParts> drawChildren)
        {
            // 画面表示後に画面遷移で切り替わった時など対策
            if (this.IsDisposed) return;

            // An empty list returns before any painting, so the buffer is left unchanged.
            if (drawChildren.Count == 0) return;

            if (draw)
            {
                // When parts are to be drawn, every group from _screen.Find(false, ...) that
                // contains one of them joins the list, so the repaint area also covers that group
                // and the group is drawn again.
                System.Collections.Generic.List<belnofen.rgp30.designer.RGPDObject.RGPDPartsGroup> groups = _screen.Find<belnofen.rgp30.designer.RGPDObject.RGPDPartsGroup>(false, group => group.Find(child => drawChildren.Contains(child)) != null);
                drawChildren = drawChildren.Union(groups).ToList();
            }

            lock (_drawLockObject)
            {
                // All painting goes into the off-screen bitmap _bufferbg; the lock keeps it from
                // overlapping with other code that locks _drawLockObject, such as the scroll
                // overload below.
                using (var g = Graphics.FromImage(_bufferbg))
                {
                    // The clip is set before any transform, so it is in untransformed buffer
                    // pixels.
                    g.SetClip(this.Bounds); // 画面外は描画しない
                    // Translate and then scale maps screen coordinates to buffer pixels as pixel =
                    // _bufferClipBounds.X + x * _bufferRatio. Example: offset X −100, ratio 2, x =
                    // 60 gives pixel 20.
                    g.TranslateTransform(_bufferClipBounds.X, _bufferClipBounds.Y);
                    g.ScaleTransform(_bufferRatio, _bufferRatio);

                    if (drawChildren.Count > 0)
                    {
                        // The repaint rectangle, in screen coordinates, is the union of the first
                        // part's EditableBounds with every listed part's Bounds. Ignoring
                        // EditableBounds, Bounds (10,10,20,20) and (50,40,10,10) give
                        // (10,10,50,40). Inflating by one makes it (9,9,52,42). This SetClip
                        // replaces the earlier one.
                        Rectangle boundary = drawChildren.Aggregate(drawChildren.First().EditableBounds, (a, c) => Rectangle.Union(a, c.Bounds));
                        boundary.Inflate(1, 1);
                        g.SetClip(boundary);
                    }

                    // Layers are painted from back to front: buffer colour, screen background
                    // colour, image, border, grid, parts.
                    g.Clear(this.pictureBox.BackColor);
                    using (SolidBrush b = new SolidBrush(_screen.RGPScreen.BackgroundColor))
                        g.FillRectangle(b, 0, 0, _screen.RGPScreen.SizeOrigin.Width, _screen.RGPScreen.SizeOrigin.Height);
                    // The image is asked for at SizeOrigin and stretched over the whole screen
                    // area; a null result skips it.
                    if (_screen.RGPScreen.BackgroundImage != null && _screen.RGPScreen.BackgroundImage.GetImage(_screen.RGPScreen.SizeOrigin) != null)
                        g.DrawImage(_screen.RGPScreen.BackgroundImage.GetImage(_screen.RGPScreen.SizeOrigin), 0, 0, _screen.RGPScreen.SizeOrigin.Width, _screen.RGPScreen.SizeOrigin.Height);
                    // The border is four strips, BorderSize thick, laid inward along each edge.
                    // Example: an 800×480 screen with BorderSize 3 fills (0,0,800,3), (0,0,3,480),
                    // (0,477,800,3) and (797,0,3,480).
                    if (_screen.RGPScreen.BorderSize > 0)
                        using (SolidBrush b = new SolidBrush(_screen.RGPScreen.BorederColor)) {
                            g.FillRectangle(b, 0, 0, _screen.RGPScreen.SizeOrigin.Width, _screen.RGPScreen.BorderSize);
                            g.FillRectangle(b, 0, 0, _screen.RGPScreen.BorderSize, _screen.RGPScreen.SizeOrigin.Height);
                            g.FillRectangle(b, 0, _screen.RGPScreen.SizeOrigin.Height - _screen.RGPScreen.BorderSize, _screen.RGPScreen.SizeOrigin.Width, _screen.RGPScreen.BorderSize);
                            g.FillRectangle(b, _screen.RGPScreen.SizeOrigin.Width - _screen.RGPScreen.BorderSize, 0, _screen.RGPScreen.BorderSize, _screen.RGPScreen.SizeOrigin.Height);
                        }
                    if (_screen.RGPScreen.ShowGrid)
                        DrawGrid(g, new Rectangle(0, 0, _screen.RGPScreen.SizeOrigin.Width, _screen.RGPScreen.SizeOrigin.Height), _screen.RGPScreen.GridSize, _screen.RGPScreen.GridColor);
                    foreach (belnofen.rgp30.designer.RGPDObject.RGPDParts child in _screen.Find<belnofen.rgp30.designer.RGPDObject.RGPDParts>(true, null))
                    {
                        // A part counts as listed if it is in drawChildren or its own Find reaches
                        // a listed part. Listed parts are drawn only when draw is true. With draw
                        // false they are skipped, so the clipped area is repainted without them.
                        // Unlisted parts are drawn in both cases.
                        if (drawChildren.Contains(child) || drawChildren.Exists(c => child.Find(child1 => child1 == c) != null))
                        {
                            if (draw)
                                child.Draw(g);
                        }
                        else
                            child.Draw(g);
                    }
                }
                _drawSelectedBounds = false;
            }
        }
        /// <summary>
        /// 指定量スクロールを行った場合の描画を実施する
        /// </summary>
        private void DrawBuffer(int amount, Orientation orientation)
        {
            // 画面表示後に画面遷移で切り替わった時など対策
            if (this.IsDisposed) return;

            // A zero shift leaves the buffer as it is.
            if (amount == 0) return;

            lock (_drawLockObject)
            {
                using (var g = Graphics.FromImage(_bufferbg))
                {
                    RectangleF drawClipBounds;
                    // The buffer offset is taken from _screenClipBounds before the transform
                    // below, so newly painted content lands at the scrolled position.
                    _bufferClipBounds = _screenClipBounds;

                    g.SetClip(this.Bounds); // 画面外は描画しない

                    // The old contents are copied so they can be painted back, shifted by amount,
                    // after the clear; only the uncovered strip then needs fresh painting.
                    using (Bitmap bitmap = _bufferbg.Clone() as Bitmap) {
                        g.Clear(this.pictureBox.BackColor);

                        // 背景を描画する
                        if (orientation == Orientation.Horizontal)
                            g.DrawImage(bitmap, amount, 0, this.Bounds, GraphicsUnit.Pixel);
                        else
                            g.DrawImage(bitmap, 0, amount, this.Bounds, GraphicsUnit.Pixel);
                    }
                    // The transform is applied after the shift, so amount moves raw buffer pixels
                    // while everything below is in screen coordinates.
                    g.TranslateTransform(_bufferClipBounds.X, _bufferClipBounds.Y);
                    g.ScaleTransform(_bufferRatio, _bufferRatio);

                    // クリップ範囲を作成する
                    drawClipBounds = g.ClipBounds;
                    // Horizontally, only the strip uncovered by the shift is repainted. With
                    // amount 30 and _ratio 2 the clip keeps its left edge and becomes 15 wide.
                    // With amount −30 it covers the last 15 units before its right edge.
                    if (orientation == Orientation.Horizontal)
                    {
                        if (amount > 0) drawClipBounds.Width = amount / _ratio;
                        else if (amount < 0)
                        {
                            drawClipBounds.X = drawClipBounds.Right + amount / _ratio;
                            drawClipBounds.Width = -(amount / _ratio);
                        }
                    }
                    else
                    {
                        // Vertically the same rule applies to Y and Height. A positive amount
                        // keeps the top edge; a negative one takes the strip just above the
                        // bottom.
                        if (amount > 0) drawClipBounds.Height = amount / _ratio;
                        else if (amount < 0)
                        {
                            drawClipBounds.Y = drawClipBounds.Bottom + amount / _ratio;
                            drawClipBounds.Height = -(amount / _ratio);
                        }
                    }
                    // 選択部分の描画を追加する
                    foreach (var r in _screen.Find<belnofen.rgp30.designer.RGPDObject.RGPDParts>(true, p => p.Selected).Select(p => p.Bounds))
                        drawClipBounds = RectangleF.Union(drawClipBounds, r);
                    // The bounds of the selected parts are merged in so that their areas are
                    // repainted too; the inflate adds a one-unit margin.
                    drawClipBounds.Inflate(1, 1);
                    g.SetClip(drawClipBounds);

                    // These are the same background, image, border and grid layers as in the other
                    // overload, limited to the new clip.
                    using (SolidBrush b = new SolidBrush(_screen.RGPScreen.BackgroundColor))
                        g.FillRectangle(b, new Rectangle(Point.Empty, _screen.RGPScreen.SizeOrigin));
                    if (_screen.RGPScreen.BackgroundImage != null && _screen.RGPScreen.BackgroundImage.GetImage(_screen.RGPScreen.SizeOrigin) != null)
                        g.DrawImage(_screen.RGPScreen.BackgroundImage.GetImage(_screen.RGPScreen.SizeOrigin), 0, 0, _screen.RGPScreen.SizeOrigin.Width, _screen.RGPScreen.SizeOrigin.Height);
                    if (_screen.RGPScreen.BorderSize > 0)
                        using (SolidBrush b = new SolidBrush(_screen.RGPScreen.BorederColor)) {
                            g.FillRectangle(b, 0, 0, _screen.RGPScreen.SizeOrigin.Width, _screen.RGPScreen.BorderSize);
                            g.FillRectangle(b, 0, 0, _screen.RGPScreen.BorderSize, _screen.RGPScreen.SizeOrigin.Height);
                            g.FillRectangle(b, 0, _screen.RGPScreen.SizeOrigin.Height - _screen.RGPScreen.BorderSize, _screen.RGPScreen.SizeOrigin.Width, _screen.RGPScreen.BorderSize);
                            g.FillRectangle(b, _screen.RGPScreen.SizeOrigin.Width - _screen.RGPScreen.BorderSize, 0, _screen.RGPScreen.BorderSize, _screen.RGPScreen.SizeOrigin.Height);
                        }
                    if (_screen.RGPScreen.ShowGrid)
                        DrawGrid(g, new Rectangle(Point.Empty, _screen.RGPScreen.SizeOrigin), _screen.RGPScreen.GridSize, _screen.RGPScreen.GridColor);
                    // Every part is drawn into the clip. While the mouse status is Move, Resize or
                    // MovePoint, selected parts are left out of the buffer.
                    System.Collections.Generic.List<belnofen.rgp30.designer.RGPDObject.RGPDParts> srcChildren = _screen.Find<belnofen.rgp30.designer.RGPDObject.RGPDParts>(true, null);
                    foreach (belnofen.rgp30.designer.RGPDObject.RGPDParts child in srcChildren)
                    {
                        // 移動中のものであったら、描画部分でなければ、描画しない
                        if (_status == MouseOperationStatus.Move || _status == MouseOperationStatus.Resize || _status == MouseOperationStatus.MovePoint)
                        {
                            if (child.Selected == false)
                                child.Draw(g);
                        }
                        else // 移動中でなかったら普通に描画する
                            child.Draw(g);
                    }
                }
                _drawSelectedBounds = false;
            }
        }

        /// <summary>
        /// 指定した Rectangle をグリッドにフィットする
        /// </summary>
        private Rectangle CorrectLocationToFollowGrid(Rectangle bounds)
        {
            // Only the location is snapped; width and height are kept. Example: with grid 10,
            // (14,26,30,20) becomes (10,30,30,20).
            bounds.Location = FitToGrid(bounds.Location);
            return bounds;
        }

        /// <summary>
        /// 指定した Rectangle がフィットするためのオフセットの補正をする
        /// </summary>
        private void CorrectOffsetToFollowGrid(Rectangle bounds, ref int offsetx, ref int offsety)
        {
            // Each offset grows by the distance from the edge to its nearest grid line. Example:
            // with grid 10, X 23 snaps to 20, so offsetx drops by 3; Y 27 snaps to 30, so offsety
            // rises by 3.
            offsetx += FitToGrid(bounds.X) - bounds.X;
            offsety += FitToGrid(bounds.Y) - bounds.Y;
        }

        /// <summary>
        /// 指定した Rectangle がフィットするためのオフセットの補正を、指定した方向のみ適用する
        /// </summary>
        private void CorrectOffsetToFollowGrid(ContentAlignment resizeAlignment, Rectangle bounds, ref int offsetx, ref int offsety)
        {
            // Only the edges moved by the given handle are snapped. Corner handles adjust both
            // axes, TopCenter and BottomCenter only Y, MiddleLeft and MiddleRight only X. Any
            // other value, such as MiddleCenter, leaves both offsets unchanged. Right and Bottom
            // are X + Width and Y + Height.
            switch (resizeAlignment)
            {
                case ContentAlignment.TopLeft:
                    offsetx += FitToGrid(bounds.Left) - bounds.Left;
                    offsety += FitToGrid(bounds.Top) - bounds.Top;
                    break;
                case ContentAlignment.TopCenter:
                    offsety += FitToGrid(bounds.Top) - bounds.Top;
                    break;
                case ContentAlignment.TopRight:
                    offsetx += FitToGrid(bounds.Right) - bounds.Right;
                    offsety += FitToGrid(bounds.Top) - bounds.Top;
                    break;
                case ContentAlignment.MiddleLeft:
                    offsetx += FitToGrid(bounds.Left) - bounds.Left;
                    break;
                case ContentAlignment.MiddleRight:
                    offsetx += FitToGrid(bounds.Right) - bounds.Right;
                    break;
                case ContentAlignment.BottomLeft:
                    offsetx += FitToGrid(bounds.Left) - bounds.Left;
                    offsety += FitToGrid(bounds.Bottom) - bounds.Bottom;
                    break;
                case ContentAlignment.BottomCenter:
                    offsety += FitToGrid(bounds.Bottom) - bounds.Bottom;
                    break;
                case ContentAlignment.BottomRight:
                    offsetx += FitToGrid(bounds.Right) - bounds.Right;
                    offsety += FitToGrid(bounds.Bottom) - bounds.Bottom;
                    break;
            }
        }

        /// <summary>
        /// 指定したポイントをグリッドにフィットさせる
        /// </summary>
        private Point FitToGrid(Point p)
        {
            // Each axis is snapped on its own.
            p.X = FitToGrid(p.X);
            p.Y = FitToGrid(p.Y);
            return p;
        }
        /// <summary>
        /// 指定した値をグリッドにフィットさせる
        /// </summary>
        private int FitToGrid(int v)
        {
            // s and b are the grid lines below and above v; Math.Floor keeps s correct for
            // negative values. A tie goes to the upper line. Example with grid 10: 14 gives s 10
            // and b 20, and 4 < 6 returns 10. 15 returns 20 because 5 < 5 fails. −3 gives l −1, s
            // −10, b 0 and returns 0.
            int l = (int)Math.Floor((double)v / (double)_screen.RGPScreen.GridSize);
            int s = _screen.RGPScreen.GridSize * (l);
            int b = _screen.RGPScreen.GridSize * (l + 1);
            if (v - s < b - v)
                return s;
            else
                return b;
        }

        /// <summary>
        /// コンテキストメニューの表示内容を更新し、選択アイテムの数などに応じて表示アイテムを切り替えます。
        /// </summary>
        private void UpdateContextMenu()
        {
            // The selected parts are collected and grouped by PID; the menu state below depends on
            // both the total count and the per-PID counts.
            System.Collections.Generic.List<belnofen.rgp30.designer.RGPDObject.RGPDParts> selected = _screen.Find<belnofen.rgp30.designer.RGPDObject.RGPDParts>(true, child => child.Selected);
            List<IGrouping<string, RGPDParts>> sameTypes = selected.GroupBy(c => c.PID).ToList();

            this.undoUToolStripMenuItem.Enabled = this._screen.CanUndo;
            this.redoBToolStripMenuItem.Enabled = this._screen.CanRedo;
            this.copyCToolStripMenuItem.Enabled = this.orderOToolStripMenuItem.Enabled = selected.Count > 0;
            // Cut and delete require every selected part to have Level 0.
            this.cutTToolStripMenuItem.Enabled = this.deleteDToolStripMenuItem.Enabled = selected.Count > 0 && selected.All(c => c.Level == 0);
            // Paste is offered only when the clipboard holds a List<RGPDSerializedData>.
            this.pastePToolStripMenuItem.Enabled = Clipboard.GetDataObject() != null && Clipboard.GetDataObject().GetDataPresent(typeof(List<RGPDSerializedData>));
            this.alignToolStripMenuItem.Enabled = selected.Count > 0 || (sameTypes.Count > 0 && sameTypes.All(g => g.Count() > 1));
            this.fitToGridToolStripMenuItem.Enabled = selected.Count > 0;
            // The edge-alignment items need every PID group to hold at least two parts. Example:
            // two parts of one PID plus one of another disables them.
            this.topsToolStripMenuItem.Enabled = this.centersToolStripMenuItem.Enabled = this.bottomsToolStripMenuItem.Enabled = this.leftsToolStripMenuItem.Enabled
  = this.middlesToolStripMenuItem.Enabled = this.rightsToolStripMenuItem.Enabled = sameTypes.Count > 0 && sameTypes.All(g => g.Count() > 1);
            // Equal spacing needs at least three selected parts of every PID present.
            this.spacingEqualToolStripMenuItem.Enabled = sameTypes.Count > 0 && sameTypes.All(g => g.Count() > 2);
            // Grouping needs at least two selected parts, all with Level 0. None of them may
            // contain a group whose Level is above 2.
            this.groupEToolStripMenuItem.Enabled = selected.Count > 1 && selected.All(c => c.Level == 0 && c.Exists<RGPDPartsGroup>(true, a => a.Level > 2) == false);
            // Ungrouping needs every selected part to be a RGPDPartsGroup with Level 0.
            this.unGroupUToolStripMenuItem.Enabled = selected.Count > 0 && selected.All(c => c.Level == 0 && c is RGPDPartsGroup);
            // The parent Group item is enabled when either child item is, so it is computed after
            // both.
            this.groupGToolStripMenuItem.Enabled = this.groupEToolStripMenuItem.Enabled || this.unGroupUToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// AfterSelect イベントを読んだときに一緒に呼ぶメソッド
        /// </summary>
        private void NotifyAfterSelect()
        {
            // The menu is refreshed first, so it already matches the new selection when
            // AfterSelect handlers run.
            UpdateContextMenu();
            AfterSelect?.Invoke(this, SelectedUIDs);
        }

        /// <summary>
        /// 指定したパーツを追加できるかどうかをチェックし、追加できない場合は理由をメッセージ表示する
        /// </summary>
        private bool CanAddParts(System.Collections.Generic.List<belnofen.rgp30.designer.RGPDObject.RGPDParts> newChildren)
        {
            string adjusted = "";

            // CanAddRange reports problems as bit flags in err and may fill adjusted with a
            // message text.
            int err = this._screen.RGPScreen.CanAddRange(newChildren.Select(c => c.RGPParts).ToArray<RGPParts>(), out adjusted);
            // The bits are tested in a fixed order, and the first set bit shows its message and
            // returns false. An err of 0 passes every test and returns true.
            if ((err & 0x0001) > 0)
            {
                System.Windows.Forms.MessageBox.Show(Resources.ERR_PARTS_NUM_LIMIT, Resources.CAP_ERROR, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            if ((err & 0x0002) > 0)
            {
                System.Windows.Forms.MessageBox.Show(Resources.ERR_SUB_SCREEN_NUM_LIMIT, Resources.CAP_ERROR, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            if ((err & 0x0004) > 0)
            {
                System.Windows.Forms.MessageBox.Show(Resources.ERR_DIALOG_NUM_LIMIT, Resources.CAP_ERROR, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            if ((err & 0x0008) > 0)
            {
                System.Windows.Forms.MessageBox.Show(Resources.ERR_INVALID_SCREEN_TYPE, Resources.CAP_ERROR, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            if ((err & 0x0010) > 0)
            {
                System.Windows.Forms.MessageBox.Show(Resources.ERR_IMG_SIZE_IS_TOO_LARGE, Resources.CAP_ERROR, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            if ((err & 0x0020) > 0)
            {
                // This bit shows the text returned in adjusted instead of a resource message.
                System.Windows.Forms.MessageBox.Show(adjusted, Resources.CAP_ERROR, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 画面にパーツを追加し、各種必要な操作を実施する
        /// </summary>
        private void AddParts(System.Collections.Generic.List<belnofen.rgp30.designer.RGPDObject.RGPDParts> newChildren)
        {
            // Any refusal has already been shown to the user by CanAddParts, so returning is
            // enough.
            if (CanAddParts(newChildren) == false) return;

            // The command carries the arguments and action that add the parts, and a second pair
            // whose action removes the same parts again.
            this._screen.Do(new CommandA(
                new object[] { this._screen, newChildren },
                new Action<RGPDBase, System.Collections.Generic.List<belnofen.rgp30.designer.RGPDObject.RGPDParts>>((parent, children) =>
                {
                    foreach (RGPDParts child in children)
                        parent.Add(child);
                    // The parts are added before DrawBuffer(true, children), because that repaint
                    // finds parts through _screen and draws only the ones present there.
                    BackupProperties(children);
                    BringToFrontDialog();

                    UpdateDependentSettings();

                    UpdatePartsView(children);
                    // Only the area of the new parts, and of the groups holding them, is
                    // repainted.
                    DrawBuffer(true, children);
                    Select(children.ToArray());
                    NotifyAfterSelect();
                    AdjustScrollbars();
                    RefreshBuffer(false);
                }),
                new object[] { this._screen, newChildren },
                new Action<RGPDBase, System.Collections.Generic.List<belnofen.rgp30.designer.RGPDObject.RGPDParts>>((parent, children) =>
                {
                    // The area is repainted with draw false while the parts are still in the
                    // screen, so they are skipped and erased. After Remove, Find would no longer
                    // return them.
                    DrawBuffer(false, children);

                    foreach (RGPDParts child in children)
                        child.Remove();
                    ClearBackupProperties(children);
                    // The last part returned by Find(false, null), if there is one, becomes
                    // selected.
                    this._screen.Find<belnofen.rgp30.designer.RGPDObject.RGPDParts>(false, null).LastOrDefault()?.Select(true);
                    NotifyAfterSelect();
                    AdjustScrollbars();
                    RefreshBuffer(false);

                    // Cursor.Position is converted to client and then screen coordinates and
                    // passed to pictureBox_MouseMove with no buttons. The handler therefore runs
                    // for the pointer's current place now that the parts are gone.
                    Point point = PointToRGPScreen(this.PointToClient(Cursor.Position));
                    this.pictureBox_MouseMove(this, new MouseEventArgs(MouseButtons.None, 0, point.X, point.Y, 0));
                })
                ));
        }

        /// <summary>
        /// 他画面の変更による関連する画面の一括変更をする。
        /// </summary>
        private void UpdateDependentSettings()
        {
            /// フレーム移動アクション設定関連
            /// 移動先フレームが画面に存在する場合に、
            /// 別画面から新たに取り込んだスイッチに対して、
            /// 存在するフレームに移動設定を行う。
            System.Collections.Generic.List<belnofen.rgp30.designer.RGPDObject.RGPDFrame> frames = this._screen.Find<belnofen.rgp30.designer.RGPDObject.RGPDFrame>(true, d =>
                (d.RGPParts as RGPFrame).FrameType == FrameTypeEnum.Window);

            // Only frames of type Window and lamp switches of type ExtChgWindow take part.
            System.Collections.Generic.List<belnofen.rgp30.designer.RGPDObject.RGPDLampSwitch> lampSwitchs = _screen.Find<belnofen.rgp30.designer.RGPDObject.RGPDLampSwitch>(true, s =>
                (s.RGPParts as RGPLampSwitch).LampSwitchType == LSTypeEnum.ExtChgWindow);

            // Both kinds must exist; otherwise nothing is changed.
            if(frames.Count > 0 && lampSwitchs.Count > 0)
            {
                // When several Window frames exist, the first one returned by Find is used for
                // every switch.
                belnofen.rgp30.designer.RGPDObject.RGPDFrame frame = frames.First();
                foreach (belnofen.rgp30.designer.RGPDObject.RGPDLampSwitch lampSwitch in lampSwitchs)
                {
                    foreach(SwitchAction action in (lampSwitch.RGPParts as RGPLampSwitch).SwitchAction)
                    {
                        // Frame-open actions are cast to FrameOpenAction and given the frame's
                        // UID. All such actions on every frame-transition switch are overwritten,
                        // including the existing ones.
                        if(action.SwitchActionType == SwitchActionType.FrameOpenAction)
                        {
                            (action as FrameOpenAction).Frame = frame.UID;
                        }
                    }
                }
            }
        }
    }
}
