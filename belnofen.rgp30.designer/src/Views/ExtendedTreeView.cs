/*
 * A WinForms TreeView that keeps its own selection list in place of the native single selection,
 * painting selected nodes with highlight colors, and lets nodes be dragged to new positions while
 * a native insertion mark shows where they will land. Mouse and key handlers go through
 * SelectNode, which reads the Ctrl and Shift modifiers. ToggleNode is the one place that adds to
 * or removes from _selectedNodes and sets highlight colors, and ClearSelectedNodes empties the
 * list. Native selection is suppressed by cancelling OnBeforeSelect and nulling base.SelectedNode.
 * OnDragOver stores a Before/After/None position in currentInsertionMarkPosision, which OnDragDrop
 * then reads to place every selected node, while a timer running between DragEnter and DragLeave
 * or drop scrolls near the edges.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace belnofen.rgp30.designer.Views
{
	/// <summary>
	/// InsertMarkのあるTreeView
	/// </summary>
	[Serializable]
	public class ExtendedTreeView<TNode> :
		TreeView, ISerializable where TNode : InsertionMarkTreeNode, new()
	{
		#region Constants

		/// <summary>
		/// Tree-view message base and the two message ids that SetInsertionMark sends to the native
		/// control.
		/// </summary>
		private const Int32 TV_FIRST = 0x1100;
		private const Int32 TVM_SETINSERTMARK = TV_FIRST + 26;
		private const Int32 TVM_SETINSERTMARKCOLOR = TV_FIRST + 37;

		#endregion

		#region Fields

		/// <summary>
		/// ドラッグ時自動スクロール用タイマー
		/// </summary>
		protected Timer timer;
		/// <summary>
		/// ドロップ位置変数
		/// </summary>
		protected DropInsertPosision currentInsertionMarkPosision;
		/// <summary>
		/// 選択ノードリスト
		/// </summary>
		protected List<TreeNode> _selectedNodes;
		/// <summary>
		/// 選択ノード
		/// </summary>
		protected TreeNode _selectedNode;

		#endregion

		#region Properties

		/// <summary>
		/// ノードのドラッグ時に挿入マーク表示するか
		/// </summary>
		[Category("ExtendedTreeView"),
		DefaultValue(true),
		Description("ノードのドラッグ時に挿入マークを表示するどうかを示します。")]
		public bool TraceInsertionMark { get; set; }

		/// <summary>
		/// 挿入マークの色
		/// </summary>
		[Category("ExtendedTreeView"),
		DefaultValue(typeof(Color), "Black"),
		Description("ノードのドラッグ時に表示される挿入マークの色です。")]
		public Color InsertionMarkColor { get; set; }

		/// <summary>
		/// マルチ選択可能か
		/// </summary>
		[Category("ExtendedTreeView"),
		DefaultValue(false),
		Description("ユーザーが、１度に１つ以上のノードを選択することを許可されているかどうかを示します。")]
		public bool MultiSelect { get; set; }

		/// <summary>
		/// 選択ノード一覧
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<TNode> SelectedNodes
		{
			get
			{
				// Sorted by depth, then by index within the parent, so nodes on the same level but
				// under different parents are ordered by Index alone. Example: C(level 0, index
				// 0), A(level 0, index 1), B(level 1, index 0) come out as C, A, B. Every selected
				// node must be a TNode or Cast throws.
				return _selectedNodes.OrderBy(n => n.Level).ThenBy(n => n.Index).Cast<TNode>().ToList();
			}
			set
			{
				// Clears first, then toggles each node on. With MultiSelect off, each ToggleNode
				// clears the list again, so only the last node stays selected. A null value leaves
				// nothing selected.
				ClearSelectedNodes();
				if (value != null)
				{
					foreach (TNode n in value)
					{
						TreeNode node = (TreeNode)n;
						ToggleNode(node, true);
					}
				}
			}
		}

		/// <summary>
		/// 選択ノード
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new TNode SelectedNode
		{
			// The node most recently toggled on, which also anchors Shift ranges. It is null when
			// nothing is selected or when that node is not a TNode.
			get { return _selectedNode as TNode; }
			set
			{
				ClearSelectedNodes();
				if (value != null)
				{
					// _selectedNode is null after the clear, so SelectNode takes its toggle branch
					// and makes value the only selection whatever keys are held, then raises
					// AfterSelect.
					SelectNode(value);
				}
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ExtendedTreeView&lt;TNode>"/> class.
		/// </summary>
		public ExtendedTreeView()
		{
			InsertionMarkColor = Color.Black;
			TraceInsertionMark = true;
			MultiSelect = false;
			_selectedNodes = new List<TreeNode>();
			// The native selection starts empty, because selection is tracked in _selectedNodes.
			base.SelectedNode = null;

			timer = new Timer();
			// Ticks every 100 ms once enabled. It is only switched on by OnDragEnter.
			timer.Interval = 100;
			timer.Tick += new EventHandler(timer_Tick);
		}

		#endregion

		#region Methods

		#region Override methods

		/// <summary>
		/// Raises the <see cref="System.Windows.Forms.Control.MouseDown"/> event.
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			try
			{
				// Clears the native selection on each press so its highlight does not compete with
				// the custom colors.
				base.SelectedNode = null;
				TreeNode node = GetNodeAt(e.Location);
				if (node != null)
				{
					switch (e.Button)
					{
						case MouseButtons.Left:
							// A plain left press on a node that is already selected changes
							// nothing, so a drag of several selected nodes can start without
							// losing them. Narrowing to that one node happens on release.
							if ((Control.ModifierKeys == Keys.None) && (_selectedNodes.Contains(node)))
							{ break; }
							SelectNode(node);
							break;

						case MouseButtons.Right:
							// Returning here also skips base.OnMouseDown, so MouseDown subscribers
							// are not told about right-clicks on selected nodes.
							if (_selectedNodes.Contains(node))
							{ return; }
							SelectNode(node);
							break;
					}
				}
				base.OnMouseDown(e);
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// Raises the <see cref="System.Windows.Forms.Control.MouseUp"/> event.
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			try
			{
				TreeNode node = GetNodeAt(e.Location);
				if (node != null)
				{
					switch (e.Button)
					{
						case MouseButtons.Left:
							// Only a plain left release on a selected node reaches SelectNode.
							// With no modifier it goes to SelectSingleNode, so a click inside a
							// group leaves just that node selected.
							if ((Control.ModifierKeys != Keys.None) || (!_selectedNodes.Contains(node)))
							{ break; }
							SelectNode(node);
							break;

						case MouseButtons.Right:
							if (_selectedNodes.Contains(node))
							{ return; }
							SelectNode(node);
							break;
					}
				}
				base.OnMouseUp(e);
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// Raises the <see cref="System.Windows.Forms.TreeView.ItemDrag"/> event.
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.Forms.ItemDragEventArgs"/> that contains the event data.</param>
		protected override void OnItemDrag(ItemDragEventArgs e)
		{
			base.OnItemDrag(e);

			if (e.Button != MouseButtons.Left) { return; }

			TNode dragNode = e.Item as TNode;
			// Only left-button drags of nodes whose Drag flag is true start a drag operation.
			if (dragNode == null || !dragNode.Drag) { return; }

			if (TraceInsertionMark)
			{
				Point p = Control.MousePosition;
				p = PointToClient(p);
				TreeViewHitTestInfo hinfo = HitTest(p);
				// Shows an initial mark after the node under the cursor before the drag loop
				// starts.
				SetInsertionMark(hinfo.Node, true);
			}

			// DoDragDrop blocks until the drop or cancel. The data carries only the node that was
			// grabbed, but OnDragDrop moves every selected node.
			DoDragDrop(dragNode, DragDropEffects.Move);

			if (TraceInsertionMark)
			{
				SetInsertionMark(null, true);
			}
		}

		/// <summary>
		/// Raises the <see cref="System.Windows.Forms.Control.DragOver"/> event.
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.Forms.DragEventArgs"/> that contains the event data.</param>
		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver(e);

			Point p = new Point(e.X, e.Y);
			// e.X and e.Y are screen coordinates. dragNode is null when the data is not a TNode,
			// and CheckDroppable then rejects the target.
			TNode dragNode = e.Data.GetData(typeof(TNode)) as TNode;
			TNode dropNode = GetNodeAt(PointToClient(p)) as TNode;

			if (dropNode == null)
			{
				e.Effect = DragDropEffects.None;
				currentInsertionMarkPosision = DropInsertPosision.None;
				SetInsertionMark(null, true);
				return;
			}
			else
			{
				// A rejected target clears both the stored position and the visible mark, so
				// OnDragDrop never sees a stale Before or After.
				if (CheckDroppable(dragNode, dropNode))
				{
					e.Effect = DragDropEffects.All;
				}
				else
				{
					e.Effect = DragDropEffects.None;
					currentInsertionMarkPosision = DropInsertPosision.None;
					SetInsertionMark(null, true);
					return;
				}
			}

			p = PointToClient(p);
			DropInsertPosision newPosition;
			// A target that accepts children is split into thirds: top third Before, bottom third
			// After, middle None, which means drop inside as a child. Example with Top 40 and
			// Height 18: y below 46 is Before, y above 52 is After, 46 to 52 is None. LevelFixed
			// nodes always get None here.
			if (dropNode.Drop)
			{
				if (!dragNode.LevelFixed && p.Y < dropNode.Bounds.Top + dropNode.Bounds.Height / 3d)
				{
					newPosition = DropInsertPosision.Before;
				}
				else if (!dragNode.LevelFixed && p.Y > dropNode.Bounds.Top + dropNode.Bounds.Height / 3d * 2d)
				{
					newPosition = DropInsertPosision.After;
				}
				else
				{
					newPosition = DropInsertPosision.None;
				}
			}
			else
			{
				// A target that takes no children is split at its middle and never yields None.
				// With Top 40 and Height 18, y below 49 is Before.
				newPosition = p.Y < dropNode.Bounds.Top + dropNode.Bounds.Height / 2d ? DropInsertPosision.Before : DropInsertPosision.After;
			}

			// Messages are sent only when the position changes, not on every DragOver event.
			// Before marks ahead of dropNode (isAfter false).
			if (currentInsertionMarkPosision != newPosition)
			{
				currentInsertionMarkPosision = newPosition;
				switch (currentInsertionMarkPosision)
				{
					case DropInsertPosision.Before:
						SetInsertionMark(dropNode, false);
						break;

					case DropInsertPosision.After:
						SetInsertionMark(dropNode, true);
						break;

					default:
						SetInsertionMark(null, true);
						break;
				}
			}
		}

		/// <summary>
		/// Raises the <see cref="System.Windows.Forms.Control.DragDrop"/> event.
		/// </summary>
		/// <param name="drgevent">A <see cref="System.Windows.Forms.DragEventArgs"/> that contains the event data.</param>
		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			// Every selected node is moved, in level-then-index order, not only the node that was
			// dragged.
			List<TNode> dragNodes = SelectedNodes;
			TNode dropNode = (TNode)GetNodeAt(PointToClient(new Point(drgevent.X, drgevent.Y)));
			// For After, the insert point is dropNode's next sibling. If that sibling is itself
			// being moved, it is the first later sibling that is not moved, or null, which means
			// append. Before and None use dropNode itself. Example: siblings A B C D E, drop after
			// A with B and C selected gives D.
			TNode dstNode =
				(currentInsertionMarkPosision == DropInsertPosision.After) ?
					(((dropNode.NextNode != null) &&
					  (dragNodes.Contains(dropNode.NextNode))) ?
							((dropNode.Parent?.Nodes ?? Nodes) as IEnumerable)
								.Cast<TNode>().FirstOrDefault(n => (n.Index > dropNode.NextNode.Index) && (!dragNodes.Contains(n))) :
							dropNode.NextNode as TNode) :
					dropNode;

			// Parent is dropNode for None (drop inside) and dropNode.Parent otherwise, where null
			// means the root collection. ToList takes the snapshot before the tree changes.
			var dnode = dragNodes.Select(n => new
			{
				SrcNode = n,
				Parent = (currentInsertionMarkPosision == DropInsertPosision.None) ?
							dropNode : dropNode.Parent,
				DstNode = dstNode,
			}).ToList();

			try
			{
				BeginUpdate();

				foreach (var node in dnode)
				{
					// Removing first means DstNode.Index is read from the collection without the
					// moved node. Inserting each node before DstNode keeps their order. Example: A
					// B C D E, moving B then C before D gives A C B D E, then A B C D E.
					node.SrcNode.Remove();
					if ((node.DstNode == null) || (node.DstNode == node.Parent))
					{
						(node.Parent?.Nodes ?? Nodes).Add(node.SrcNode);
					}
					else
					{
						(node.Parent?.Nodes ?? Nodes).Insert(node.DstNode.Index, node.SrcNode);
					}
					// The moved node is still in _selectedNodes, which Remove does not touch, so
					// this only restores its highlight without duplicating it.
					ToggleNode(node.SrcNode, true);
				}
				if (dropNode != null)
				{
					dropNode.ExpandAll();
				}
				// Auto-scroll stops on drop as well as in OnDragLeave.
				timer.Enabled = false;
				SetInsertionMark(null, true);
			}
			finally
			{
				EndUpdate();
			}

			base.OnDragDrop(drgevent);
		}

		/// <summary>
		/// Raises the <see cref="System.Windows.Forms.Control.DragEnter"/> event.
		/// </summary>
		/// <param name="drgevent">A <see cref="System.Windows.Forms.DragEventArgs"/> that contains the event data.</param>
		protected override void OnDragEnter(DragEventArgs drgevent)
		{
			base.OnDragEnter(drgevent);
			// Turns on edge auto-scroll for as long as a drag is over the control.
			timer.Enabled = true;
		}

		/// <summary>
		/// Raises the <see cref="System.Windows.Forms.Control.DragLeave"/> event.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
		protected override void OnDragLeave(EventArgs e)
		{
			base.OnDragLeave(e);
			timer.Enabled = false;
		}

		/// <summary>
		/// Occurs before the <see cref="System.Windows.Forms.TreeView.SelectedNode"/> is changed.
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.Forms.TreeViewCancelEventArgs"/> that contains the event data.</param>
		protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
		{
			try
			{
				base.SelectedNode = null;
				// Cancelling every native selection change leaves selection to SelectNode and
				// ToggleNode alone.
				e.Cancel = true;
				base.OnBeforeSelect(e);
			}
			catch (Exception ex) { throw ex; }
		}

		/// <summary>
		/// Raises the <see cref="System.Windows.Forms.TreeView.AfterSelect"/> event
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.Forms.TreeViewEventArgs"/> that contains the event data.</param>
		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			try
			{
				// SelectNode calls this with _selectedNode, so AfterSelect subscribers see the
				// custom current node while the native one stays null.
				base.SelectedNode = null;
				base.OnAfterSelect(e);
			}
			catch (Exception ex) { throw ex; }
		}
		/// <summary>
		/// InsertMarkのあるTreeViewのキー操作
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.Forms.KeyEventArgs"/> that contains the event data.</param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			// Shift on its own is ignored so that it does not fall into the type-ahead search
			// below.
			if (e.KeyCode == Keys.ShiftKey) { return; }

			// True only when Shift is the sole modifier held.
			bool shiftKeyPressed = (ModifierKeys == Keys.Shift);
			try
			{
				// With nothing selected, any key first selects TopNode, the first visible row.
				if ((_selectedNode == null) && (TopNode != null))
				{
					ToggleNode(TopNode, true);
				}

				if (_selectedNode == null) { return; }

				switch (e.KeyCode)
				{
					case Keys.Left:
						// Left collapses an expanded node that has children, or else moves the
						// selection to the parent.
						if (_selectedNode.IsExpanded && _selectedNode.Nodes.Count > 0)
						{
							_selectedNode.Collapse();
						}
						else
						{
							if (_selectedNode.Parent != null)
							{
								SelectSingleNode(_selectedNode.Parent);
							}
						}
						break;

					case Keys.Right:
						if (!_selectedNode.IsExpanded)
						{
							_selectedNode.Expand();
						}
						else
						{
							// Right on an expanded node moves to its first child. SelectSingleNode
							// ignores null when there is none.
							SelectSingleNode(_selectedNode.FirstNode);
						}
						break;

					case Keys.Up:
						if (_selectedNode.PrevVisibleNode != null)
						{
							int prevSelectedNodesCount = _selectedNodes.Count;
							SelectNode(_selectedNode.PrevVisibleNode);
							// If the count did not grow, for example because Shift moved back into
							// the existing range, nodes ordered after the new current node are
							// deselected so that the range ends at it.
							if (prevSelectedNodesCount == _selectedNodes.Count)
							{
								List<TreeNode> selectedNodes =
									_selectedNodes.OrderBy(n => n.Level).ThenBy(n => n.Index).ToList();
								int index = selectedNodes.IndexOf(_selectedNode);
								foreach (TreeNode node in selectedNodes.Skip(index + 1))
								{
									ToggleNode(node, false);
								}
							}
						}
						break;

					case Keys.Down:
						if (_selectedNode.NextVisibleNode != null)
						{
							int prevSelectedNodesCount = _selectedNodes.Count;
							SelectNode(_selectedNode.NextVisibleNode);
							// Mirror of Up: nodes ordered before the new current node are
							// deselected.
							if (prevSelectedNodesCount == _selectedNodes.Count)
							{
								List<TreeNode> selectedNodes =
									_selectedNodes.OrderBy(n => n.Level).ThenBy(n => n.Index).ToList();
								int index = selectedNodes.IndexOf(_selectedNode);
								foreach (TreeNode node in selectedNodes.Take(index))
								{
									ToggleNode(node, false);
								}
							}
						}
						break;


					case Keys.Home:
						// With Shift, the range is extended through SelectNode to the first
						// sibling, or to the first root at top level.
						if (shiftKeyPressed)
						{
							if (_selectedNode.Parent == null)
							{
								if (Nodes.Count > 0)
								{
									SelectNode(Nodes[0]);
								}
							}
							else
							{
								SelectNode(_selectedNode.Parent.FirstNode);
							}
						}
						else if (Nodes.Count > 0)
						{
							// Without Shift, Home selects the first root alone.
							SelectSingleNode(Nodes[0]);
						}
						break;


					case Keys.End:
						if (shiftKeyPressed)
						{
							if (_selectedNode.Parent == null)
							{
								if (Nodes.Count > 0)
								{
									SelectNode(Nodes[Nodes.Count - 1]);
								}
							}
							else
							{
								SelectNode(_selectedNode.Parent.LastNode);
							}
						}
						else if (Nodes.Count > 0)
						{
							// Starts at the first root's last child (or the first root when it has
							// none) and descends through expanded last children.
							TreeNode node = Nodes[0].LastNode ?? Nodes[0];
							while (node.IsExpanded && (node.LastNode != null))
							{
								node = node.LastNode;
							}
							SelectSingleNode(node);
						}
						break;


					case Keys.PageUp:
						{
							// Moves back at most VisibleCount rows and stops at the first visible
							// node. Example: with VisibleCount 10 and the current row 4, row 0 is
							// selected.
							int visibleNodes = VisibleCount;
							TreeNode node = _selectedNode;
							while ((visibleNodes > 0) && (node.PrevVisibleNode != null))
							{
								node = node.PrevVisibleNode;
								visibleNodes--;
							}
							SelectSingleNode(node);
						}
						break;


					case Keys.PageDown:
						{
							int visibleNodes = VisibleCount;
							TreeNode node = _selectedNode;
							while ((visibleNodes > 0) && (node.NextVisibleNode != null))
							{
								node = node.NextVisibleNode;
								visibleNodes--;
							}
							SelectSingleNode(node);
						}
						break;


					default:
						{
							// Letter key values equal the upper-case character codes, so typing a
							// searches for A. The search starts after the current node, follows
							// visible order only, is case-sensitive and does not wrap.
							string searchLabel = ((char)e.KeyValue).ToString();
							TreeNode node = _selectedNode;
							while (node.NextVisibleNode != null)
							{
								node = node.NextVisibleNode;
								if (node.Text.StartsWith(searchLabel))
								{
									SelectSingleNode(node);
									break;
								}
							}
						}
						break;
				}
			}
			catch (Exception ex) { throw ex; }
			finally
			{
				this.EndUpdate();
			}
		}

		#endregion

		#region Serialize/Deserialize

		/// <summary>
		/// シリアライズ化
		/// </summary>
		/// <param name="si">シリアライズ情報</param>
		/// <param name="context">コンテキスト</param>
		public void GetObjectData(SerializationInfo si, StreamingContext context)
		{
			// Each root node is stored under its FullPath as the key. Two roots with the same path
			// would add a duplicate name, which SerializationInfo rejects.
			foreach (TNode node in Nodes.Cast<TNode>())
			{
				si.AddValue(node.FullPath, node);
			}
		}

		/// <summary>
		/// ストリームシリアライズ化
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="formatter"></param>
		public void Serialize(Stream stream, IFormatter formatter)
		{
			// The formatter calls GetObjectData on this control.
			formatter.Serialize(stream, this);
		}

		/// <summary>
		/// ストリームデシリアライズ化
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="formatter"></param>
		public void Deserialize(Stream stream, IFormatter formatter)
		{
			// The tree is emptied first, and stays empty if the stream yields no ExtendedTreeView.
			Nodes.Clear();
			ExtendedTreeView<TNode> tree = formatter.Deserialize(stream) as ExtendedTreeView<TNode>;
			if (tree != null)
			{
				foreach (TNode n in tree.Nodes)
				{
					// Each node is cloned because a TreeNode that still belongs to another tree
					// cannot be added here.
					Nodes.Add(DeepCopy(n));
				}
			}
		}

		/// <summary>
		/// ディープコピー
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static T DeepCopy<T>(T obj)
		{
			T ret;
			var serializeFormatter = new BinaryFormatter();
			using (var stream = new MemoryStream())
			{
				serializeFormatter.Serialize(stream, obj);

				stream.Position = 0;
				// Rewinding to 0 is needed so that Deserialize reads the bytes just written. T
				// must be marked serializable.
				ret = (T)serializeFormatter.Deserialize(stream);
			}
			return ret;
		}

		#endregion

		/// <summary>
		/// 挿入マーク表示
		/// </summary>
		/// <param name="node"></param>
		/// <param name="isAfter"></param>
		protected void SetInsertionMark(TreeNode node, bool isAfter)
		{
			// Does nothing unless TraceInsertionMark and AllowDrop are both true.
			if (TraceInsertionMark && AllowDrop)
			{
				// A non-zero wParam puts the mark after the node and zero puts it before. A zero
				// node handle removes the mark.
				_ = Util.WinAPI.SendMessage(Handle, TVM_SETINSERTMARK, new IntPtr(isAfter ? -1 : 0), node != null ? node.Handle : IntPtr.Zero);
				// The native color is laid out blue, green, red from high to low byte. Example:
				// pure red (R 255, G 0, B 0) becomes the string 0000FF, which is 255.
				_ = Util.WinAPI.SendMessage(Handle, TVM_SETINSERTMARKCOLOR, IntPtr.Zero, new IntPtr(Convert.ToInt32($"{InsertionMarkColor.B:X2}{InsertionMarkColor.G:X2}{InsertionMarkColor.R:X2}", 16)));
			}
		}

		/// <summary>
		/// ドラッグ時自動スクロール
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void timer_Tick(object sender, EventArgs e)
		{
			Point p = PointToClient(Control.MousePosition);
			TreeNode node = GetNodeAt(p);
			if (node == null) { return; }

			// Within 30 px of the top or bottom edge, each tick reveals one more row in that
			// direction. Nothing scrolls when the cursor is over empty space.
			if (p.Y < 30)
			{
				if (node.PrevVisibleNode != null)
				{
					node = node.PrevVisibleNode;
					node.EnsureVisible();
					Refresh();
				}
			}
			else if (p.Y > Size.Height - 30)
			{
				if (node.NextVisibleNode != null)
				{
					node = node.NextVisibleNode;
					node.EnsureVisible();
					Refresh();
				}
			}
		}

		/// <summary>
		/// ドラッグドロップが可能かのチェック
		/// </summary>
		/// <param name="dragNode"></param>
		/// <param name="dropNode"></param>
		/// <returns></returns>
		private bool CheckDroppable(TNode dragNode, TNode dropNode)
		{
			// A drop needs: both nodes present; a target that allows insertion; all selected nodes
			// draggable; a target that is not the dragged node's child and not itself selected. A
			// LevelFixed node must land beside a same-level node that takes no children, or inside
			// a container one level up. A ParentFixed node must keep its parent unless it is also
			// LevelFixed.
			return ((dragNode != null) && (dropNode != null) && (dropNode.AllowToInsert) &&
				(!SelectedNodes.Any(n => !n.Drag)) &&
				(dragNode != dropNode.Parent) &&
				(!SelectedNodes.Contains(dropNode)) &&
				((!dragNode.LevelFixed) ||
					((!dropNode.Drop && (dragNode.Level == dropNode.Level)) ||
						(dropNode.Drop && (dragNode.Level == (dropNode.Level + 1))))) &&
				((!dragNode.ParentFixed) || ((dragNode.ParentFixed && dragNode.LevelFixed) ||
					dragNode.Parent == dropNode.Parent)));
		}

		#region SelectNode/ClearSelectNode/ToggleNode

		/// <summary>
		/// Control,Shiftキーが押された状態のノード操作
		/// </summary>
		/// <param name="node"></param>
		private void SelectNode(TreeNode node)
		{
			try
			{
				BeginUpdate();

				// With no current node, or Ctrl alone, the node is toggled. Shift alone selects a
				// range. Anything else, including Ctrl+Shift, selects the node alone.
				if ((_selectedNode == null) || (ModifierKeys == Keys.Control))
				{
					bool toggle = _selectedNodes.Contains(node);
					ToggleNode(node, !toggle);
				}
				else if (ModifierKeys == Keys.Shift)
				{
					// Everything after the oldest entry is deselected. If the current node was
					// among them, _selectedNode falls back to that first entry, which then anchors
					// the range.
					foreach (TreeNode n in _selectedNodes.Skip(1).ToList())
					{
						ToggleNode(n, false);
					}

					TreeNode begin = _selectedNode;
					TreeNode end = node;
					// Siblings are filled by walking visible order from the anchor toward the
					// target, which also selects expanded descendants in between. A null step, for
					// example when the target is hidden, stops the walk.
					if (begin.Parent == end.Parent)
					{
						if (begin.Index < end.Index)
						{
							while (begin != end)
							{
								begin = begin.NextVisibleNode;
								if (begin == null) { break; }
								ToggleNode(begin, true);
							}
						}
						else if (begin.Index > end.Index)
						{
							while (begin != end)
							{
								begin = begin.PrevVisibleNode;
								if (begin == null) { break; }
								ToggleNode(begin, true);
							}
						}
					}
					else
					{
						// Both nodes are raised to the shallower level, then to their nearest
						// sibling ancestors, and the indices of those ancestors decide the
						// direction. Example: the anchor at level 2 under root 0 and the target at
						// level 1 under root 1 end up as roots 0 and 1, so the walk goes forward.
						TreeNode _selectedNodeRootIndex = begin;
						TreeNode nodeRootIndex = end;

						int t_lv = Math.Min(_selectedNodeRootIndex.Level, nodeRootIndex.Level);

						while (_selectedNodeRootIndex.Level > t_lv) { _selectedNodeRootIndex = _selectedNodeRootIndex.Parent; }
						while (nodeRootIndex.Level > t_lv) { nodeRootIndex = nodeRootIndex.Parent; }

						while (_selectedNodeRootIndex.Parent != nodeRootIndex.Parent)
						{
							_selectedNodeRootIndex = _selectedNodeRootIndex.Parent;
							nodeRootIndex = nodeRootIndex.Parent;
						}

						if (_selectedNodeRootIndex.Index < nodeRootIndex.Index)
						{
							while (begin != end)
							{
								begin = begin.NextVisibleNode;
								if (begin == null) { break; }
								ToggleNode(begin, true);
							}
						}
						else if (_selectedNodeRootIndex.Index > nodeRootIndex.Index)
						{
							while (begin != end)
							{
								begin = begin.PrevVisibleNode;
								if (begin == null) { break; }
								ToggleNode(begin, true);
							}
						}
						else if (_selectedNodeRootIndex.Index == nodeRootIndex.Index)
						{
							// Under a shared ancestor, a shallower anchor walks forward and any
							// other anchor walks backward.
							if (begin.Level < end.Level)
							{
								while (begin != end)
								{
									begin = begin.NextVisibleNode;
									if (begin == null) { break; }
									ToggleNode(begin, true);
								}
							}
							else if (begin.Level >= end.Level)
							{
								while (begin != end)
								{
									begin = begin.PrevVisibleNode;
									if (begin == null) { break; }
									ToggleNode(begin, true);
								}
							}
						}
					}
				}
				else
				{
					SelectSingleNode(node);
				}

				// Raised after every selection change, with the current node as the event's node.
				OnAfterSelect(new TreeViewEventArgs(_selectedNode));
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// 選択ノードをクリアー
		/// </summary>
		private void ClearSelectedNodes()
		{
			try
			{
				foreach (TreeNode n in _selectedNodes)
				{
					// Restores the control's own colors. The finally block empties the list even
					// if recoloring throws.
					n.BackColor = BackColor;
					n.ForeColor = ForeColor;
				}
			}
			finally
			{
				_selectedNodes.Clear();
				_selectedNode = null;
			}
		}

		/// <summary>
		/// 選択ノードのみ
		/// </summary>
		/// <param name="node"></param>
		private void SelectSingleNode(TreeNode node)
		{
			// A null node is ignored and leaves the current selection in place.
			if (node == null) { return; }
			ClearSelectedNodes();
			ToggleNode(node, true);
			// EnsureVisible expands ancestors and scrolls so that keyboard moves stay on screen.
			node.EnsureVisible();
		}

		/// <summary>
		/// 選択ノードドラッグ時切り替え
		/// </summary>
		/// <param name="node"></param>
		/// <param name="select"></param>
		public void ToggleNode(TreeNode node, bool select)
		{
			if (select)
			{
				// In multi-select mode the node becomes current and is added only once. Otherwise
				// the list is cleared, so it holds exactly this node.
				if (MultiSelect)
				{
					_selectedNode = node;
					if (!_selectedNodes.Contains(node))
					{
						_selectedNodes.Add(node);
					}
				}
				else
				{
					ClearSelectedNodes();
					_selectedNode = node;
					_selectedNodes.Add(node);
				}

				node.BackColor = SystemColors.Highlight;
				node.ForeColor = SystemColors.HighlightText;
			}
			else
			{
				// Deselecting uses Transparent and Black rather than the control colors, and the
				// current node falls back to the last remaining entry, or null.
				_selectedNodes.Remove(node);
				node.BackColor = Color.Transparent;
				node.ForeColor = Color.Black;
				if (_selectedNode == node)
				{
					_selectedNode = _selectedNodes.LastOrDefault();
				}
			}
		}

		#endregion

		#endregion

		#region DropInsertPosision

		/// <summary>
		/// ドロップ位置
		/// </summary>
		protected enum DropInsertPosision
		{
			/// <summary>
			/// 位置なし
			/// </summary>
			None = 0,
			/// <summary>
			/// 前に挿入
			/// </summary>
			Before = 1,
			/// <summary>
			/// 後に挿入
			/// </summary>
			After = 2,
		}

		#endregion
	}
}
