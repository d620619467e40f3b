/*
 * Display-format settings for parts, edited in the property grid. Figure holds colors, font,
 * border and size; Disp, GaugeDisp, DataDisp and StringDisp extend it with text, alignment and
 * images, and LampState pairs a monitored device address with a list of Disp formats. Setters
 * route through SetProperty from PropNotifyer, and several clamp or validate input first. Colors
 * and the font are XmlIgnore and travel through x-prefixed mirror properties as ARGB integers and
 * a string. Copy clones through a serialize-deserialize round trip in RGPWorkspace, and SetValue
 * copies another figure's fields into this one.
 */
using System;
using System.Linq;

using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;

namespace belnofen.rgp30.RGPObject
{
	//--------------------
	//
	//--------------------
	[Serializable]
	[TypeConverter(typeof(PropertyDisplayConverter))]
	public class Figure : PropNotifyer
	{
		//---------------------------------
		//
		//---------------------------------
		int			_borderSize	=		0;
		/// <summary>
		/// _size stays Size.Empty unless the RGPParts constructor, SetValue or the Size setter
		/// fills it.
		/// </summary>
		Size		_size;

		//---------------------------------
		//
		//---------------------------------
		Color		_foreColor =		RGPTools.ConvColor(Color.Black);
		Font		_font =				RGPTools.DefaultFont();
		/// <summary>
		/// Like the other color defaults, transparent passes through RGPTools.ConvColor rather than
		/// being stored as the raw Color.
		/// </summary>
		Color		_backColor =		RGPTools.ConvColor(Color.Transparent);
		Color		_borderColor =		RGPTools.ConvColor(Color.Black);

		//---------------------------------
		//
		//---------------------------------
		public Figure()
		{}
		//---------------------------------
		//
		//---------------------------------
		public Figure(RGPParts p)
			: base(p)
		{
			// With a null RGPParts the size stays empty.
			if (p != null) {
				_size = p.Size;
			}
		}
		//---------------------------------
		//
		//---------------------------------
		public virtual void SetValue(Figure fig)
		{
			this._foreColor		 = fig._foreColor;
			// The font is cloned so that the two figures never share one Font object, which is
			// disposable; colors and sizes are value types and copy directly.
			this._font			 = (Font)fig._font.Clone();
			this._backColor		 = fig._backColor;
			this._borderSize	 = fig._borderSize;
			this._borderColor	 = fig._borderColor;
			this._size			 = fig._size;
		}

		//=====================
		//==
		//=====================
		#region PUBLIC
		//---------------------------------
		//
		//---------------------------------
		[Browsable(false)]
		public Size Size {
			get { return _size; }
			set { _size = value; }
		}
		//---------------------------------
		//
		//---------------------------------
		[XmlIgnore]
		[FromResource("PROP_FORECOLOR", "DESC_FORECOLOR", 0, 0)]
		public Color ForeColor
		{
			// [XmlIgnore] keeps the Color out of XML; xForeColor carries it instead.
			set { this.SetProperty(ref _foreColor, value); }
			get { return _foreColor; }
		}
		//---------------------------------
		//
		//---------------------------------
		[Browsable(false)]
		public int xForeColor
		{
			// ARGB packs alpha, red, green and blue into one int: opaque red becomes 0xFFFF0000,
			// which is -65536 as an int, and FromArgb restores it.
			get { return ForeColor.ToArgb(); }
			set { ForeColor = Color.FromArgb(value); }
		}
		//---------------------------------
		//
		//---------------------------------
		[XmlIgnore]
		[FromResource("PROP_FONT", "DESC_FONT", 0, 0)]
		[TypeConverter(typeof(FontConverterX))]
		public Font Font
		{
			set {
				// Sizes above 240 are replaced by a size-240 font of the same family, style and
				// unit, so 300 becomes 240; a null value throws here.
				if (value.Size > 240) {
					value = new Font(value.FontFamily,
										240,
										value.Style,
										value.Unit);
				}
				this.SetProperty(ref _font, value);
			}
			get { return _font; }
		}
		//---------------------------------
		//
		//---------------------------------
		[Browsable(false)]
		public string xFont
		{
			// The font travels as a string through RGPTools.xFontFromString and xFontToString, and
			// the setter still goes through the 240 clamp.
			set { Font = RGPTools.xFontFromString(value); }
			get { return RGPTools.xFontToString(Font); }
		}
		//---------------------------------
		//
		//---------------------------------
		[XmlIgnore]
		[FromResource("PROP_BACKCOLOR", "DESC_BACKCOLOR", 0, 0)]
		public Color BackColor
		{
			set { this.SetProperty(ref _backColor, value); }
			get { return _backColor; }
		}
		//---------------------------------
		//
		//---------------------------------
		[Browsable(false)]
		public int xBackColor
		{
			get { return BackColor.ToArgb(); }
			set { BackColor = Color.FromArgb(value); }
		}
		//---------------------------------
		//
		//---------------------------------
		[FromResource("PROP_BORDERSIZE", "DESC_BORDERSIZE", 0, 0)]
		public int BorderSize
		{
			set {
				// Clamped to 0..10: -3 stores 0, 25 stores 10, and 4 stays 4.
				if (value < 0) {
					value = 0;
				}
				if (value > 10) {
					value = 10;
				}
				this.SetProperty(ref _borderSize, value);
			}
			get { return _borderSize; }
		}
		//---------------------------------
		//
		//---------------------------------
		[XmlIgnore]
		[FromResource("PROP_BORDERCOLOR", "DESC_BORDERCOLOR", 0, 0)]
		public Color BorderColor
		{
			set { this.SetProperty(ref _borderColor, value); }
			get { return _borderColor; }
		}
		//---------------------------------
		//
		//---------------------------------
		[Browsable(false)]
		public int xBorderColor
		{
			get { return BorderColor.ToArgb(); }
			set { BorderColor = Color.FromArgb(value); }
		}
		#endregion

		//=====================
		//==
		//=====================

		//---------------------------------
		//
		//---------------------------------
		public virtual Figure Copy()
		{
			// Copies through a serialize-deserialize round trip, so only members that this
			// serialization writes reach the copy.
			return RGPWorkspace.Deserialize<Figure>(RGPWorkspace.Serialize<Figure>(this));
		}
	}
	//--------------------
	//
	//--------------------
	[Serializable]
	[TypeConverter(typeof(PropAttrDispConverter))]
	public class Disp : Figure, IDisposable
	{
		//---------------------------------
		//
		//---------------------------------
		RGPImage				_image;
		FigureAnimeEnum			_anime;

		//--------------------
		//
		//--------------------
		string					_text =			"";
		TextAlign				_textAlign =	TextAlign.Center;

		//---------------------------------
		//
		//---------------------------------
		public Disp() 
		{}
		//---------------------------------
		//
		//---------------------------------
		public Disp(RGPParts p) : base(p)
		{
			// Only this constructor creates the image up front; after the parameterless one, the
			// Image getter creates it.
			_image = new RGPImage(p);
		}
		//---------------------------------
		//
		//---------------------------------
		public override void SetValue(Figure fig)
		{
			// fig must be a Disp; any other Figure makes disp null and the next line throws.
			Disp disp = fig as Disp;

			this._text =		disp._text;
			this._textAlign =	disp._textAlign;
			// Reading disp.Image rather than its field creates an image on the source if it has
			// none, so Copy is never called on null.
			this._image =		(RGPImage)disp.Image.Copy();
			this._anime =		disp._anime;

			base.SetValue(fig);
		}

		//=====================
		//==
		//=====================
		#region PUBLIC
		//---------------------------------
		//
		//---------------------------------
		[FromResource("PROP_TEXT", "DESC_TEXT", 0, 0)]
		public string Text
		{
			set {
				// With RGPWorkspace.InhibitCheck set, the text skips adjustment and validation but
				// still goes through RTrim.
				if (RGPWorkspace.InhibitCheck == false) {
					value = RGPBase.AdjustString(value);
					if (! RGPTools.IsGeneralStr(value)) {
						DProperty.ShowErrorBox(null, Properties.Resources.ERR_NOTSUPPORT_STR);
						// A string that IsGeneralStr rejects is reported in an error box, and the
						// previous text is kept.
						value = this._text;
					}
				}

				// RGPTools.RTrim is given 80 here, against 255 in StringDisp.Text.
				RGPTools.RTrim(80, ref value);
				this.SetProperty(ref _text, value); 
			}
			get { return _text; } 
		}
		//---------------------------------
		//
		//---------------------------------
		[FromResource("PROP_TEXTALIGN", "DESC_TEXTALIGN", 0, 0)]
		public TextAlign TextAlign
		{
			set { this.SetProperty(ref _textAlign, value); }
			get { return _textAlign; }
		}
		//---------------------------------
		//
		//---------------------------------
		[FromResource("PROP_IMAGE", "DESC_IMAGE", 0, 0)]
		[Editor(typeof(UI.UIESelectImage), typeof(System.Drawing.Design.UITypeEditor))]
		public RGPImage Image
		{
			set { this.SetProperty(ref _image, value); }
			get {
				if (_image == null) {
					// Lazy creation covers objects built by the parameterless constructor and uses
					// the RGPParts held by the base.
					_image = new RGPImage(this._rgpParts);
				}
				return _image; 
			}
		}
		//---------------------------------
		//
		//---------------------------------
		[FromResource("PROP_ANIME", "DESC_ANIME", 0, 0)]
		[Hidden("Anime")]
		public FigureAnimeEnum Anime
		{
			set { this.SetProperty(ref _anime, value); }
			get { return _anime; }
		}
		#endregion
		
		//=====================
		//==
		//=====================
		public override string ToString()
		{
			return "(Display Format)";
		}
		//---------------------------------
		//
		//---------------------------------
		new public Disp Copy()
		{
			// new hides the virtual Figure.Copy instead of overriding it, so Copy called through a
			// Figure reference runs Figure.Copy and serializes the object as a Figure.
			return RGPWorkspace.Deserialize<Disp>(RGPWorkspace.Serialize<Disp>(this));
		}

		//---------------------------------
		//
		//---------------------------------
		public void Dispose()
		{
			// Only the image needs disposing; a null image, possible after the parameterless
			// constructor, is skipped.
			if (_image != null) {
				((IDisposable)_image).Dispose();
			}
		}
	}
	//--------------------
	//
	//--------------------
	[Serializable()]
	[TypeConverter(typeof(PropertyDisplayConverter))]
	public class GaugeDisp : Figure
	{
		//---------------------------------
		//
		//---------------------------------
		public GaugeDisp()
		{}
		//---------------------------------
		//
		//---------------------------------
		public GaugeDisp(RGPParts p)
			: base (p)
		{}
		//---------------------------------
		//
		//---------------------------------
		public override void SetValue(Figure fig)
		{
			// GaugeDisp adds no fields, so this copies exactly what Figure.SetValue copies.
			base.SetValue(fig);
		}

		//=====================
		//==
		//=====================
		public override string ToString()
		{
			return "(Display Format)";
		}
		//---------------------------------
		//
		//---------------------------------
		new public GaugeDisp Copy()
		{
			return RGPWorkspace.Deserialize<GaugeDisp>(RGPWorkspace.Serialize<GaugeDisp>(this));
		}
	}

	//--------------------
	//
	//--------------------
	[Serializable()]
	[TypeConverter(typeof(PropertyDisplayConverter))]
	public class DataDisp : Figure, IDisposable
	{
		//---------------------------------
		//
		//---------------------------------
		TextAlign		_dataAlign =		TextAlign.Center;
		RGPImage		_image;

		//---------------------------------
		//
		//---------------------------------
		public DataDisp()
		{}
		//---------------------------------
		//
		//---------------------------------
		public DataDisp(RGPParts p) : base(p)
		{
			// The parameterless constructor leaves _image null, and this Image getter does not
			// create one, so Image can return null.
			_image = new RGPImage(p);
		}

		//=====================
		//==
		//=====================
		#region PUBLIC
		//---------------------------------
		//
		//---------------------------------
		[FromResource("PROP_DATAALIGN", "DESC_DATAALIGN", 0, 0)]
		public TextAlign	DataAlign
		{
			set { this.SetProperty(ref _dataAlign, value); }
			get { return _dataAlign; }
		}
		//---------------------------------
		//
		//---------------------------------
		[Browsable(false)]
		[FromResource("PROP_IMAGE", "DESC_IMAGE", 0, 0)]
		[Editor(typeof(UI.UIESelectImage), typeof(System.Drawing.Design.UITypeEditor))]
		public RGPImage Image
		{
			// Browsable(false) hides the image from the grid; it can still be set in code and is
			// released by Dispose.
			set { this.SetProperty(ref _image, value); }
			get { return _image; }
		}

		#endregion

		//=====================
		//==
		//=====================
		//---------------------------------
		//
		//---------------------------------
		new public DataDisp Copy()
		{
			return RGPWorkspace.Deserialize<DataDisp>(RGPWorkspace.Serialize<DataDisp>(this));
		}

		//---------------------------------
		//
		//---------------------------------
		public void Dispose()
		{
			if (_image != null) {
				((IDisposable)_image).Dispose();
			}
		}
		//=====================
		//
		//=====================
		public override string ToString()
		{
			return "(Display Format)";
		}
	}
	//--------------------
	//
	//--------------------
	[Serializable()]
	[TypeConverter(typeof(PropAttrStringDispConverter))]
	public class StringDisp : Figure
	{
		//---------------------------------
		//
		//---------------------------------
		TextAlign		_textAlign;
		/// <summary>
		/// The _textAlign field above has no initializer, so it starts at the enum's default value,
		/// unlike Disp, which starts at Center.
		/// </summary>
		string			_text =				"";

		//---------------------------------
		//
		//---------------------------------
		public StringDisp()
		{}
		//---------------------------------
		//
		//---------------------------------
		public StringDisp(RGPParts p) : base (p)
		{}

		//=====================
		//==
		//=====================
		#region PUBLIC

		//---------------------------------
		//
		//---------------------------------
		[FromResource("PROP_TEXTALIGN", "DESC_TEXTALIGN", 0, 0)]
		public TextAlign TextAlign
		{
			set { this.SetProperty(ref _textAlign, value); }
			get { return _textAlign; }
		}
		//---------------------------------
		//
		//---------------------------------
		[FromResource("PROP_TEXT", "DESC_TEXT", 0 , 0)]
		[Hidden("Text")]
		public string Text
		{
			set {
				// Same checks as Disp.Text, but RTrim is given 255.
				if (RGPWorkspace.InhibitCheck == false) {
					value = RGPBase.AdjustString(value);
					if (! RGPTools.IsGeneralStr(value)) {
						DProperty.ShowErrorBox(null, Properties.Resources.ERR_NOTSUPPORT_STR);
						value = this._text;
					}
				}

				RGPTools.RTrim(255, ref value);
				this.SetProperty(ref _text, value); 
			}
			get { return _text; }
		}

		#endregion

		//=====================
		//
		//=====================
		//---------------------------------
		//
		//---------------------------------
		new public StringDisp Copy()
		{
			return RGPWorkspace.Deserialize<StringDisp>(RGPWorkspace.Serialize<StringDisp>(this));
		}

		//---------------------------------
		//
		//---------------------------------
		public override string ToString()
		{
			return "(Display Format)";
		}
	}

	//--------------------
	//
	//--------------------
	[Serializable]
	[TypeConverter(typeof(PropertyDisplayConverter))]
	public class LampState	 : PropNotifyer
	{
		//---------------------------------
		//
		//---------------------------------
		DevAddress		_monitorAddress;
		SupList<Disp>	_lampDisp;

		//---------------------------------
		//
		//---------------------------------
		public LampState()
		{
		}
		//---------------------------------
		//
		//---------------------------------
		public LampState(RGPParts p) : base(p)
		{
			// The parameterless constructor leaves the address and the list null, so the LampDisp
			// getter throws until a value is set.
			_monitorAddress = new DevAddress(p);
			_lampDisp = new SupList<Disp>(p);

			// Defaults are the IU8 access type and two Disp formats, all bound to p.
			_monitorAddress.AccessType = belnofen.rgp30.SlaveDriver.Common.AccessType.IU8;
			_lampDisp.Add(new Disp(p));
			_lampDisp.Add(new Disp(p));
		}

		#region PUBLIC
		//---------------------------------
		//
		//---------------------------------
		[FromResource("PROP_MONADDR", "DESC_MONADDR", 0, 0)]
		public DevAddress	MonitorAddress
		{
			set { this.SetProperty(ref _monitorAddress, value); } 
			get { return _monitorAddress;}
		}
		//---------------------------------
		//
		//---------------------------------
		[FromResource("PROP_PARTSFIGURE", "DESC_PARTSFIGURE", 0, 0)]
		public Disp[] LampDisp
		{
			// An incoming array is rewrapped as a SupList bound to this state's RGPParts, so any
			// item lacking an RGPParts receives it; a null array throws in ToList.
			set { this.SetProperty(ref _lampDisp, SupList<Disp>.ToList(value, _rgpParts)); }
			// Returns a new array on each call: reordering that array leaves the list unchanged,
			// but the Disp items themselves are shared.
			get { return _lampDisp.ToArray(); }
		}
		#endregion
	}
}
