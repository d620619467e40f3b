using System;
using System.Collections.Generic;
using System.ComponentModel;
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
            return NewItemTypesOf(Context);
        }

        private static Type[] NewItemTypesOf(ITypeDescriptorContext context)
        {
            MethodInfo typeList = typeof(T).GetMethod("TypeList", BindingFlags.Public | BindingFlags.Static);
            var list = (List<KeyValuePair<string, Type>>)typeList.Invoke(null, new object[] { GetOwnerID(context) });
            return list.Select(kv => kv.Value).ToArray();
        }

        protected override object CreateInstance(Type itemType)
        {
            return Activator.CreateInstance(itemType, GetOwnerID(Context));
        }

        /// <summary>
        /// The property is a fixed-size T[]: the edited items come back as a new array.
        /// </summary>
        protected override object SetItems(object editValue, object[] value)
        {
            T[] items = new T[value.Length];
            Array.Copy(value, items, value.Length);
            return items;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Mono's constructor has already made the kinds while no Context was set, and .NET keeps
            // those of its first edit: each edit makes them for its own owner.
            typeof(CollectionEditor).GetField("newItemTypes", BindingFlags.NonPublic | BindingFlags.Instance)
                ?.SetValue(this, NewItemTypesOf(context));
            return base.EditValue(context, provider, value);
        }

        /// <summary>
        /// 編集中のプロパティを持つオブジェクトのID(画面/フォルダはそのUID、トリガーはそのID)
        /// </summary>
        private static string GetOwnerID(ITypeDescriptorContext context)
        {
            object instance = context == null ? null : context.Instance;
            if (instance is RGPPropertyBase)
            {
                return ((RGPPropertyBase)instance).Owner.UID;
            }
            PropertyInfo id = instance == null ? null : instance.GetType().GetProperty("ID", typeof(string));
            return id == null ? "" : (string)id.GetValue(instance, null);
        }
    }
}
