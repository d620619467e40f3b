/*
 * Tree view of parts that reports each selection change as an array of UIDs and turns a drop of
 * the selected nodes into a DragDropParts event. The event carries the dragged parts, the parent
 * that receives them and the part to place them before. OnAfterSelect maps SelectedNodes to each
 * node's RGPDParts.UID. OnItemDrag lets a drag start only when every selected node is on the same
 * tree level. OnDragDrop reads the base class's current insertion mark position to choose the part
 * to insert before. PartsListNode wraps one RGPDParts and routes its Selected and TopSelected
 * setters through the owning tree's ToggleNode, then scrolls the node into view unless the tree's
 * layout is suspended.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using belnofen.rgp30.designer.RGPDObject;
using belnofen.rgp30.designer.Views;

namespace belnofen.rgp30.designer.Controls
{
    [Serializable]
    public class PartsListTreeView : ExtendedTreeView<PartsListNode>
    {
        #region Events
        /// <summary>
        /// Raised after each selection change with the UIDs of all selected nodes.
        /// </summary>
        [Category("PartsListTreeView")]
        public event Action<object, string[]> AfterSelect;
        /// <summary>
        /// Arguments are the dragged parts, the receiving parent and the part to go before; the
        /// last argument is null when the drop has no such part, as after a last sibling or with no
        /// insertion mark.
        /// </summary>
        [Category("PartsListTreeView")]
        public event Action<object, List<RGPDParts>, RGPDBase,RGPDBase> DragDropParts;
        #endregion

        #region Protected override methods
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {

            try
            {
                base.OnAfterSelect(e);

                // Listeners get an empty array rather than null when the selection is cleared.
                if (SelectedNodes.Count == 0)
                {
                    AfterSelect?.Invoke(this, new string[0]);
                }
                else
                { 
                    var uids = SelectedNodes.Cast<PartsListNode>().Select(a => a.RGPDParts.UID).ToArray();
                    AfterSelect?.Invoke(this, uids);
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            // A selection that spans levels cancels the drag: a root node plus one of its children
            // gives Min 0 and Max 1, so base.OnItemDrag is never called and no drag starts.
            if (SelectedNodes.Min(n => n.Level) != SelectedNodes.Max(n => n.Level))
            {
                return;
            }
            base.OnItemDrag(e);
        }
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            var dragNodes = SelectedNodes;

            // The drop point arrives in screen coordinates and is converted to client coordinates
            // before finding the node under the cursor.
            var dropNode = (PartsListNode)GetNodeAt(PointToClient(new Point(drgevent.X, drgevent.Y)));
            try
            {
                // Redraw is suspended while the handlers rebuild nodes, and the finally block
                // pairs this with EndUpdate even if a handler throws.
                BeginUpdate();
                switch (currentInsertionMarkPosision)
                {
                    case DropInsertPosision.Before:
                        // For Before, the dragged parts go into the drop node's parent, ahead of
                        // the drop node itself.
                        DragDropParts?.Invoke(this, dragNodes.Select(n => n.RGPDParts).ToList(), dropNode.RGPDParts.Parent, dropNode.RGPDParts);
                        break;
                    case DropInsertPosision.After:
                        // If the node right after the target is itself being dragged, it cannot be
                        // the anchor, so the first later sibling that is not dragged is used. For
                        // example, with siblings A, B, C and D, where B and C are dragged and the
                        // drop is after A, the anchor is D. If every later sibling is dragged, the
                        // anchor is null.
                        if (dropNode.NextNode != null && dragNodes.Contains(dropNode.NextNode))
                        {
                            // Root-level drop nodes have no Parent, so the tree's own Nodes
                            // collection is searched instead.
                            var targetNode = (dropNode.Parent?.Nodes ?? Nodes).Cast<PartsListNode>().FirstOrDefault(n => n.Index > dropNode.NextNode.Index && !dragNodes.Contains(n));
                            DragDropParts?.Invoke(this, dragNodes.Select(n => n.RGPDParts).ToList(), dropNode.RGPDParts.Parent, targetNode?.RGPDParts);
                        }
                        else if (dropNode.NextNode != null)
                        {
                            // Otherwise the parts go before the drop node's next sibling.
                            DragDropParts?.Invoke(this, dragNodes.Select(n => n.RGPDParts).ToList(), dropNode.RGPDParts.Parent, (dropNode.NextNode as PartsListNode).RGPDParts);
                        }
                        else
                        {
                            // Dropping after the last sibling passes a null anchor.
                            DragDropParts?.Invoke(this, dragNodes.Select(n => n.RGPDParts).ToList(), dropNode?.RGPDParts.Parent, null);
                        }
                        break;
                    case DropInsertPosision.None:
                        // If no node is under the cursor, dropNode is null, so both the parent and
                        // the anchor passed on are null.
                        DragDropParts?.Invoke(this, dragNodes.Select(n => n.RGPDParts).ToList(), dropNode?.RGPDParts.Parent, null);
                        break;
                }
                // After the handlers run, the drop node is expanded, the timer is stopped and the
                // insertion mark is cleared.
                dropNode?.ExpandAll();
                timer.Enabled = false;
                SetInsertionMark(null, true);
            }
            finally
            {
                EndUpdate();
            }
        }
        #endregion
    }

    /// <summary>
    /// Tree node bound to one RGPDParts; its selection properties only take effect while the node
    /// sits in a PartsListTreeView.
    /// </summary>
    public class PartsListNode : InsertionMarkTreeNode, IDisposable
    {
        #region Properties
        /// <summary>
        /// UIDの取得と設定を行います。
        /// </summary>
        public string UID { get; set; }
        public RGPDParts RGPDParts { get; set; }

        /// <summary>
        /// Reads true only when the owning tree lists this node in SelectedNodes; outside a
        /// PartsListTreeView it reads false and writes are ignored.
        /// </summary>
        public bool Selected
        {
            get
            {
                return (TreeView as PartsListTreeView)?.SelectedNodes.Contains(this) ?? false;
            }
            set
            {
                var ptv = TreeView as PartsListTreeView;
                if(ptv != null)
                { 
                    ptv.ToggleNode(this, value);
                    if (!IsLayoutSuspended)
                        EnsureVisible();
                }
            }
        }

        /// <summary>
        /// Both selection setters use this to skip EnsureVisible while the tree's layout is
        /// suspended.
        /// </summary>
        public bool IsLayoutSuspended
        {
            get
            {
                //Controlのクラスのプロパティ(非パブリック)なので、リフレクションで取得する
                // Mono's Control has no such property; there the layout counts as not suspended.
                var property = typeof(Control).GetProperty("IsLayoutSuspended", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                return property != null && (bool)property.GetValue(TreeView, null);
            }
        }
        /// <summary>
        /// True only when this node is the tree's SelectedNode; the setter behaves exactly like
        /// Selected's and goes through ToggleNode.
        /// </summary>
        public bool TopSelected
        {
            get
            {
                return (TreeView as PartsListTreeView)?.SelectedNode == this;
            }
            set
            {
                var ptv = TreeView as PartsListTreeView;
                if (ptv != null)
                {
                    ptv.ToggleNode(this, value);
                    if (!IsLayoutSuspended)
                        EnsureVisible();
                }
            }
        }

        #endregion
        /// <summary>
        /// Resets the child to a transparent background and black text before adding it, whereas
        /// Insert leaves the child's colors as they are.
        /// </summary>
        public void Add(PartsListNode node)
        {
            node.BackColor = Color.Transparent;
            node.ForeColor = Color.Black;
            Nodes.Add(node);
        }
        public void Insert(int index, PartsListNode node)
        {
            Nodes.Insert(index, node);
        }

        /// <summary>
        /// Builds a new node for the given part, copying this node's drag, drop and fixed-position
        /// flags and its expanded state; children, UID and colors are not copied.
        /// </summary>
        public PartsListNode Clone(RGPDParts rgpdParts)
        {
            var clone = new PartsListNode
            {
                RGPDParts = rgpdParts,
                Text = rgpdParts.RGPParts.ToString(),
                Drag = Drag,
                Drop = Drop,
                ParentFixed = ParentFixed,
                LevelFixed = LevelFixed,
            };
            if (IsExpanded)
            {
                clone.Expand();
            }
            return clone;
        }
        /// <summary>
        /// Clears the part reference and removes the node from its tree.
        /// </summary>
        public void Dispose()
        {
            RGPDParts = null;
            Remove();
        }
    }
}
