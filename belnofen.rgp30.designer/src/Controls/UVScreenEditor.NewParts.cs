/*
 * Creates new parts on the edited screen, finds the part under a point, and keeps disposable deep
 * copies of parts' underlying objects keyed by UID. AddNewParts builds a model object from the
 * chosen type, wraps it as an RGPDParts and passes the resulting list to AddParts, logging and
 * showing any exception instead of letting it escape. GetHitParts searches _screen and lets a
 * selected part whose edge is under the cursor win over other hits. BackupProperties clears old
 * copies for the given objects and their descendants, then stores fresh ones in _backupProperties
 * while RGPWorkspace.InhibitCheck is raised; ClearBackupProperties disposes and removes them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using belnofen.rgp30.RGPAddinParts;
using belnofen.rgp30.designer.RGPDObject;
using belnofen.rgp30.RGPObject;
using belnofen.rgp30.designer.Util;

namespace belnofen.rgp30.designer.Controls
{
    public partial class UVScreenEditor : UserControl
    {
        /// <summary>
        /// An empty bounds size means the user only clicked, so each case falls back to its own
        /// default size at bounds.Location; a dragged rectangle is used as given. Line and Polygon
        /// read _linePoints instead, and Lamp1024 overwrites bounds.
        /// </summary>
        private void AddNewParts(AdditionalPartsTypeStruct type, Rectangle bounds)
        {
            try
            {
                // Most cases add one wrapper, Lamp1024 adds many; AddParts is called only when the
                // list is not empty.
                List<RGPDParts> list = new List<RGPDParts>();

                // A type that matches no case leaves the list empty, so nothing is added and no
                // error is raised.
                switch (type.PartsType)
                {
                    //ランプ
                    case AdditionalPartsType.Lamp:
                        {
                            RGPLampSwitch ls = RGPLampSwitch.DefaultParts(_screen.RGPScreen, "LS0001", bounds.Location, Value, "SL_LAMP");
                            // For example, a click at (100, 50) with no drag gives Rectangle(100,
                            // 50, 60, 60); a drag from (100, 50) to (180, 90) keeps that 80x40
                            // rectangle.
                            ls.Bounds = bounds.Size.IsEmpty ? new Rectangle(bounds.Location, new Size(60, 60)) : bounds;

                            list.Add(RGPDScreen.CreateRGPDParts(ls));
                            break;
                        }
                    //スイッチ
                    case AdditionalPartsType.Switch:
                        {
                            RGPLampSwitch sw = RGPLampSwitch.DefaultParts(_screen.RGPScreen, "LS0002", bounds.Location, Value, "SL_SWITCH");
                            sw.Bounds = bounds.Size.IsEmpty ? new Rectangle(bounds.Location, new Size(60, 60)) : bounds;

                            list.Add(RGPDScreen.CreateRGPDParts(sw));
                            break;
                        }
                    //扉開スイッチ
                    case AdditionalPartsType.FrameOpen:
                        {
                            RGPLampSwitch sw = RGPLampSwitch.DefaultParts(_screen.RGPScreen, "LS0002", bounds.Location, Value, "SL_SW_FOPEN");
                            // The frame-open, frame-close, screen-change and dialog switches
                            // differ only in the style string and share an 80x40 default, wider
                            // than the 60x60 plain lamp and switch.
                            sw.Bounds = bounds.Size.IsEmpty ? new Rectangle(bounds.Location, new Size(80, 40)) : bounds;

                            list.Add(RGPDScreen.CreateRGPDParts(sw));
                            break;
                        }
                    //扉閉スイッチ
                    case AdditionalPartsType.FrameClose:
                        {
                            RGPLampSwitch sw = RGPLampSwitch.DefaultParts(_screen.RGPScreen, "LS0002", bounds.Location, Value, "SL_SW_FCLOSE");
                            sw.Bounds = bounds.Size.IsEmpty ? new Rectangle(bounds.Location, new Size(80, 40)) : bounds;

                            list.Add(RGPDScreen.CreateRGPDParts(sw));
                            break;
                        }
                    //画面切替えSW
                    case AdditionalPartsType.ChgScreen:
                        {
                            RGPLampSwitch sw = RGPLampSwitch.DefaultParts(_screen.RGPScreen, "LS0002", bounds.Location, Value, "SL_SW_CHGSCRN");
                            sw.Bounds = bounds.Size.IsEmpty ? new Rectangle(bounds.Location, new Size(80, 40)) : bounds;

                            list.Add(RGPDScreen.CreateRGPDParts(sw));
                            break;
                        }
                    //ダイアログ表示SW
                    case AdditionalPartsType.ShowDialog:
                        {
                            RGPLampSwitch sw = RGPLampSwitch.DefaultParts(_screen.RGPScreen, "LS0002", bounds.Location, Value, "SL_SW_SHOWDLG");
                            sw.Bounds = bounds.Size.IsEmpty ? new Rectangle(bounds.Location, new Size(80, 40)) : bounds;

                            list.Add(RGPDScreen.CreateRGPDParts(sw));
                            break;
                        }

                    //数値表示
                    case AdditionalPartsType.NumericDisplay:
                        {
                            // NumericDisplay and TextList both default to 120x30.
                            RGPNumericDisplay dd = RGPNumericDisplay.DefaultParts(_screen.RGPScreen, "DD0001", bounds.Location, Value, new object[] { 0 });
                            dd.Bounds = bounds.Size.IsEmpty ? new Rectangle(bounds.Location, new Size(120, 30)) : bounds;

                            list.Add(RGPDScreen.CreateRGPDParts(dd));
                            break;
                        }

                    //文字列
                    case AdditionalPartsType.TextList:
                        {
                            RGPTextList tl = RGPTextList.DefaultParts(_screen.RGPScreen, "DD0002", bounds.Location, Value, new object[] { 0 });
                            tl.Bounds = bounds.Size.IsEmpty ? new Rectangle(bounds.Location, new Size(120, 30)) : bounds;

                            list.Add(RGPDScreen.CreateRGPDParts(tl));
                            break;
                        }

                    //タンク
                    case AdditionalPartsType.Tank:
                        {
                            // Tank, meter and bar gauges are the same RGPGauge type; only the
                            // style string in the extra arguments differs, and all default to
                            // 120x120.
                            RGPGauge g = RGPGauge.DefaultParts(_screen.RGPScreen, "GG0002", bounds.Location, Value, new object[] { 0, "GG_TANK" });
                            g.Bounds = bounds.Size.IsEmpty ? new Rectangle(bounds.Location, new Size(120, 120)) : bounds;

                            list.Add(RGPDScreen.CreateRGPDParts(g));
                            break;
                        }

                    //メータ
                    case AdditionalPartsType.Meter:
                        {
                            RGPGauge g = RGPGauge.DefaultParts(_screen.RGPScreen, "GG0002", bounds.Location, Value, new object[] { 0, "GG_METER" });
                            g.Bounds = bounds.Size.IsEmpty ? new Rectangle(bounds.Location, new Size(120, 120)) : bounds;

                            list.Add(RGPDScreen.CreateRGPDParts(g));
                            break;
                        }

                    //バーゲージ
                    case AdditionalPartsType.BarGauge:
                        {
                            RGPGauge g = RGPGauge.DefaultParts(_screen.RGPScreen, "GG0002", bounds.Location, Value, new object[] { 0, "GG_BAR" });
                            g.Bounds = bounds.Size.IsEmpty ? new Rectangle(bounds.Location, new Size(120, 120)) : bounds;

                            list.Add(RGPDScreen.CreateRGPDParts(g));
                            break;
                        }

                    //ランプ 1024
                    case AdditionalPartsType.Lamp1024:
                        {
                            // j numbers the temporary name given at creation; v numbers the final
                            // LSnnnn name and the label text, so both start counting at 1.
                            int j = 1;
                            int v = 0;

                            // The passed bounds are discarded; lamps are tiled in 40x40 cells from
                            // the screen's top-left corner.
                            bounds = new Rectangle(0, 0, 40, 40);
                            // Outer loop walks columns, inner loop rows, both bounded by integer
                            // division of SizeOrigin and by the 1024-part cap. An 800x600 screen
                            // gives 20 columns of 15 rows, 300 lamps; a 1280x1280 screen gives
                            // 32x32, exactly 1024.
                            for (int n = 0, m = 0; m < _screen.RGPScreen.SizeOrigin.Width / bounds.Width && list.Count < 1024; n++, m++)
                            {
                                // Each column restarts at the top while X keeps moving right.
                                bounds.Y = 0;
                                for (int k = 0, i = 0; i < _screen.RGPScreen.SizeOrigin.Height / bounds.Height && list.Count < 1024; k++, i++)
                                {
                                    RGPLampSwitch ls = RGPLampSwitch.DefaultParts(_screen.RGPScreen, "no name" + j++, bounds.Location, Value, new object[] { "SL_LAMP" });
                                    ls.Bounds = bounds;
                                    ls.Name = "LS" + (++v).ToString("0000");

                                    ls.LampDisps[0].Image.Clear();
                                    ls.LampDisps[0].Text = v.ToString("0000");
                                    // Red comes from the row index k and green from the column
                                    // index n, each times 5, with blue fixed at 128, so every cell
                                    // gets its own shade; an index of 52 or more would pass a
                                    // component above 255, which FromArgb rejects with an
                                    // exception handled below.
                                    ls.LampDisps[0].BackColor = Color.FromArgb(k * 5, n * 5, 128);

                                    // These lamps are wrapped directly in RGPDLampSwitch instead
                                    // of going through RGPDScreen.CreateRGPDParts.
                                    list.Add(new RGPDLampSwitch(ls));
                                    bounds.Y += bounds.Height;
                                }
                                bounds.X += bounds.Width;
                            }
                            break;
                        }

                    //四角形
                    case AdditionalPartsType.Rectangle:
                        {
                            RGPShapeRect rect = RGPShapeRect.DefaultParts(_screen.RGPScreen, "SP0001", bounds.Location, Value);
                            rect.Bounds = bounds.Size.IsEmpty ? new Rectangle(bounds.Location, new Size(60, 60)) : bounds;

                            list.Add(RGPDScreen.CreateRGPDParts(rect));
                            break;
                        }

                    //円
                    case AdditionalPartsType.Circle:
                        {
                            RGPShapeCircle circle = RGPShapeCircle.DefaultParts(_screen.RGPScreen, "SP0002", bounds.Location, Value);
                            circle.Bounds = bounds.Size.IsEmpty ? new Rectangle(bounds.Location, new Size(60, 60)) : bounds;

                            list.Add(RGPDScreen.CreateRGPDParts(circle));
                            break;
                        }

                    //直線
                    case AdditionalPartsType.Line:
                        {
                            // Only the first two recorded points are used, so _linePoints must
                            // hold at least two entries here.
                            Point pt1 = _linePoints[0];
                            Point pt2 = _linePoints[1];

                            // Both points equal means a click without a drag; the end point is
                            // moved 50 pixels right and down so the line has visible length, e.g.
                            // (10, 20) becomes a line to (60, 70).
                            if (Math.Abs(pt1.X - pt2.X) == 0 && Math.Abs(pt1.Y - pt2.Y) == 0)
                            {
                                pt2 = new Point(pt1.X + 50, pt1.Y + 50);
                            }
                            RGPShapeLine line = RGPShapeLine.DefaultParts(_screen.RGPScreen, "SP0003", pt1, pt2);
                            list.Add(RGPDScreen.CreateRGPDParts(line));
                            break;
                        }

                    //折れ線
                    case AdditionalPartsType.Polygon:
                        {
                            // Every recorded point is passed, in order, as a vertex of the path.
                            RGPShapePath path = RGPShapePath.DefaultParts(_screen.RGPScreen, "SP0004", _linePoints.ToArray());
                            list.Add(RGPDScreen.CreateRGPDParts(path));
                            break;
                        }

                    //ラベル
                    case AdditionalPartsType.Label:
                        {
                            // The text shape receives bounds at creation, and the next line still
                            // replaces an empty size with 120x30.
                            RGPShapeText text = RGPShapeText.DefaultParts(_screen.RGPScreen, "SP0006", bounds);
                            text.Bounds = bounds.Size.IsEmpty ? new Rectangle(bounds.Location, new Size(120, 30)) : bounds;

                            list.Add(RGPDScreen.CreateRGPDParts(text));
                            break;
                        }

                    //画像
                    case AdditionalPartsType.Picture:
                        {
                            RGPShapePicture text = RGPShapePicture.DefaultParts(_screen.RGPScreen, "SP0005", bounds);
                            text.Bounds = bounds.Size.IsEmpty ? new Rectangle(bounds.Location, new Size(120, 120)) : bounds;

                            list.Add(RGPDScreen.CreateRGPDParts(text));
                            break;
                        }

                    //フレーム
                    case AdditionalPartsType.Frame:
                        {
                            // Frame and dialog share RGPFrame and the 120x120 default; they differ
                            // only in the style string.
                            RGPFrame f = RGPFrame.DefaultParts(_screen.RGPScreen, "IF0007", bounds, Value, new object[] { "IF_FRAME" });
                            f.Bounds = bounds.Size.IsEmpty ? new Rectangle(bounds.Location, new Size(120, 120)) : bounds;

                            list.Add(RGPDScreen.CreateRGPDParts(f));
                            break;
                        }

                    //ダイアログ
                    case AdditionalPartsType.Dialog:
                        {
                            RGPFrame f = RGPFrame.DefaultParts(_screen.RGPScreen, "IF0007", bounds, Value, new object[] { "IF_DIALOG" });
                            f.Bounds = bounds.Size.IsEmpty ? new Rectangle(bounds.Location, new Size(120, 120)) : bounds;

                            list.Add(RGPDScreen.CreateRGPDParts(f));
                            break;
                        }

                    //追加ﾊﾟｰﾂ
                    case AdditionalPartsType.Addin:
                        {
                            // The add-in is created by its class name from the workspace's type
                            // list; if the instance is not an RGPParts the cast yields null and
                            // the next line throws, which the catch below logs and reports.
                            RGPParts addinn = RGPAddinParts.AddinnPartsCommon.CreateInstanceFromList(RGPWorkspace._listType
                                , type.className, _screen.RGPScreen, "A0009") as RGPParts;
                            addinn.Location = bounds.Location;
                            addinn.Bounds = bounds.Size.IsEmpty ? new Rectangle(bounds.Location, new Size(120, 120)) : bounds;
                            // The placeholder name is replaced by the screen's default name for
                            // the add-in's prefix, and InitLoad runs only after location, bounds
                            // and name are set.
                            addinn.Name = _screen.RGPScreen.GetDefaultName((addinn as IAddinParts).Prefix);

                            //初期化処理
                            (addinn as IAddinParts).InitLoad();

                            list.Add(RGPDScreen.CreateRGPDParts(addinn));
                            break;
                        }
                }

                // Lamp1024 can add nothing when the screen is smaller than one 40x40 cell in
                // either direction.
                if (list.Count > 0)
                {
                    AddParts(list);
                }
            }
            catch (Exception ex)
            {
                // GetBaseException shows the innermost cause, not a wrapping exception.
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Properties.Resources.CAP_ERROR,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //座標からその上にあるオブジェクトを返す
        private RGPDParts GetHitParts(Point locationOnRGPScreen)
        {
            // Returns null when nothing is under the point.
            List<RGPDParts> ret = null;

            // With Shift held the search is run with the flag true, the same flag BackupProperties
            // passes to gather children, so nested parts can be hit as well.
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                ret = _screen.Find<RGPDParts>(true, c => c.HitTest(locationOnRGPScreen));
            }
            else
            {
                ret = _screen.Find<RGPDParts>(false, c => c.HitTest(locationOnRGPScreen));
            }

            // Selected parts whose cursor alignment at the point is anything but MiddleCenter,
            // that is the cursor is on an edge or corner rather than the middle, take priority
            // over all other hits, so a selected part's edge can still be grabbed when another
            // part overlaps it.
            List<RGPDParts> ll = ret.Where(c => c.Selected && c.GetCursorAlignment(locationOnRGPScreen) != ContentAlignment.MiddleCenter).ToList();
            if (ll.Count > 0)
            {
                ret = ll;
            }

            // The last match in the found order is returned.
            return ret.LastOrDefault();
        }

        /// <summary>
        /// プロパティを一時保存
        /// </summary>
        /// <param name="objects"></param>
        private void BackupProperties(IEnumerable<RGPDBase> objects)
        {
            //オブジェクトの子も含める
            objects = objects.Aggregate(objects, (n, elm) => n.Union(elm.Find<RGPDBase>(true)));

            // Old copies for the same objects are disposed first, so each UID holds at most one
            // copy and earlier ones are not left undisposed.
            ClearBackupProperties(objects);

            // InhibitCheck stays raised only while copying; the finally block lowers it even if a
            // copy throws.
            RGPWorkspace.InhibitCheck = true;
            try
            {
                // Keys are UIDs and values are deep copies of each object's RGPBase; a null copy
                // is skipped, leaving that UID without a backup.
                foreach (var elm in objects.Select(o => new { Name = o.UID, Value = RGPDSerializer.DeepCopy(o.RGPBase) }))
                {
                    if (elm.Value != null)
                    {
                        _backupProperties[elm.Name] = elm.Value;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                RGPWorkspace.InhibitCheck = false;
            }
            // Collection runs after copying since each deep copy can be large.
            Misc.GCCollect();
        }

        /// <summary>
        /// プロパティを破棄
        /// </summary>
        /// <param name="objects"></param>
        private void ClearBackupProperties(IEnumerable<RGPDBase> objects)
        {
            //オブジェクトの子も含める
            objects = objects.Aggregate(objects, (n, elm) => n.Union(elm.Find<RGPDBase>(true)));

            // objects already contains every descendant, so each entry found is disposed and then
            // removed.
            foreach (RGPDBase o in objects)
            {
                if (_backupProperties.ContainsKey(o.UID))
                {
                    _backupProperties[o.UID].Dispose();
                    _backupProperties.Remove(o.UID);
                    // Recursion into direct children happens only for objects that had an entry;
                    // the ContainsKey check keeps a child already handled above from being
                    // disposed twice.
                    if (o.Children.Count > 0)
                    {
                        ClearBackupProperties(o.Children);
                    }
                }
            }
            // Collection runs after disposal so the freed copies are reclaimed promptly.
            Misc.GCCollect();
        }
    }
}
