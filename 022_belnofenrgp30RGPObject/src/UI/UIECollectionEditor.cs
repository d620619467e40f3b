using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Reflection;

namespace belnofen.rgp30.RGPObject.UI
{
    /// <summary>
    /// トリガー/トリガー処理の配列を編集するコレクション エディタ。
    /// 追加できる型は T.TypeList(所有者のID) で決まり、項目は (型, ID) のコンストラクタで作成します。
    /// </summary>
    /// <typeparam name="T">項目の基底型(静的メソッド TypeList(string) を持つ)</typeparam>
    public class UIECollectionEditor<T> : CollectionEditor
    {
        public UIECollectionEditor(Type type) : base(type)
        {
        }

        protected override Type CreateCollectionItemType()
        {
            return typeof(T);
        }

        protected override Type[] CreateNewItemTypes()
        {
            MethodInfo typeList = typeof(T).GetMethod("TypeList", BindingFlags.Public | BindingFlags.Static);
            var list = (List<KeyValuePair<string, Type>>)typeList.Invoke(null, new object[] { GetOwnerID() });
            return list.Select(kv => kv.Value).ToArray();
        }

        protected override object CreateInstance(Type itemType)
        {
            return Activator.CreateInstance(itemType, GetOwnerID());
        }

        /// <summary>
        /// 編集中のプロパティを持つオブジェクトのID(画面/フォルダはそのUID、トリガーはそのID)
        /// </summary>
        private string GetOwnerID()
        {
            object instance = Context == null ? null : Context.Instance;
            if (instance is RGPPropertyBase)
            {
                return ((RGPPropertyBase)instance).Owner.UID;
            }
            PropertyInfo id = instance == null ? null : instance.GetType().GetProperty("ID", typeof(string));
            return id == null ? "" : (string)id.GetValue(instance, null);
        }
    }
}
