using System.Windows.Forms;

namespace belnofen.rgp30.RGPObject.UI
{
    /// <summary>
    /// プロパティ ダイアログ(DProperty)に載せるパネルの基底クラス
    /// </summary>
    public class CtlProp : UserControl
    {
        /// <summary>
        /// 編集対象のオブジェクト
        /// </summary>
        protected RGPBase Original { get; }

        public CtlProp(RGPBase org)
        {
            Original = org;
        }

        /// <summary>
        /// 編集内容をオブジェクトへ反映します。入力に誤りがあるときは RGPException を投げます。
        /// </summary>
        /// <param name="rgpObject">反映先のオブジェクト</param>
        public virtual void Commit(ref RGPBase rgpObject)
        {
        }
    }
}
