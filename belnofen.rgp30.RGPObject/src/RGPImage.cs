/*
 * Holds one picture for a parts object and loads it on demand from one of three sources: a file
 * path, an internal resource stored as "Internal:key", or a row of PictureTable selected by
 * Number. Number == -1 means the path decides. Any other value means the table row with Grp=0
 * decides, and that row's file lives under the loader work path in imgList. Static helpers check
 * file headers, hash images and load raster or SVG/SVGZ files, scaling rasters down. The GetImage
 * overloads dispose the previous image and reload it each time they are called, and return null
 * while the workspace is loading.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.IO;
using System.IO.Compression;
using System.Data;
using System.Drawing;
using System.Text;
using System.Security.Cryptography;

using belnofen.rgp30.RGPData;
using belnofen.rgp30.RGPObject.Properties;
using Svg;

namespace belnofen.rgp30.RGPObject
{
	[Serializable]
    public class RGPImage : PropNotifyer,IDisposable
    {
        /// <summary>
        /// Classifies a file by its first four bytes and returns OTHER when the file is missing, is
        /// four bytes or shorter (Length must exceed 4), or reading throws, because the catch
        /// swallows every exception.
        /// </summary>
        public static ImageFormatEnum GetImageFormat(string path)
        {
            ImageFormatEnum retFormat = ImageFormatEnum.OTHER;
            int HeaderLen = 4; //ヘッダ４バイトを読み取ることを宣言してます
            byte[] header = new byte[HeaderLen];
            FileInfo fi = new FileInfo(path);
            if (fi.Exists == true && fi.Length > HeaderLen)
            {
                try
                {
                    using (FileStream fs = new FileStream(path, FileMode.Open,FileAccess.Read))
                    {
                        fs.Read(header, 0, HeaderLen);
                    }
                    if (header[0] == 0xFF && header[1] == 0xD8)
                    {
                        retFormat = ImageFormatEnum.JPG;
                    }
                    else if (header[0] == 0x89 && header[1] == 0x50
                        && header[2] == 0x4E && header[3] == 0x47)
                    {
                        retFormat = ImageFormatEnum.PNG;
                    }
                    else if (header[0] == 0x47 && header[1] == 0x49
                        && header[2] == 0x46 && header[3] == 0x38)
                    {
                        retFormat = ImageFormatEnum.GIF;
                    }
                    // Stands outside the else-if chain, so a match here overwrites any earlier
                    // result; the first bytes tested by the other branches differ from this one,
                    // so at most one branch matches.
                    if (header[0] == 0x42 && header[1] == 0x4D)
                    {
                        retFormat = ImageFormatEnum.BMP;
                    };
                }
                catch
                {
                }
            }

            return retFormat;
        }

        /// <summary>
        /// Compares the first six bytes, read as ASCII, against two GIF version strings; a missing
        /// or unreadable file gives false because exceptions are swallowed.
        /// </summary>
        public static bool IsGif(string path)
        {
            int headerLen = 6; //ヘッダパターン
            Boolean pattern_flg = false; //戻り値

            try
            {
                using (FileStream fs = new FileStream(path,
                                FileMode.Open, FileAccess.Read))
                {
                    // 指定したヘッダ文字列分読み込む
                    if (fs.Length > (headerLen - 1))
                    {
                        byte[] header = new byte[headerLen];
                        int len = fs.Read(header, 0, headerLen);
                        if (len == headerLen)
                        {
                            string strHead = Encoding.ASCII.GetString(header);
                            if ((strHead == "GIF87a")
                                    || (strHead == "GIF89a"))
                            {
                                pattern_flg = true;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return pattern_flg;
        }

        /// <summary>
        /// Opens the file only when IsRaster is true, so vector files give false without touching
        /// the disk; unlike IsGif, exceptions from the Bitmap constructor reach the caller.
        /// </summary>
        public static bool IsAniGif(string path, bool IsRaster)
        {
            bool Ret_Var = false;
            if (IsRaster)
            {
                using (Bitmap bitmap = new Bitmap(path))
                {
                    Ret_Var = ImageAnimator.CanAnimate(bitmap);
                }
            }
            return Ret_Var;
        }

        /// <summary>
        /// Turns the image into bytes with ImageConverter and returns the MD5 of those bytes as 32
        /// lowercase hex characters; a null image gives an empty string.
        /// </summary>
        public static string GetImageHash(Image img)
        {
            string sHash = "";
            if (img != null)
            {
                ImageConverter conv = new ImageConverter();
                Byte[] imageArray = (Byte[])conv.ConvertTo(img, typeof(Byte[]));
                using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
                {
                    Byte[] imageHash = md5.ComputeHash(imageArray);
                    // バイト型配列を16進数文字列に変換
                    StringBuilder tmpBuilder = new StringBuilder();
                    foreach (byte hash in imageHash)
                    {
                        // "x2" writes each byte as two lowercase hex digits, e.g. byte 10 becomes
                        // "0a".
                        tmpBuilder.Append(hash.ToString("x2"));
                    }
                    sHash = tmpBuilder.ToString();
                }
            }
            return sHash;
        }
        #region new

        /// <summary>
        /// No path is recorded, so ImageLoaction reports Emptey and GetImage(Size) returns this
        /// image as it is instead of reloading it.
        /// </summary>
        public static RGPImage FromParameter(Image image,RGPParts rgpParts)
        {
            RGPImage rgpImage = new RGPImage(rgpParts);
            rgpImage._image = image;
            return rgpImage;
        }

        public static RGPImage FromRasterFile(string path,RGPParts rgpParts)
        {
            RGPImage rgpImage = new RGPImage(rgpParts);
            rgpImage._path = path;
            // Image.FromFile keeps the file locked for as long as the image is alive.
            rgpImage._image =Image.FromFile(path);
            return rgpImage;
        }

        /// <summary>
        /// Reads the file as plain UTF-8 text, so unlike FromFile it does not unpack
        /// gzip-compressed .svgz files.
        /// </summary>
        public static RGPImage FromVectorFile(string path, RGPParts rgpParts)
        {
            RGPImage rgpImage = new RGPImage(rgpParts);
            string sSvg = "";
            using (StreamReader sr = new StreamReader(path, Encoding.UTF8))
            {
                sSvg = sr.ReadToEnd();
            }
            rgpImage._path = path;
            rgpImage._image = ImageFromVectorString(sSvg);
            return rgpImage;
        }

        /// <summary>
        /// Renders the SVG with the Svg library at the document's own size; a null document gives
        /// null, and parse errors reach the caller.
        /// </summary>
        public static Image ImageFromVectorString(string svg)
        {
            Image img = null;
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(svg)))
            {
                SvgDocument svgDocument = SvgDocument.Open<SvgDocument>(ms);
                if (svgDocument != null)
                {
                    img = svgDocument.Draw();
                }
            }
            return img;
        }

        /// <summary>
        /// Picks the loader from the extension, ignoring case: .svg and .svgz are rendered as
        /// vectors (.svgz is decompressed first), and anything else is loaded as a raster. size,
        /// isSum and area are used only on the raster path.
        /// </summary>
        public static Image FromFile(string path, Size size, out bool IsRaster, ref int area, bool isSum,bool ignoreMsg = false)
        {
            Image img = null;
            bool IsVector = false;
            FileInfo fi = new FileInfo(path);
            if (fi.Extension.ToUpper() == ".SVG" || fi.Extension.ToUpper() == ".SVGZ")
            {
                IsVector = true;
            }

            if (IsVector)
            {
                string sSvg = "";
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                using (Stream src = fi.Extension.ToUpper() == ".SVGZ" ? (Stream)new GZipStream(fs, CompressionMode.Decompress) : fs)
                using (StreamReader sr = new StreamReader(src, Encoding.UTF8))
                {
                    sSvg = sr.ReadToEnd();
                }
                img = ImageFromVectorString(sSvg);
            }else
            {
                try
                {
                    int MaxSize = 640;
                    int ResizeWidth = 64;
                    int ResizeHeigth = 64;
                    // The longer side of the target is capped at 640 and the aspect ratio is kept:
                    // 1280x960 gives ratio 0.5 and 640x480, 300x200 is kept as it is, and 0x0
                    // falls back to 64x64.
                    int MaxBreadthOfSize = (size.Width > size.Height ? size.Width : size.Height);
                    if (MaxBreadthOfSize == 0)
                    {
                        ResizeWidth = 64;
                        ResizeHeigth = 64;
                    }
                    else if (MaxBreadthOfSize < MaxSize)
                    {
                        ResizeWidth = size.Width;
                        ResizeHeigth = size.Height;
                    }
                    else
                    {
                        double ratio = (double)MaxSize / (double)MaxBreadthOfSize;
                        ResizeWidth = (int)(size.Width * ratio);
                        ResizeHeigth = (int)(size.Height * ratio);
                    }
                    using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                    {
                        // The loaded bitmap is copied into a new Bitmap so the returned image
                        // stays usable after the file stream is closed.
                        using (Bitmap tmpBitmap = (Bitmap)Image.FromStream(fs))
                        {
                            // area gets the computed target size, even when isSum is false and the
                            // full-size copy is returned.
                            area = ResizeWidth * ResizeHeigth;
                            if (isSum)
                            {
                                img = (new Bitmap(tmpBitmap)).GetThumbnailImage(ResizeWidth, ResizeHeigth, null, System.IntPtr.Zero);
                            }
                            else
                            {
                                img = new Bitmap(tmpBitmap);
                            }
                        }
                        fs.Close();
                    }
                }
                catch (Exception e)
                {
                    // When ignoreMsg is true the exception goes on to the caller; otherwise an
                    // error box is shown and null is returned.
                    img = null;
                    if (ignoreMsg)
                    {
                        throw e;
                    }
                    DProperty.ShowErrorBox(null, Resources.ERR_FROM_FILE);
                }
                finally
                {
                    // ガーベージコレクションを実行する。第1世代オブジェクトは回収
                    GC.Collect(1);
                }
            }
            // IsRaster comes from the extension alone, not from whether loading worked.
            IsRaster = !IsVector;
            return img;
        }
        /// <summary>
        /// The stored path "Internal:key" lets ImageLoaction, GetImage and GetLoacalFileName find
        /// the same resource again later.
        /// </summary>
        public static RGPImage FromInternal(string key, RGPParts rgpParts)
        {
            RGPImage rgpImage = new RGPImage(rgpParts);
            object o = ResFig.ResourceManager.GetObject(key);
            Image img = (Image)o;
            rgpImage._image = img;
            rgpImage._path = "Internal:"+key;
            return rgpImage;
        }
        
        #endregion

		#region フィールド

		/// <summary>
		/// Empty, "Internal:key", or a path in the form the workspace stores, which
		/// RGPWorkspace.RestoreImage turns into a local file.
		/// </summary>
		private string _path = "";
        private string _signature = "";
        private string _hashString = "";
        private Image _image = null;
        /// <summary>
        /// Default size taken from the parts at construction; GetImage(Object) passes it to
        /// FromFile.
        /// </summary>
        private Size _size;
        /// <summary>
        /// Filled by FromFile through ref during GetImage with the width times height of the scaled
        /// raster.
        /// </summary>
        private int _area;

        /// <summary>
        /// -1 selects path-based loading; any other value is looked up in PictureTable where Grp=0.
        /// </summary>
        public int Number { get; set; } = -1;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// RGPImage クラスの新しいインスタンスを初期化します。
		/// </summary>
		public RGPImage()
		{
        }

		/// <summary>
		/// RGPImage クラスの新しいインスタンスを初期化します。
		/// </summary>
		public RGPImage(RGPParts p):base(p)
		{
            // With no parts the size is 0x0, which FromFile maps to a 64x64 thumbnail.
            if (p != null)
            {
                _size = p.Size;
            }
            else
            {
                _size = new Size();
            }
        }

        /// <summary>
        /// Gives 0 for table-numbered images; otherwise it gives the area of the last load, or
        /// _size width times height if nothing was loaded yet, e.g. 100x50 with _area 0 gives 5000.
        /// </summary>
        public int Area {
            get
            {
                int ret = 0;
                if (Number != -1)
                {
                    return ret;
                }
                if (_area == 0)
                {
                    return _size.Width * _size.Height;
                }
                return _area;
            }
            set
            {
                _area = value;
            }
        }

        #endregion

        public string PhysicalName { get; set; }

        #region プロパティ
        [XmlIgnore]
        [ReadOnly(true)]
        public Image Image
        {
            get {
                return _image;
            }
        }

        [XmlIgnore]
        public bool HasImage
        {
            get
            {
                return (_image!= null);
            }
        }

        /// <summary>
        /// Stored exactly as set; nothing in this class computes it, and GetImageHash is a separate
        /// helper.
        /// </summary>
        public string HashString
        {
            get
            {
                return _hashString;
            }
            set
            {
                _hashString = value;
            }
        }

        [ReadOnly(true)]
        public string Signature
        {
            get
            {
                return _signature;
            }
            set
            {
                _signature = value;
            }
        }


        /// <summary>
        /// For numbered images every read runs a database query through GetNameByTable.
        /// </summary>
        [ReadOnly(true)]
        public string Path
        {
            get
            {
                if (Number == -1)
                {
                    return _path;
                }
                return GetNameByTable();
            }
            set
            {
                _path = value;
            }
        }

        /// <summary>
        /// Empty _path gives Emptey; exactly two colon-separated parts with "Internal" first give
        /// Internal; anything else is FileSystem, including "C:\x.png", which splits into two parts
        /// whose first is not "Internal".
        /// </summary>
        [XmlIgnore]
        [ReadOnly(true)]
        public ImageLoactionEnum ImageLoaction
        {
            get
            {
                ImageLoactionEnum ret = ImageLoactionEnum.Emptey;
                if (_path.Length == 0)
                {
                    ret = ImageLoactionEnum.Emptey;
                }else
                {
                    string[] par = _path.Split(':');
                    if (par.Length == 2 && par[0] == "Internal")
                    {
                        ret = ImageLoactionEnum.Internal;
                    }else
                    {
                        ret = ImageLoactionEnum.FileSystem;
                    }
                }
                return ret;
            }
        }
        #endregion

        #region メソッド

        /// <summary>
        /// 複製を作成
        /// </summary>
        /// <returns></returns>
        public RGPImage Copy()
        {
            // The image itself is not copied, size comes from the parts through the constructor,
            // and _area starts at zero, so the copy loads its own image through GetImage.
            RGPImage crgp = new RGPImage(_rgpParts);
            crgp._path = _path;
            crgp._signature = _signature;
            crgp._hashString = _hashString;
            crgp.Number = Number;

            return crgp;
        }

        /// <summary>
        /// 削除
        /// </summary>
		public void Clear()
		{
			// Back to the empty, path-based state: with Number -1 and an empty path, GetImage
			// returns null until a new path or image is set.
			_image = null;
			_path = "";
            _signature = "";
            _size = new Size();
            Number = -1;
		}

        /// <summary>
        /// obj is ignored and the stored _size is used.
        /// </summary>
        public Image GetImage(Object obj)
        {
            return GetImage(_size);
        }

        /// <summary>
        /// Reloads on every call instead of caching; while the workspace is loading it returns null
        /// and leaves the current image in place.
        /// </summary>
        public Image GetImage(Size size)
        {
            if (RGPWorkspace.IsLoading)
            {
                return null;
            }
            if (Number == -1)
            {
                if (_path.Length > 0)
                {
                    if (_image != null)
                    {
                        try
                        {
                            _image.Dispose();
                            _image = null;
                        }
                        catch
                        {

                        }
                    }
                    // For internal paths par[1] is the resource key written by FromInternal.
                    string[] par = _path.Split(':');
                    if (par[0] == "Internal")
                    {
                        object o = ResFig.ResourceManager.GetObject(par[1]);
                        _image = (Image)o;
                    }
                    else
                    {
                        bool IsRaster;
                        // RestoreImage maps the stored path to a local file, and isSum true scales
                        // the raster so its longer side is at most 640.
                        _image = FromFile(RGPWorkspace.RestoreImage(_path), size, out IsRaster, ref _area, true);
                    }
                }
            }
            else
            {
                // If the row is not found exactly once or its file is missing, the previous image
                // is kept and returned.
                CursorEx rs = RGPWorkspace.GetContext().Database.GetCursorEx("select Grp, Number, Path, Comment from PictureTable where Grp=0 and Number=" + (Number).ToString());
                try
                {
                    if (rs.Table.Rows.Count == 1)
                    {
                        DataRow dr = rs.Table.Rows[0];
                        string ImgPath = RGPWorkspace.GetContext().Loader.WorkPath + "\\imgList\\" + Database.DBString(dr["Path"], "");
                        if (File.Exists(ImgPath))
                        {

                            if (_image != null)
                            {
                                try
                                {
                                    _image.Dispose();
                                    _image = null;
                                }
                                catch
                                {

                                }
                            }

                            bool IsRaster;
                            _image = FromFile( ImgPath, size, out IsRaster, ref _area, true);
                        }
                    }
                }
                finally
                {
                    if (rs != null)
                    {
                        rs.Dispose();
                    }
                }
            }
            return _image;
        }

        /// <summary>
        /// Works like the numbered branch of GetImage(Size) but looks up val instead of Number,
        /// leaves Number unchanged, and drops the current image when there is not exactly one
        /// matching row.
        /// </summary>
        public Image GetImage(Size size,int val)
        {
            if (RGPWorkspace.IsLoading)
            {
                return null;
            }

            using (CursorEx rs = RGPWorkspace.GetContext().Database.GetCursorEx("select Grp, Number, Path, Comment from PictureTable where Grp=0 and Number=" + val.ToString()))
            {
                if (rs.Table.Rows.Count == 1)
                {
                    DataRow dr = rs.Table.Rows[0];
                    string ImgPath = RGPWorkspace.GetContext().Loader.WorkPath + "\\imgList\\" + Database.DBString(dr["Path"], "");
                    if (File.Exists(ImgPath))
                    {

                        if (_image != null)
                        {
                            try
                            {
                                _image.Dispose();
                                _image = null;
                            }
                            catch
                            {
                            }
                        }

                        bool IsRaster;
                        _image = FromFile(ImgPath, size, out IsRaster, ref _area, true);
                    }
                }
                else
                {
                    try
                    {
                        _image.Dispose();
                        _image = null;
                    }
                    catch
                    {
                    }
                }
            }

            return _image;
        }

        /// <summary>
        /// Returns the Path column for Number, or an empty string when Number is -1 or the query
        /// does not return exactly one row.
        /// </summary>
        public string GetNameByTable()
        {
            string name = "";
            if (Number != -1)
            {
                using (CursorEx rs = RGPWorkspace.GetContext().Database.GetCursorEx(string.Format("select Path from PictureTable where Grp=0 and Number={0}", Number)))
                {
                    if (rs.Table.Rows.Count == 1)
                    {
                        name = Database.DBString(rs.Table.Rows[0][0], "");
                    }
                }
            }
            return name;
        }

        /// <summary>
        /// FileSystem paths go through RestoreImage; Internal and empty paths give an empty string;
        /// numbered images give the imgList path under the work path.
        /// </summary>
        public string GetLocalPath()
        {
            string sRet = "";
            if (Number == -1)
            {
                if (ImageLoaction == ImageLoactionEnum.FileSystem)
                {
                    sRet = RGPWorkspace.RestoreImage(Path);
                }
            }
            else
            {
                sRet = RGPWorkspace.GetContext().Loader.WorkPath + "\\imgList\\" + GetNameByTable();
            }
            return sRet;
        }

        /// <summary>
        /// An internal resource is reported as key plus ".png", a name made up here and not read
        /// from any file.
        /// </summary>
        public string GetLoacalFileName()
        {
            string sRet = "";
            if (Number == -1)
            {
                if (ImageLoaction == ImageLoactionEnum.FileSystem)
                {
                    FileInfo fi_path = new FileInfo(RGPWorkspace.RestoreImage(Path));
                    sRet = fi_path.Name;
                }
                else if(ImageLoaction == ImageLoactionEnum.Internal)
                {
                    string[] par = _path.Split(':');
                    if (par.Length == 2)
                    {
                        sRet = par[1] + ".png";
                    }
                }
            }
            else
            {
                sRet = GetNameByTable();
            }
            return sRet;
        }

        /// <summary>
        /// Uses the Path getter, which for Number -1 returns _path without a database query.
        /// </summary>
        public override string ToString()
        {
            if (Number == -1)
            {
                if (Path.Length > 0)
                {
                    return "(Image)";
                }
                return "(Empty)";
            }else
            { 
                return string.Format("(Number {0})", Number);
            }
        }

        /// <summary>
        /// Releases only the image; later GetImage calls can load it again from the path or table
        /// number.
        /// </summary>
        public void Dispose()
        {
            if (_image != null)
            {
                try
                {
                    _image.Dispose();
                    _image = null;
                }
                catch
                {

                }
            }
        }

        #endregion
    }

}
