/*
 * Carries one ListValueConvertor.ListTypeEnum value for a property, and ListType reads it back.
 */
using System;

namespace belnofen.rgp30.RGPObject
{
	/// <summary>
	/// リスト選択するUITypeEditorで使う表示タイプを指定する属性クラス
	/// 内容はEnumからpropertyGridの表示名称や入力制限に反映する
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ListTypeAttribute : Attribute
	{
		/// <summary>
		/// The None default is always overwritten, because the only constructor sets this field.
		/// </summary>
		private ListValueConvertor.ListTypeEnum _ListType = ListValueConvertor.ListTypeEnum.None;
		public ListTypeAttribute(ListValueConvertor.ListTypeEnum type)
		{
			_ListType = type;
		}
		public ListValueConvertor.ListTypeEnum ListType { get { return _ListType; } }
	}
}
