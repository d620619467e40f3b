// Stand-in for the ComponentOne C1.Win.C1Command docking library (C1DockingManager, C1CommandDock,
// C1DockingTab, C1DockingTabPage and their enums and event types), only the members FMain uses, over
// plain Windows Forms: a dock is a docked Panel with a Splitter, a docking tab is a TabControl whose
// tabs carry a close box, a hidden page is taken out of its tab control and put back at its place.
// Floating windows and docking anchors are not made; their events exist but are not raised.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
    public enum DockingStyle { Default, Windows2003 }

    public enum CloseBoxPositionEnum { Default, ActivePage, AllPages, BothTab }

    public enum TabSizeModeEnum { Default, FixedSize, Fit }

    public enum TabStyleEnum { Default, Office2007 }

    public enum VisualStyle { Custom, System, Office2007Blue }

    public enum CloseTabBehavior { Default, Hide, Dispose }

    public class TabPageEventArgs : EventArgs
    {
        public TabPageEventArgs(C1DockingTabPage page) { TabPage = page; }
        public C1DockingTabPage TabPage { get; }
    }

    public delegate void TabPageEventHandler(object sender, TabPageEventArgs e);

    public class FloatingWindowCreatedEventArgs : EventArgs
    {
        public FloatingWindowCreatedEventArgs(Form window) { FloatingWindow = window; }
        public Form FloatingWindow { get; }
    }

    public delegate void FloatingWindowCreatedEventHandler(object sender, FloatingWindowCreatedEventArgs e);

    public class DockingAnchorsEventArgs : EventArgs
    {
        public DockingAnchorsEventArgs(C1DockingTab source) { Source = source; }
        /// <summary>The docking tab being dragged.</summary>
        public C1DockingTab Source { get; }
        /// <summary>Whether the tab may be dropped into the document area.</summary>
        public bool CenterEnabled { get; set; } = true;
    }

    public delegate void DockingAnchorsEventHandler(object sender, DockingAnchorsEventArgs e);

    /// <summary>Watches the docking tabs under ParentContainer and reports closed tab pages.</summary>
    public class C1DockingManager : Component, ISupportInitialize
    {
        public C1DockingManager() { }
        public C1DockingManager(IContainer container) { container?.Add(this); }

        public Control ParentContainer { get; set; }

        public event FloatingWindowCreatedEventHandler FloatingWindowCreated;
        public event DockingAnchorsEventHandler QueryEnabledAnchors;
        public event TabPageEventHandler TabPageClosed;

        public void BeginInit() { }

        public void EndInit()
        {
            if (ParentContainer != null) Attach(ParentContainer);
        }

        private void Attach(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is C1DockingTab tab)
                {
                    tab.PageClosed -= OnPageClosed;
                    tab.PageClosed += OnPageClosed;
                }
                Attach(c);
            }
        }

        private void OnPageClosed(object sender, TabPageEventArgs e) => TabPageClosed?.Invoke(this, e);
    }

    /// <summary>A docked panel holding docking tabs; a splitter beside it lets it be resized.</summary>
    public class C1CommandDock : Panel, ISupportInitialize
    {
        private Splitter _splitter;

        public DockingStyle DockingStyle { get; set; }
        public int Id { get; set; }

        public void BeginInit() { }

        public void EndInit()
        {
            _splitter = DockSplitter.Add(this);
        }

        /// <summary>The dock shows while one of its tabs has a page to show.</summary>
        internal void UpdateVisible()
        {
            if (Dock == DockStyle.Fill) return;
            bool any = Controls.OfType<C1DockingTab>().Any(t => t.TabCount > 0);
            Visible = any;
            if (_splitter != null) _splitter.Visible = any;
        }
    }

    /// <summary>A tab control whose tabs carry a close box when CanCloseTabs is set.</summary>
    public class C1DockingTab : TabControl, ISupportInitialize
    {
        private const int CloseBoxSize = 12;
        private Splitter _splitter;

        public C1DockingTab()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
            Padding = new Point(14, 3);
        }

        internal event TabPageEventHandler PageClosed;

        /// <summary>The pages in their first order, taken when one is first hidden.</summary>
        internal System.Collections.Generic.List<TabPage> PageOrder;

        public BorderStyle BorderStyle { get; set; }
        public bool CanAutoHide { get; set; }
        public bool CanCloseTabs { get; set; }
        public bool CanMoveTabs { get; set; }
        public CloseBoxPositionEnum CloseBox { get; set; }
        public bool ShowCaption { get; set; }
        public bool ShowSingleTab { get; set; } = true;
        public bool ShowTabList { get; set; }
        public TabSizeModeEnum TabSizeMode { get; set; }
        public int TabsSpacing { get; set; }
        public TabStyleEnum TabStyle { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public VisualStyle VisualStyleBase { get; set; }

        /// <summary>An index past the last page is ignored (the designer sets 1 while there are none).</summary>
        public new int SelectedIndex
        {
            get => base.SelectedIndex;
            set { if (value < TabCount) base.SelectedIndex = value; }
        }

        public void BeginInit() { }

        public void EndInit()
        {
            if (!(Parent is C1CommandDock) || Dock != DockStyle.Fill)
            {
                _splitter = DockSplitter.Add(this);
            }
            else
            {
                // A filling tab is laid out last, in the room the side-docked ones leave.
                BringToFront();
            }
        }

        private Rectangle CloseBoxRect(int index)
        {
            Rectangle r = GetTabRect(index);
            return new Rectangle(r.Right - CloseBoxSize - 3, r.Top + (r.Height - CloseBoxSize) / 2, CloseBoxSize, CloseBoxSize);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= TabCount) return;
            TabPage page = TabPages[e.Index];
            e.Graphics.FillRectangle(e.Index == SelectedIndex ? SystemBrushes.Window : SystemBrushes.Control, e.Bounds);
            TextRenderer.DrawText(e.Graphics, page.Text, Font, new Rectangle(e.Bounds.X + 2, e.Bounds.Y, e.Bounds.Width - (CanCloseTabs ? CloseBoxSize + 4 : 2), e.Bounds.Height),
                SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            if (CanCloseTabs)
            {
                Rectangle b = CloseBoxRect(e.Index);
                using (Pen pen = new Pen(SystemColors.ControlDarkDark, 1.5f))
                {
                    e.Graphics.DrawLine(pen, b.Left + 3, b.Top + 3, b.Right - 3, b.Bottom - 3);
                    e.Graphics.DrawLine(pen, b.Right - 3, b.Top + 3, b.Left + 3, b.Bottom - 3);
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!CanCloseTabs || e.Button != MouseButtons.Left) return;
            for (int i = 0; i < TabCount; i++)
            {
                if (CloseBoxRect(i).Contains(e.Location))
                {
                    ClosePage(TabPages[i]);
                    return;
                }
            }
        }

        /// <summary>Closes a page as its CloseTabBehavior says: hidden, or taken out and reported.</summary>
        public void ClosePage(TabPage page)
        {
            if (page is C1DockingTabPage dp && dp.CloseTabBehavior == CloseTabBehavior.Hide)
            {
                dp.TabVisible = false;
                return;
            }
            TabPages.Remove(page);
            UpdateVisible();
            PageClosed?.Invoke(this, new TabPageEventArgs(page as C1DockingTabPage));
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            UpdateVisible();
        }

        internal void UpdateVisible()
        {
            // A tab with nothing to show hides, except the document area's.
            if (Dock != DockStyle.Fill || (Parent is C1CommandDock d && d.Dock != DockStyle.Fill))
            {
                Visible = TabCount > 0;
                if (_splitter != null) _splitter.Visible = TabCount > 0;
            }
            (Parent as C1CommandDock)?.UpdateVisible();
        }
    }

    /// <summary>A tab page that can be hidden (TabVisible) and shown again at its former place.</summary>
    public class C1DockingTabPage : TabPage
    {
        private C1DockingTab _owner;

        public bool CaptionVisible { get; set; }
        public CloseTabBehavior CloseTabBehavior { get; set; }

        public event EventHandler TabVisibleChanged;

        public bool TabVisible
        {
            get => Parent != null || _owner == null;
            set
            {
                if (value == TabVisible) return;
                if (!value)
                {
                    _owner = Parent as C1DockingTab;
                    if (_owner == null) return;
                    if (_owner.PageOrder == null) _owner.PageOrder = _owner.TabPages.Cast<TabPage>().ToList();
                    if (!_owner.PageOrder.Contains(this)) _owner.PageOrder.Add(this);
                    _owner.TabPages.Remove(this);
                    _owner.UpdateVisible();
                }
                else
                {
                    C1DockingTab owner = _owner;
                    _owner = null;
                    // Back in front of the shown pages that followed it at first.
                    int order = owner.PageOrder.IndexOf(this);
                    owner.TabPages.Insert(owner.TabPages.Cast<TabPage>().Count(p => owner.PageOrder.IndexOf(p) is int i && i >= 0 && i < order), this);
                    owner.UpdateVisible();
                }
                TabVisibleChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>Puts a splitter beside a control docked to a side, so that it can be resized.</summary>
    internal static class DockSplitter
    {
        internal static Splitter Add(Control c)
        {
            if (c.Parent == null || c.Dock == DockStyle.Fill || c.Dock == DockStyle.None) return null;
            var s = new Splitter { Dock = c.Dock };
            c.Parent.Controls.Add(s);
            c.Parent.Controls.SetChildIndex(s, c.Parent.Controls.GetChildIndex(c));
            return s;
        }
    }
}
