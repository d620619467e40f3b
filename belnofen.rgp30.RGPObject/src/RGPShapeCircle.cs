/*
 * Defines an ellipse shape part and its property-grid wrapper. The part keeps its bounding box (X,
 * Y, Width, Height) and its center and radii (CenterPoint, R, R1) consistent through a
 * PropertyChanged handler. Changing the box recomputes the center and radii, and changing the
 * center or radii recomputes the box. Colors are stored in DisplayData, with int ARGB twins for
 * XML since the Color properties are XmlIgnore. The wrapper class forwards grid edits to the part.
 * As a static shape the part reports no device addresses.
 */
using System.Xml.Serialization;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using belnofen.rgp30.RGPData;

namespace belnofen.rgp30.RGPObject
{
    [Serializable]
    public class RGPShapeCircle : RGPParts
    {
        #region デフォルト
        /// <summary>
        /// Creates a 60x60 ellipse at location, overriding the constructor's black line with white.
        /// The value and args parameters are not used here. Example: location (10,20) gives
        /// CenterPoint (40,50) and R = R1 = 30.
        /// </summary>
        public static RGPShapeCircle DefaultParts(RGPBase parent, string name, Point location, int value, params object[] args)
        {
            RGPShapeCircle parts = new RGPShapeCircle(parent, name);
            parts.Location = location;
            parts.Size = new Size(60, 60);
            parts.BorderColor = RGPTools.ConvColor(Color.Transparent);
            parts.BorderSize = 0;
            parts.LineColor = RGPTools.ConvColor(Color.White);
            parts.LineSize = 1;
            parts.FillColor = RGPTools.ConvColor(Color.Transparent);
            // The center is set by hand after Size, because the handler attached in the
            // constructor does not handle "Size", so R and R1 would not follow otherwise.
            parts.CenterPoint = new Point(parts.X+ parts.Width/2,parts.Y+parts.Height/2);
            parts.R = parts.Width / 2;
            parts.R1 = parts.Height / 2;
            // parent must be an RGPScreen or the cast throws. The name argument given to the
            // constructor is replaced by the screen's generated default.
            parts.Name = ((RGPScreen)parent).GetDefaultName("SP");
            return parts;
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 逆シリアライズ用
        /// </summary>
        public RGPShapeCircle()
        {
            // Only creates the grid wrapper. Colors and geometry come from the deserialized data.
            _prop = new RGPShapeCircleProperty(this);
        }
        /// <summary>
        /// 新規用
        /// </summary>
        public RGPShapeCircle(RGPBase parent, string name) : base(parent, name)
        {
            // Runs after the base constructor, so X, Y, Width and Height are already set when the
            // center and radii are derived from them below.
            BorderColor = RGPTools.ConvColor(Color.Transparent);
            BorderSize = 0;
            BackColor = RGPTools.ConvColor(Color.Transparent);
            LineColor = RGPTools.ConvColor(Color.Black);
            LineSize = 1;
            FillColor = RGPTools.ConvColor(Color.Transparent);
            CenterPoint = new Point(X + Width / 2, Y + Height / 2);
            R = Width / 2;
            R1 = Height / 2;
            _prop = new RGPShapeCircleProperty(this);
            // Attached last, so the setter calls above do not run the geometry sync while the
            // object is still being built.
            PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(RGPShapeCircle_PropertyChanged);
        }
        /// <summary>
        /// コピー用
        /// </summary>
        public RGPShapeCircle(RGPBase parent, string name, RGPShapeCircle tmp) : base(parent, name, tmp)
        {
            BorderColor = RGPTools.ConvColor(Color.Transparent);
            BorderSize = 0;
            BackColor = RGPTools.ConvColor(Color.Transparent);
            // Copies UID and the shape fields from tmp after the base copy, while border and back
            // colors are forced to transparent instead of being copied.
            UID=tmp.UID;
            LineColor=tmp.LineColor;
            LineSize=tmp.LineSize;
            FillColor=tmp.FillColor;
            CenterPoint=tmp.CenterPoint;
            R=tmp.R;
            R1=tmp.R1;
            _prop = new RGPShapeCircleProperty(this);
            PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(RGPShapeCircle_PropertyChanged);
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 線の色
        /// </summary>
        [XmlIgnore]
        public Color LineColor
        {
            get { return DisplayData._lineColor; }
            set { SetProperty(ref DisplayData._lineColor, value, "LineColor"); }
        }
        /// <summary>
        /// XML form of LineColor as a 32-bit ARGB int. It writes the same field but raises the
        /// change under the name "xLineColor", which the geometry handler ignores.
        /// </summary>
        public int xLineColor
        {
            get { return DisplayData._lineColor.ToArgb(); }
            set { SetProperty(ref DisplayData._lineColor, Color.FromArgb(value), "xLineColor"); }
        }
        /// <summary>
        /// 線の太さ
        /// </summary>
        public int LineSize
        {
            get { return DisplayData._lineSize; }
            set
            {
                // Clamps to 0..10. Example: 15 is stored as 10 and -3 as 0.
                if (value < 0) value = 0;
                if (value > 10) value = 10;
                SetProperty(ref DisplayData._lineSize, value, "LineSize");
            }
        }
        /// <summary>
        /// 塗りの色
        /// </summary>
        [XmlIgnore]
        public Color FillColor
        {
            get { return DisplayData._fillColor; }
            set { SetProperty(ref DisplayData._fillColor, value, "FillColor"); }
        }
        public int xFillColor
        {
            get { return DisplayData._fillColor.ToArgb(); }
            set { SetProperty(ref DisplayData._fillColor, Color.FromArgb(value), "xFillColor"); }
        }
        /// <summary>
        /// 中心座標
        /// </summary>
        public Point CenterPoint
        {
            get { return DisplayData._centerPoint; }
            set { SetProperty(ref DisplayData._centerPoint, value, "CenterPoint"); }
        }
        /// <summary>
        /// 半径
        /// </summary>
        public int R
        {
            get { return DisplayData._r; }
            set
            {
                // A negative radius becomes 0, so the width computed as R*2 is never negative. R1
                // below is clamped the same way.
                if (value < 0) value = 0;
                SetProperty(ref DisplayData._r, value, "R");
            }
        }
        /// <summary>
        /// 半径y
        /// </summary>
        public int R1
        {
            get { return DisplayData._r1; }
            set
            {
                if (value < 0) value = 0;
                SetProperty(ref DisplayData._r1, value, "R1");
            }
        }


        #endregion

        #region 派生クラスのオーバーライド
        /// <summary>
        /// インターロックアドレスを取得
        /// </summary>
        /// <returns>インターロックアドレスの配列(コード実行部品用)</returns>
        public override DevAddress GetInterlockAddresse()
        {
            // A static shape has no interlock. This returns null, while the read and write queries
            // below return empty arrays, so callers must handle both forms.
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
        /// <summary>
        /// Two-way sync between the bounding box and the ellipse parameters. Each branch writes the
        /// other side's backing fields directly, not through the setters.
        /// </summary>
        private void RGPShapeCircle_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (
                e.PropertyName == "X" || e.PropertyName == "Y" ||
                e.PropertyName == "Width" || e.PropertyName == "Height" ||
                e.PropertyName == "GX" || e.PropertyName == "GY" ||
                e.PropertyName == "GWidth" || e.PropertyName == "GHeight")
            {
                // Integer division drops odd pixels. Example: X=10, Width=61 gives center X 40 and
                // R 30, so a later R change rebuilds Width as 60.
                DisplayData._centerPoint = new Point(X + Width / 2, Y + Height / 2);
                DisplayData._r = Width / 2;
                DisplayData._r1 = Height / 2;
            }

            if (
                e.PropertyName == "CenterPoint" ||
                e.PropertyName == "R" || e.PropertyName == "R1" 
                )
            {
                // Example: CenterPoint (40,50), R=30, R1=20 gives _x=10, _y=30, _width=60,
                // _height=40.
                _x = CenterPoint.X - R;
                _y = CenterPoint.Y - R1;
                _width = R*2;
                _height = R1*2;
            }

        }

        #endregion

    }

    /// <summary>
    /// 楕円プロパティ
    /// </summary>
    [TypeConverter(typeof(PropertyDisplayConverter))]
    public class RGPShapeCircleProperty : RGPPartsProperty
    {
        /// <summary>
        /// Each property casts _owner to RGPShapeCircle, so the owner must be that type. Setters go
        /// through the part's own clamping and its change handler.
        /// </summary>
        public RGPShapeCircleProperty(RGPBase owner) : base(owner)
        {
        }

        [FromResource("PROP_LINECOLOR", "DESC_LINECOLOR", 0, 0)]
        public Color LineColor
        {
            get { return ((RGPShapeCircle)_owner).LineColor; }
            set { ((RGPShapeCircle)_owner).LineColor = value; }
        }

        [FromResource("PROP_LINESIZE", "DESC_LINESIZE", 0, 0)]
        public int LineSize
        {
            get { return ((RGPShapeCircle)_owner).LineSize; }
            set { ((RGPShapeCircle)_owner).LineSize = value; }
        }

        [FromResource("PROP_FILLCOLOR", "DESC_FILLCOLOR", 0, 0)]
        public Color FillColor
        {
            get { return ((RGPShapeCircle)_owner).FillColor; }
            set { ((RGPShapeCircle)_owner).FillColor = value; }
        }

        [FromResource("PROP_CNTRPOINT", "DESC_CNTRPOINT", 0, 0)]
        public Point CenterPoint
        {
            get { return ((RGPShapeCircle)_owner).CenterPoint; }
            set { ((RGPShapeCircle)_owner).CenterPoint = value; }
        }

        [FromResource("PROP_R", "DESC_R", 0, 0)]
        public int R
        {
            get { return ((RGPShapeCircle)_owner).R; }
            set { ((RGPShapeCircle)_owner).R = value; }
        }

        [FromResource("PROP_R1", "DESC_R1", 0, 0)]
        public int R1
        {
            get { return ((RGPShapeCircle)_owner).R1; }
            set { ((RGPShapeCircle)_owner).R1 = value; }
        }

    }
}
