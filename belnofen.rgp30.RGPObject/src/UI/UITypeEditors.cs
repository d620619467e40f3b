/*
 * Provides Windows Forms editing pieces for property grids and settings dialogs: a modal type
 * editor for switch actions, buttons whose text shows a device address, colour or font, integer
 * and float wrappers over NumericUpDown, and a tab control that hides pages without losing them.
 * The switch-action editor reads the owning part back from its XML as a lamp switch while
 * workspace checks are suppressed, then hands its action list to a dialog. The dialog's list
 * replaces the property value only when the user confirms with OK. TabControlEx keeps hidden pages
 * in a keyed list so that ShowEx can put them back.
 */
using belnofen.rgp30.RGPConfig;
using belnofen.rgp30.RGPData;
using belnofen.rgp30.RGPUtil;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace belnofen.rgp30.RGPObject.UI
{
    /// <summary>
    /// スイッチの内容を編集するダイアログを表示する
    /// </summary>
    class UIESwitchAction : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Returns the incoming value unchanged when no editor service is available, when the
        /// edited instance is not an RGPPartsProperty, or when the dialog is not closed with OK.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // スイッチを検索しようとしているオブジェクトのXMLのSwitchActionsなのでLampを作る。
            IWindowsFormsEditorService edSvc = null;
            RGPParts parts_lamp = null;
            if (provider != null) edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (edSvc == null) return value;
            if (context.Instance is RGPPartsProperty)
            {
                string strXml = RGPParts.GetXml((RGPParts)((RGPPartsProperty)context.Instance).Owner);
                // Checks stay suppressed only while the lamp switch is built; the finally block
                // turns them back on even when deserialization throws.
                RGPWorkspace.InhibitCheck = true;
                try
                {
                    // Reading the owner's XML as an RGPLampSwitch makes its SwitchAction list
                    // available for the dialog.
                    parts_lamp = (RGPParts)RGPParts.GetObjectFromXml<RGPLampSwitch>(strXml);
                }
                catch { }
                finally
                {
                    RGPWorkspace.InhibitCheck = false;
                }
            }
            else return value;
            using (var dia = new DSwitchAction(parts_lamp, -1))
            {
                var swActions = ((RGPLampSwitch)parts_lamp).SwitchAction.ToArray();
                dia.SwitchActions = SupList<SwitchAction>.ToList(swActions, parts_lamp);  // スイッチ一覧をダイアログボックスに渡す
                if (edSvc.ShowDialog(dia) == DialogResult.OK) // ダイアログを表示
                {
                    // スイッチ一覧を戻り値にしてダイアログの編集結果と置き換える。
                    return dia.SwitchActions.ToArray();
                }
                return value;
            }
        }
    }

    /// <summary>
    /// デバイスアドレスのボタン
    /// </summary>
    public class DevAddrButton : Button
    {
        private DevAddress _devAddress;
        private string _extStr = "";
        private ToolTip _toolTip = new ToolTip();

        public DevAddrButton()
        {
        }

        /// <summary>
        /// The tooltip is set only for a non-null address, here and in the Address setter.
        /// </summary>
        public DevAddrButton(DevAddress devAddress)
        {
            _devAddress = devAddress;
            if (_devAddress != null)
            {
                _toolTip.SetToolTip(this, _devAddress.ToString());
            }
        }

        public string ExtStr
        {
            get
            {
                return _extStr;
            }

            set
            {
                _extStr = value;
            }
        }

        public DevAddress Address
        {
            get
            {
                return _devAddress;
            }
            set
            {
                _devAddress = value;
                if (_devAddress != null)
                {
                    _toolTip.SetToolTip(this, _devAddress.ToString());
                }
            }
        }

        public override string Text
        {
            get
            {
                if (_devAddress != null)
                {
                    // With ExtStr "3" and an address whose ToString gives "D100", the text is
                    // "Bit3:D100"; an empty ExtStr gives "D100"; with no address, whatever was
                    // assigned through the setter is shown.
                    if (_extStr.Length > 0) return "Bit" + _extStr + ":" + _devAddress.ToString();
                    else return _devAddress.ToString();
                }
                else
                {
                    return base.Text;
                }
            }
            set
            {
                base.Text = value;
            }
        }
    }

    /// <summary>
    /// 整数のアップダウンコントロール
    /// </summary>
    public class IntegerUpDown : NumericUpDown
    {
        /// <summary>
        /// These members hide the decimal ones of NumericUpDown, so code holding a NumericUpDown
        /// reference still sees decimals; the int cast truncates, so 2.7 reads as 2.
        /// </summary>
        public int Maximum { get { return (int)base.Maximum; } set { base.Maximum = (decimal)value; } }
        public int Minimum { get { return (int)base.Minimum; } set { base.Minimum = (decimal)value; } }
        public int Value { get { return (int)base.Value; } set { base.Value = (decimal)value; } }
    }

    /// <summary>
    /// 小数のアップダウンコントロール
    /// </summary>
    public class FloatUpDown : NumericUpDown
    {
        /// <summary>
        /// The decimal conversion throws OverflowException for NaN, infinity or values beyond the
        /// decimal range.
        /// </summary>
        public float Maximum { get { return (float)base.Maximum; } set { base.Maximum = (decimal)value; } }
        public float Minimum { get { return (float)base.Minimum; } set { base.Minimum = (decimal)value; } }
        public float Value { get { return (float)base.Value; } set { base.Value = (decimal)value; } }
    }

    /// <summary>
    /// 色選択のボタン
    /// </summary>
    public class ColorButton : Button
    {
        private Color _color = Color.Transparent;

        public Color Color { get { return _color; } set { _color = value; } }

        /// <summary>
        /// Reading BackColor returns the Color property rather than what was assigned, so the
        /// button's background follows Color.
        /// </summary>
        public override Color BackColor
        {
            get { return this._color; }
            set { base.BackColor = value; }
        }

        public override Color ForeColor
        {
            get { return ColorRev(this._color); }
            set { base.ForeColor = value; }
        }

        /// <summary>
        /// Picks readable text for the background: only a colour equal to Color.Transparent gets
        /// LightBlue; otherwise a channel sum above 381, an average above 127, gives Black, e.g.
        /// (200,200,0) sums to 400, while (100,100,100) sums to 300 and gives White.
        /// </summary>
        private Color ColorRev(Color c)
        {
            Color rc = Color.Transparent;
            if (c == Color.Transparent) rc = Color.LightBlue;
            else if (c.R + c.G + c.B > 381 ) rc = Color.Black;
            else rc = Color.White;
            return rc;
        }
    }

    /// <summary>
    /// フォント選択のボタン
    /// </summary>
    public class FontButton : Button
    {
        private Font _font = RGPTools.DefaultFont(); // デフォルトのフォント

        public Font FontValue { get { return _font; } set { _font = value; } }

        /// <summary>
        /// The text always names the stored font's family; a value assigned to Text is kept in the
        /// base but never returned by this getter.
        /// </summary>
        public override string Text { get { return "Font: " + _font.Name; } set { base.Text = value; } }

    }

    /// <summary>
    /// タブによるインターフェイス表示切り替え
    /// タブを非表示にしたときは削除せずに非表示用のリスト(_pages)に入れる。
    /// 表示のときは非表示リストから取りだす。
    /// </summary>
    public class TabControlEx : TabControl
    {
        /// <summary>
        /// Hidden pages, keyed by the same key that TabPages uses.
        /// </summary>
        SortedList<string, TabPage> _pages = new SortedList<string, TabPage>(); // 非表示のもの

        /// <summary>
        /// The page is stored before it is removed so that ShowEx can restore it; hiding the same
        /// key twice keeps the first stored entry.
        /// </summary>
        public void HideEx(string key)
        {
            if(!_pages.Keys.Contains(key))_pages.Add(key, this.TabPages[key]);
            if (this.TabPages.ContainsKey(key)) this.TabPages.RemoveByKey(key);
        }

        public void ShowEx(string key)
        {
            // ShowEx needs the key either to be visible already or to have been hidden before,
            // since it reads the page from the hidden list.
            if (!(this.TabPages.ContainsKey(key)))
            {
                // 表示するのが「tabpLamp」で他のページも表示されているときは２番目に表示する
                if ((key == "tabpLamp") && (this.TabPages.Count > 1))  this.TabPages.Insert(1, _pages[key]);
                else this.TabPages.Add(_pages[key]);
            }
            // Dropping the entry after showing keeps a page from being held in both lists.
            if (_pages.Keys.Contains(key)) _pages.Remove(key);
        }

    }


}
