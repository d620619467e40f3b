/*
 * A label that keeps an int; setting Value also rewrites Text, so the shown number follows Value.
 */
using System.Windows.Forms;

namespace belnofen.rgp30.RGPObject.UI
{
    /// <summary>
    /// 数値を持ち、その数値を表示するラベル
    /// </summary>
    public class LabelNum : Label
    {
        private int _value;

        public int Value
        {
            get { return _value; }
            set
            {
                _value = value;
                Text = value.ToString();
            }
        }
    }
}
