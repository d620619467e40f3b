using System;
using System.Collections.Generic;
using System.Drawing;

namespace belnofen.rgp30.designer.Commands
{
	/// <summary>
	/// R-GaugePを操作するためのコマンドパターンクラス
	/// do redo undo時に引数リストと３つのデリゲートにより実装
	/// </summary>
	public class CommandA : Command
	{
		#region Fields
		/// <summary>
		/// Do時に呼ばれるデリゲート
		/// </summary>
		private Delegate _do;
		/// <summary>
		/// Redo時に呼ばれるデリゲート
		/// </summary>
		private Delegate _redo;
		/// <summary>
		/// Undo時に呼ばれるデリゲート
		/// </summary>
		private Delegate _undo;
		/// <summary>
		/// Do時引数リスト
		/// </summary>
		private object[] _doArgs;
		/// <summary>
		/// Redo時引数リスト
		/// </summary>
		private object[] _redoArgs;
		/// <summary>
		/// Undo時引数リスト
		/// </summary>
		private object[] _undoArgs;
		#endregion

		#region Constructors

		/// <summary>
		/// すべてのパラメータ指定の場合
		/// </summary>
		/// <param name="doArgs">Do側引数リスト</param>
		/// <param name="doDgt">Do側デリゲートType</param>
		/// <param name="redoArgs">Redo側引数リスト</param>
		/// <param name="redoDgt">Redo側デリゲートType</param>
		/// <param name="undoArgs">Undo側引数リスト</param>
		/// <param name="undoDgt">Undo側デリゲートType</param>
		public CommandA(object[] doArgs, Delegate doDgt, object[] redoArgs, Delegate redoDgt, object[] undoArgs, Delegate undoDgt)
		{
			_do = doDgt;
			_redo = redoDgt;
			_undo = undoDgt;
			_doArgs = doArgs;
			_redoArgs = redoArgs;
			_undoArgs = undoArgs;
		}


		/// <summary>
		/// doとredoのパラメータが同じ場合
		/// </summary>
		/// <param name="doArgs">do側引数リスト</param>
		/// <param name="doDgt">do側デリゲートType</param>
		/// <param name="undoArgs">Undo側引数リスト</param>
		/// <param name="undoDgt">Undo側デリゲートType</param>
		public CommandA(object[] doArgs, Delegate doDgt, object[] undoArgs, Delegate undoDgt)
		{
			// Redo shares Do's delegate and also the same argument array, so changing an element
			// affects both.
			_do = _redo = doDgt;
			_undo = undoDgt;
			_doArgs = _redoArgs = doArgs;
			_undoArgs = undoArgs;
		}
		#endregion

		#region Methods
		public override void Do()
		{
			// Array length and element types must match the delegate's parameters, or
			// DynamicInvoke throws. Exceptions from the delegate arrive wrapped in
			// TargetInvocationException, and the return value is discarded.
			_ = _do.DynamicInvoke(_doArgs);
		}

		public override void Redo()
		{
			_ = _redo.DynamicInvoke(_redoArgs);
		}

		/// <summary>
		/// A null delegate throws NullReferenceException when invoked.
		/// </summary>
		public override void Undo()
		{
			_ = _undo.DynamicInvoke(_undoArgs);
		}
		#endregion
	}

	#region BoundsInfo class definition

	/// <summary>
	/// 選択パーツの矩形、パス情報
	/// </summary>
	public class BoundsInfo
	{
		/// <summary>
		/// 選択パーツの全体矩形
		/// </summary>
		/// <value>The bounds.</value>
		public Rectangle Bounds { get; set; }

		/// <summary>
		/// 各選択パーツのパス情報
		/// </summary>
		/// <value>The path points.</value>
		public List<Point> PathPoints { get; set; }
	}
	#endregion
}
