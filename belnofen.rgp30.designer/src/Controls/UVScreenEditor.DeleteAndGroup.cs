/*
 * Runs four undoable edits on the selected parts of the screen: delete, move by an offset, group
 * and ungroup. Each method reads the current selection from _screen, checks its preconditions, and
 * hands _screen.Do a CommandA that holds argument arrays plus a do lambda and an undo lambda. The
 * argument arrays are built once, so every run of a lambda works on the same list and group
 * objects captured at call time. DrawBuffer is called with false on parts before they change or
 * leave the screen, and with true on parts after they are placed or moved. Each lambda ends with
 * Select, NotifyAfterSelect, AdjustScrollbars and RefreshBuffer(false).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;


using belnofen.rgp30.designer.Util;
using belnofen.rgp30.designer.RGPDObject;
using belnofen.rgp30.designer.Controls;
using belnofen.rgp30.designer.Properties;
using belnofen.rgp30.designer.Commands;
using belnofen.rgp30.RGPObject;

namespace belnofen.rgp30.designer.Controls
{
	/// <summary>
	/// 帳票編集用パネル
	/// </summary>
	public partial class UVScreenEditor : UserControl
	{
		#region Delete

		/// <summary>
		/// 選択されたオブジェクトを削除します。
		/// </summary>
		public void Delete()
		{
			Log.Trace();
			// With an empty selection the method returns before any CommandA is built.
			List<RGPDParts> selectedChildren = _screen.Find<RGPDParts>(true, c => c.Selected).ToList();
			if (selectedChildren.Count == 0)
			{
				return;
			}

			// 削除可能かを判定する
			foreach (RGPDParts child in selectedChildren)
			{
				// If even one selected part has CanDelete false, the whole delete is dropped
				// silently and no part is removed.
				if (child.RGPParts.CanDelete == false)
				{
					return;
				}
			}

			// Undo情報の作成
			List<object> orderInfos = selectedChildren
				// Undo情報の作成
				.Select<RGPDParts, dynamic>(c => new { Parent = c.Parent, Child = c, Index = c.Parent.Children.IndexOf(c) })
				// 追加順に並び替え
				.OrderBy(i => i.Index)
				// リストに変換
				.ToList();

			// Undo に登録する
			_screen.Do(new CommandA(
				new object[] { _screen, selectedChildren },
				new Action<RGPDBase, List<RGPDParts>>((RGPDBase parent, List<RGPDParts> children) =>
				{
					// 再描画情報の生成
					DrawBuffer(false, children);
					// 削除
					foreach (RGPDParts child in children)
					{
						// The children list still holds each removed part, so the undo lambda can
						// add the same objects back.
						child.Remove();
					}
					// プロパティ情報のクリア
					ClearBackupProperties(children);
					// コントロール再構築
					Select(children.ToArray());
					NotifyAfterSelect();
					AdjustScrollbars();
					RefreshBuffer(false);
					// 削除してしまったオブジェクトの上にマウスカーソルがあると、OnMouseOverもOnMouseEnterも発行されないので、いずれかが生き残っていると表示が崩れる。
					// そこでマウスカーソルから位置を取得してOnMouseMoveを呼び出しておき、状態を正しいものにする。
					Point point = PointToRGPScreen(this.PointToClient(Cursor.Position));
					// The cursor position is mapped from screen to client to RGP screen
					// coordinates. With no buttons and zero clicks, the call acts as a plain hover
					// at that point.
					this.pictureBox_MouseMove(this, new MouseEventArgs(MouseButtons.None, 0, point.X, point.Y, 0));
				}),
				new object[] { _screen, selectedChildren, orderInfos }, 
				new Action<RGPDBase, List<RGPDParts>, List<object>>((RGPDBase parent, List<RGPDParts> children, List<object> infos) =>
				{
					// 親に戻す
					foreach (RGPDParts child in children)
					{
						// Every part is first appended to _screen, whatever its original parent
						// was; the loop below moves each one to its recorded parent and index.
						parent.Add(child);
					}
					// プロパティ情報を作成
					this.BackupProperties(children);

					// 順番を復帰させる
					foreach (dynamic info in infos)
					{
						// orderInfos is sorted by original index, so lower slots are refilled
						// first. For example, parts that were at indexes 1 and 3 of one parent go
						// back to 1 and then 3. Inserting at 3 first could land wrongly while the
						// list is still short.
						info.Child.MoveTo(info.Parent, info.Index);
					}

					// 再描画情報の生成
					DrawBuffer(true, children);

					// コントロール再構築
					Select(children.ToArray());
					NotifyAfterSelect();
					AdjustScrollbars();
					RefreshBuffer(false);
				}))
				);
		}

		#endregion


		#region Offset

		/// <summary>
		/// 選択されたオブジェクトを移動します。
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		public void Offset(int x, int y)
		{
			Log.Trace();
			List<RGPDParts> selectedChildren = _screen.Find<RGPDParts>(true, c => c.Selected).ToList();
			if (selectedChildren.Count == 0)
			{
				return;
			}

			// Undo に登録する
			_screen.Do(new CommandA(
				new object[] { _screen, selectedChildren, x, y },
				new Action<RGPDBase, List<RGPDParts>, int, int>((RGPDBase parent, List<RGPDParts> children, int offsetx, int offsety) => 
				{
					// 再描画情報の生成
					DrawBuffer(false, children);
					// 移動
					foreach (RGPDParts child in children)
					{
						// Each part is shifted and then AcceptChanges is called on it, before
						// PartsPropertyValueChanged reports the UIDs.
						child.OffsetBounds(offsetx, offsety);
						child.AcceptChanges();
					}
					// 変更通知
					PartsPropertyValueChanged?.Invoke(this, children.Select(c => c.UID).ToArray());
					// プロパティ情報を作成
					BackupProperties(children);
					// 再描画
					DrawBuffer(true, children);
					// コントロール再構築
					Select(selectedChildren.ToArray());
					NotifyAfterSelect();
					AdjustScrollbars();
					RefreshBuffer(false);
				}),
				new object[] { _screen, selectedChildren, x, y },
				new Action<RGPDBase, List<RGPDParts>, int, int>((RGPDBase parent, List<RGPDParts> children, int offsetx, int offsety) =>
				{
					// 再描画情報の生成
					DrawBuffer(false, children);
					// 移動
					foreach (RGPDParts child in children)
					{
						// Undo applies the negated offsets, so a move of x=5, y=-3 is reversed by
						// shifting -5, +3.
						child.OffsetBounds(-offsetx, -offsety);
						child.AcceptChanges();
					}
					// 変更通知
					PartsPropertyValueChanged?.Invoke(this, children.Select(c => c.UID).ToArray());
					// プロパティ情報を作成
					BackupProperties(children);
					// 再描画
					DrawBuffer(true, children);
					// コントロールの再構築
					Select(selectedChildren.ToArray());
					// Select uses the captured selectedChildren rather than the children
					// parameter; both refer to the list passed in the argument array.
					NotifyAfterSelect();
					AdjustScrollbars();
					RefreshBuffer(false);
				}))
				);
		}

		#endregion


		#region Group

		/// <summary>
		/// 選択されたオブジェクトをグループ化します。
		/// </summary>
		public void Group()
		{
			Log.Trace();
			List<RGPDParts> selectedChildren = _screen.Find<RGPDParts>(true, c => c.Selected).ToList();
			if (selectedChildren.Count == 0)
			{
				return;
			}

			// 選択されたオブジェクトからフレームを選び出す
			List<RGPDParts> frames = selectedChildren.FindAll(c => c.RGPParts is RGPFrame);

			// フレームが含まれているなら、内容を調べる
			if (frames.Count > 0)
			{
				// ダイアログが含まれているなら
				if (frames.Find(c => (((RGPFrame)c.RGPParts).FrameType == FrameTypeEnum.Dialog)) != null)
				{
					// エラー
					DProperty.ShowErrorBox(this, Resources.ERR_GROUP_WITH_DIALOG_FRAME);
					// Only a Dialog-type frame blocks grouping; other frame types may be grouped.
					// An error box is shown and no command is registered.
					return;
				}
			}

			// undo情報に入れる情報
			List<object> orderInfos = selectedChildren
				// Undo情報の作成
				.Select<RGPDParts, dynamic>(c => new { Parent = c.Parent, Child = c, Index = c.Parent.Children.IndexOf(c) })
				// 追加順に並び替え
				.OrderBy(i => i.Index)
				// リスト化
				.ToList();

			// グループオブジェクトを作成する
			RGPDPartsGroup newGroup = new RGPDPartsGroup(new RGPPartsGroup(_screen.RGPScreen, "group"));

			// Undo に登録する
			_screen.Do(new CommandA(
				new object[] { _screen, newGroup, selectedChildren },
				new Action<RGPDBase, RGPDPartsGroup, List<RGPDParts>>((RGPDBase parent, RGPDPartsGroup group, List<RGPDParts> children) =>
				{
					// 子パーツをグループに移す
					foreach (RGPDParts child in children)
					{
						// newGroup is created once, outside the lambda, so a redo reuses the same
						// group object. The children move into it before it is added to parent,
						// and parent is always _screen, whatever their original parents were.
						child.MoveTo(group);
					}

					// グループオブジェクトの情報を入れ替える
					group.AcceptChanges();

					// 親に登録
					parent.Add(group);

					// プロパティ情報を作成
					BackupProperties(new List<RGPDParts>() { group });

					// 再描画情報の生成
					DrawBuffer(true, new List<RGPDParts>() { group });

					// コントロール再構築
					Select(new RGPDParts[] { group });
					NotifyAfterSelect();
					AdjustScrollbars();
					RefreshBuffer(false);
				}),
				new object[] { _screen, newGroup, selectedChildren, orderInfos },
				new Action<RGPDBase, RGPDPartsGroup, List<RGPDParts>, List<object>>((RGPDBase parent, RGPDPartsGroup group, List<RGPDParts> children, List<object> infos) =>
				{
					// 再描画情報の収集
					DrawBuffer(false, new List<RGPDParts>() { group });

					// グループ内の子パーツを、グループの親に戻す
					foreach (RGPDParts child in children)
					{
						// Children leave the group for the group's parent before the group is
						// removed. The next loop then restores each child's recorded parent and
						// index, using the same ascending-index order as Delete.
						child.MoveTo(group.Parent);
					}

					// 順番を復帰させる
					foreach (dynamic info in infos)
					{
						info.Child.MoveTo(info.Parent, info.Index);
					}

					// グループを作成する前の情報に戻す
					group.Remove();

					// プロパティ情報のクリア
					ClearBackupProperties(new List<RGPDParts>() { group });

					// 再描画
					DrawBuffer(true, children);

					// コントロール再構築
					Select(children.ToArray());
					NotifyAfterSelect();
					AdjustScrollbars();
					RefreshBuffer(false);
				}))
				);
		}

		#endregion

		#region UnGroup

		/// <summary>
		/// 選択されたグループを解除する
		/// </summary>
		public void UnGroup()
		{
			Log.Trace();
			// Only selected parts that are RGPDPartsGroup are ungrouped; if none are selected,
			// nothing is registered.
			List<RGPDPartsGroup> selectedChildren = _screen.Find<RGPDPartsGroup>(true, c => c.Selected).ToList();
			if (selectedChildren.Count == 0)
			{
				return;
			}

			// グループを解除したときにグループ内に入る子を記憶しておく辞書
			Dictionary<RGPDPartsGroup, List<RGPDParts>> groupChildren = new Dictionary<RGPDPartsGroup, List<RGPDParts>>();
			foreach (RGPDPartsGroup child in selectedChildren)
			{
				// Each group's children are recorded before the command runs, so undo knows
				// exactly which parts to put back into which group.
				groupChildren[child] = child.Find<RGPDParts>(false, null);
			}

			// Undo に登録する
			_screen.Do(new CommandA(
				new object[] { _screen, groupChildren },
				new Action<RGPDBase, Dictionary<RGPDPartsGroup, List<RGPDParts>>>((RGPDBase parent, Dictionary<RGPDPartsGroup, List<RGPDParts>> groupInfos) =>
				{
					// 再描画対象のオブジェクトを記憶しておく
					List<RGPDParts> children = new List<RGPDParts>();

					// Groups are handled one at a time. The group's area is queued for redraw
					// before it disappears, and its children's areas after they are moved out.
					foreach (KeyValuePair<RGPDPartsGroup, List<RGPDParts>> info in groupInfos)
					{
						// 入力情報
						RGPDPartsGroup group = info.Key;
						List<RGPDParts> innerChildren = info.Value;

						// 再描画対象のオブジェクトを記憶しておく
						children.AddRange(innerChildren);

						// グループ分の再描画情報を収集する
						DrawBuffer(false, new List<RGPDParts>() { group });

						// グループ解除
						foreach (RGPDParts child in innerChildren)
						{
							child.MoveTo(group.Parent);
						}
						// The group is removed only after its children have moved to its parent,
						// so the children are not taken away with it.
						group.Remove();

						// プロパティ情報のクリア
						ClearBackupProperties(new List<RGPDParts>() { group });

						// グループ解除後の再描画情報を収集する
						DrawBuffer(true, innerChildren);
					}

					// コントロール再構築
					Select(children.ToArray());
					NotifyAfterSelect();
					AdjustScrollbars();
					RefreshBuffer(false);
				}),
				new object[] { _screen, groupChildren },
				new Action<RGPDBase, Dictionary<RGPDPartsGroup, List<RGPDParts>>>((RGPDBase parent, Dictionary<RGPDPartsGroup, List<RGPDParts>> groupInfos) =>
				{
					foreach (KeyValuePair<RGPDPartsGroup, List<RGPDParts>> info in groupInfos)
					{
						// 入力情報
						RGPDPartsGroup group = info.Key;
						List<RGPDParts> children = info.Value;

						// 元の子を、グループに戻す
						foreach (RGPDParts child in children)
						{
							// On undo each recorded child goes back into its group, and the group
							// is then added to parent. That parent is _screen, not necessarily the
							// group's former parent.
							child.MoveTo(group);
						}

						// グループの内容を運ぶ
						group.AcceptChanges();

						// 親に登録
						parent.Add(group);

						// プロパティ情報を退避
						BackupProperties(new List<RGPDParts>() { group });

						// 再描画情報の生成
						DrawBuffer(true, new List<RGPDParts>() { group });
					}

					// コントロール再構築
					Select(groupInfos.Keys.ToArray());
					// After undo the re-created groups become the selection, replacing the freed
					// children that were selected before.
					NotifyAfterSelect();
					AdjustScrollbars();
					RefreshBuffer(false);
				}))
			);
		}

		#endregion
	}
}
