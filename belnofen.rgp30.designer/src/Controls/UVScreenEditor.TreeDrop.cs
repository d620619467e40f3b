/*
 * Handles parts dragged within the tree by wrapping the move in a command with two actions, each
 * taking a per-part dictionary of target parent and following sibling. One action places the parts
 * at the drop target, and the other puts them back where they were, then both redraw, reselect and
 * rescroll.
 */
using belnofen.rgp30.designer.Commands;
using belnofen.rgp30.designer.Properties;
using belnofen.rgp30.designer.RGPDObject;
using belnofen.rgp30.designer.Util;
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

namespace belnofen.rgp30.designer.Controls
{
    public partial class UVScreenEditor : UserControl
    {
        private void TreeView_DragDropParts(object sender, List<RGPDParts> srcChildren, RGPDBase dstParent, RGPDBase dstChild)
        {
            Log.Trace();
            try
            {
                // A null drop parent means the screen itself is the target, so a drop on empty
                // tree space lands at top level.
                var undoInfo = srcChildren.ToDictionary(c => c, c => (object)
                                new
                                {
                                    Parent = dstParent ?? _screen,
                                    DstChild = dstChild
                                });

                // Records each part's current parent and the part whose tree node follows it, so
                // the part can later be reinserted just before that sibling.
                var redoInfo = srcChildren.ToDictionary(c => c, c => (object)
                                new
                                {
                                    Parent = c.Parent,
                                    DstChild = (c.TreeNode.NextNode as PartsListNode)?.RGPDParts
                                });


                _screen.Do(new CommandA(
                    new object[] { undoInfo },
                    (Action<Dictionary<RGPDParts, dynamic>>)(infos =>
                    {
                        var srcs = infos.Keys.ToList();
                        DrawBuffer(false, srcs);
                        foreach (var src in srcs)
                        {
                            // The sibling's index is read from its tree node when the action runs,
                            // not when the drag happens; a null sibling uses the parent-only
                            // overload.
                            if (infos[src].DstChild == null)
                                src.MoveTo(infos[src].Parent);
                            else
                                src.MoveTo(infos[src].Parent, infos[src].DstChild.TreeNode.Index);
                        }
                        BringToFrontDialog();
                        DrawBuffer(true, srcs);
                        Select(srcs.ToArray());
                        NotifyAfterSelect();
                        AdjustScrollbars();
                        RefreshBuffer(false);
                    }),
                    new object[] { redoInfo },
                    (Action<Dictionary<RGPDParts, dynamic>>)(infos =>
                    {
                        var srcs = infos.Keys.ToList();
                        // Working from last to first puts a later part back before an earlier one
                        // that names it as its following sibling, so that sibling's index is
                        // already in place.
                        srcs.Reverse();
                        DrawBuffer(false, srcs);
                        foreach (var src in srcs)
                        {
                            if (infos[src].DstChild == null)
                                src.MoveTo(infos[src].Parent);
                            else
                                src.MoveTo(infos[src].Parent, infos[src].DstChild.TreeNode.Index);
                        }
                        BringToFrontDialog();
                        DrawBuffer(true, srcs);
                        Select(srcs.ToArray());
                        NotifyAfterSelect();
                        AdjustScrollbars();
                        RefreshBuffer(false);
                    })));
            }
            catch (Exception ex)
            {
                // Failures are logged and shown with the innermost exception's message.
                Log.Error(ex);
                MessageBox.Show(ex.GetBaseException().Message, Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
