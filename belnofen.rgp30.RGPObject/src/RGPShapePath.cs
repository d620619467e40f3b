/*
 * Models a polyline or polygon part whose shape is an ordered linked list of vertices, with line,
 * fill and close settings kept in the shared display data. The part's X, Y, Width and Height are
 * derived from the vertices' bounding box through BuildBounds. Every Add, Remove and Clear method
 * recomputes that box, sets Dirty and escalates a "PathPoints" notice. In the other direction, a
 * change to position or size is caught by the PropertyChanged handler, which translates all
 * vertices to the new position. RGPShapePathProperty forwards the editable settings to the owning
 * part for the property display.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Xml.Serialization;

namespace belnofen.rgp30.RGPObject
{
    [Serializable()]
    public class RGPShapePath : RGPParts
    {
        /// <summary>
        /// Builds a new part from an array of points.
        /// </summary>
        public static RGPShapePath DefaultParts(RGPBase parent, string name, Point[] points, params object[] args)
        {
            RGPShapePath parts = null;
            // Fewer than two points yields null, so callers must check the result. Otherwise the
            // list is filled in array order, and BuildBounds sets the position and size fields
            // from those points.
            if (points.Length > 1)
            {
                parts = new RGPShapePath(parent, name);

                // VBのデフォルトを生成しておく
                parts.PathPoints.Clear();
                foreach (Point p in points)
                {
                    parts.PathPoints.AddLast(p);
                }
                parts.BuildBounds();
                // The name argument passed to the constructor is replaced by a screen-generated
                // default with prefix "SP". parent must be an RGPScreen or the cast throws
                // InvalidCastException.
                parts.Name = ((RGPScreen)parent).GetDefaultName("SP");
            }
            return parts;
        }
        #region ◇初期化
        public RGPShapePath()
        {
            _prop = new RGPShapePathProperty(this);
        }
        public RGPShapePath(RGPBase parent, string name)
            : base(parent, name)
        {
            ///背景色：透明
            _displayData._backColor = Color.Transparent;

            // 線種：None
            _displayData._borderSize = 0;

            ///背景色：透明
            _displayData._backColor = Color.Transparent;

            ///線色：White
            _displayData._lineColor = Color.White;

            ///線種：SolidLine-S
            _displayData._lineSize = 1;

            ///閉じる：無効
            _displayData._isClose = false;

            ///塗り色：透明
            // (A=0は透過にならないので透明カラー指定)
            _displayData._fillColor = Color.Transparent;

            // Property editor wrapper bound to this part.
            _prop = new RGPShapePathProperty(this);

            // The vertex-moving handler is attached last, so change notices raised earlier in
            // construction do not shift the points.
            PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(RGPShapePath_PropertyChanged);
        }
        /// <summary>
        /// ひな形
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="name"></param>
        /// <param name="tmp"></param>
        public RGPShapePath(RGPBase parent, string name, RGPShapePath tmp)
            : base(parent, name, tmp)
        {
            ///背景色：透明
            _displayData._backColor = Color.Transparent;

            // 線種：None
            _displayData._borderSize = 0;

            ///背景色：透明
            _displayData._backColor = Color.Transparent;

            // UIDのみは別処理
            this.UID = tmp.UID;
            // These go through the property setters, so LineSize is clamped again and each copy
            // raises its notice; the handler is not attached yet.
            this.LineColor = tmp.LineColor;
            this.LineSize = tmp.LineSize;
            this.IsClose = tmp.IsClose;
            this.FillColor = tmp.FillColor;
            // The points are copied directly in the same order: AddFirst for the first point, then
            // AddAfter the current last. This skips AddLast, so no per-point BuildBounds, Dirty or
            // notice happens; position and size come from the base copy.
            this.DisplayData._pathPoints.Clear();
            foreach (Point p in tmp.PathPoints)
            {
                if (this.DisplayData._pathPoints.Count == 0)
                {
                    this.DisplayData._pathPoints.AddFirst(p);
                }
                else
                {
                    this.DisplayData._pathPoints.AddAfter(this.DisplayData._pathPoints.Last, p);
                }
            }

            _prop = new RGPShapePathProperty(this);

            PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(RGPShapePath_PropertyChanged);
        }
        #endregion
        #region ◇プロパティ
        /// <summary>
       /// 線色
       /// </summary>
        public Color LineColor
        {
            get { return _displayData._lineColor; }
            set { SetProperty(ref _displayData._lineColor, value, "LineColor"); }
        }
        /// <summary>
        /// 線色(XML保存用)
        /// </summary>
        public int xLineColor
        {
            // ToArgb packs the colour into one 32-bit int so it can be written to XML, and
            // FromArgb in the setter rebuilds it.
            get { return DisplayData._lineColor.ToArgb(); }
            set { SetProperty(ref _displayData._lineColor, Color.FromArgb(value), "xLineColor"); }
        }

        /// <summary>
     /// 線種
     /// </summary>
        public int LineSize
        {
            get { return _displayData._lineSize; }
            set
            {
                // Clamps to the range 0 to 10 before storing, so -3 is stored as 0 and 12 as 10.
                if (value < 0)
                { value = 0; }
                if (value > 10)
                { value = 10; }
                SetProperty(ref _displayData._lineSize, value, "LineSize");
            }
        }
        /// <summary>
        /// 塗り色
        /// </summary>
        [XmlIgnore()]
        public Color FillColor
        {
            get { return _displayData._fillColor; }
            set { SetProperty(ref _displayData._fillColor, value, "FillColor"); }
        }
        /// <summary>
        /// 塗り色(XML保存用)
        /// </summary>
        public int xFillColor
        {
            get { return DisplayData._fillColor.ToArgb(); }
            set { SetProperty(ref _displayData._fillColor, Color.FromArgb(value), "xFillColor"); }
        }

        /// <summary>
        /// 閉じる
        /// </summary>
        public bool IsClose
        {
            get { return _displayData._isClose; }
            set { SetProperty(ref _displayData._isClose, value, "IsClose"); }
        }
        /// <summary>
        /// パスを構成する点
        /// </summary>
        [XmlIgnore()]
        public virtual LinkedList<Point> PathPoints
        {
            // Returns the live list, so edits made straight on it bypass BuildBounds, Dirty and
            // the notices that the Add and Remove methods raise.
            get { return _displayData._pathPoints; }
            set { SetProperty(ref _displayData._pathPoints, value, "PathPoints"); }
        }
        /// <summary>
        /// パスを構成する点(XML保存用)
        /// </summary>
        public virtual Point[] xPathPoints
        {
            // ToArray gives a copy in list order for XML writing.
            get {  return PathPoints.ToArray(); }
            set
            {
                // Clears the raw list without notifying, then re-adds through AddLast. For n
                // points this runs BuildBounds and escalates a notice n times, and the final
                // bounds match the full set.
                this.PathPoints.Clear();
                foreach (Point p in value)
                {
                    this.AddLast(p);
                }
            }
        }
        /// <summary>
        /// 第一点
        /// </summary>
        [XmlIgnore()]
        public virtual RGPPointListNode First
        {
            // On an empty list the wrapper holds a null node, and reading X or Y then throws
            // NullReferenceException.
            get { return RGPPointListNode.GetInstance(_displayData._pathPoints.First, this); }
        }
        /// <summary>
        /// 最終点
        /// </summary>
        [XmlIgnore()]
        public virtual RGPPointListNode Last
        {
            get { return RGPPointListNode.GetInstance(_displayData._pathPoints.Last, this); }
        }


        #endregion
        #region ◇メソッド
        /// <summary>
/// 連動監視アドレスの取得
/// </summary>
        public override DevAddress GetInterlockAddresse()
        {
            // A shape has no interlock address, so null is returned.
            return null;
        }
        /// <summary>
        /// パーツ表示用の監視用アドレスを取得
        /// </summary>
        public override DevAddress[] GetReadAddresses()
        {
            // Returns an empty array rather than null: the shape reads no device addresses.
            return new DevAddress[] { };
        }
        /// <summary>
        /// パーツコントロールが書き込みに使用する可能性があるアドレスを取得
        /// (継承要)
        /// </summary>
        public override DevAddress[] GetWriteAddresses()
        {
            return new DevAddress[] { };
        }
        /// <summary>
        /// 表示形態更新
        /// </summary>
        public override void UpdatePartsView()
        {

        }
        /// <summary>
        /// 頂点を囲む矩形から配置とサイズを再計算する。
        /// </summary>
        public virtual void BuildBounds()
        {
            // Copies the vertex bounding box into the backing fields rather than the X and Y
            // properties.
            Rectangle r = NodesUnion();
            _x = r.X;
            _y = r.Y;
            _width = r.Width;
            _height = r.Height;
        }
        /// <summary>
        /// 頂点リストをクリアする。
        /// </summary>
        public virtual void Clear()
        {
            // With no points left, BuildBounds sets position and size to 0.
            _displayData._pathPoints.Clear();
            BuildBounds();
            Dirty = true;
            ChildPropertyChangeEscalation(this, new System.ComponentModel.PropertyChangedEventArgs("PathPoints"));    //変更通知
        }
        /// <summary>
        /// 頂点リストの先頭に，指定したノードを含む新しいノードを追加する。
        /// </summary>
        public virtual RGPPointListNode AddFirst(Point pt)
        {
            // LinkedList.AddFirst returns the new node, which is wrapped so the caller can edit or
            // insert around it.
            RGPPointListNode rV = RGPPointListNode.GetInstance(_displayData._pathPoints.AddFirst(pt), this);
            BuildBounds();
            Dirty = true;
            ChildPropertyChangeEscalation(this, new System.ComponentModel.PropertyChangedEventArgs("PathPoints"));    //変更通知
            return rV;
        }
        /// <summary>
        /// 頂点リストの末尾に，指定したノードを含む新しいノードを追加する。
        /// </summary>
        public virtual RGPPointListNode AddLast(Point pt)
        {
            RGPPointListNode rV = RGPPointListNode.GetInstance(_displayData._pathPoints.AddLast(pt), this);
            BuildBounds();
            Dirty = true;
            ChildPropertyChangeEscalation(this, new System.ComponentModel.PropertyChangedEventArgs("PathPoints"));    //変更通知
            return rV;
        }
        /// <summary>
        /// 頂点リストの指定したポイントの前に，指定したノードを含む新しいノードを追加する。
        /// </summary>
        public virtual RGPPointListNode AddBefore(RGPPointListNode rgpNodeRef, Point pt)
        {
            // The reference wrapper's node must belong to this part's list; a null node throws
            // ArgumentNullException and a node from another list throws InvalidOperationException.
            RGPPointListNode rV = RGPPointListNode.GetInstance(_displayData._pathPoints.AddBefore(rgpNodeRef.Node, pt), this);
            BuildBounds();
            Dirty = true;
            ChildPropertyChangeEscalation(this, new System.ComponentModel.PropertyChangedEventArgs("PathPoints"));    //変更通知
            return rV;
        }
        /// <summary>
        /// 頂点リストの指定したポイントの前に，指定したノードを追加する。
        /// </summary>
        public virtual void AddBefore(RGPPointListNode rgpNodeRef, RGPPointListNode rgpNodeNew)
        {
            // Links an existing node rather than a new point; LinkedList throws
            // InvalidOperationException if that node is already in a list.
            _displayData._pathPoints.AddBefore(rgpNodeRef.Node, rgpNodeNew.Node);
            BuildBounds();
            Dirty = true;
            ChildPropertyChangeEscalation(this, new System.ComponentModel.PropertyChangedEventArgs("PathPoints"));    //変更通知
        }
        /// <summary>
        /// 頂点リストの指定したポイントの後に，指定したノードを含む新しいノードを追加する。
        /// </summary>
        public virtual RGPPointListNode AddAfter(RGPPointListNode rgpNodeRef, Point pt)
        {
            RGPPointListNode rV = RGPPointListNode.GetInstance(_displayData._pathPoints.AddAfter(rgpNodeRef.Node, pt), this);
            BuildBounds();
            Dirty = true;
            ChildPropertyChangeEscalation(this, new System.ComponentModel.PropertyChangedEventArgs("PathPoints"));    //変更通知
            return rV;
        }
        /// <summary>
        /// 頂点リストの指定したポイントの後に，指定したノードを追加する。
        /// </summary>
        public virtual void AddAfter(RGPPointListNode rgpNodeRef, RGPPointListNode rgpNodeNew)
        {
            // Same rules as the node overload of AddBefore: the new node must not already belong
            // to a list.
            _displayData._pathPoints.AddAfter(rgpNodeRef.Node, rgpNodeNew.Node);
            BuildBounds();
            Dirty = true;
            ChildPropertyChangeEscalation(this, new System.ComponentModel.PropertyChangedEventArgs("PathPoints"));    //変更通知
        }
        /// <summary>
        /// 頂点リストの先頭のポイントを削除する。
        /// </summary>
        public virtual void RemoveBefore()
        {
            // Removes the first point despite the name. On an empty list LinkedList throws
            // InvalidOperationException before bounds or Dirty change.
            _displayData._pathPoints.RemoveFirst();
            BuildBounds();
            Dirty = true;
            ChildPropertyChangeEscalation(this, new System.ComponentModel.PropertyChangedEventArgs("PathPoints"));    //変更通知
        }
        /// <summary>
        /// 頂点リストの末尾のポイントを削除する。
        /// </summary>
        public virtual void RemoveLast()
        {
            // Throws InvalidOperationException on an empty list, leaving bounds and Dirty
            // untouched.
            _displayData._pathPoints.RemoveLast();
            BuildBounds();
            Dirty = true;
            ChildPropertyChangeEscalation(this, new System.ComponentModel.PropertyChangedEventArgs("PathPoints"));    //変更通知
        }
        #endregion
        #region ◇プライベートメソッド
        /// <summary>
        /// 与えられる頂点の集合を囲む最小の矩形を求める。
        /// </summary>
        private Rectangle NodesUnion()
        {
            // With no points the result is an empty Rectangle at (0, 0). Each point becomes a
            // zero-size rectangle, and Union takes the min and max edges. For example, points (10,
            // 20) and (30, 5) give X 10, Y 5, Width 20, Height 15, so the farthest vertex lies on
            // the right and bottom edges.
            Rectangle r = new Rectangle();
            int i = 0;
            foreach (Point p in DisplayData._pathPoints)
            {
                if (i == 0)
                {
                    r = new Rectangle(p, new Size(0, 0));
                }
                else
                {
                    r = Rectangle.Union(r, new Rectangle(p, new Size(0, 0)));
                }
                i++;
            }
            return r;
        }
        #endregion

        #region ◇イベント
        /// <summary>
        /// Set while the handler moves vertices, so a notice raised during that work is not handled
        /// again.
        /// </summary>
        bool _inSizing =false;
        protected void RGPShapePath_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // 位置・サイズの変更に反応し、頂点を平行移動する
            if (!_inSizing)
            {
                _inSizing = true;
                // Only position and size names react, and the G-prefixed names are treated the
                // same as X, Y, Width and Height.
                if (e.PropertyName == "X" || e.PropertyName == "Width" || e.PropertyName == "GX" || e.PropertyName == "GWidth" || e.PropertyName == "Y" || e.PropertyName == "Height" || e.PropertyName == "GY" || e.PropertyName == "GHeight")
                {
                    Rectangle r = NodesUnion();

                    // The offset moves the vertex box so its top-left lands on the new X and Y.
                    // For example, a box at (10, 5) with X set to 40 gives dx 30, and every vertex
                    // moves 30 right. Width and Height edits do not scale the path: when X and Y
                    // already match the box, dx and dy are 0, and BuildBounds resets the size to
                    // the vertices' extent.
                    int dx = X - r.X;
                    int dy = Y - r.Y;

                    // 平行移動
                    for (LinkedListNode<Point> node = _displayData._pathPoints.First; node != null; node = node.Next)
                    {
                        // Node values are replaced in place, so no list notice or Dirty flag is
                        // raised by the move itself.
                        Point p = node.Value;
                        node.Value = new Point(p.X + dx, p.Y + dy);
                    }

                    // 頂点から矩形を再計算する
                    BuildBounds();
                }
            }
            _inSizing = false;
        }
        #endregion

    }

    /// <summary>
    /// プロパティ表示＆設定情報へのインターフェース
    /// </summary>
    public class RGPShapePathProperty : RGPPartsProperty
    {
        public RGPShapePathProperty(RGPBase owner)
            : base(owner)
        {
        }

        #region ◇独自プロパティ宣言
        /// <summary>
        /// 線色
        /// </summary>
        public Color LineColor
        {
            // Each forwarder casts _owner, which must be an RGPShapePath or the access throws
            // InvalidCastException.
            get { return ((RGPShapePath)_owner).LineColor; }
            set { ((RGPShapePath)_owner).LineColor = value; }
        }
        /// <summary>
        /// 線種
        /// </summary>
        public int LineSize
        {
            get { return ((RGPShapePath)_owner).LineSize; }
            set { ((RGPShapePath)_owner).LineSize = value; }
        }
        /// <summary>
        /// 塗り色
        /// </summary>
        public Color FillColor
        {
            get { return ((RGPShapePath)_owner).FillColor; }
            set { ((RGPShapePath)_owner).FillColor = value; }
        }
        /// <summary>
        /// 閉じる
        /// </summary>
        public bool IsClose
        {
            get { return ((RGPShapePath)_owner).IsClose; }
            set { ((RGPShapePath)_owner).IsClose = value; }
        }
        /// <summary>
        /// パスを構成する点
        /// </summary>
        public LinkedList<Point> PathPoints
        {
            // Hands out the owner's live list, so the same rule holds as for
            // RGPShapePath.PathPoints: edits made on it skip BuildBounds and notices.
            get { return ((RGPShapePath)_owner).PathPoints; }
            set { ((RGPShapePath)_owner).PathPoints = value; }
        }
        #endregion
    }
}
