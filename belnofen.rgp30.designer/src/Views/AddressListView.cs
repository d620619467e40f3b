using System.Windows.Forms;

namespace belnofen.rgp30.designer.Views {
	/// <summary>
	/// アドレス 帳票表示用 ListView コントロール
	/// 
	/// </summary>
	public class AddressListView : ListView {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AddressListView() {
			// Ver 1.3.3.2 帳票エディタ:アドレス表示 ちらつき防止
			DoubleBuffered = true;
		}
	}
}
