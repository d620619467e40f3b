/*
 * Implements a QR-code display part with two cooperating types. RGPQRCode holds the input mode,
 * text, number and monitor address, draws a preview image for the editor and emits matching CSS,
 * HTML and JavaScript for the exported page. RGPQRCodeProperty is the property-grid view of that
 * part: it stores nothing itself and forwards every property to its owner. The encoded content
 * depends on the mode: the text as entered, the string-table entry for the number, or the table
 * entry for the part's current value, with the monitor address reported as its only read address.
 * Exported images reach the page only through a save-picture callback, which must be set before
 * CSS is generated.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

using belnofen.rgp30.RGPObject;
using belnofen.rgp30.RGPUtil;

using belnofen.rgp30.RGPAddinParts.QRCode.Properties;

namespace belnofen.rgp30.RGPAddinParts.QRCode
{
  #region externs public
  /// <summary>
  /// Each member is a distinct single bit from 2 to 128, so values can be OR-ed together.
  /// </summary>
  public enum DataTypeEnum
  {
    I8 = 2,
    U8 = 4,
    I16 = 8,
    U16 = 16,
    I32 = 32,
    U32 = 64,
    Float = 128,
  }
  /// <summary>
  /// Selects where the encoded content comes from; property visibility, read addresses, preview
  /// rendering and CSS export all branch on it.
  /// </summary>
  public enum InputModeEnum
  {
    Text = 0,
    Number = 1,
    Address = 2,
  }
  #endregion
  [TypeConverter(typeof(PropertyDisplayConverter))]
  public class RGPQRCodeProperty : RGPPartsProperty, IAddinProp
  {
    public RGPQRCodeProperty(RGPBase owner)
      : base(owner)
    {
    }

    #region function methods
    /// <summary>
    /// Returns true only for the input field that matches the current mode; keys other than the
    /// three mode fields are always visible. For example, with InputMode set to Number, "TextValue"
    /// and "MonitorAddress" give false and "Number" gives true.
    /// </summary>
    public bool GetVisibilityA(HiddenAttribute attrHidden)
    {
      bool visible = true;
      switch (attrHidden.Key)
      {
        case "TextValue": visible = InputMode == InputModeEnum.Text; break;
        case "Number": visible = InputMode == InputModeEnum.Number; break;
        case "MonitorAddress": visible = InputMode == InputModeEnum.Address; break;
        default: visible = true; break;
      }
      return visible;
    }
    /// <summary>
    /// Passes no culture, so the lookup uses the current UI culture, and a missing key gives null.
    /// </summary>
    public string GetStringFromRM(string key)
    {
      return Resources.ResourceManager.GetString(key);
    }
    #endregion
    #region properties
    [RGPCategory("Common")]
    [Hidden("InputMode")]
    [FromResource("PROP_INPMODE", "DESC_INPMODE", 1, 0)]
    [TypeConverter(typeof(ListInputModeConverter))]
    public InputModeEnum InputMode
    {
      // The cast holds for instances built by RGPQRCode, since every one of its constructors
      // passes itself as owner.
      get { return ((RGPQRCode)_owner).InputMode; }
      set { ((RGPQRCode)_owner).InputMode = value; }
    }
    [RGPCategory("Common")]
    [Hidden("TextValue")]
    [FromResource("PROP_TEXT", "DESC_TEXT", 2, 1)]
    public string Text
    {
      get { return ((RGPQRCode)_owner).Text; }
      set { ((RGPQRCode)_owner).Text = value; }
    }
    [RGPCategory("Common")]
    [Hidden("Number")]
    [FromResource("PROP_NUMBER", "DESC_NUMBER", 2, 1)]
    public int Number
    {
      get { return ((RGPQRCode)_owner).Number; }
      set
      {
        // Keeps the value in 0..255 before it reaches the part: 300 is stored as 255 and -5 as 0.
        // RGPQRCode.Number itself stores any value as given.
        if (value < 0) value = 0;
        if (value > 255) value = 255;
        ((RGPQRCode)_owner).Number = value;
      }
    }
    [RGPCategory("Common")]
    [Hidden("MonitorAddress")]
    [FromResource("PROP_MONADDR", "DESC_MONADDR", 2, 1)]
    public DevAddress MonitorAddress
    {
      get { return ((RGPQRCode)_owner).MonitorAddress; }
      set { ((RGPQRCode)_owner).MonitorAddress = value; }
    }
    [RGPCategory("Display")]
    [Hidden("BackColor")]
    [FromResource("PROP_BACKCOLOR", "DESC_BACKCOLOR", 3, 0)]
    public Color BackColor
    {
      get { return ((RGPQRCode)_owner).BackColor; }
      set { ((RGPQRCode)_owner).BackColor = value; }
    }
    [RGPCategory("Display")]
    [Hidden("ForeColor")]
    [FromResource("PROP_FORECOLOR", "DESC_FORECOLOR", 4, 0)]
    public Color ForeColor
    {
      get { return ((RGPQRCode)_owner).ForeColor; }
      set { ((RGPQRCode)_owner).ForeColor = value; }
    }
    public override Size Size
    {
      get { return ((RGPQRCode)_owner).Size; }
      set { ((RGPQRCode)_owner).Size = value; }
    }
    #endregion
  }
  public class RGPQRCode : RGPParts, IAddinParts
  {

    #region variables
    /// <summary>
    /// Backing fields for the properties below; each is written through SetProperty so the base
    /// class can react to changes.
    /// </summary>
    InputModeEnum _inputMode;
    string _text = "";
    int _number;
    DevAddress _monitorAddress;
    #endregion

    #region constructor
    public override bool IsAddin { get; } = true;
    public override int MaxDeployments { get; } = -1;
    public string Prefix { get; } = "QC";
    public bool AllowDrag { get; } = true;
    public bool AllowDrop { get; } = true;
    public PartsCategoryEnum PartsCategory { get; } = PartsCategoryEnum.DataDisplay;

    /// <summary>
    /// Creates only the property object; the monitor address stays null and the colors keep
    /// whatever the base class sets.
    /// </summary>
    public RGPQRCode()
    {
      _prop = new RGPQRCodeProperty(this);
    }
    public RGPQRCode(RGPBase parent, string name)
      : base(parent, name)
    {
      _prop = new RGPQRCodeProperty(this);
      // New parts start with the workspace default address, opaque white background and opaque
      // black foreground.
      _monitorAddress = RGPWorkspace.GetDefaultAddress(false, 0, this);
      _displayData._backColor = Color.FromArgb(0xff, Color.White);
      _displayData._foreColor = Color.FromArgb(0xff, Color.Black);
    }
    public RGPQRCode(RGPBase parent, string name, RGPQRCode tmp)
      : base(parent, name, tmp)
    {
      _prop = new RGPQRCodeProperty(this);

      // Falls back to the default address when the template has none, so a copied part always has
      // one.
      if (tmp._monitorAddress==null)
      {
        _monitorAddress = RGPWorkspace.GetDefaultAddress(false, 0, this);
      }
      else
      {
        _monitorAddress = tmp._monitorAddress;
      }
      _inputMode = tmp._inputMode;
      _text = tmp._text;
      _number = tmp._number;
    }
    #endregion

    #region implementatin of interface
    public override DevAddress GetInterlockAddresse()
    {
      return null;
    }
    /// <summary>
    /// Gives a one-element array in Address mode and an empty array in the other modes.
    /// </summary>
    public override DevAddress[] GetReadAddresses()
    {
      List<DevAddress> addrs = new List<DevAddress>();
      if (_inputMode == InputModeEnum.Address) addrs.Add(MonitorAddress);

      return addrs.ToArray();
    }
    public override DevAddress[] GetWriteAddresses()
    {
      return new DevAddress[] { };
    }
    /// <summary>
    /// Builds the editor preview. The string-table lookup takes the number in Number mode and
    /// _value in Address mode; in Text mode the raw text is encoded.
    /// </summary>
    public override void UpdatePartsView()
    {
      string textToDraw = "";
      if (_inputMode == InputModeEnum.Text)
      {
        textToDraw = _text;
      }
      else if (_inputMode == InputModeEnum.Number)
      {
        textToDraw = RGPWorkspace.GetStringFromTable(0, _number);
      }
      else if (_inputMode == InputModeEnum.Address)
      {
        textToDraw = RGPWorkspace.GetStringFromTable(0, _value);
      }
      DisplayData.BackColor = BackColor;
      DisplayData.BackGround = BarcodeHelper.GetBCImage(Size, ForeColor, BackColor, textToDraw, false);
      DisplayData.BorderColor = Color.Transparent;
      DisplayData.BorderSize = 0;
      DisplayData.Text = Resources.TXT_NAME;
      DisplayData.TextAlign = TextAlign.Center;
      DisplayData.TextVAlign = TextVAlign.Middle;
      DisplayData.ForeColor = ForeColor;
    }
    public string GetCssString()
    {
      string name=GetType().Name;
      // The background is a square as large as the shorter side: a 120×80 part gives
      // "background-size: 80px 80px".
      int size = Width < Height ? Width : Height;
      string rgpPath = RGPWorkspace.GetContext().GetContentsPath();
      
      StringBuilder sb = new StringBuilder();
      sb.AppendLine();
      // The class-and-id selector matches the outer div written by GetHtmlString; the second rule
      // styles its inner .BC div.
      sb.AppendLine(string.Format(".{0}#id{1}",name,UID) + "{");
      sb.AppendLine("\t" + string.Format("background-color: {0};", AddinnPartsCommon.RGBAString(BackColor)));
      sb.AppendLine("}");
      sb.AppendLine(string.Format(".{0}#id{1} > .BC",name, UID) + "{");
      sb.AppendLine("\twidth: 100%; height: 100%;");
      sb.AppendLine("\t" + string.Format("background-size: {0}px {1}px;",size,size));
      sb.AppendLine("\tbackground-position: center center;");
      sb.AppendLine("\tbackground-repeat: no-repeat;");
      if (_inputMode == InputModeEnum.Text)
      {
        sb.AppendLine("\t" + string.Format("background-image: url(\"{0}\");", GetPngPath(_text, false)));
      }
      else if (_inputMode == InputModeEnum.Number)
      {
        string textToDraw = RGPWorkspace.GetStringFromTable(0, _number);
        sb.AppendLine("\t" + string.Format("background-image: url(\"{0}\");", GetPngPath(textToDraw, false)));
      }
      else if (_inputMode == InputModeEnum.Address)
      {
        // In Address mode no image is generated, so the URL is left empty.
        sb.AppendLine("\tbackground-image: url(\""+"" + "\");");
      }
      sb.AppendLine("}");
      return sb.ToString();
    }
    /// <summary>
    /// Writes the QR image to the temporary folder as id{UID}.png, so each call replaces the last
    /// file written for this part. It then registers the file via BackupImage and returns the path
    /// the callback gives, or "" when none is set. Area is the pixel count, for example 100×100
    /// gives 10000.
    /// </summary>
    private string GetPngPath(string text, bool autoSize)
    {
      string destPath = Path.Combine(RGPWorkspace.GetContext().GetTmpPath(), string.Format("id{0}.png",UID));
      Image img = BarcodeHelper.GetBCImage(Size, ForeColor, BackColor, text, true);
      img.Save(destPath, ImageFormat.Png);
      RGPImage rgpImage = new RGPImage(this);
      rgpImage.Path = RGPWorkspace.BackupImage(destPath, img, true, img.Size);
      rgpImage.Area = img.Size.Width * img.Size.Height;

      return GetPicturePath(rgpImage);
    }
    /// <summary>
    /// The class and id here must agree with the selectors from GetCssString, because the inner .BC
    /// div is what shows the background image.
    /// </summary>
    public string GetHtmlString()
    {
      string name = GetType().Name;
      StringBuilder sb = new StringBuilder();
      sb.AppendLine();
      sb.AppendLine("\t\t\t" + string.Format("<div class=\"{0}\" id=\"id{1}\" name=\"{2}\" >",name,UID,Name));
      sb.AppendLine("\t\t\t\t<div class=\"BF_RGP\" ></div>");
      sb.AppendLine("\t\t\t\t<div class=\"BC\" ></div>");
      sb.AppendLine("\t\t\t\t<div class=\"AF_RGP\" ></div>");
      sb.AppendLine("\t\t\t</div>");
      return sb.ToString();
    }
    public Image GetIcon()
    {
      // Draws with null text to make a fixed 60×60 black-on-white icon.
      return BarcodeHelper.GetBCImage(new Size(60, 60), Color.Black, Color.White, null, false);
    }
    /// <summary>
    /// Emits a constructor call on page.children. inputMode is written as the enum name (for
    /// example 'Address'), text goes through EscapeJsString, and number is written as a bare
    /// integer.
    /// </summary>
    public string GetJSString()
    {
      StringBuilder sb = new StringBuilder();
      sb.AppendLine();
      sb.AppendLine("page.children.push(new RGPQRCode(");
      sb.AppendLine("\t" + string.Format("'{0}',",UID));
      sb.AppendLine("\t" + "{");
      sb.AppendLine("\t\t" + string.Format("inputMode: '{0}',",InputMode));
      sb.AppendLine("\t\t" + string.Format("readIndex: {0},",RGPTools.ReadIndexString(MonitorAddress)));
      sb.AppendLine("\t\t" + string.Format("text: '{0}',",EscapeJsString(Text)));
      sb.AppendLine("\t\t" + string.Format("number: {0},",Number));
      sb.AppendLine("\t" + "}");
      sb.AppendLine("));");
      return sb.ToString();
    }
    private static string EscapeJsString(string s)
    {
      if (s == null) return "";
      StringBuilder b = new StringBuilder();
      foreach (char c in s)
      {
        switch (c)
        {
          case '\\': b.Append("\\\\"); break;
          case '\'': b.Append("\\'"); break;
          case '"': b.Append("\\\""); break;
          case '\n': b.Append("\\n"); break;
          case '\r': b.Append("\\r"); break;
          case '<': b.Append("\\u003c"); break;
          case '>': b.Append("\\u003e"); break;
          case '\u2028': b.Append("\\u2028"); break;
          case '\u2029': b.Append("\\u2029"); break;
          default:
            if (c < ' ') b.AppendFormat("\\u{0:x4}", (int)c);
            else b.Append(c);
            break;
        }
      }
      return b.ToString();
    }
    public string GetName()
    {
      return Resources.TXT_NAME;
    }
    public System.Resources.ResourceManager GetResMgr()
    {
      return Resources.ResourceManager;
    }
    SavePictureDelegate _cbSavePicture = null;
    /// <summary>
    /// Until a callback is set, GetPicturePath gives "", so the exported CSS carries empty image
    /// URLs.
    /// </summary>
    public void SetSavePictureCallback(SavePictureDelegate callback)
    {
      _cbSavePicture = callback;
    }
    private string GetPicturePath(RGPImage rgpImage)
    {
      string picPath = "";
      if (_cbSavePicture != null) picPath = _cbSavePicture.Invoke(rgpImage);
      return picPath;
    }
    public void PutExtFiles(string gpxPath)
    {
    }

    public void InitLoad()
    {
    }
    #endregion

    #region show dialog
    public DialogResult ShowPropertyDialog(IWin32Window owner)
    {
      return DialogResult.Cancel;
    }
    #endregion
    #region getter/setter
    public InputModeEnum InputMode
    {
      get { return _inputMode; }
      set { SetProperty(ref _inputMode, value, "InputMode"); }
    }
    public override string Text
    {
      get { return _text; }
      set
      {
        RGPTools.RTrim(255, ref value);
        SetProperty(ref _text, value, "Text");
      }
    }
    public int Number
    {
      get { return _number; }
      set { SetProperty(ref _number, value, "Number"); }
    }
    public DevAddress MonitorAddress
    {
      get { return _monitorAddress; }
      set { SetProperty(ref _monitorAddress, value, "MonitorAddress"); }
    }
    public override int Width
    {
      get { return base.Width; }
      // Setting either side redraws the preview at once so the image follows the new size; Height
      // does the same.
      set { base.Width = value; UpdatePartsView(); }
    }
    public override int Height
    {
      get { return base.Height; }
      set { base.Height = value; UpdatePartsView(); }
    }
    #endregion

    public override string ToString()
    {
      return string.Format("{0} ({1})", Name, Resources.TXT_NAME);
    }

  }
}
