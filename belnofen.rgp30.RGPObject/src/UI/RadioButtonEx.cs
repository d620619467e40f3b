/*
 * A radio button that adds only a settable int Value alongside its checked state.
 */
using System.Windows.Forms;

namespace belnofen.rgp30.RGPObject.UI
{
    /// <summary>
    /// 値(シンボルの種類のマスク)を持つラジオボタン
    /// </summary>
    public class RadioButtonEx : RadioButton
    {
        public int Value { get; set; }
    }
}
