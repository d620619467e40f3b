/*
 * Carries one property name. The constructor sets PropName, and its public setter lets it be
 * reassigned later.
 */
using System;

namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// 表示画面選択編集用のプロパティ
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ScreenListSourceAttribute : Attribute
    {
        public string PropName { get; set; } = "";
        public ScreenListSourceAttribute(string propName)
        {
            this.PropName = propName;
        }
    }

}
