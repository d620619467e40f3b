/*
 * Maps ProjectLangEnum values to and from short language strings for a property grid. Each
 * standard-value query and each ConvertFrom call first rebuilds the private sorted list of en and
 * ja, then reads it. The list is instance state shared by all the methods. ConvertTo reads it
 * without refilling, so its result comes from the last rebuild, and it is empty text if no other
 * method has run on this instance yet.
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
    /// RGPProjectPropertyのLangプロパティのプロパティコンバータ
    /// </summary>
    public class ListContentLangConverter : System.ComponentModel.TypeConverter
    {
        /// <summary>
        /// リストアイテム
        /// </summary>
        SortedList<ProjectLangEnum, string> _list =
            new SortedList<ProjectLangEnum, string>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ListContentLangConverter() : base()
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
            // The list is rebuilt here as well, so it is filled whenever the grid reaches
            // ConvertTo after asking whether standard values are supported.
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
            // Returns the enum keys, not their strings, in SortedList key order, which follows the
            // enum's underlying values.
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
                // String input is accepted so that typed or selected text can be parsed by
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
            // The list is rebuilt before searching, so the lookup never depends on an earlier call
            // having filled it.
            SetListItems(context);
            if (value is string)
            {
                // This is the default result: any string that matches no entry, such as "EN" with
                // different case or "fr", yields ja, and free text reaches this point because the
                // values are not exclusive.
                ProjectLangEnum ret = ProjectLangEnum.ja;
                // The search is linear by value because the list is keyed by enum; for example
                // "en" matches the first entry and returns ProjectLangEnum.en.
                foreach (KeyValuePair<ProjectLangEnum, string> kvp in _list)
                {
                    if (kvp.Value == (string)value)
                    {
                        ret = kvp.Key;
                        break;
                    }
                }
                return ret;
            }
            // Non-string input is left to the base TypeConverter.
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
            // Only the enum type itself is claimed here; string destinations are answered by the
            // base CanConvertTo.
            if (destinationType == typeof(ProjectLangEnum))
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
            if (destinationType == typeof(string) && value is ProjectLangEnum)
            {
                ProjectLangEnum lang = (ProjectLangEnum)value;
                // The list is not refilled here, so this lookup sees whatever the last
                // SetListItems call left; before any such call it is empty and the result is the
                // empty string.
                if (_list.ContainsKey(lang))
                {
                    return _list[lang];
                }
                return "";
            }

            // Any other destination or value type goes to the base TypeConverter.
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

            // context is not used, so both entries are added on every call; the Clear above keeps
            // Add from throwing on a duplicate key.
            _list.Add(ProjectLangEnum.en, "en");
            _list.Add(ProjectLangEnum.ja, "ja");
        }
    }
}
