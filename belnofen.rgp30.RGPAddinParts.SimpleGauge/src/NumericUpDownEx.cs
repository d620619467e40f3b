/*
 * Extends NumericUpDown to record the value after each ValueChanged, so handlers still read the
 * earlier value.
 */
using System;
using System.Windows.Forms;

using belnofen.rgp30.RGPAddinParts;

namespace belnofen.rgp30.RGPAddinParts.SimpleGauge {
    public class NumericUpDownEx : NumericUpDown {
        /// <summary>
        /// Holds 0 until the first change.
        /// </summary>
        public decimal PrevValue { get; private set; }

        protected override void OnValueChanged(EventArgs e) {
            //イベントバインド先を先に呼び出す為baseの後でEvent用という意味で変数記録
            base.OnValueChanged(e);
            PrevValue = Value;
        }
    }

}
