namespace belnofen.rgp30.designer.Commands
{
	/// <summary>
	/// コマンドパターンの抽象クラス
	/// </summary>
	public abstract class Command
	{
		#region Constructors
		/// <summary>
		/// initialize method dummy
		/// </summary>
		protected Command()
		{
		}
		#endregion

		#region Abstract methods

		/// <summary>
		/// コマンド実行時のabstractメソッド
		/// </summary>
		public abstract void Do();
		/// <summary>
		/// Undoのabstractメソッド
		/// </summary>
		public abstract void Undo();
		/// <summary>
		/// Redoのabstractメソッド
		/// </summary>
		public abstract void Redo();

		#endregion
	}
}
