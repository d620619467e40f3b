/*
 * Maps ModelEnum values to and from model name strings for a property grid, and the set of models
 * it offers depends on the edited object's current Model. SetListItems rebuilds the shared private
 * sorted list before each standard-value query and each ConvertFrom. An object whose Model is an
 * N2 variant gets only the two N2 entries, any other RGPProjectProperty gets all four, and any
 * other instance gets none. ConvertTo reads the list without rebuilding it, so it relies on an
 * earlier rebuild on the same converter instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// RGPProjectPropertyのModelプロパティのプロパティコンバータ
    /// </summary>
    public class ListModelConverter : System.ComponentModel.TypeConverter
    {
        /// <summary>
        /// リストアイテム
        /// </summary>
        SortedList<ModelEnum, string> _list =
            new SortedList<ModelEnum, string>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ListModelConverter() : base()
        {
        }

        /// <summary>
        /// システムが定義する標準値セットを使用するかどうか
        /// </summary>
        /// <param name="context">コンテキスト</param>
        /// <returns>標準値セットがサポートされているかどうか</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // 持っている標準値セットを返したいときはtrue を返します。
            SetListItems(context);
            return true;
        }

        /// <summary>
        /// 標準値セットを返す
        /// </summary>
        /// <param name="context">コンテキスト</param>
        /// <returns>標準値のコレクション</returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // このメソッドは持っている標準値セットを返します。
            // ドロップダウンリストに表示される一連の値を返すのに使用されます。
            SetListItems(context);
            // Keys are returned in SortedList order of the enum's underlying values; with an N2
            // model selected, only the two N2 models are offered.
            return new TypeConverter.StandardValuesCollection(_list.Keys.ToArray());
        }

        /// <summary>
        /// 標準値リストの値が排他的かどうか
        /// </summary>
        /// <param name="context">コンテキスト</param>
        /// <returns>それ以外の値を受け付けないならfalse（その場合標準値のみが使用できる）</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // この場合は値を限定しません。標準値リスト内の値でも、
            // 新しく入力された任意の値でもOK とします。
            return false;
        }

        /// <summary>
        /// 指定したコンテキストを使って、指定型のオブジェクトにコンバート可能かどうか
        /// </summary>
        /// <param name="context">コンテキスト</param>
        /// <param name="sourceType">指定の型</param>
        /// <returns>形変換が可能ならtrue</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // string 型を別の型に変換できるようにします。
            if (sourceType == typeof(string))
            {
                // String input is accepted so that entered or chosen names can be parsed by
                // ConvertFrom.
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// 指定したコンテキスト、カルチャ、
        /// 型を使って、指定された値から新しいインスタンスにコンバート
        /// </summary>
        /// <param name="context">コンテキスト</param>
        /// <param name="culture">フォーマットはこのカルチャを使用</param>
        /// <param name="value">コンバート対象値</param>
        /// <returns>コンバート後のオブジェクト</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // The list is rebuilt from the current context first, so the match set follows the
            // object's present Model value.
            SetListItems(context);
            if (value is string)
            {
                // This is the fallback for unmatched text. For example, with Model RGP6_N2 the
                // list lacks "RGP30-N", so that string yields RGP30_N through this default rather
                // than a match. A non-RGPProjectProperty instance leaves the list empty, and every
                // string then yields RGP30_N.
                ModelEnum ret = ModelEnum.RGP30_N;
                foreach (KeyValuePair<ModelEnum, string> kvp in _list)
                {
                    // This is an exact, case-sensitive comparison against the display names.
                    if (kvp.Value == (string)value)
                    {
                        ret = kvp.Key;
                        break;
                    }
                }
                return ret;
            }
            // Non-string input is handled by the base TypeConverter.
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// 指定したコンテキストを使って、指定型にコンバート可能かどうか
        /// </summary>
        /// <param name="context">コンテキスト</param>
        /// <param name="destinationType">指定の型</param>
        /// <returns>形変換が可能ならtrue</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Only the enum type is claimed here; string destinations are answered by the base
            // CanConvertTo.
            if (destinationType == typeof(ModelEnum))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// 指定したコンテキスト、カルチャを使って、指定型へコンバート
        /// </summary>
        /// <param name="context">コンテキスト</param>
        /// <param name="culture">フォーマットはこのカルチャを使用</param>
        /// <param name="value">コンバート対象オブジェクト</param>
        /// <param name="destinationType">指定の型</param>
        /// <returns>コンバート後の値</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is ModelEnum)
            {
                ModelEnum model = (ModelEnum)value;
                // This uses the list from the last rebuild, so it gives the empty string for a
                // missing model, such as RGP30_N while an N2 model is current, or for any model
                // before a rebuild.
                if (_list.ContainsKey(model))
                {
                    return _list[model];
                }
                return "";
            }

            // Other destinations and value types fall through to the base TypeConverter.
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// リストアイテムのセット
        /// </summary>
        private void SetListItems(
            ITypeDescriptorContext context)
        {
            // クリア
            _list.Clear();

            // RGPProjectPropertyの場合のみリストをセット
            if ((context.Instance as RGPProjectProperty) is RGPProjectProperty)
            {
                // The check above is a null test on the cast, so propClass is non-null here;
                // context itself must be non-null because Instance is read unconditionally.
                RGPProjectProperty propClass = context.Instance as RGPProjectProperty;
                // An N2 model narrows the choices to N2 variants only; for example, Model RGP30_N2
                // lists RGP30-N2 and RGP6-N2.
                if (propClass.Model == ModelEnum.RGP30_N2
                    || propClass.Model == ModelEnum.RGP6_N2)
                {
                    _list.Add(ModelEnum.RGP30_N2, "RGP30-N2");
                    _list.Add(ModelEnum.RGP6_N2, "RGP6-N2");
                }
                else
                {
                    // Any other Model value offers all four models; the Clear above keeps Add from
                    // throwing on duplicate keys across calls.
                    _list.Add(ModelEnum.RGP30_N, "RGP30-N");
                    _list.Add(ModelEnum.RGP30_N2, "RGP30-N2");
                    _list.Add(ModelEnum.RGP6_N, "RGP6-N");
                    _list.Add(ModelEnum.RGP6_N2, "RGP6-N2");
                }
            }
        }
    }
}
