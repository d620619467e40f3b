/*
 * A text box that checks its text against DataType on every change. Valid text updates ValueF for
 * Float or ValueD for integer types. Invalid text sets HasError, turns the text red and keeps the
 * last valid value. Setting ValueF or ValueD writes Text, which runs the same check again.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace belnofen.rgp30.RGPObject.UI
{
    /// <summary>
    /// データ型に合った数値だけを受け付けるテキストボックス
    /// </summary>
    public class NumberTextBox : TextBox
    {
        private RGPGauge.DataTypeEnum _dataType = RGPGauge.DataTypeEnum.Float;
        private float _valueF;
        private decimal _valueD;
        private bool _hasError;

        /// <summary>
        /// データ型。変更すると入力中の文字列をその型で検査し直します。
        /// </summary>
        public RGPGauge.DataTypeEnum DataType
        {
            get { return _dataType; }
            set { _dataType = value; CheckText(); }
        }

        /// <summary>
        /// 実数値(データ型が Float のとき)
        /// </summary>
        public float ValueF
        {
            get { return _valueF; }
            // The "R" round-trip format lets the text parse back to the same float.
            set { _valueF = value; Text = value.ToString("R", CultureInfo.CurrentCulture); }
        }

        /// <summary>
        /// 整数値(データ型が整数のとき)
        /// </summary>
        public decimal ValueD
        {
            get { return _valueD; }
            set { _valueD = value; Text = value.ToString(CultureInfo.CurrentCulture); }
        }

        /// <summary>
        /// 入力中の文字列がデータ型の数値として正しくないとき true
        /// </summary>
        public bool HasError
        {
            get { return _hasError; }
            // A value set here lasts only until the next text change or DataType change reruns the
            // check.
            set { _hasError = value; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            CheckText();
            base.OnTextChanged(e);
        }

        private void CheckText()
        {
            if (_dataType == RGPGauge.DataTypeEnum.Float)
            {
                float f;
                // NumberStyles.Float accepts a sign, the culture's decimal separator, an exponent
                // and surrounding spaces, but not thousands separators.
                _hasError = !float.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out f);
                if (!_hasError) _valueF = f;
            }
            else
            {
                decimal d, min, max;
                GetRange(_dataType, out min, out max);
                // For U8, "300" parses but is above 255, so it is an error and ValueD keeps its
                // earlier value; "1.5" fails the Integer style.
                _hasError = !decimal.TryParse(Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out d) || d < min || d > max;
                if (!_hasError) _valueD = d;
            }
            ForeColor = _hasError ? Color.Red : SystemColors.WindowText;
        }

        private static void GetRange(RGPGauge.DataTypeEnum type, out decimal min, out decimal max)
        {
            switch (type)
            {
                case RGPGauge.DataTypeEnum.I8: min = sbyte.MinValue; max = sbyte.MaxValue; break;
                case RGPGauge.DataTypeEnum.U8: min = byte.MinValue; max = byte.MaxValue; break;
                case RGPGauge.DataTypeEnum.I16: min = short.MinValue; max = short.MaxValue; break;
                case RGPGauge.DataTypeEnum.U16: min = ushort.MinValue; max = ushort.MaxValue; break;
                case RGPGauge.DataTypeEnum.I32: min = int.MinValue; max = int.MaxValue; break;
                // U32 and every other non-Float type fall here, giving the range 0 to 4294967295.
                default: min = uint.MinValue; max = uint.MaxValue; break;
            }
        }
    }
}
