/*
 * Loads add-in parts from an assembly path or a name-to-type list, and provides colour-to-CSS and
 * whole-string regex helpers. A TypeConverter hides properties marked with HiddenAttribute and
 * orders the rest by the Order value of FromResourceAttribute, wrapping each in a descriptor that
 * passes value access through to the original. The IAddinParts interface defines what each part
 * supplies: an icon, a name, HTML, CSS and JS strings, resources and a property dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using belnofen.rgp30.RGPObject;

namespace belnofen.rgp30.RGPAddinParts
{
  public class AddinnPartsCommon
  {
    public static IAddinParts CreateInstanceFromDll(string path, string className)
    {
      try
      {
        // Any load, cast or creation failure is caught, so callers get null rather than an
        // exception.
        Assembly assembly = Assembly.LoadFrom(path);
        return (IAddinParts) assembly.CreateInstance(className);
      }
      catch
      {
        return null;
      }
    }

    public static IAddinParts CreateInstanceFromList(
      SortedList<string, Type> listType,
      string className,
      object rgpBase,
      string name)
    {
      IAddinParts objReturn = null;
      if (listType.ContainsKey(className))
      {
        try
        {
          // Calls the constructor that takes (rgpBase, name); returns null if className is not a
          // key in listType or that constructor fails.
          objReturn = (IAddinParts) Activator.CreateInstance(listType[className], rgpBase, name);
        }
        catch
        {
          objReturn = null;
        }
      }
      return objReturn;
    }

    public static string RGBAString(Color color)
    {
      // Alpha is scaled to 0..1 and rounded to two places, e.g. A=128 gives 128/255≈0.502, so 0.5.
      double num = color.A == 0 ? 0.0 : Math.Round((double) ((float) color.A / (float) byte.MaxValue), 2);
      return string.Format(string.Format("rgba({0}, {1}, {2}, {3})", color.R, color.G, color.B, num));
    }

    public static bool VerifyDN(string match, string val)
    {
      bool flag = false;
      Regex regex = new Regex(match);
      try
      {
        // True only when the first match covers the whole value, e.g. pattern "\d+" on "12a"
        // matches "12", which is not "12a", so false.
        flag = regex.Match(val).Value.Equals(val);
      }
      catch
      {
        flag = false;
      }
      return flag;
    }
  }

  public class PropertyDisplayConverterA : TypeConverter
  {
    /// <summary>
    /// Default keeps every hidden-marked property; subclasses override this to decide per instance,
    /// and GetProperties passes no option values.
    /// </summary>
    public virtual bool GetVisibility(HiddenAttribute attrHidden, object instance, params int[] option)
    {
      return true;
    }

    public override bool GetPropertiesSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object instance, Attribute[] filters)
    {
      PropertyDescriptorCollection pdc = new PropertyDescriptorCollection((PropertyDescriptor[]) null);
      // Passing true for noCustomTypeDesc reads the instance's properties without going through
      // its custom type descriptor.
      foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(instance, filters, true))
      {
        bool flag = true;
        HiddenAttribute attribute = (HiddenAttribute) property.Attributes[typeof (HiddenAttribute)];
        if (attribute != null)
          flag = this.GetVisibility(attribute, instance);
        if (flag)
          pdc.Add(new AddinPropertyDescriptor(property));
      }
      return this.Sort(pdc);
    }

    private PropertyDescriptorCollection Sort(PropertyDescriptorCollection pdc)
    {
      SortedList<string, string> sortedList = new SortedList<string, string>();
      // Builds keys such as "0003_Width" from Order and DisplayName, so properties without
      // FromResourceAttribute sort first as order 0000. SortedList.Add throws on a repeated key.
      foreach (PropertyDescriptor property in pdc)
      {
        FromResourceAttribute attribute = (FromResourceAttribute) property.Attributes[typeof (FromResourceAttribute)];
        if (attribute == null)
          sortedList.Add(string.Format("0000_{0}", property.DisplayName), property.Name);
        else
          sortedList.Add(string.Format("{0:0000}_{1}", attribute.Order, property.DisplayName), property.Name);
      }
      // Reorders the collection by the property names taken in key order.
      return pdc.Sort(sortedList.Values.ToArray<string>());
    }
  }

  public class AddinPropertyDescriptor : PropertyDescriptor
  {
    /// <summary>
    /// Wrapped descriptor that the overridden members forward to.
    /// </summary>
    private PropertyDescriptor _desc;

    public AddinPropertyDescriptor(PropertyDescriptor desc)
      : base(desc)
    {
      this._desc = desc;
    }

    public override string DisplayName
    {
      get
      {
        FromResourceAttribute attribute = (FromResourceAttribute) this._desc.Attributes[typeof (FromResourceAttribute)];
        if (attribute == null)
          return this._desc.DisplayName;
        string str = "";
        if (str == null)
          str = this._desc.DisplayName;
        // Indents two spaces for each Indent level.
        return new string(' ', attribute.Indent * 2) + str;
      }
    }

    public override Type ComponentType => this._desc.ComponentType;

    public override bool IsReadOnly => this._desc.IsReadOnly;

    public override Type PropertyType => this._desc.PropertyType;

    public override bool CanResetValue(object component) => this._desc.CanResetValue(component);

    public override object GetValue(object component) => this._desc.GetValue(component);

    public override void ResetValue(object component) => this._desc.ResetValue(component);

    public override void SetValue(object component, object value) => this._desc.SetValue(component, value);

    public override bool ShouldSerializeValue(object component) => this._desc.ShouldSerializeValue(component);

    public override string Name => base.Name;

    public override string Description
    {
      get
      {
        if (this._desc.Attributes[typeof (FromResourceAttribute)] != null)
        {
          string str = "!";
          if (str == null)
            str = this._desc.Description;
          return str;
        }
        return this._desc.Description;
      }
    }
  }

  /// <summary>
  /// Contract each add-in part fulfils for the designer: category, drag/drop permissions, generated
  /// web strings, resources and an editing dialog.
  /// </summary>
  public interface IAddinParts
  {
    string Prefix { get; }

    PartsCategoryEnum PartsCategory { get; }

    bool AllowDrop { get; }

    bool AllowDrag { get; }

    Image GetIcon();

    string GetName();

    string GetHtmlString();

    string GetCssString();

    string GetJSString();

    ResourceManager GetResMgr();

    void SetSavePictureCallback(SavePictureDelegate callback);

    /// <summary>
    /// Receives a gpx path.
    /// </summary>
    void PutExtFiles(string gpxPath);

    void InitLoad();

    DialogResult ShowPropertyDialog(IWin32Window owner);
  }

  /// <summary>
  /// Lets a part receive a Windows Forms Message.
  /// </summary>
  public interface IPeekMsg
  {
    void PeekMessage(Message msg);
  }

  public enum PartsCategoryEnum
  {
    LampSwitch,
    DataDisplay,
    Gauge,
    Shape,
    Container,
    MultiMedia,
    Debug,
  }

  /// <summary>
  /// Callback handed to parts through SetSavePictureCallback; takes an RGPImage and returns a
  /// string.
  /// </summary>
  public delegate string SavePictureDelegate(RGPImage rgpImage);
}
