/*
 * Builds the parts palette: a tree of category groups whose children are placeable part types,
 * with custom-drawn group headers, and turns presses and drags on it into the shared
 * UVScreenEditor.AdditionalParts selection. The constructor rebuilds the image list and the
 * built-in nodes from workspace images and resource strings, then adds a node for each loadable
 * add-in type in RGPWorkspace._listType under the group its category names. A mouse press stores
 * the pressed node's part type in AdditionalParts; a drag then carries the same type to the drop
 * target through DoDragDrop and, once it returns, clears the pending selection and reselects
 * Pointer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using belnofen.rgp30.designer.Properties;
using belnofen.rgp30.designer.Views;
using belnofen.rgp30.RGPAddinParts;
using belnofen.rgp30.RGPObject;

namespace belnofen.rgp30.designer.Controls
{
    /// <summary>
    /// パーツボックス
    /// </summary>
    public partial class UVPartsBox : UserControl
    {
        /// <summary>
        /// WS_EX_COMPOSITED(透過処理)設定
        /// </summary>
        protected override CreateParams CreateParams
        {
            // Same WS_EX_COMPOSITED bit as on the output control: composited, double-buffered
            // painting of the window and its children, which keeps the owner-drawn headers from
            // flickering.
            get
            {
                var result = base.CreateParams;
                result.ExStyle |= 0x02000000;
                return result;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UVPartsBox()
        {
            // InitializeComponent builds a design-time tree first; InitTreeImage clears and
            // replaces those nodes at run time, so after a normal run only the nodes built in code
            // remain.
            this.InitializeComponent();

            if (!DesignMode)
            {
                // Any exception from either step is swallowed so the control still constructs. A
                // failure in InitTreeImage also skips every add-in.
                try
                {
                    // ツリーの画像初期化
                    this.InitTreeImage();

                    // ツリーの画像初期化(アドイン)
                    this.InitTreeImageAddin();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// パーツボックス初期化
        /// </summary>
        public void Initialize()
        {
            // ダブルバッファリングに設定
            this.DoubleBuffered = true;

            // ツリーを展開
            this.treeView.ExpandAll();
        }

        /// <summary>
        /// パーツボックスツリーを初期化する
        /// </summary>
        public void ResetSelection()
        {
            // ツリー選択位置を先頭にする
            this.treeView.SelectedNode
                = this.treeView.Nodes["Common"].Nodes["Pointer"];

            // ツリーの可視位置を先頭にする
            this.treeView.Nodes["Common"].Nodes["Pointer"].EnsureVisible();
        }

        /// <summary>
        /// ツリーの画像を初期化します
        /// </summary>
        private void InitTreeImage()
        {
            // デザイナーならば何もしない
            if (this.DesignMode)
            {
                // When DesignMode is true, the image list and nodes from InitializeComponent stay
                // untouched.
                return;
            }

            // 画像リストをクリアする
            this.imageList.Images.Clear();

            // ツリーで使用する画像を画像リストに登録する
            this.imageList.Images.Add(
                "Empty", RGPWorkspace.GetResImg("parts_empty"));
            // Each key here is the name that the nodes below pass as their image and
            // selected-image key.
            this.imageList.Images.Add(
                "Pointer", RGPWorkspace.GetResImg("parts_arrow"));
            this.imageList.Images.Add(
                "Lamp", RGPWorkspace.GetResImg("Lamp"));
            this.imageList.Images.Add(
                "Switch", RGPWorkspace.GetResImg("Switch"));
            this.imageList.Images.Add(
                "ChgScreen", RGPWorkspace.GetResImg("parts_bc"));
            this.imageList.Images.Add(
                "FrameOpen", RGPWorkspace.GetResImg("parts_sc"));
            this.imageList.Images.Add(
                "ShowDialog", RGPWorkspace.GetResImg("parts_dc"));
            this.imageList.Images.Add(
                "NumericDisplay", RGPWorkspace.GetResImg("parts_nd"));
            this.imageList.Images.Add(
                "TextList", RGPWorkspace.GetResImg("parts_tl"));
            this.imageList.Images.Add(
                "Tank", RGPWorkspace.GetResImg("Tank"));
            this.imageList.Images.Add(
                "Meter", RGPWorkspace.GetResImg("Meter"));
            this.imageList.Images.Add(
                "BarGauge", RGPWorkspace.GetResImg("VerticalGauge"));
            this.imageList.Images.Add(
                "Rectangle", RGPWorkspace.GetResImg("parts_rect"));
            this.imageList.Images.Add(
                "Circle", RGPWorkspace.GetResImg("parts_circle"));
            this.imageList.Images.Add(
                "Line", RGPWorkspace.GetResImg("parts_line"));
            this.imageList.Images.Add(
                "Label", RGPWorkspace.GetResImg("parts_text"));
            this.imageList.Images.Add(
                "Picture", RGPWorkspace.GetResImg("parts_pict"));
            this.imageList.Images.Add(
                "Frame", RGPWorkspace.GetResImg("parts_fs"));
            this.imageList.Images.Add(
                "Dialog", RGPWorkspace.GetResImg("parts_fd"));
            this.imageList.Images.Add(
                "FrameClose", RGPWorkspace.GetResImg("parts_reserve"));
            // The Polygon node added under Shape shows this reserve image.
            this.imageList.Images.Add(
                "Polygon", RGPWorkspace.GetResImg("parts_reserve"));
            this.imageList.Images.Add(
                "Lamp1024", RGPWorkspace.GetResImg("Lamp"));

            // ツリーをクリアする
            this.treeView.Nodes.Clear();

            // ツリーに画像を登録する
            // 共通
            this.treeView.Nodes.Add("Common", Resources.TXT_Common);

            // ツリーに子ノードを登録する
            this.treeView.Nodes["Common"].Nodes.Add(
                "Pointer", Resources.TXT_Pointer, "Pointer", "Pointer");

            // ランプ・スイッチ
            this.treeView.Nodes.Add("LampSwitch", Resources.TXT_LampSwitch);

            // ツリーに子ノードを登録する
            this.treeView.Nodes["LampSwitch"].Nodes.Add(
                "Lamp", Resources.TXT_Lamp, "Lamp", "Lamp");
            // Nodes.Add takes a key, text, image key and selected-image key; the key becomes the
            // node Name, which ItemDrag and treeView_MouseDown parse as a part type, so changing a
            // key changes which part is placed.
            this.treeView.Nodes["LampSwitch"].Nodes.Add(
                "Switch", Resources.TXT_Switch, "Switch", "Switch");
            this.treeView.Nodes["LampSwitch"].Nodes.Add(
                "ChgScreen", Resources.TXT_ChgScreen, "ChgScreen", "ChgScreen");
            this.treeView.Nodes["LampSwitch"].Nodes.Add(
                "FrameOpen", Resources.TXT_FrameOpen, "FrameOpen", "FrameOpen");
            this.treeView.Nodes["LampSwitch"].Nodes.Add(
                "ShowDialog", Resources.TXT_ShowDialog, "ShowDialog", "ShowDialog");

            // データ表示
            this.treeView.Nodes.Add("DataDisplay", Resources.TXT_DataDisplay);

            // ツリーに子ノードを登録する
            this.treeView.Nodes["DataDisplay"].Nodes.Add(
                "NumericDisplay", Resources.TXT_NumericDisplay, "NumericDisplay", "NumericDisplay");
            this.treeView.Nodes["DataDisplay"].Nodes.Add(
                "TextList", Resources.TXT_TextList, "TextList", "TextList");

            // ゲージ
            this.treeView.Nodes.Add("Gauge", Resources.TXT_Gauge);

            // ツリーに子ノードを登録する
            this.treeView.Nodes["Gauge"].Nodes.Add(
                "Tank", Resources.TXT_Tank, "Tank", "Tank");
            this.treeView.Nodes["Gauge"].Nodes.Add(
                "Meter", Resources.TXT_Meter, "Meter", "Meter");
            this.treeView.Nodes["Gauge"].Nodes.Add(
                "BarGauge", Resources.TXT_BarGauge, "BarGauge", "BarGauge");

            // 図形
            this.treeView.Nodes.Add("Shape", Resources.TXT_Shape);

            // ツリーに子ノードを登録する
            this.treeView.Nodes["Shape"].Nodes.Add(
                "Rectangle", Resources.TXT_Rectangle, "Rectangle", "Rectangle");
            this.treeView.Nodes["Shape"].Nodes.Add(
                "Circle", Resources.TXT_Circle, "Circle", "Circle");
            this.treeView.Nodes["Shape"].Nodes.Add(
                "Line", Resources.TXT_Line, "Line", "Line");
            // Polygon exists only in this run-time tree; it can be pressed, but ItemDrag refuses
            // to drag it, as it does Line.
            this.treeView.Nodes["Shape"].Nodes.Add(
                "Polygon", Resources.TXT_Polygon, "Polygon", "Polygon");
            this.treeView.Nodes["Shape"].Nodes.Add(
    "Label", Resources.TXT_Label, "Label", "Label");
            this.treeView.Nodes["Shape"].Nodes.Add(
                "Picture", Resources.TXT_Picture, "Picture", "Picture");

            // コンテナ
            this.treeView.Nodes.Add("Container", Resources.TXT_Container);

            // ツリーに子ノードを登録する
            this.treeView.Nodes["Container"].Nodes.Clear();
            // Frame and Dialog are the built-in containers; add-in containers are appended to this
            // same group afterwards.
            this.treeView.Nodes["Container"].Nodes.Add(
                "Frame", Resources.TXT_Frame, "Frame", "Frame");
            this.treeView.Nodes["Container"].Nodes.Add(
                "Dialog", Resources.TXT_Dialog, "Dialog", "Dialog");

            // After the Clear above no node has the key Debug, so the indexer yields null and
            // Remove throws a NullReferenceException, which the empty catch absorbs.
            try
            {
                this.treeView.Nodes["Debug"].Remove();
            }
            catch
            {
            }
        }

        /// <summary>
        /// ツリーの画像を初期化します(アドイン用)
        /// </summary>
        private void InitTreeImageAddin()
        {
            // An add-in that cannot be created, or whose icon or name cannot be read, is left out;
            // the others are still listed.
            foreach (Type type in RGPWorkspace._listType.Values.Where(AddinLoads))
            {
                // コントロールを作成
                var parts = (IAddinParts)Activator.CreateInstance(type);

                // AddinLoads has already created one instance of this type; this second instance
                // supplies the category, icon and name used below.
                if (parts != null)
                {
                    // A fresh Guid string as image key cannot clash with built-in keys such as
                    // Lamp or with another add-in's key, even when two add-ins share a name.
                    var key = Guid.NewGuid().ToString();

                    // PartsBoxTreeNode carries ClassName, which ItemDrag and treeView_MouseDown
                    // use to tell add-in nodes from built-in ones and pass on as className.
                    var addinNode = new PartsBoxTreeNode();

                    // Each case adds the group if it is missing, registers the icon, fills the
                    // node and appends it after the built-in children; a category with no case
                    // here gets no node.
                    switch (parts.PartsCategory)
                    {
                        case PartsCategoryEnum.Gauge:
                            // ノードが存在しない場合
                            if (!this.treeView.Nodes.ContainsKey("Gauge"))
                            {
                                // ノードを代入
                                this.treeView.Nodes.Add(
                                    "Gauge", Resources.TXT_Frame);
                            }

                            // 画像リストを登録
                            this.imageList.Images.Add(key, parts.GetIcon());

                            // アドインのノードを作る
                            addinNode.Name = type.FullName;
                            addinNode.Text = parts.GetName();
                            // Both image keys use the Guid key, so the add-in's icon stays the
                            // same when its node is selected.
                            addinNode.ImageKey = key;
                            addinNode.SelectedImageKey = key;
                            addinNode.ClassName = type.FullName;

                            // ノードを登録
                            this.treeView.Nodes["Gauge"].Nodes.Add(addinNode);

                            break;
                        case PartsCategoryEnum.Container:
                            // ノードが存在しない場合
                            if (!this.treeView.Nodes.ContainsKey("Container"))
                            {
                                // ノードを代入
                                this.treeView.Nodes.Add(
                                    "Container", Resources.TXT_Container);
                            }

                            // 画像リストを登録
                            this.imageList.Images.Add(key, parts.GetIcon());

                            // アドインのノードを作る
                            addinNode.Name = type.FullName;
                            addinNode.Text = parts.GetName();
                            addinNode.ImageKey = key;
                            addinNode.SelectedImageKey = key;
                            addinNode.ClassName = type.FullName;

                            // ノードを登録
                            this.treeView.Nodes["Container"].Nodes.Add(
                                addinNode);

                            break;
                        case PartsCategoryEnum.DataDisplay:
                            // ノードが存在しない場合
                            if (!this.treeView.Nodes.ContainsKey("DataDisplay"))
                            {
                                // ノードを代入
                                this.treeView.Nodes.Add(
                                    "DataDisplay",
                                    Resources.TXT_DataDisplay);
                            }

                            // 画像リストを登録
                            this.imageList.Images.Add(key, parts.GetIcon());

                            // アドインのノードを作る
                            addinNode.Name = type.FullName;
                            addinNode.Text = parts.GetName();
                            addinNode.ImageKey = key;
                            addinNode.SelectedImageKey = key;
                            addinNode.ClassName = type.FullName;

                            // ノードを登録
                            this.treeView.Nodes["DataDisplay"].Nodes.Add(
                                addinNode);

                            break;
                        case PartsCategoryEnum.LampSwitch:
                            // ノードが存在しない場合
                            if (!this.treeView.Nodes.ContainsKey("LampSwitch"))
                            {
                                // ノードを代入
                                this.treeView.Nodes.Add(
                                    "LampSwitch", Resources.TXT_LampSwitch);
                            }

                            // 画像リストを登録
                            this.imageList.Images.Add(key, parts.GetIcon());

                            // アドインのノードを作る
                            addinNode.Name = type.FullName;
                            addinNode.Text = parts.GetName();
                            addinNode.ImageKey = key;
                            addinNode.SelectedImageKey = key;
                            addinNode.ClassName = type.FullName;

                            // ノードを登録
                            this.treeView.Nodes["LampSwitch"].Nodes.Add(
                                addinNode);

                            break;
                        case PartsCategoryEnum.Shape:
                            // ノードが存在しない場合
                            if (!this.treeView.Nodes.ContainsKey("Shape"))
                            {
                                // ノードを代入
                                this.treeView.Nodes.Add(
                                    "Shape", Resources.TXT_Shape);
                            }

                            // 画像リストを登録
                            this.imageList.Images.Add(key, parts.GetIcon());

                            // アドインのノードを作る
                            addinNode.Name = type.FullName;
                            addinNode.Text = parts.GetName();
                            addinNode.ImageKey = key;
                            addinNode.SelectedImageKey = key;
                            addinNode.ClassName = type.FullName;

                            // ノードを登録
                            this.treeView.Nodes["Shape"].Nodes.Add(addinNode);

                            break;
                        // MultiMedia is not among the groups InitTreeImage builds, so the first
                        // add-in of this category creates the group, with a literal caption
                        // instead of a resource string.
                        case PartsCategoryEnum.MultiMedia:
                            // ノードが存在しない場合
                            if (!this.treeView.Nodes.ContainsKey("MultiMedia"))
                            {
                                // ノードを代入
                                this.treeView.Nodes.Add(
                                    "MultiMedia", "MultiMedia");
                            }

                            // 画像リストを登録
                            this.imageList.Images.Add(key, parts.GetIcon());

                            // アドインのノードを作る
                            addinNode.Name = type.FullName;
                            addinNode.Text = parts.GetName();
                            addinNode.ImageKey = key;
                            addinNode.SelectedImageKey = key;
                            addinNode.ClassName = type.FullName;

                            // ノードを登録
                            this.treeView.Nodes["MultiMedia"].Nodes.Add(
                                addinNode);

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// True when the add-in type can be created and gives its icon and name.
        /// </summary>
        private static bool AddinLoads(Type type)
        {
            // Catching everything covers a type with no public parameterless constructor, a
            // constructor that throws, a type that does not implement IAddinParts, and GetIcon or
            // GetName throwing.
            try
            {
                var parts = (IAddinParts)Activator.CreateInstance(type);
                // The instance built for this test is discarded; InitTreeImageAddin creates
                // another.
                return parts.GetIcon() != null && parts.GetName() != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// ツリーを描画する
        /// </summary>
        /// <param name="sender">ツリー</param>
        /// <param name="e">描画イベントオプション</param>
        private void treeView_DrawNode(
            object sender, DrawTreeNodeEventArgs e)
        {
            // ノードが共通ノードの場合
            if (e.Node.Level == 0)
            {
                // ブラシを作り
                using (var brush = new LinearGradientBrush(
                    e.Bounds, Color.DarkGreen, Color.LightGreen,
                    LinearGradientMode.Horizontal))
                {
                    // ペンを作る
                    using (var pen = new Pen(Color.White, 5))
                    {
                        // 背景を塗りつぶし
                        e.Graphics.FillRectangle(brush, e.Bounds);

                        // 矩形を描画する
                        e.Graphics.DrawRectangle(pen, e.Bounds);

                        // Only top-level groups get this custom drawing; children take the else
                        // branch and use default drawing with their images. The prefix shows
                        // state: "> " for a collapsed group and two spaces when expanded, so a
                        // collapsed group titled Shape draws as "> Shape" and the name stays at
                        // the same indent either way.
                        var text = "";

                        if (e.Node.IsExpanded)
                        {
                            text = "  " + e.Node.Text;
                        }
                        else
                        {
                            text = "> " + e.Node.Text;
                        }

                        // 文字の書式を指定する
                        var format = new StringFormat(
                            StringFormat.GenericTypographic)
                                {
                                    Alignment = StringAlignment.Near,
                                    LineAlignment = StringAlignment.Center,
                                    Trimming
                                    = StringTrimming.EllipsisCharacter
                                };

                        // 文字を描画する
                        e.Graphics.DrawString(
                            text,
                            this.Font,
                            Brushes.White,
                            Rectangle.Inflate(e.Bounds, -2, -2),
                            format);
                    }
                }
            }
            else
            {
                // 要素を標準で描画する
                e.DrawDefault = true;
            }
        }

        /// <summary>
        /// ツリーからドラッグが始まる瞬間のイベント
        /// </summary>
        /// <param name="sender">アイテム</param>
        /// <param name="e">オプション</param>
        private void treeView_ItemDrag(
            object sender, ItemDragEventArgs e)
        {
            // アドインの部品だった場合
            if (e.Item is PartsBoxTreeNode)
            { // ツリーノードを取得する
                // Add-in nodes are tested first because they are TreeNode instances too, and the
                // else branch would try to parse their full type-name Name as a built-in part.
                // Only level-1 nodes other than Pointer are dragged; group headers start no drag.
                var node = e.Item as PartsBoxTreeNode;

                // 共通ノードと先頭のポインターノードを除外する
                if (!(node.Level != 1 || node.Name == "Pointer"))
                {
                    // クラス名を含めて保持
                    var ret = UVScreenEditor.AdditionalPartsTypeStruct.New();
                    // The payload names the add-in through className instead of an enum member.
                    ret.PartsType
                        = UVScreenEditor.AdditionalPartsType.Addin;
                    ret.className = node.ClassName;

                    // DoDragDrop does not return until the drop completes or is cancelled, so the
                    // check below sees the state after the drop.
                    this.DoDragDrop(ret, DragDropEffects.Copy);

                    // treeView_MouseDown ran before this drag and stored this node's type in
                    // AdditionalParts, so unless the drop handling set it back to None, the
                    // pending placement is cleared here and the tree returns to Pointer.
                    if (UVScreenEditor.AdditionalParts.PartsType
                        != UVScreenEditor.AdditionalPartsType.None)
                    {
                        // 選択解除
                        UVScreenEditor.AdditionalParts
                            = UVScreenEditor.AdditionalPartsTypeStruct.New();
                        // ResetSelection looks up the Common and Pointer keys directly, so it
                        // depends on InitTreeImage having built them.
                        this.ResetSelection();
                    }
                }
            }
            else
            {
                // ツリーノードを取得する
                var node = e.Item as TreeNode;

                // 共通ノードと先頭のポインターノード
                // および接続線と多角形を除外する
                if (!(node.Level != 1 || node.Name == "Pointer"
                    || node.Name == "Line" || node.Name == "Polygon"))
                {
                    // 配置タイプに変換する
                    var ret = UVScreenEditor.AdditionalPartsTypeStruct.New();

                    // 変換ができたとき
                    // ドラッグアンドドロップを開始する
                    if (Enum.TryParse(node.Name, out ret.PartsType))
                    {
                        // Line and Polygon were excluded just above, so they never start a drag; a
                        // Name that does not parse as an AdditionalPartsType member starts none
                        // either.
                        this.DoDragDrop(ret, DragDropEffects.Copy);

                        if (UVScreenEditor.AdditionalParts.PartsType
                            != UVScreenEditor.AdditionalPartsType.None)
                        {
                            // 選択解除
                            UVScreenEditor.AdditionalParts
                                = UVScreenEditor.AdditionalPartsTypeStruct
                                                .New();
                            this.ResetSelection();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ドラッグが始まる瞬間のマウスボタンが押されたときのイベント
        /// </summary>
        /// <param name="sender">ツリー</param>
        /// <param name="e">マウスイベントオプション</param>
        private void treeView_MouseDown(object sender, MouseEventArgs e)
        {
            // マウスの下にある結果を取得する
            var node = this.treeView.GetNodeAt(e.X, e.Y);

            // 取得した結果を選択する
            this.treeView.SelectedNode = node;

            // 結果が返った場合
            if (node != null)
            {
                // 共通ノードあるいはポインターを
                // ドラッグアンドドロップした場合
                if (!(node.Level != 0 && node.Name != "Pointer"))
                {
                    // 空を指定
                    UVScreenEditor.AdditionalParts
                        = UVScreenEditor.AdditionalPartsTypeStruct.New();
                }
                else
                {
                    // ツリーの階層が1以上の場合
                    if (node.Level > 0)
                    {
                        // 部品タイプ取得
                        var type
                            = UVScreenEditor.AdditionalPartsTypeStruct
                                            .New();

                        // アドイン用のレイヤーの場合
                        if (node is PartsBoxTreeNode)
                        {
                            // An add-in node is stored as Addin plus its ClassName, the same pair
                            // ItemDrag builds, so a drag that follows carries the same selection.
                            type.PartsType
                                = UVScreenEditor.AdditionalPartsType.Addin;
                            type.className
                                = ((PartsBoxTreeNode)node).ClassName;

                            // ドラッグアンドドロップ対象を取得する
                            UVScreenEditor.AdditionalParts = type;
                        }
                        // それ以外の場合
                        else
                        {
                            // 配置タイプに変換できた場合
                            // ドラッグアンドドロップ対象を取得する
                            if (Enum.TryParse(node.Name, out type.PartsType))
                            {
                                // When Name does not parse, AdditionalParts keeps whatever was
                                // selected before; a press on empty space also leaves it
                                // untouched. Unlike ItemDrag, this handler does not exclude Line
                                // and Polygon, so pressing them selects them whenever their names
                                // parse.
                                UVScreenEditor.AdditionalParts = type;
                            }
                        }
                    }
                }
            }
        }
    }
}
