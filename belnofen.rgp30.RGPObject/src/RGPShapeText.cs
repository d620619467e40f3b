/*
 * Defines a text part for a screen and the property-grid wrapper that edits it.
 * RGPShapeTextProperty forwards each property to the owning RGPShapeText. The owner's setters
 * store colors, border size, text, alignment and font in the shared _displayData through
 * SetProperty, applying limits such as a 0 to 10 border, a 240 font size cap and text validation.
 * The part reads and writes no device addresses and rebuilds nothing in UpdatePartsView.
 */
#define _COLORFILTER_TEST_
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

using System.Drawing.Imaging;
using System.Drawing.Text;

using belnofen.rgp30.RGPObject.UI;
using belnofen.rgp30.RGPObject.Properties;

namespace belnofen.rgp30.RGPObject
{
	/// <summary>
	/// シェーププロパティクラス
	/// </summary>
	[TypeConverter(typeof(PropAttrShapeTextConverter))]
	[DefaultProperty("Text")]
	public class RGPShapeTextProperty : RGPPartsProperty
	{
		public RGPShapeTextProperty(RGPBase owner)
			: base(owner)
		{
		}

		// 公開プロパティ

		/// <summary>
		/// 内容表示色
		/// </summary>
		[RGPCategory(RGPCategoryAttribute.Category.Display)]
		[FromResource("PROP_BACKCOLOR", "DESC_BACKCOLOR")]
		public Color BackColor
		{
			get { return ((RGPShapeText)_owner).BackColor; }
			set { ((RGPShapeText)_owner).BackColor = value; }
		}

		/// <summary>
		/// 枠色
		/// </summary>
		[RGPCategory(RGPCategoryAttribute.Category.Display)]
		[FromResource("PROP_BORDERCOLOR", "DESC_BORDERCOLOR")]
		public Color BorderColor
		{
			get { return ((RGPShapeText)_owner).BorderColor; }
			set { ((RGPShapeText)_owner).BorderColor = value; }
		}

		/// <summary>
		/// 枠サイズ
		/// </summary>
		[RGPCategory(RGPCategoryAttribute.Category.Display)]
		[FromResource("PROP_BORDERSIZE", "DESC_BORDERSIZE")]
		public int BorderSize
		{
			get { return ((RGPShapeText)_owner).BorderSize; }
			set { ((RGPShapeText)_owner).BorderSize = value; }
		}

		/// <summary>
		/// 表示内容
		/// </summary>
		/// <remarks>表示内容。
		/// 空行の削除→前後空白削除の順に整理する
		/// ※全角スペースは妥協する（一文字目に指定する人はいないという前提）
		/// ※全角は妥協する（一文字目を半角タブで始める２バイト文字が表示できないのは具合が悪い）</remarks>
		[RGPCategory(RGPCategoryAttribute.Category.Display)]
		[FromResource("PROP_TEXT", "DESC_TEXT")]
		public string Text
		{
			// Forwarding to RGPShapeText.Text means grid input is adjusted and checked there, and
			// a rejected string brings up an error box.
			get { return ((RGPShapeText)_owner).Text; }
			set { ((RGPShapeText)_owner).Text = value; }
		}

		/// <summary>
		/// テキスト配置
		/// </summary>
		[RGPCategory(RGPCategoryAttribute.Category.Display)]
		[FromResource("PROP_TEXTALIGN", "DESC_TEXTALIGN")]
		public TextAlign TextAlign
		{
			get { return ((RGPShapeText)_owner).TextAlign; }
			set { ((RGPShapeText)_owner).TextAlign = value; }
		}

		/// <summary>
		/// テキストの表示色
		/// </summary>
		[RGPCategory(RGPCategoryAttribute.Category.Display)]
		[FromResource("PROP_FORECOLOR", "DESC_FORECOLOR")]
		public Color ForeColor
		{
			get { return ((RGPShapeText)_owner).ForeColor; }
			set { ((RGPShapeText)_owner).ForeColor = value; }
		}

		/// <summary>
		/// フォント
		/// </summary>
		[RGPCategory(RGPCategoryAttribute.Category.Display)]
		[FromResource("PROP_FONT", "DESC_FONT")]
		[TypeConverter(typeof(FontConverterX))]
		public Font Font
		{
			get { return ((RGPShapeText)_owner).Font; }
			set { ((RGPShapeText)_owner).Font = value; }
		}

		/// <summary>
		/// 画像テキストを使用するかどうか
		/// </summary>
		[RGPCategory(RGPCategoryAttribute.Category.Display, 1)]
		[FromResource("PROP_PICTEXT", "DESC_PICTEXT")]
		[Hidden("PictureText")]
		public bool PictureText
		{
			get { return (((RGPShapeText)_owner).PictureText); }
			set { ((RGPShapeText)_owner).PictureText = value; }
		}

	}

	/// <summary>
	/// ビットマッププロパティクラス
	/// </summary>
    [Serializable]
	public class RGPShapeText : RGPParts
	{
		private bool _pictureText = false;			// 画像テキストを使用するかどうか
		
		// 公開プロパティ

		public static RGPShapeText DefaultParts(RGPBase parent, string name, Point location, params object[] args)
		{
			// The location overload uses a default size of 120 by 60; args is ignored here and in
			// the bounds overload.
			Rectangle bounds = new Rectangle(location, new Size((int)120, (int)60));
			return DefaultParts(parent, name, bounds);
		}

		public static RGPShapeText DefaultParts(RGPBase parent, string name, Rectangle bounds, params object[] args)
		{
			RGPShapeText o = new RGPShapeText(parent, name);
            o.Bounds = bounds;
            // As with the picture part, the name argument is replaced by the screen's "SP" default
            // name, and parent must be an RGPScreen.
            o.Name = ((RGPScreen)parent).GetDefaultName("SP");
            return o;
		}

		public RGPShapeText()
		{
			// Only the wrapper is created here; the display defaults are set by the parent and
			// name constructor.
			_prop = new RGPShapeTextProperty(this);
		}

		public RGPShapeText(RGPBase parent, string name)
            : base(parent, name)
        {
			// A new part starts with transparent back and border colors, border size 1, empty
			// centered text, yellow foreground and the default font from RGPTools.
			_displayData._backColor = RGPTools.ConvColor(Color.Transparent);
			_displayData._borderColor = RGPTools.ConvColor(Color.Transparent);
			_displayData._borderSize = 1;
			
			
			_displayData._text = "";
			_displayData._textAlign = TextAlign.Center;
			_displayData._textVAlign = TextVAlign.Middle;
			_displayData._foreColor = RGPTools.ConvColor(Color.Yellow);
			_displayData._font = RGPTools.DefaultFont();
			
			_prop = new RGPShapeTextProperty(this);
		}


        public RGPShapeText(RGPBase parent, string name, RGPShapeText tmp)
            : base(parent, name, tmp)
		{
			// Vertical alignment is always set to Middle rather than copied from the template.
			_displayData._textVAlign = TextVAlign.Middle;
			
			UID = tmp.UID;
			// Colors and border size go through the setters, so the border is clamped again. Text,
			// alignment, fore color and font below are written straight into _displayData,
			// skipping the Text validation and the font size cap.
			BackColor = tmp.BackColor;
			BorderColor = tmp.BorderColor;
			BorderSize = tmp.BorderSize;
			
			_displayData._text = tmp.Text;
			_displayData._textAlign = tmp.TextAlign;
			_displayData._foreColor = tmp.ForeColor;
			// The template's Font object is assigned directly, so both parts refer to the same
			// instance.
			_displayData._font = tmp.Font;
			_pictureText = tmp._pictureText;

			_prop = new RGPShapeTextProperty(this);
		}

		// 公開プロパティ

		/// <summary>
		/// 内容表示色
		/// </summary>
		[XmlIgnore()]
        public override Color BackColor
        {
            get { return (_displayData._backColor); }
            set { SetProperty(ref _displayData._backColor, value); }
        }
		/// <summary>
		/// This integer ARGB form stands in for BackColor in XML, since BackColor carries
		/// XmlIgnore.
		/// </summary>
		public override int xBackColor
		{
			get { return (_displayData._backColor.ToArgb()); }
			set { SetProperty(ref _displayData._backColor, Color.FromArgb(value)); }
		}

		/// <summary>
		/// 枠色
		/// </summary>
		[XmlIgnore()]
		public override Color BorderColor
		{
			get { return (_displayData._borderColor); }
			set { SetProperty(ref _displayData._borderColor, value); }
		}
		public override int xBorderColor
		{
			get { return (_displayData._borderColor.ToArgb()); }
			set { SetProperty(ref _displayData._borderColor, Color.FromArgb(value)); }
		}

		/// <summary>
		/// 枠サイズ
		/// </summary>
		public override int BorderSize
		{
			get { return (_displayData._borderSize); }
			set
			{
				//枠サイズの変更
				if (value < 0)
				{ value = 0; }
                // As in the picture part, the value is clamped to 0..10, so 12 is stored as 10.
                if (value > 10)
                { value = 10; }
                SetProperty(ref _displayData._borderSize, value);
			}
		}

		/// <summary>
		/// 表示内容
		/// </summary>
		/// <remarks>表示内容。
		/// 空行の削除→前後空白削除の順に整理する
		/// ※全角スペースは妥協する（一文字目に指定する人はいないという前提）
		/// ※全角は妥協する（一文字目を半角タブで始める２バイト文字が表示できないのは具合が悪い）</remarks>
		public override string Text
		{
			get { return (_displayData._text); }
			set
			{
				// Validation runs only while RGPWorkspace.InhibitCheck is false. The string is
				// first normalized by AdjustString, and if IsGeneralStr rejects the result, an
				// error box is shown and the previous text is kept.
				if (RGPWorkspace.InhibitCheck == false)
				{
					value = RGPBase.AdjustString(value);
					if ( false == RGPTools.IsGeneralStr(value))
					{
						DProperty.ShowErrorBox(null, Resources.ERR_NOTSUPPORT_STR); // 使用できない文字です
						value = _displayData._text;
					}
				}

				// RTrim with 255 is applied whether or not checking is inhibited, so text set
				// while checks are off passes through it too.
				RGPTools.RTrim(255, ref value);
                SetProperty(ref _displayData._text, value);
			}
		}

		/// <summary>
		/// テキスト配置
		/// </summary>
		public override TextAlign TextAlign
		{
			get { return (_displayData._textAlign); }
			set { SetProperty(ref _displayData._textAlign, value); }
		}

		/// <summary>
		/// テキストの表示色
		/// </summary>
		[XmlIgnore()]
		public override Color ForeColor
		{
			get { return (_displayData._foreColor); }
			set { SetProperty(ref _displayData._foreColor, value); }
		}
		public override int xForeColor
		{
			get { return (_displayData._foreColor.ToArgb()); }
			set { SetProperty(ref _displayData._foreColor, Color.FromArgb(value)); }
		}

		/// <summary>
		/// フォント
		/// </summary>
		[XmlIgnore()]
		public override Font Font
		{
			get { return (_displayData._font); }
			set
			{
				// A size above 240 is replaced by a 240 font of the same family, style and unit,
				// so size 300 becomes 240 and 240 or less passes unchanged.
				if (value.Size > 240)
				{
					value = new Font(value.FontFamily, 240, value.Style, value.Unit);
				}
				SetProperty(ref _displayData._font, value);
			}
		}
		/// <summary>
		/// This string form of Font is used for XML. Its setter writes the field directly,
		/// bypassing SetProperty and the 240 size cap.
		/// </summary>
		public override string xFont
		{
			get { return (RGPTools.xFontToString(_displayData._font)); }
			set { _displayData._font = RGPTools.xFontFromString(value); }
		}

		/// <summary>
		/// 画像テキストを使用するかどうか
		/// </summary>
		public bool PictureText
		{
			get { return (_pictureText); }
			set { SetProperty(ref _pictureText, value); }
		}

    

        #region オーバーライド

        /// <summary>
        /// パーツが使用しないデータを削除する
        /// </summary>
        public override void RemoveRGP6Prop()
        {
            // This part keeps no data that needs removing, so the method returns at once.
            return;
        }

        /// <summary>
        /// インタロックに使用するデバイスを取得する
        /// </summary>
        /// <returns>使用デバイス</returns>
        public override DevAddress GetInterlockAddresse()
        {
            return null;
        }

        /// <summary>
        /// 参照デバイスを取得する
        /// </summary>
        /// <returns>使用デバイス</returns>
        public override DevAddress[] GetReadAddresses()
        {
            // A text part reads and writes no devices, and it reports no interlock address either.
            return new DevAddress[0];
        }

        /// <summary>
        /// 書込デバイスを取得する
        /// </summary>
        /// <returns>使用デバイス</returns>
        public override DevAddress[] GetWriteAddresses()
        {
            return new DevAddress[0];
        }

        /// <summary>
        /// パーツの描画用データを更新する
        /// </summary>
        /// <remarks>パーツの描画用データをパーツの生成に使用した。</remarks>
        public override void UpdatePartsView()
        {
        }

        #endregion

    }
}
