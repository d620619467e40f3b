/*
 * Carries no data, so the only thing that can be tested is whether a property has it.
 */
using System;

namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// 式の編集処理をしないプロパティ
    /// 画像や数値などの編集しないプロパティに設定する
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
	public class IgnoreExpressionAttribute : Attribute
	{
		public IgnoreExpressionAttribute()
		{
		}
	}
}
