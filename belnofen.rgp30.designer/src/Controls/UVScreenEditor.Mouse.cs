#if DEBUG
#define MYDEBUG
#endif
using belnofen.rgp30.designer.Util;
using belnofen.rgp30.designer.Windows;
using belnofen.rgp30.RGPObject;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using belnofen.rgp30.designer.RGPDObject;
using belnofen.rgp30.designer.Properties;

namespace belnofen.rgp30.designer.Controls
{
    /// <summary>
    /// 背景パーツ編集用のコントロール。
    /// </summary>
    public partial class UVScreenEditor : UserControl
    {
        private void pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                var ldp = PointToRGPScreen(e.Location);
                if (_status == MouseOperationStatus.AddPolygon && UVScreenEditor.AdditionalParts.PartsType != AdditionalPartsType.Polygon)
                {
                    // 異常が発生したので、念のためポリゴン作成中止。
                    Log.Error(string.Format("[{0}] invalid status. {1}, {2}",
                        _screen, _status, UVScreenEditor.AdditionalParts), new object[0]);
                    _status = MouseOperationStatus.None;
                    _linePoints.Clear();
                }
                if (_status == MouseOperationStatus.None)
                {
                    #region
                    if (UVScreenEditor.AdditionalParts.PartsType != AdditionalPartsType.None)
                        // マウスオペレーションなし、Parts追加モード
                        pictureBox.Cursor = Cursors.Cross;
                    else
                    {
                        // マウスオペレーションなし、Parts追加モードではない場合。

                        if (_isMouseDown)
                            // _mouseDowmLocation上に存在するパーツがあるか。存在すればそれを返却。存在していないければ、nullを返却。
                            _partsUnderCursor = GetHitParts(_mouseDownLocation);
                        else
                            _partsUnderCursor = GetHitParts(ldp);
                        {
                            if (_partsUnderCursor == null)
                                // 重なりが見つからなければデフォルト
                                pictureBox.Cursor = Cursors.Default;
                            else if (_isMouseDown)
                            {
                                // ボタン押下中でかつマウスが移動しつつある場合、表示上の位置XYの一致するRGPDParts位置マージンの位置を取得
                                // ただし一致したものがなければnull
                                // マージンはおなじく-4から＋4まで求める。
                                _resizeAlignment = _partsUnderCursor.GetCursorAlignment(_mouseDownLocation);
                                // マージンが一致すれば、場所にあわせたカーソルをセット。
                                // マージンが一致しなければデフォルトのカーソルをセットする。
                                pictureBox.Cursor = _partsUnderCursor.GetCursor(_mouseDownLocation);
                            }
                            else
                            {
                                _resizeAlignment = _partsUnderCursor.GetCursorAlignment(ldp);
                                pictureBox.Cursor = _partsUnderCursor.GetCursor(ldp);
                            }

                            bool flag = false;
                            if ((Control.ModifierKeys & Keys.Control) != Keys.None)
                                // 幅または高さが20ピクセル以上変わっている場合。
                                flag = (Math.Abs(_mouseDownLocation.X - ldp.X) >= DRAG_COPY_DEAD_ZONE
                                    || Math.Abs(_mouseDownLocation.Y - ldp.Y) >= DRAG_COPY_DEAD_ZONE);
                            else
                                // 以上のキーの押下がなければ移動したか。
                                flag = (_mouseDownLocation != ldp);
                            if (_isMouseDown && e.Button == MouseButtons.Left && flag) //一つでもマウス押下ならば
                            {
                                // 選択したパーツ。UIパーツのポリゴンを含んでいない。
                                var selectedChildren = _screen.Find<RGPDParts>(true, c => c.Selected);
                                if (_partsUnderCursor == null || selectedChildren.Count == 0)
                                {
                                    // マウスのダウン地点の幅、高さが0の四角形
                                    this._mouseSelectionRectangle = Rectangle.Union(
                                        new Rectangle(this._mouseDownLocation.X, this._mouseDownLocation.Y, 0, 0),
                                        new Rectangle(this._mouseDownLocation.X, this._mouseDownLocation.Y, 0, 0));
                                    _status = MouseOperationStatus.Select;
                                    Log.Info(string.Format("[{0}] begin status {1}",
                                        _screen, _status), new object[0]);
                                }
                                else
                                {
                                    if (selectedChildren.GroupBy(c => c.PID).Count() == 1)
                                    {
                                        if (_resizeAlignment == ContentAlignment.MiddleCenter)
                                        {
                                            if (selectedChildren.Count == 1
                                                && (selectedChildren.First() is RGPDShapePath
                                                && selectedChildren.First().GetCursor(_mouseDownLocation) == Cursors.NoMove2D))
                                            {
                                                Log.Debug("pictureBox_MouseDown, Start MovePoint, {0}", PointToRGPScreen(e.Location));
                                                DrawBuffer(false, selectedChildren);
                                                pictureBox.Cursor = Cursors.NoMove2D;
                                                _status = MouseOperationStatus.MovePoint;
                                            }
                                            else
                                            {
                                                _partsUnderCursor.Select(true);
                                                selectedChildren = _screen.Find<RGPDParts>(true, c => c.Selected);
                                                if (selectedChildren.GroupBy(c => c.PID).Count() == 1)
                                                {
                                                    if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                                                    {
                                                        Log.Debug("pictureBox_MouseDown, Start DragCopy, {0}",
                                                            PointToRGPScreen(e.Location));
                                                        pictureBox.Cursor = Cursors.NoMove2D;
                                                        _status = MouseOperationStatus.DragCopy;
                                                    }
                                                    else
                                                    {
                                                        Log.Debug("pictureBox_MouseDown, Start Move, {0}", PointToRGPScreen(e.Location));
                                                        _partsUnderCursor.Select(true);
                                                        DrawBuffer(false, selectedChildren);
                                                        _status = MouseOperationStatus.Move;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            Log.Debug("pictureBox_MouseDown, Start Resize, {0}", PointToRGPScreen(e.Location));
                                            DrawBuffer(false, selectedChildren);
                                            _status = MouseOperationStatus.Resize;
                                        }
                                        Log.Info(string.Format("[{0}] begin status {1}",
                                            _screen, _status), new object[0]);
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    #region
                    var newLocation = ldp;
                    var offsetX = (newLocation.X - this._mouseDownLocation.X);
                    var offsetY = (newLocation.Y - this._mouseDownLocation.Y);
                    var parts = new { selectedChildren = _screen.Find<RGPDParts>(true, c => c.Selected) };

                    switch (_status)
                    {
                        case MouseOperationStatus.AddPolygon:
                            // パーツ追加で左クリックかつマウス移動中
                            break;
                        case MouseOperationStatus.AddLine:
                        case MouseOperationStatus.Add:
                            // ライン追加か、パーツ追加で左クリックかつマウス移動中
                            var newPoint = this._screen.RGPScreen.FollowGrid ? FitToGrid(this._mouseDownLocation) : this._mouseDownLocation;
                            var oldPoint = this._screen.RGPScreen.FollowGrid ? FitToGrid(newLocation) : newLocation;
                            this._mouseSelectionRectangle = Rectangle.Union(
                                new Rectangle(newPoint.X, newPoint.Y, 0, 0),
                                new Rectangle(oldPoint.X, oldPoint.Y, 0, 0));
                            break;
                        case MouseOperationStatus.MovePoint:
                            // 2Ｄ線の移動中
                            var wlps = (parts.selectedChildren.First() as RGPDShapePath);
                            wlps.MovePoint(this._mouseDownLocation,
                                this._screen.RGPScreen.FollowGrid ? FitToGrid(newLocation) : newLocation);
                            break;
                        case MouseOperationStatus.Move:
                        case MouseOperationStatus.DragCopy:
                            // 移動中またはＤｒａｇＣｏｐｙ中
                            if (_status == MouseOperationStatus.Move
                                && ((Control.ModifierKeys & Keys.Control) == Keys.Control))
                            {
                                Log.Info(string.Format("[{0}] change status {1} -> {2}",
                                    _screen, MouseOperationStatus.Move, MouseOperationStatus.DragCopy), new object[0]);
                                foreach (var part in parts.selectedChildren)
                                    part.RejectChanges();
                                foreach (var parent in _screen.Find<RGPDPartsGroup>(false,
                                    g => g.Exists<RGPDParts>(true, c => parts.selectedChildren.Contains(c))))
                                    parent.RejectChanges();
                                DrawBuffer(true, parts.selectedChildren);
                                pictureBox.Cursor = Cursors.NoMove2D;
                                _status = MouseOperationStatus.DragCopy;
                            }
                            // ＤｒａｇＣｏｐｙ中でかつＣｔｒｌキー押下がなければ
                            else if (this._status == MouseOperationStatus.DragCopy
                                && ((Control.ModifierKeys & Keys.Control) != Keys.Control))
                            {
                                Log.Info(string.Format("[{0}] change status {1} -> {2}",
                                    this._screen, MouseOperationStatus.DragCopy, MouseOperationStatus.Move), new object[0]);
                                foreach (var part in parts.selectedChildren)
                                    part.RejectChanges();
                                foreach (var parent in this._screen.Find<RGPDPartsGroup>(false, g => !parts.selectedChildren.Any(c => g.Contains<RGPDParts>(true, c))))
                                    parent.RejectChanges();
                                DrawBuffer(false, parts.selectedChildren);
                                pictureBox.Cursor = Cursors.SizeAll;
                                _status = MouseOperationStatus.Move;
                            }
                            if (_screen.RGPScreen.FollowGrid)
                            {
                                var rgpdp = parts.selectedChildren.Where(c => c.TopSelected).FirstOrDefault();
                                if (rgpdp != null)
                                {
                                    rgpdp.OffsetBounds(offsetX, offsetY);
                                    CorrectOffsetToFollowGrid(rgpdp.Bounds, ref offsetX, ref offsetY);
                                }
                            }
                            foreach (RGPDParts dp in parts.selectedChildren)
                                dp.OffsetBounds(offsetX, offsetY);
                            break;
                        case MouseOperationStatus.Resize:
                            if (_screen.RGPScreen.FollowGrid)
                            {
                                var rgpdp = parts.selectedChildren.Where(c => c.TopSelected).FirstOrDefault();
                                if (rgpdp != null)
                                {
                                    rgpdp.Resize(this._resizeAlignment, offsetX, offsetY);
                                    CorrectOffsetToFollowGrid(this._resizeAlignment, rgpdp.Bounds, ref offsetX, ref offsetY);
                                }
                            }
                            foreach (RGPDParts dp in parts.selectedChildren)
                                dp.Resize(this._resizeAlignment, offsetX, offsetY);
                            break;
                        case MouseOperationStatus.Select:
                            // 選択範囲移動中
                            this._mouseSelectionRectangle = Rectangle.Union(
                                new Rectangle(this._mouseDownLocation.X, this._mouseDownLocation.Y, 0, 0),
                                new Rectangle(newLocation.X, newLocation.Y, 0, 0));
                            break;
                    }
                    this.RefreshBuffer(false);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        private void pictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            Log.Trace("pictureBox_MouseUp");
            Log.Debug(string.Format("[{0}] mouseup {1}",
                    _screen, e.Button), new object[0]);
            if (_isMouseDown == false)
                return;
            Focus();
            if (e.Button == MouseButtons.Left)
            {
                List<RGPDParts> bestate = null;
                try
                {
                    this.pictureBox_MouseMove(sender, e);
                    var selectedChildren = bestate = _screen.Find<RGPDParts>(true, c => c.Selected);
                    switch (_status)
                    {
                        case MouseOperationStatus.Add:
                            Log.Info(string.Format("[{0}] do status {1}",
                                _screen, _status), new object[0]);
                            AddNewParts(UVScreenEditor.AdditionalParts, _mouseSelectionRectangle);
                            UVScreenEditor.AdditionalParts.PartsType = AdditionalPartsType.None;
                            if (this.AdditionalPartsCleared != null)
                                this.AdditionalPartsCleared(this);
                            break;
                        case MouseOperationStatus.AddLine:
                            Log.Info(string.Format("[{0}] do status {1}",
                                _screen, _status), new object[0]);
                            _linePoints.Add(
                                _screen.RGPScreen.FollowGrid ? FitToGrid(PointToRGPScreen(e.Location)) : PointToRGPScreen(e.Location)
                                );
                            AddNewParts(UVScreenEditor.AdditionalParts, Rectangle.Empty);
                            _linePoints.Clear();
                            UVScreenEditor.AdditionalParts.PartsType = AdditionalPartsType.None;
                            if (this.AdditionalPartsCleared != null)
                                this.AdditionalPartsCleared(this);
                            break;
                        case MouseOperationStatus.AddPolygon:
                            // Ｐｏｌｙｇｏｎ追加中はマウスアップを無視する。
                            return;
                        case MouseOperationStatus.Move:
                        case MouseOperationStatus.MovePoint:
                        case MouseOperationStatus.Resize:
                            Log.Info(string.Format("[{0}] do status {1}",
                                _screen, _status), new object[0]);
                            if (selectedChildren.Any(o => o.ChangedBounds))
                                DoChangeRGPDPartsBounds();
                            else
                                DrawBuffer(true, selectedChildren);
                            break;
                        case MouseOperationStatus.DragCopy:
                            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                            {
                                Log.Info(string.Format("[{0}] do status {1}",
                                    _screen, _status), new object[0]);
                                var ldp = PointToRGPScreen(e.Location);
                                var offsetx = (ldp.X - this._mouseDownLocation.X);
                                var offsety = (ldp.Y - this._mouseDownLocation.Y);

                                var copys = new List<RGPDParts>();
                                try
                                {
                                    // 選択したパーツのレベル１以上のものはレベル０まで上げる。
                                    DWait.Execute(() =>
                                    {
                                        // 深いレベル。図形とかぶつからないために、レベルを上げる。
                                        foreach (var child in selectedChildren
                                            .Where(c => c.Level > 0).ToList())
                                        {
                                            selectedChildren.Remove(child);
                                            var parent = _screen.Find<RGPDParts>(true, c => c.Level == 0
                                                && c.Contains(true, child)).First();
                                            if (!selectedChildren.Contains(parent))
                                                selectedChildren.Add(parent);
                                        }
                                        // 選択した部品を次期部品リストに追加。
                                        var work = new List<RGPParts>();
                                        foreach (var c in selectedChildren)
                                            work.Add(c.RGPParts);
                                        _screen.RGPScreen.SetRelation(work);
                                        // RGPDBase -> RGPDSerializedData
                                        var serials = RGPDSerializer.Serialize(selectedChildren.Cast<RGPDBase>().ToList());
                                        // 中身取り出し＋チェックしない
                                        RGPWorkspace.InhibitCheck = true;
                                        try
                                        {
                                            // RGPDSerializedData -> RGPDParts
                                            copys = RGPDSerializer.Deserialize(serials);
                                        }
                                        finally
                                        {
                                            RGPWorkspace.InhibitCheck = false;
                                        }

                                        if (_screen.RGPScreen.FollowGrid)
                                        {
                                            // Dragcopyはスクリーン上のドラッグした位置からの加算減算とはならず、
                                            // 加算移動した差を繰り返す形となる。
                                            // Ｃｔｒｌキーを用いて加算減算操作はない。
                                            var bestateRD = selectedChildren.Where(c => c.TopSelected).FirstOrDefault();
                                            if (bestateRD != null)
                                            {
                                                bestateRD.OffsetBounds(offsetx, offsety);
                                                CorrectOffsetToFollowGrid(bestateRD.Bounds, ref offsetx, ref offsety);
                                            }
                                        }
                                        foreach (RGPDParts dp in copys)
                                        {
                                            dp.OffsetBounds(offsetx, offsety);
                                            dp.AcceptChanges();
                                        }
                                    });
                                }
                                finally
                                {
                                    foreach (RGPDParts dp in selectedChildren)
                                        dp.RejectChanges();
                                }
                                this.AddParts(copys);
                                var work2 = new List<RGPParts>();
                                foreach (var c in copys)
                                    work2.Add(c.RGPParts);
                                _screen.RGPScreen.ApplyRelation(work2);
                            }
                            else
                            {
                                Log.Info(string.Format("[{0}] change status {1} -> {2}",
                                    _screen, MouseOperationStatus.DragCopy, MouseOperationStatus.Move), new object[0]);
                                Log.Info(string.Format("[{0}] do status {1}",
                                    _screen, _status), new object[0]);
                                DrawBuffer(false, selectedChildren);
                                foreach (RGPDParts dp in selectedChildren)
                                    dp.AcceptChanges();
                            }
                            DrawBuffer(true, selectedChildren);
                            break;
                        case MouseOperationStatus.Select:
                            Log.Info(string.Format("[{0}] do status {1}",
                                _screen, _status), new object[0]);
                            var parts = _screen.Find<RGPDParts>(false, c => _mouseSelectionRectangle.Contains(c.Bounds));
                            ToggleSelection(parts.ToArray());
                            NotifyAfterSelect();
                            break;
                        default:
                            if (((Control.ModifierKeys & Keys.Control) == Keys.Control) && _partsUnderCursor != null)
                            {
                                ToggleSelection(new RGPDParts[] { _partsUnderCursor });
                                NotifyAfterSelect();
                            }
                            else if (_partsUnderCursor != null && !_partsUnderCursor.Selected)
                            {
                                Select(new RGPDParts[] { _partsUnderCursor });
                                NotifyAfterSelect();
                            }
                            break;
                    }
                }
                catch (RGPPartsException ex)
                {
                    Log.Error(ex);
                    MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    ex.Parts.UpdatePartsView();
                    AdjustScrollbars();
                    RefreshBuffer(true);
                    bestate.ForEach(o =>
                    {
                        ResetPartsBounds(o);
                    }
                    );
                    // WM_KEYDOWN (F5)
                    WinAPI.SendMessage(this.Handle, 0x100,
                        (IntPtr)Keys.F5, IntPtr.Zero);
                }
                catch(Exception ex)
                {
                    Log.Error(ex);
                    MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    AdjustScrollbars();
                    RefreshBuffer(true);
                    if (ex.InnerException is RGPPartsException)
                    {
                        bestate.ForEach(o =>
                        {
                            ResetPartsBounds(o);
                        }
                        );
                        // WM_KEYDOWN (F5)
                        WinAPI.SendMessage(this.Handle, 0x100,
                        (IntPtr)Keys.F5, IntPtr.Zero);
                    }
                }
                finally
                {
                    if (_status != MouseOperationStatus.None
                        && _status != MouseOperationStatus.AddPolygon)
                    {
                        Log.Info(string.Format("[{0}] end status {1}",
                            _screen, _status), new object[0]);
                        this._status = MouseOperationStatus.None;
                    }
                    AdjustScrollbars();
                    RefreshBuffer(false);
                    this._isMouseDown = false;
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                if (_status != MouseOperationStatus.None)
                {
                    try
                    {
                        CancelMouseOperation();
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex);
                        MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }
            }
        }
        private void ResetPartsBounds(RGPDParts dp)
        {
            if (dp != null)
            {
                dp.Bounds = dp.RGPParts.Bounds;
                if (dp.Children != null)
                    dp.Children.ForEach(o =>
                    {
                        ResetPartsBounds((RGPDParts)o);
                    });
            }
        }

        private void pictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            Log.Trace("pictureBox_MouseClick");
            try
            {
                if (_status == MouseOperationStatus.AddPolygon)
                {
                    Log.Info(string.Format("[{0}] do status {1} to add point",
                                _screen, _status), new object[0]);

                    var pointToRGPScreen = _screen.RGPScreen.FollowGrid ? FitToGrid(PointToRGPScreen(e.Location)) : PointToRGPScreen(e.Location);
                    if (_linePoints.Count > 0 && !Rectangle.Inflate(new Rectangle(_linePoints.Last(), Size.Empty), 3, 3).Contains(pointToRGPScreen))
                    {
                            this._linePoints.Add(pointToRGPScreen);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
