using System;
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;

#if !LIB_RGP_DATA
using System.Drawing.Design;
#endif

namespace belnofen.rgp30.RGPObject
{
    [Serializable()]
    public class RGPShapeRect : RGPParts
    {

        public static RGPShapeRect DefaultParts(RGPBase parent, string name, Point location, int value, params object[] args)
        {
            return new RGPShapeRect(parent, name) { Location = location, Size = new Size(60, 60), BorderColor = RGPTools.ConvColor(Color.Transparent), BorderSize = 0, LineColor = RGPTools.ConvColor(Color.White), LineSize = 1, FillColor = RGPTools.ConvColor(Color.Transparent), Name = ((RGPScreen)parent).GetDefaultName("SP") };
        }
        #region ◇初期化
        public RGPShapeRect()
        {
            _prop = new RGPShapeRectProperty(this);
        }
        public RGPShapeRect(RGPBase parent, string name)
            : base(parent, name)
        {
            ///枠色：透明
            this.BorderColor = RGPTools.ConvColor(Color.Transparent);

            ///枠サイズ：0
            this.BorderSize = 0;

            ///背景色：透明
            this.BackColor = RGPTools.ConvColor(Color.Transparent);

            ///線色：黒
            this.LineColor = RGPTools.ConvColor(Color.Black);

            ///線種：S
            this.LineSize = 1;


            ///塗り色：透明
            this.FillColor = RGPTools.ConvColor(Color.Transparent);

            _prop = new RGPShapeRectProperty(this);
        }
        /// <summary>
        /// ひな形
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="name"></param>
        /// <param name="tmp"></param>
        public RGPShapeRect(RGPBase parent, string name, RGPShapeRect tmp)
            : base(parent, name, tmp)
        {
            ///枠色：透明
            this.BorderColor = RGPTools.ConvColor(Color.Transparent);

            ///枠サイズ：0
            this.BorderSize = 0;

            ///背景色：透明
            this.BackColor = RGPTools.ConvColor(Color.Transparent);

            // UIDのみは別処理
            this.UID = tmp.UID;
            this.LineColor = tmp.LineColor;
            this.LineSize = tmp.LineSize;
            this.FillColor = tmp.FillColor;

            _prop = new RGPShapeRectProperty(this);
        }
        #endregion
        #region ◇プロパティ

        /// <summary>
        /// 線色
        /// </summary>
        [XmlIgnore()]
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
        #endregion

        #region ◇メソッド
        /// <summary>
/// 連動監視アドレスの取得
/// </summary>
        public override DevAddress GetInterlockAddresse()
        {
            return null;
        }

        /// <summary>
        /// パーツ表示用の監視用アドレスを取得
        /// </summary>
        public override DevAddress[] GetReadAddresses()
        {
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

        #endregion


    }

    /// <summary>
    /// プロパティ表示＆設定情報へのインターフェース
    /// </summary>
    [TypeConverter(typeof(PropertyDisplayConverter))]

    public class RGPShapeRectProperty : RGPPartsProperty
    {
        public RGPShapeRectProperty(RGPBase owner)
            : base(owner)
        {
        }

        #region ◇独自プロパティ宣言
        /// <summary>
        /// 線色
        /// </summary>
  
        [FromResource("PROP_LINECOLOR", "DESC_LINECOLOR")]
        public Color LineColor
        {
            get { return ((RGPShapeRect)_owner).LineColor; }
            set { ((RGPShapeRect)_owner).LineColor = value; }
        }
        /// <summary>
        /// 線種
        /// </summary>
      [FromResource("PROP_LINESIZE", "DESC_LINESIZE")]
        public int LineSize
        {
            get { return ((RGPShapeRect)_owner).LineSize; }
            set { ((RGPShapeRect)_owner).LineSize = value; }
        }

        /// <summary>
        /// 塗り色
        /// </summary>
    [FromResource("PROP_FILLCOLOR", "DESC_FILLCOLOR")]
        public Color FillColor
        {
            get { return ((RGPShapeRect)_owner).FillColor; }
            set { ((RGPShapeRect)_owner).FillColor = value; }
        }


        #endregion
    }
}
