/*
 * Defines a picture part for a screen and the property-grid wrapper that edits it.
 * RGPShapePictureProperty forwards every get and set to its owning RGPShapePicture. The owner's
 * setters store values in the shared _displayData through SetProperty. The part holds an RGPImage,
 * and UpdatePartsView turns it into a cloned bitmap in _displayData._backGround; it can pick a
 * table image by Value and clip the result to an ellipse. When the picture table is on, the
 * monitor address is reported as the part's only read device.
 */
#define _COLORFILTER_TEST_
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Text;

using belnofen.rgp30.RGPObject.UI;
using belnofen.rgp30.RGPObject.Properties;

namespace belnofen.rgp30.RGPObject
{
	/// <summary>
	/// シェーププロパティクラス
	/// </summary>
	[TypeConverter(typeof(PropAttrShapePictureConverter))]
	public class RGPShapePictureProperty : RGPPartsProperty
	{
		public RGPShapePictureProperty(RGPBase owner)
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
			// Each property casts _owner to RGPShapePicture and forwards to it, so grid edits go
			// through the owner's setters and their limits, such as the BorderSize clamp.
			get { return ((RGPShapePicture)_owner).BackColor; }
			set { ((RGPShapePicture)_owner).BackColor = value; }
		}

		/// <summary>
		/// 枠色
		/// </summary>
		[RGPCategory(RGPCategoryAttribute.Category.Display)]
		[FromResource("PROP_BORDERCOLOR", "DESC_BORDERCOLOR")]
		public Color BorderColor
		{
			get { return ((RGPShapePicture)_owner).BorderColor; }
			set { ((RGPShapePicture)_owner).BorderColor = value; }
		}

		/// <summary>
		/// 枠サイズ
		/// </summary>
		[RGPCategory(RGPCategoryAttribute.Category.Display)]
		[FromResource("PROP_BORDERSIZE", "DESC_BORDERSIZE")]
		public int BorderSize
		{
			get { return ((RGPShapePicture)_owner).BorderSize; }
			set { ((RGPShapePicture)_owner).BorderSize = value; }
		}

		/// <summary>
		/// 画像
		/// </summary>
		[RGPCategory(RGPCategoryAttribute.Category.Display)]
		[FromResource("PROP_IMAGE", "DESC_IMAGE")]
		[Editor(typeof(UIESelectImage), typeof(UITypeEditor))]
		public RGPImage Image
		{
			get { return ((RGPShapePicture)_owner).Image; }
			set { ((RGPShapePicture)_owner).Image = value; }
		}

		/// <summary>
		/// ピクチャーテーブルを使用するかどうか
		/// </summary>
		[RGPCategory(RGPCategoryAttribute.Category.Display, 1)]
		[FromResource("PROP_PICTBL", "DESC_PICTBL")]
		[Hidden("UsePictureTable")]
		public bool UsePictureTable
		{
			get { return (((RGPShapePicture)_owner).UsePictureTable); }
			set { ((RGPShapePicture)_owner).UsePictureTable = value; }
		}

		/// <summary>
		/// 円にトリミング
		/// </summary>
		[Browsable(false)]
		[Hidden("CircleMask")]
		[RGPCategory(RGPCategoryAttribute.Category.Display, 1)]
		[FromResource("PROP_CICLMASK", "DESC_CICLMASK")]
		public bool CircleMask
		{
			// Browsable(false) keeps the circle mask out of the property grid, although the
			// forwarding still works from code.
			get { return (((RGPShapePicture)_owner).CircleMask); }
			set { ((RGPShapePicture)_owner).CircleMask = value; }
		}

        /// <summary>
        /// モニタアドレス
        /// </summary>
		[RGPCategory(RGPCategoryAttribute.Category.Common, 2)]
        [FromResource("PROP_MONADDR", "DESC_MONADDR")]
        [Hidden("MonitorAddress")]
        public DevAddress MonitorAddress
        {
            get { return (((RGPShapePicture)_owner).MonitorAddress); }
            set { ((RGPShapePicture)_owner).MonitorAddress = value; }
        }

	}

	/// <summary>
	/// ビットマッププロパティクラス
	/// </summary>
    [Serializable]
    public class RGPShapePicture : RGPParts
    {
		/// <summary>
		/// _img is left null by the parameterless constructor, and the Image getter creates it on
		/// first access.
		/// </summary>
		private RGPImage _img = null;
		private bool _usePictureTable = false;		// ピクチャーテーブルを使用するかどうか
        private DevAddress _monitorAddress = null;
		private bool _circleMask = false;

        /// <summary>
        /// The location overload fixes a 120 by 120 size and delegates; args is not used by either
        /// overload.
        /// </summary>
        public static RGPShapePicture DefaultParts(RGPBase parent, string name, Point location, params object[] args)
		{
			Rectangle bounds = new Rectangle(location, new Size((int)120, (int)120));
			return DefaultParts(parent, name, bounds);
		}

        public static RGPShapePicture DefaultParts(RGPBase parent, string name, Rectangle bounds, params object[] args)
		{
			RGPShapePicture o = new RGPShapePicture(parent, name);
            o.Bounds = bounds;
			// The name argument is replaced by the screen's default name with prefix "SP". parent
			// must be an RGPScreen, or the cast throws InvalidCastException.
			o.Name = ((RGPScreen)parent).GetDefaultName("SP");
			return o;
		}

        public RGPShapePicture()
		{
			// Only the wrapper and a DisplayData sized from Size are created here; no image or
			// monitor address is set up.
			_prop = new RGPShapePictureProperty(this);
            _displayData = new DisplayData(Size);
		}

        public RGPShapePicture(RGPBase parent, string name)
            : base(parent, name)
        {
			_img = new RGPImage(this);
			_displayData._backColor = RGPTools.ConvColor(Color.Transparent);
			_displayData._borderColor = RGPTools.ConvColor(Color.Transparent);
			_displayData._borderSize = 1;
			// The initial background is a clone of the image at GBounds.Size, or null when
			// GetImage returns null, so _displayData holds its own bitmap object.
			_displayData._backGround = (System.Drawing.Image)_img.GetImage(GBounds.Size)?.Clone();
            // Every part built this way gets a default monitor address from the workspace, with
            // its access type set to I16.
            _monitorAddress = RGPWorkspace.GetDefaultAddress(false, 0, this);
            _monitorAddress.AccessType = belnofen.rgp30.SlaveDriver.Common.AccessType.I16;

            _prop = new RGPShapePictureProperty(this);
        }

		public RGPShapePicture(RGPBase parent, string name, RGPShapePicture tmp)
			: base(parent, name, tmp)
		{
			// Colors and border size go through the public setters, so BorderSize is clamped
			// again. The Image assignment replaces the RGPImage created on this line.
			_img = new RGPImage(this);
            UID = tmp.UID;
			BackColor = tmp.BackColor;
			BorderColor = tmp.BorderColor;
			BorderSize = tmp.BorderSize;

			Image = tmp.Image;
			_usePictureTable = tmp._usePictureTable;
            if (tmp._monitorAddress == null)
            {
                _monitorAddress = RGPWorkspace.GetDefaultAddress(false, 0, this);
                _monitorAddress.AccessType = belnofen.rgp30.SlaveDriver.Common.AccessType.I16;
            }
            else
            {
                // The template's DevAddress object itself is assigned, so both parts refer to the
                // same instance.
                _monitorAddress = tmp._monitorAddress;
            }
			_circleMask = tmp._circleMask;

			_prop = new RGPShapePictureProperty(this);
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
		/// This is an integer ARGB mirror of BackColor for XML, since BackColor carries XmlIgnore;
		/// for example, opaque red is stored as -65536 (0xFFFF0000).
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
                // The value is clamped to 0..10 before storing, so -3 becomes 0 and 15 becomes 10.
                if (value > 10)
                { value = 10; }
                SetProperty(ref _displayData._borderSize, value);
			}
		}

		/// <summary>
		/// 画像
		/// </summary>
		public RGPImage Image
		{
			get
			{
				if (_img == null)
				{
					_img = new RGPImage(this);
				}
				return (_img);
			}
			set
			{
				// After storing the new image, the setter rebuilds the background from it at Size,
				// so display data follows without waiting for UpdatePartsView.
				SetProperty(ref _img, value);
				//表示データ内にもバックイメージを作成しておく
				_displayData._backGround = (System.Drawing.Image) _img.GetImage(Size)?.Clone();
			}
		}

		/// <summary>
		/// ピクチャーテーブルを使用するかどうか
		/// </summary>
		public bool UsePictureTable
		{
			get { return (_usePictureTable); }
			set { SetProperty(ref _usePictureTable, value); }
		}

        public DevAddress MonitorAddress
        {
            get { return (_monitorAddress); }
            set { SetProperty(ref _monitorAddress, value); }
        }

		/// <summary>
		///円にトリミング
		/// </summary>
		public bool CircleMask
		{
			get { return (_circleMask); }
			set { SetProperty(ref _circleMask, value); }
		}

        #region オーバーライド

        /// <summary>
        /// インタロックに使用するデバイスを取得する
        /// </summary>
        /// <returns>使用デバイス</returns>
        public override DevAddress GetInterlockAddresse()
        {
            // A picture part has no interlock device and writes nothing.
            return null;
        }

        /// <summary>
        /// 参照デバイスを取得する
        /// </summary>
        /// <returns>使用デバイス</returns>
        public override DevAddress[] GetReadAddresses()
        {
            // The monitor address is read only when the picture table is in use, because it is
            // what selects the table image.
            if (UsePictureTable)
            {
                return new DevAddress[] { MonitorAddress };
            }
            else
            {
                return new DevAddress[0];
            }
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
        /// 画像モニタパーツで利用する画像のパスを取得する
        /// </summary>
        /// <returns>利用する画像のパス</returns>
        public override string[] GetImagePath()
        {
            List<string> images = new List<string>();

            // パーツ自分が保持している画像を取得
            if (_img != null)
            {
                switch (_img.ImageLoaction)
                {
                    case ImageLoactionEnum.FileSystem:  // ファイルパスの場合

                        // A path is reported only when it has exactly one colon, as the
                        // upper-cased text after it. For example, "X:logo.bmp" yields "LOGO.BMP",
                        // while a path with no colon or two colons adds nothing; other image
                        // locations add nothing either.
                        string[] image = _img.Path.Split(':');
                        if (image.Length == 2)
                        {
                            images.Add(image[1].ToUpper());
                        }
                        break;

                    default:
                        break;
                }
            }
            return images.ToArray();
        }

        /// <summary>
        /// 自分が使用するイメージリストを解放する	
        /// </summary>
        /// <remarks>パーツが自分で生成したイメージリストを解放する。
        /// 共有資源を使用した場合(システム～)は削除しないこと
        /// </remarks>
        public override void Dispose()
        {
            base.Dispose();
            // Using the Image getter means an RGPImage is created when _img is null, so the null
            // check never skips disposal.
            if (Image != null)
            {
                Image.Dispose();
            }
        }

        /// <summary>
        /// パーツの描画用データを更新する
        /// </summary>
        /// <remarks>パーツの描画用データをパーツの生成に使用した。</remarks>
        public override void UpdatePartsView()
        {
            // 画像の更新
            System.Drawing.Image image = null;
            // The background from before this call is kept so it can be disposed at the end once
            // replaced.
            System.Drawing.Image previousBackGround = _displayData._backGround;
            if (_usePictureTable)
            {
                // With the picture table on, the image for the current Value is tried first. When
                // that is null, the plain image at Size is used and also stored as the background.
                image = (System.Drawing.Image)_img.GetImage(Size, Value)?.Clone();
                if (image == null)
                {
                    image = _displayData._backGround = (System.Drawing.Image)_img.GetImage(Size)?.Clone();
                }
            }
            else
            {
                image = _displayData._backGround = (System.Drawing.Image)_img.GetImage(Size)?.Clone();
            }

            // _backGround gets its own clone, so image can be disposed below without touching what
            // is displayed.
            _displayData._backGround = (System.Drawing.Image)image?.Clone();

            //	循環マスク
            if (image != null)
            {
                if (_circleMask)
                {
                    using (var cirimg = new Bitmap(image.Size.Width, image.Size.Height))
                    {
                        using (Graphics g = Graphics.FromImage(cirimg))
                        {
                            using (GraphicsPath gp = new GraphicsPath())
                            {
                                // VisibleClipBounds of a fresh bitmap covers the whole bitmap, so
                                // the ellipse is inscribed in it. A 120 by 80 image becomes a
                                // 120-wide, 80-tall ellipse with the corners left undrawn.
                                gp.AddEllipse(g.VisibleClipBounds);
                                Region r = new Region(gp);
                                g.Clip = r;
                                g.DrawImage(image, new Rectangle(0, 0, image.Size.Width, image.Size.Height));
                                // The clone from above is disposed and replaced by a clone of the
                                // masked bitmap, because cirimg itself is disposed when its using
                                // block ends.
                                _displayData._backGround?.Dispose();
                                _displayData._backGround = (System.Drawing.Image)cirimg?.Clone();
                            }
                        }
                    }
                }
                else
                {
                    _displayData._backGround?.Dispose();
                    _displayData._backGround = (System.Drawing.Image)image?.Clone();
                }

                // リソースを解放する
                image.Dispose();
                image = null;
            }
            else
            {
                // With no image from either source, the background is cleared.
                _displayData._backGround = null;
            }

            // The earlier background is disposed unless it is still the current one, which
            // releases the bitmap this update replaced.
            if (previousBackGround != null && previousBackGround != _displayData._backGround)
            {
                previousBackGround.Dispose();
            }
        }

#endregion
    }
}
