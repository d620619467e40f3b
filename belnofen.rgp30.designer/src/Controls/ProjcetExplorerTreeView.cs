/*
 * Tree view and node types for the project explorer, where each node carries a UID string and an
 * integer ScrnType on top of insertion-mark behavior.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using belnofen.rgp30.designer.Views;

namespace belnofen.rgp30.designer.Controls
{
    public class ProjectExplorerTreeView : ExtendedTreeView<ProjectExplorerTreeNode>
    {
    }

    public class ProjectExplorerTreeNode : InsertionMarkTreeNode
    {
        /// <summary>
        /// UIDの取得と設定を行います。
        /// </summary>
        public string UID { get; set; }
        public int ScrnType { get; set; }
    }
}
