/*
 * Defines the abstract base for screen parts. Position and size live in range-checked fields, and
 * appearance lives in a DisplayData object whose fields the color, font and text properties read
 * and write by reference. Subclasses supply device addresses and a view refresh. Color and font
 * properties are XmlIgnore and are mirrored by integer or string x-prefixed properties that XML
 * serialization can store. Move and resize work through G-prefixed coordinates, which equal the
 * plain ones because FRatio returns 1, and they cascade to child parts. RGPPartsProperty forwards
 * Name, Size and Location to the owning part, and Check warns when a part reaches past its screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Linq;
using System.Drawing.Drawing2D;
using RGPBase = belnofen.rgp30.RGPObject.RGPBase;
using RGPRes = belnofen.rgp30.RGPObject.Properties.Resources;

namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    ///  パーツオブジェクトの基底クラス
    ///  座標情報及び表示情報を保持している
    /// </summary>
    [Serializable]
    public abstract class RGPParts : RGPBase, IDisposable
    {
        /// <summary>
        /// X and Y accept -3840 to 3840 inclusive, and Width and Height accept 0 to twice this
        /// value (7680); anything outside keeps the current value.
        /// </summary>
        public const int LIMIT_PT = 3840;// 1920 * 2 = 3840

        #region フィールド
        /// <summary>パーツ名</summary>
        protected string _name = "";
        /// <summary>パーツ幅</summary>
        protected int _width = 60;
        /// <summary>パーツ高さ</summary>
        protected int _height = 60;
        /// <summary>
        /// Read and written through Visible only.
        /// </summary>
        protected bool _visible = true;

        /// <summary>
        /// Shared target of the appearance properties, which hand its fields by ref to SetProperty;
        /// it must exist before any of those setters runs.
        /// </summary>
        protected DisplayData _displayData;

        /// <summary>パーツ位置 X</summary>
        protected int _x;
        /// <summary>パーツ位置 Y</summary>
        protected int _y;
        /// <summary>選択状態フラグ</summary>
        protected bool _selected = false;

        /// <summary>
        /// Arbitrary object attached to the part; XmlIgnore on TagObject keeps it out of XML.
        /// </summary>
        protected object _tagObject = null;

        /// <summary>
        /// Backing field for Value, whose setter writes it directly and then refreshes the view.
        /// </summary>
        protected int _value = 0;

        protected GroupState _groupState = GroupState.NONE;
        #endregion

        #region パフォーマンス関連プロパティ
        /// <summary>
        /// Defaults to -1 unless a subclass overrides it; nothing in this class reads it.
        /// </summary>
        [XmlIgnore]
        public virtual int MaxDeployments { get; } = -1;

        /// <summary>
        /// Defaults to an empty string unless a subclass overrides it.
        /// </summary>
        [XmlIgnore]
        public virtual string MaxDepMsg { get; } = "";

        #endregion

        #region Constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RGPParts()
        {
            // _prop is declared in the base class and receives the property facade bound to this
            // part.
            _prop = new RGPPartsProperty( this );
            // Size reads the field initializers here, so DisplayData always starts with 60 x 60.
            _displayData = new DisplayData( Size );
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parent">親オブジェクト</param>
        /// <param name="name">パーツ名</param>
        public RGPParts( RGPBase parent, string name ) : base( parent )
        {
            // Assigned straight to the field, so the Name setter's string checks and RTrim do not
            // run on this name.
            _name = name;
            _prop = new RGPPartsProperty( this );
            _displayData = new DisplayData( Size );
        }

        /// <summary>
        /// Copies placement, appearance and identifiers from tmp under a new parent and name.
        /// </summary>
        public RGPParts( RGPBase parent, string name, RGPParts tmp ) : base( parent )
        {
            // Must come before the appearance copies below, because BorderColor, Font, Text and
            // the rest write into _displayData's fields and would hit a null reference without it;
            // its size is the 60 x 60 default, not tmp's.
            _displayData = new DisplayData( Size );
            // Goes through the Name setter, so validation runs on tmp's name, but the _name
            // assignment further down replaces the result with the name argument.
            Name = tmp.Name;
            X = tmp.X;
            Y = tmp.Y;
            // Width and Height pass through their range checks, so a copied value outside 0..7680
            // keeps the default 60.
            Width = tmp.Width;
            Height = tmp.Height;
            this.BorderColor = tmp.BorderColor;
            this.BackColor = tmp.BackColor;
            this.BorderSize = tmp.BorderSize;
            this.ForeColor = tmp.ForeColor;
            this.Font = tmp.Font;
            this.Text = tmp.Text;
            this.TextAlign = tmp.TextAlign;
            this.TextVerticalAlign = tmp.TextVerticalAlign;
            // The copy carries tmp's RID and UID, so both parts report the same identifiers.
            RID = tmp.RID;
            UID = tmp.UID;
            _name = name;
            _prop = new RGPPartsProperty( this );
        }
        #endregion

        #region プロパティ
        [XmlIgnore]
        public virtual DisplayData DisplayData => _displayData;

        /// <summary>パーツ名</summary>
        public string Name
        {
            get { return _name; }
            set
            {
                // Validation is skipped entirely while RGPWorkspace.InhibitCheck is true.
                if(RGPWorkspace.InhibitCheck == false)
                {
                    value = AdjustString( value );
                    // A rejected string shows an error box and falls back to the current name, so
                    // SetProperty receives an unchanged value.
                    if( RGPTools.IsGeneralStr( value ) == false )
                    {
                        DProperty.ShowErrorBox( null, RGPRes.ERR_NOTSUPPORT_STR );
                        value = _name;
                    }
                }
                // Runs whether or not validation ran, so every stored name has passed through
                // RTrim with 16.
                RGPTools.RTrim( 16, ref value );
                SetProperty( ref _name, value, "Name" );
            }
        }

        /// <summary>パーツ位置 X</summary>
        public virtual int X
        {
            get { return _x; }
            set
            {
                // Out-of-range input is not clamped; for example 4000 becomes the current _x, so
                // the position stays put, while 3840 itself is accepted.
                if( value < -LIMIT_PT || value > RGPParts.LIMIT_PT )
                {
                    value = _x;
                }
                SetProperty( ref _x, value, "X" );
            }
        }

        /// <summary>パーツ位置 Y</summary>
        public virtual int Y
        {
            get { return _y; }
            set
            {
                if( value < -LIMIT_PT || value > RGPParts.LIMIT_PT )
                {
                    value = _y;
                }
                SetProperty( ref _y, value, "Y" );
            }
        }

        /// <summary>パーツ幅</summary>
        public virtual int Width
        {
            get { return _width; }
            set
            {
                // Zero width is allowed; a negative width or one above 7680 leaves the width
                // unchanged.
                if( value < 0 || value > (RGPParts.LIMIT_PT * 2) )
                {
                    value = _width;
                }
                SetProperty( ref _width, value, "Width" );
            }
        }

        /// <summary>パーツ高さ</summary>
        public virtual int Height
        {
            get { return _height; }
            set
            {
                if( value < 0 || value > (RGPParts.LIMIT_PT * 2) )
                {
                    value = _height;
                }
                SetProperty( ref _height, value, "Height" );
            }
        }

        /// <summary>パーツ位置</summary>
        [XmlIgnore]
        public virtual Point Location
        {
            get { return new Point( _x, _y ); }
            set
            {
                // Each axis is checked on its own, so one coordinate may be rejected while the
                // other is applied.
                this.X = value.X;
                this.Y = value.Y;
            }
        }

        /// <summary>パーツサイズ</summary>
        [XmlIgnore]
        public virtual Size Size
        {
            get { return new Size( _width, _height ); }
            set
            {
                // Same per-component behavior as Location: an invalid Width leaves the width
                // unchanged while a valid Height is still applied.
                this.Width = value.Width;
                this.Height = value.Height;
            }
        }

        /// <summary>パーツバウンド</summary>
        [XmlIgnore]
        public virtual Rectangle Bounds
        {
            // Built from the fields directly, so it reflects the stored values without any ratio.
            get { return new Rectangle( _x, _y, _width, _height ); }
            set
            {
                this.X = value.X;
                this.Y = value.Y;
                this.Width = value.Width;
                this.Height = value.Height;
            }
        }

        [XmlIgnore]
        public virtual Color BorderColor
        {
            get => _displayData._borderColor;
            // SetProperty gets a ref into DisplayData, so the value is stored inside the shared
            // display object rather than on the part.
            set => SetProperty( ref _displayData._borderColor, value, "BorderColor" );
        }

        /// <summary>
        /// ARGB integer view of BorderColor; because it is not XmlIgnore, this is the form XML
        /// serialization stores, and setting it goes through the BorderColor setter.
        /// </summary>
        public virtual int xBorderColor
        {
            get => BorderColor.ToArgb();
            set => BorderColor = Color.FromArgb( value );
        }

        [XmlIgnore]
        public virtual Color BackColor
        {
            get => _displayData._backColor;
            set => SetProperty( ref _displayData._backColor, value, "BackColor" );
        }

        /// <summary>
        /// Integer counterpart of BackColor for XML, routed through the BackColor setter.
        /// </summary>
        public virtual int xBackColor
        {
            get => (_displayData._backColor.ToArgb());
            set => BackColor = Color.FromArgb( value );
        }

        [XmlIgnore]
        public virtual Image Background
        {
            get => _displayData._backGround;
            // Stores a clone of the assigned image, so the caller keeps its own image and Dispose
            // releases only the clone; null stays null.
            set => SetProperty( ref _displayData._backGround, ( value?.Clone() as Image ), "Background" );
        }

        /// <summary>
        /// Stored in DisplayData like the colors and, not being XmlIgnore, serialized directly.
        /// </summary>
        public virtual int BorderSize
        {
            get => _displayData._borderSize;
            set => SetProperty( ref _displayData._borderSize, value, "BorderSize" );
        }

        public virtual Boolean Visible
        {
            get { return _visible; }
            set
            {
                SetProperty( ref _visible, value, "Visible" );
            }
        }

        /// <summary>選択状態</summary>
        public Boolean Selected
        {
            get { return _selected; }
            set
            {
                SetProperty( ref _selected, value, "Selected" );
            }
        }

        [XmlIgnore]
        public virtual Color ForeColor
        {
            get => _displayData._foreColor;
            set => SetProperty( ref _displayData._foreColor, value, "ForeColor" );
        }

        public virtual int xForeColor
        {
            get => _displayData._foreColor.ToArgb();
            // Unlike xBackColor and xBorderColor, this writes the field itself and passes the name
            // "xForeColor" to SetProperty instead of going through ForeColor.
            set => SetProperty( ref _displayData._foreColor, Color.FromArgb( value ), "xForeColor" );
        }

        [XmlIgnore]
        public virtual Font Font
        {
            get => _displayData._font;
            set => SetProperty( ref _displayData._font, value, "Font" );
        }

        /// <summary>
        /// String form of Font for XML, converted in both directions by RGPTools.
        /// </summary>
        public virtual string xFont
        {
            get => RGPTools.xFontToString( Font );
            set => Font = RGPTools.xFontFromString( value );
        }

        /// <summary>
        /// Text and both alignments live in DisplayData and are serialized directly since they
        /// carry no XmlIgnore.
        /// </summary>
        public virtual string Text
        {
            get => _displayData._text;
            set => SetProperty( ref _displayData._text, value, "Text" );
        }

        public virtual TextAlign TextAlign
        {
            get => _displayData._textAlign;
            set => SetProperty( ref _displayData._textAlign, value, "TextAlign" );
        }

        public virtual TextVAlign TextVerticalAlign
        {
            get => _displayData._textVAlign;
            set => SetProperty( ref _displayData._textVAlign, value, "TextVerticalAlign" );
        }

        [XmlIgnore]
        public virtual object TagObject
        {
            get => _tagObject;
            set => SetProperty( ref _tagObject, value, "TagObject" );
        }

        /// <summary>
        /// The setter bypasses SetProperty and calls UpdatePartsView on every assignment, even when
        /// the value is unchanged.
        /// </summary>
        [XmlIgnore]
        public virtual int Value
        {
            get => _value;
            set
            {
                _value = value;
                UpdatePartsView();
            }
        }

        /// <summary>
        /// Each concrete part implements its view refresh here; the Value setter calls it after
        /// storing the new value.
        /// </summary>
        public abstract void UpdatePartsView();

        /// <summary>
        /// Parts are deletable unless a subclass overrides this.
        /// </summary>
        [XmlIgnore]
        public virtual bool CanDelete => true;

        #endregion

        #region RGP5 固有機能
        /// <summary>パーツ位置 X</summary>
        [XmlIgnore]
        [Obsolete( "Not Support.", false )]
        public virtual int GX
        {
            // Because FRatio returns 1, GX equals X, but this setter writes _x without the ±3840
            // check that X applies; the int casts truncate toward zero.
            get { return (int)(_x * FRatio()); }
            set { SetProperty( ref _x, (int)((float)(value) / FRatio()), "GX" ); }
        }

        /// <summary>パーツ位置 Y</summary>
        [XmlIgnore]
        [Obsolete( "Not Support.", false )]
        public virtual int GY
        {
            get { return (int)(_y * FRatio()); }
            set { SetProperty( ref _y, (int)((float)(value) / FRatio()), "GY" ); }
        }

        /// <summary>パーツ幅</summary>
        [XmlIgnore]
        [Obsolete( "Not Support.", false )]
        public virtual int GWidth
        {
            get { return (int)(_width * FRatio()); }
            set { SetProperty( ref _width, (int)((float)(value) / FRatio()), "GWidth" ); }
        }

        /// <summary>パーツ高さ</summary>
        [XmlIgnore]
        [Obsolete( "Not Support.", false )]
        public virtual int GHeight
        {
            get { return (int)(_height * FRatio()); }
            set { SetProperty( ref _height, (int)((float)(value) / FRatio()), "GHeight" ); }
        }

        /// <summary>パーツ位置</summary>
        [XmlIgnore]
        [Obsolete( "Not Support.", false )]
        public virtual Point GLocation
        {
            // Built from GX and GY, so it matches Location while the ratio is 1.
            get { return new Point( GX, GY ); }
            set
            {
                GX = value.X;
                GY = value.Y;
            }
        }

        /// <summary>パーツサイズ</summary>
        [XmlIgnore]
        [Obsolete( "Not Support.", false )]
        public virtual Size GSize
        {
            get { return new Size( GWidth, GHeight ); }
            set
            {
                GWidth = value.Width;
                GHeight = value.Height;
            }
        }

        /// <summary>パーツバウンド</summary>
        [XmlIgnore]
        [Obsolete( "Not Support.", false )]
        public virtual Rectangle GBounds
        {
            // Setting this writes through GX, GY, GWidth and GHeight, so none of the
            // plain-property range checks run.
            get { return new Rectangle( GX, GY, GWidth, GHeight ); }
            set
            {
                GX = value.X;
                GY = value.Y;
                GWidth = value.Width;
                GHeight = value.Height;
            }
        }

        /// <summary>
        /// 機種依存機能
        /// </summary>
        [XmlIgnore] public virtual bool IsAddin { get; } = false;

        /// <summary>
        /// Empty default; subclasses may override it.
        /// </summary>
        public virtual void RemoveRGP6Prop() { }
        #endregion
        #region 抽象メソッド

        /// <summary>通信LogicAddress取得用メソッド</summary>
        public abstract DevAddress[] GetReadAddresses();
        /// <summary>
        /// Returns a single address, where the read and write queries return arrays.
        /// </summary>
        public abstract DevAddress GetInterlockAddresse();
        public abstract DevAddress[] GetWriteAddresses();

        #endregion

        #region static
        /// <summary>
        /// パーツ取得メソッド
        /// </summary>
        /// <param name="parent">親オブジェクト</param>
        /// <param name="name">パーツ名</param>
        /// <param name="location">パーツロケーション</param>
        /// <returns>生成したパーツインスタンス</returns>
        public static RGPParts DefaultParts( RGPBase parent, String name, Point location, int value, params object[] args )
        {
            // The base version shows a message box and returns null, so callers must reach a
            // subclass's own static DefaultParts to get a part.
            MessageBox.Show( "Please use override or new methods." );
            return null;
        }
        #endregion

        #region overrideメソッド

        /// <summary>グループに属しているかの群別</summary>
        [XmlIgnore]
        public GroupState GroupState { get => _groupState; set => _groupState = value; }

        /// <summary>
        /// Reports the RGPParts entry of RGPBaseTypeIDs unless a subclass overrides it.
        /// </summary>
        public override int ObjectType
        {
            get { return (int)RGPBaseTypeIDs.RGPParts; }
        }
        #endregion

        #region IMoveAble Members
        /// <summary>
        /// 移動メソッド
        /// </summary>
        /// <param name="newRect">新境界矩形</param>
        public virtual void GMove( Rectangle newRect )
        {
            // 移動量
            int mX = ( newRect.X - this.GLocation.X );
            // The offset is taken from the current G location before GBounds changes; for example,
            // moving from (10,20) to newRect at (15,18) gives (5,-2).
            int mY = ( newRect.Y - this.GLocation.Y );

            // 子供がいれば移動を行なう
            foreach( RGPParts child in Children.Values )
            {
                // Every child must be an RGPParts, because the foreach casts each value; children
                // are shifted by the offset only, keeping their size.
                child.GMoveD( new Point( mX, mY ) );
            }

            // Sets position and size together, so newRect may also resize this part while its
            // children are only moved.
            GBounds = newRect;
        }

        /// <summary>
        /// 移動メソッド
        /// </summary>
        /// <param name="offset">移動量</param>
        public virtual void GMoveD( Point offset )
        {
            // Relative shift that bypasses the X/Y range checks because it goes through GX and GY.
            GX = GX + offset.X;
            GY = GY + offset.Y;
        }
        #endregion

        #region IResizeAble Members
        /// <summary>
        /// リサイズメソッド
        /// </summary>
        /// <param name="newRect">新境界矩形</param>
        [Obsolete( "Not Support.", false )]
        public virtual void GResize( Rectangle newRect )
        {
            // 元矩形に対するリサイズ比率を算出する
            double rWidth = ( (double)newRect.Width / (double)GWidth );
            // Ratios of new to old size; if GWidth or GHeight is 0, the division yields infinity
            // or NaN and the children's integer results are not meaningful.
            double rHeight = ( (double)newRect.Height / (double)GHeight );

            foreach( RGPParts child in Children.Values )
            {
                // Each child is scaled about this part's old corner and then re-placed relative to
                // the new corner.
                child.GResizeD( rWidth, rHeight, this.GLocation, newRect.Location );
            }
            GBounds = newRect;
        }

        public virtual void GResizeD( double rW, double rH, Point ptOrg, Point newPoint )
        {
            // The child's distance from the old origin is scaled; for example, with the parent at
            // (100,100), rW 2 and a child at GX 110, moveX = 2 * -1 * (100 - 110) = 20.
            double moveX = ( rW * -1 * ( ptOrg.X - this.GX ) );
            double moveY = ( rH * -1 * ( ptOrg.Y - this.GY ) );
            // Continuing the example, with the new origin at X 100 the child lands at GX 120, and
            // a width of 30 becomes 60, truncated to int.
            this.GX = (int)( newPoint.X + moveX );
            this.GY = (int)( newPoint.Y + moveY );
            this.GWidth = (int)( rW * this.GWidth );
            this.GHeight = (int)( rH * this.GHeight );
        }
        #endregion

        #region オブジェクトのチェック
        /// <summary>
        /// パーツが画面の範囲外にはみ出していないかのチェック
        /// </summary>
        public override RGPCheckResult Check( RGPProject.CheckResult resultCallback )
        {
            // Result stays true on every path, so a part outside its screen produces only a
            // warning, never a failure.
            RGPCheckResult result = new RGPCheckResult { Result = true };

            // With no screen found for this UID, the bounds check is skipped and the default
            // result is returned.
            RGPScreen screen = RGPWorkspace.GetScreenFromObjectID( UID );

            if( screen != null )
            {
                // The screen rectangle starts at the origin with the screen's SizeOrigin;
                // intersecting it with Bounds leaves Bounds unchanged only when the part lies
                // fully inside.
                Rectangle ownerRect = new Rectangle( new Point( 0, 0 ), screen.SizeOrigin );
                ownerRect.Intersect( Bounds );
                // For example, on an 800 x 480 screen a part at (780,10) sized 40 x 20 intersects
                // to width 20, which differs from Bounds and triggers the warning.
                if( false == ownerRect.Equals( Bounds ) )
                {
                    result.Result = true;
                    result.Reason = ReasonEnum.Warnning;
                    result.IsWarning = true;

                    // The callback is optional; without one, the warning appears only in the
                    // returned result.
                    resultCallback?.Invoke( result.Reason, UID,
                        new Exception( RGPRes.ERR_OUTOFSCRN ) );
                }
            }
            return result;
        }
        #endregion

        #region public
        /// <summary>
        /// Looks up the screen through the same workspace call that Check uses, keyed on the base
        /// class's _uid.
        /// </summary>
        public RGPScreen GetOwnerScreen() => RGPWorkspace.GetScreenFromObjectID( _uid );
        #endregion

        #region プライベート
        private float FRatio()
        {
            // Fixed at 1, which makes every G-prefixed value equal its plain counterpart.
            return 1f;
        }
        #endregion

        #region overrideメソッド
        public override string ToString()
        {
            // The type label comes from the resource entry "PTYPE_" plus the runtime class name;
            // when no entry exists, GetString returns null and the output ends in empty
            // parentheses.
            return string.Format( "{0} ({1})", Name,
                                   RGPRes.ResourceManager.GetString( "PTYPE_" + this.GetType().Name ) );
        }

        #endregion
        #region Implement Dispose
        public override void Dispose()
        {
            // Releases the background image held in DisplayData, which is the clone made by the
            // Background setter or by DisplayData's Set methods, before base cleanup.
            if( _displayData.BackGround != null )
            {
                _displayData.BackGround.Dispose();
            }

            base.Dispose();
        }

        #endregion
    }

    /// <summary>
    /// パーツ共通のプロパティ
    /// </summary>
    [TypeConverter( typeof( PropertyDisplayConverter ) )]
    public class RGPPartsProperty : RGPPropertyBase
    {
        /// <summary>
        /// Facade whose properties forward to the owning part, so the part's own validation and
        /// range checks apply; the owner must be an RGPParts or the casts throw.
        /// </summary>
        public RGPPartsProperty( RGPBase owner ) : base( owner ) { }

        [RGPCategory( "Common" )]
        [FromResource( "PROP_NAME", "DESC_NAME" )]
        public String Name
        {
            get { return ((RGPParts)_owner).Name; }
            set { ((RGPParts)_owner).Name = value; }
        }

        [RGPCategory( "Layout" )]
        [FromResource( "PROP_SIZE", "DESC_SIZE" )]
        public virtual Size Size
        {
            // Size writes reach the part's Width and Height setters, so an out-of-range component
            // is ignored there.
            get { return ((RGPParts)_owner).Size; }
            set { ((RGPParts)_owner).Size = value; }
        }

        [RGPCategory( "Layout" )]
        [FromResource( "PROP_LOCATION", "DESC_LOCATION" )]
        public virtual Point Location
        {
            get { return ((RGPParts)_owner).Location; }
            set { ((RGPParts)_owner).Location = value; }
        }

    }

    /// <summary>
    /// Plain holder of drawing attributes; its properties assign without notification, and RGPParts
    /// binds to its fields by ref.
    /// </summary>
    public class DisplayData
    {
        //-----------------------
        // fields
        //-----------------------
        internal Type _type = null;

        /// <summary>
        /// Public, unlike most of its sibling fields, so it can also be reached from outside the
        /// assembly.
        /// </summary>
        public Color _backColor = Color.Transparent;
        internal Color _borderColor = Color.Transparent;
        internal Int32 _borderSize = 0;

        internal Color _fillColor = Color.Transparent;

        /// <summary>
        /// Set by the Background setter and by SetDisp and SetDataDisp, always with a cloned image
        /// or null.
        /// </summary>
        internal Image _backGround = null;

        internal String _text = "";
        /// <summary>
        /// Replaced with RGPTools.DefaultFont in the constructor, so a new instance never holds
        /// null here.
        /// </summary>
        internal Font _font = null;
        internal TextAlign _textAlign = TextAlign.Center;
        internal TextVAlign _textVAlign = TextVAlign.Middle;
        public Color _foreColor = Color.Black;

        internal Int32 _lineSize = 0;
        internal Color _lineColor = Color.Black;

        //頂点リスト
        //Parts_Polygonなどで使われる
        internal Point _beginPoint;
        /// <summary>
        /// Point fields with no initializer, so they default to (0,0) until assigned.
        /// </summary>
        internal Point _endPoint;

        //開始点と終点が同じならtrue
        internal bool _isClose = false;

        /// <summary>
        /// Starts as an empty list; the PathPoints setter can replace it with any list, including
        /// null.
        /// </summary>
        internal LinkedList<Point> _pathPoints = new LinkedList<Point>();

        internal Point _centerPoint;
        /// <summary>
        /// Both default to 0; only R is documented, as the radius.
        /// </summary>
        internal Int32 _r = 0;
        internal Int32 _r1 = 0;

        /// <summary>
        /// Captured once at construction and used as the render size for images in SetDisp and
        /// SetDataDisp; nothing shown updates it when the part is later resized.
        /// </summary>
        private Size _size;

        public DisplayData( Size size )
        {
            _font = RGPTools.DefaultFont();
            _size = size;
        }

        //-----------------------
        // properties
        //-----------------------

        /// <summary>背景色</summary>
        public Color BackColor
        {
            get => _backColor;
            set => _backColor = value;
        }
        /// <summary>ボーダー色</summary>
        public Color BorderColor
        {
            get => _borderColor;
            set => _borderColor = value;
        }

        /// <summary>ボーダサイズ</summary>
        public Int32 BorderSize
        {
            get => _borderSize;
            set => _borderSize = value;
        }

        /// <summary>背景イメージ</summary>
        public virtual Image BackGround
        {
            get => _backGround;
            set => _backGround = value;
        }

        /// <summary>テキスト</summary>
        public String Text
        {
            get => _text;
            set => _text = value;
        }

        /// <summary>テキスト水平サライメント</summary>
        public TextAlign TextAlign
        {
            get => _textAlign;
            set => _textAlign = value;
        }

        /// <summary>テキスト垂直アライメント</summary>
        public TextVAlign TextVAlign
        {
            get => _textVAlign;
            set => _textVAlign = value;
        }

        /// <summary>テキスト色</summary>
        public Color ForeColor
        {
            get => _foreColor;
            set => _foreColor = value;
        }
        /// <summary>テキストフォント</summary>
        public Font Font
        {
            get => _font;
            set => _font = value;
        }
        /// <summary>ライン色</summary>
        public Color LineColor
        {
            get => _lineColor;
            set => _lineColor = value;
        }
        /// <summary>ラインサイズ</summary>
        public Int32 LineSize
        {
            get => _lineSize;
            set => _lineSize = value;
        }
        /// <summary>
        /// 塗りつぶし色
        /// </summary>
        public Color FillColor
        {
            get => _fillColor;
            set => _fillColor = value;
        }

        public Point BeginPoint
        {
            get => _beginPoint;
            set => _beginPoint = value;
        }

        public Point EndPoint
        {
            get => _endPoint;
            set => _endPoint = value;
        }

        /// <summary>中心の点</summary>
        public Point CenterPoint
        {
            get => _centerPoint;
            set => _centerPoint = value;
        }

        /// <summary>半径</summary>
        public Int32 R
        {
            get => _r;
            set => _r = value;
        }

        public Int32 R1
        {
            get => _r1;
            set => _r1 = value;
        }

        public LinkedList<Point> PathPoints
        {
            get => _pathPoints;
            set => _pathPoints = value;
        }

        public Boolean IsClose
        {
            get => _isClose;
            set => _isClose = value;
        }

        /// <summary>
        /// Copies the five attributes common to every source type; the Font reference is shared
        /// with val, not copied.
        /// </summary>
        internal void SetFigure( Figure val )
        {
            _backColor = val.BackColor;
            _borderColor = val.BorderColor;
            _borderSize = val.BorderSize;
            _foreColor = val.ForeColor;
            _font = val.Font;
        }

        /// <summary>
        /// Runs SetFigure first, then text, alignment and an image rendered at the stored size and
        /// cloned; a null image from GetImage leaves the background null.
        /// </summary>
        internal void SetDisp( Disp val )
        {
            SetFigure( val );
            _text = val.Text;
            _textAlign = val.TextAlign;
            _backGround = (val.Image.GetImage( _size )?.Clone()) as Image;
        }

        /// <summary>
        /// Uses the source's DataAlign as the text alignment and leaves the existing text
        /// untouched.
        /// </summary>
        internal void SetDataDisp( DataDisp val )
        {
            SetFigure( val );
            _textAlign = val.DataAlign;
            _backGround = (val.Image.GetImage( _size )?.Clone()) as Image;
        }

        /// <summary>
        /// Updates text and alignment but leaves the background image as it was.
        /// </summary>
        internal void SetStringDisp( StringDisp val )
        {
            SetFigure( val );
            _textAlign = val.TextAlign;
            _text = val.Text;
        }
    }
}
