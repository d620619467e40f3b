/*
 * Defines a two-point open line shape built on RGPShapePath, plus its property-grid wrapper. The
 * part holds its geometry as a linked list of path points in DisplayData, with bounds built from
 * those points. The constructors attach the path change handler from the base class. The wrapper
 * exposes line color and width, and locks location and size in the grid.
 */
using System.Xml.Serialization;
using System;
using System.Drawing;
using System.ComponentModel;
using belnofen.rgp30.RGPData;
using System.Collections.Generic;

namespace belnofen.rgp30.RGPObject
{
    [Serializable]
    public class RGPShapeLine : RGPShapePath
    {

        #region デフォルト
        public static RGPShapeLine DefaultParts(RGPBase parent, string name, Point pt0, Point pt1, params object[] args)
        {
            RGPShapeLine parts = new RGPShapeLine(parent, name);
            // The order matters: the list is emptied, the two endpoints are added, and only then
            // are the bounds built from them. parent must be an RGPScreen for the naming cast.
            parts.Clear();
            parts.AddFirst(pt0);
            parts.AddLast(pt1);
            parts.BuildBounds();
            parts.Name = ((RGPScreen)parent).GetDefaultName("SP");
            return parts;
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 逆シリアライズ用。rootとの振る舞いを合わせる
        /// </summary>

        public RGPShapeLine()
        {
            _prop = new RGPShapeLineProperty(this);
        }
        /// <summary>
        /// 新規用
        /// </summary>
        public RGPShapeLine(RGPBase parent, string name) : base(parent, name)
        {
            DisplayData._backColor = RGPTools.ConvColor(Color.Transparent);
            DisplayData._borderSize = 0;
            DisplayData._backColor = RGPTools.ConvColor(Color.Transparent);
            DisplayData._isClose = false;
            DisplayData._lineColor = RGPTools.ConvColor(Color.White);
            DisplayData._lineSize = 1;

            _prop = new RGPShapeLineProperty(this);
            PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(RGPShapePath_PropertyChanged);
        }
        /// <summary>
        /// コピー用
        /// </summary>
        public RGPShapeLine(RGPBase parent, string name, RGPShapeLine tmp) : base(parent, name, tmp)
        {
            DisplayData._backColor = RGPTools.ConvColor(Color.Transparent);
            DisplayData._borderSize = 0;
            DisplayData._backColor = RGPTools.ConvColor(Color.Transparent);
            DisplayData._isClose = false;
            UID=tmp.UID;
            LineColor=tmp.LineColor;
            LineSize=tmp.LineSize;
            // Rebuilds the point list in tmp's order. The first point starts the list, and each
            // later one is appended after the current last node.
            DisplayData._pathPoints.Clear();
            foreach (Point pt in tmp.PathPoints)
            {
                if (DisplayData._pathPoints.Count == 0)
                    DisplayData._pathPoints.AddFirst(pt);
                else
                    DisplayData._pathPoints.AddAfter(DisplayData._pathPoints.Last, pt);
            }
            _prop = new RGPShapeLineProperty(this);
            PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(RGPShapePath_PropertyChanged);
        }
        #endregion

        #region 派生クラスのオーバーライド
        /// <summary>
        /// インターロックアドレスを取得
        /// </summary>
        /// <returns>インターロックアドレスの配列(コード実行部品用)</returns>
        public override DevAddress GetInterlockAddresse()
        {
            return null;
        }
        /// <summary>
        /// 読込みアドレスを取得
        /// </summary>
        /// <returns>モライタアドレスの配列(コード実行部品用)</returns>
        public override DevAddress[] GetReadAddresses()
        {
            return new DevAddress[] { };
        }
        /// <summary>
        /// 書込みアドレスを取得
        /// </summary>
        /// <returns>書込みアドレスの配列(コード実行部品用)</returns>
        public override DevAddress[] GetWriteAddresses()
        {
            return new DevAddress[] { };
        }
        /// <summary>
        /// データ更新
        /// </summary>
        public override void UpdatePartsView()
        {
        }
        #endregion

    }

    /// <summary>
    /// 折れ線プロパティ
    /// </summary>
    [TypeConverter(typeof(PropertyDisplayConverter))]
    public class RGPShapeLineProperty : RGPPartsProperty
    {
        public RGPShapeLineProperty(RGPBase owner) : base(owner)
        {
        }
        /// <summary>
        /// The location and size are shown but cannot be edited in the grid, since a line's bounds
        /// are built from its path points.
        /// </summary>
        [ReadOnly(true)]
        public override Point Location
        {
            get { return base.Location; }
            set { base.Location = value; }
        }
        [ReadOnly(true)]
        public override Size Size
        {
            get { return base.Size; }
            set { base.Size = value; }
        }
        [FromResource("PROP_LINECOLOR", "DESC_LINECOLOR", 0, 0)]
        public Color LineColor
        {
            get { return ((RGPShapeLine)_owner).LineColor; }
            set { ((RGPShapeLine)_owner).LineColor = value; }
        }

        [FromResource("PROP_LINESIZE", "DESC_LINESIZE", 0, 0)]
        public int LineSize
        {
            get { return ((RGPShapeLine)_owner).LineSize; }
            set { ((RGPShapeLine)_owner).LineSize = value; }
        }

        /// <summary>
        /// Hidden from the grid but still readable and writable from code. It hands over the part's
        /// own LinkedList.
        /// </summary>
        [Browsable(false)]
        public LinkedList<Point> PathPoints
        {
            get { return ((RGPShapeLine)_owner).PathPoints; }
            set { ((RGPShapeLine)_owner).PathPoints = value; }
        }
    }
}
