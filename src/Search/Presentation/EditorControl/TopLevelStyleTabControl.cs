using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.EditorControl
{
    /// <summary>
    /// Tab control of the main panels: a row of tabs (EditorTab) of a given height with a dark
    /// line under it, and below it the page of the selected tab. Tabs are laid out from the left
    /// with LayoutMargin around the row and Spacing between tabs, standing on the dark line.
    /// </summary>
    public class TopLevelStyleTabControl : UserControl
    {
        private static readonly Color TAB_LEVEL_BACK_COLOR = Color.FromArgb(238, 242, 247);
        private static readonly Color DARK_LINE_COLOR = Color.FromArgb(57, 88, 127);

        private readonly int darkLineHeight;
        private readonly List<EditorTab> tabs = new List<EditorTab>();
        private readonly Dictionary<EditorTab, Control> pages = new Dictionary<EditorTab, Control>();
        private readonly Panel pagePanel;
        private EditorTab selectedTab;
        private int tabLevelHeight;
        private Padding layoutMargin = new Padding(10, 0, 0, 0);
        private int spacing = 2;

        public TopLevelStyleTabControl(int topTabHeight, int darkLineHeight)
        {
            this.darkLineHeight = darkLineHeight;
            this.tabLevelHeight = topTabHeight + darkLineHeight;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);

            this.pagePanel = new Panel();
            this.Controls.Add(this.pagePanel);
            this.LayoutPagePanel();
        }

        /// <summary>Height of the tab row, dark line included.</summary>
        public int TabLevelHeight
        {
            get { return this.tabLevelHeight; }
            set
            {
                this.tabLevelHeight = value;
                this.LayoutPagePanel();
                this.AdjustTabsPosition();
                this.Invalidate();
            }
        }

        /// <summary>Room around the tabs in the tab row.</summary>
        public Padding LayoutMargin
        {
            get { return this.layoutMargin; }
            set
            {
                this.layoutMargin = value;
                this.AdjustTabsPosition();
            }
        }

        /// <summary>Gap between two tabs.</summary>
        public int Spacing
        {
            get { return this.spacing; }
            set
            {
                this.spacing = value;
                this.AdjustTabsPosition();
            }
        }

        /// <summary>
        /// The selected tab. Selecting another tab asks the selected one first (BeforeCancelSelected
        /// may keep it), then shows the new tab's page; null shows no page.
        /// </summary>
        public EditorTab SelectedTab
        {
            get { return this.selectedTab; }
            set
            {
                if (value == this.selectedTab || (value != null && !this.tabs.Contains(value)))
                {
                    return;
                }

                if (this.selectedTab != null && !this.selectedTab.CanCancelSelected())
                {
                    return;
                }

                this.ChangeSelection(value);
            }
        }

        /// <summary>
        /// Adds a tab at the end of the row with the page it shows.
        /// </summary>
        public void Add(EditorTab tab, Control page)
        {
            if (tab == null || this.tabs.Contains(tab))
            {
                return;
            }

            tab.Owner = this;
            this.tabs.Add(tab);
            this.pages[tab] = page;
            this.Controls.Add(tab);
            if (page != null)
            {
                page.Dock = DockStyle.Fill;
                page.Visible = false;
                this.pagePanel.Controls.Add(page);
            }

            this.AdjustTabsPosition();
        }

        /// <summary>
        /// Removes a tab and its page. When it was selected, the tab before it (else the first
        /// one left) is selected.
        /// </summary>
        public void Remove(EditorTab tab)
        {
            int index = this.tabs.IndexOf(tab);
            if (index < 0)
            {
                return;
            }

            if (tab == this.selectedTab)
            {
                EditorTab next = null;
                if (this.tabs.Count > 1)
                {
                    next = index > 0 ? this.tabs[index - 1] : this.tabs[1];
                }

                this.ChangeSelection(next);
            }

            Control page = this.pages[tab];
            this.tabs.Remove(tab);
            this.pages.Remove(tab);
            this.Controls.Remove(tab);
            if (page != null)
            {
                this.pagePanel.Controls.Remove(page);
            }

            tab.Owner = null;
            tab.IsSelectedStyle = false;
            this.AdjustTabsPosition();
        }

        public bool ContainsTab(EditorTab tab)
        {
            return this.tabs.Contains(tab);
        }

        /// <summary>
        /// The tabs in their order along the row, for painting between them.
        /// </summary>
        protected IEnumerable<ILayout> GetChildrenLayout()
        {
            return this.tabs.Cast<ILayout>();
        }

        /// <summary>
        /// Places the tabs from the left of the row, each standing on the dark line, after their
        /// captions or sizes changed.
        /// </summary>
        public void AdjustTabsPosition()
        {
            int x = this.layoutMargin.Left;
            int bottom = Math.Max(0, this.tabLevelHeight - this.darkLineHeight - this.layoutMargin.Bottom);
            foreach (EditorTab tab in this.tabs)
            {
                Size size = tab.GetHintSize();
                int height = Math.Min(size.Height, Math.Max(0, bottom - this.layoutMargin.Top));
                tab.AdjustPosition(new Rectangle(x, bottom - height, size.Width, height));
                x += size.Width + this.spacing;
            }

            this.Invalidate();
        }

        /// <summary>
        /// Draws the tab row: its background and the dark line under the tabs.
        /// </summary>
        protected virtual void OnPaintPanelTabLevel(Graphics g)
        {
            Rectangle rc = this.ClientRectangle;
            int lineTop = rc.Top + this.tabLevelHeight - this.darkLineHeight;
            using (SolidBrush backBrush = new SolidBrush(TAB_LEVEL_BACK_COLOR))
            {
                g.FillRectangle(backBrush, new Rectangle(rc.Left, rc.Top, rc.Width, lineTop - rc.Top));
            }

            if (this.darkLineHeight > 0)
            {
                using (SolidBrush lineBrush = new SolidBrush(DARK_LINE_COLOR))
                {
                    g.FillRectangle(lineBrush, new Rectangle(rc.Left, lineTop, rc.Width, this.darkLineHeight));
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            this.OnPaintPanelTabLevel(e.Graphics);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.LayoutPagePanel();
        }

        private void LayoutPagePanel()
        {
            if (this.pagePanel == null)
            {
                return;
            }

            Rectangle rc = this.ClientRectangle;
            this.pagePanel.Bounds = new Rectangle(rc.Left, rc.Top + this.tabLevelHeight, rc.Width, Math.Max(0, rc.Height - this.tabLevelHeight));
        }

        private void ChangeSelection(EditorTab tab)
        {
            EditorTab oldTab = this.selectedTab;
            this.selectedTab = tab;
            if (oldTab != null)
            {
                oldTab.IsSelectedStyle = false;
                Control oldPage;
                if (this.pages.TryGetValue(oldTab, out oldPage) && oldPage != null)
                {
                    oldPage.Visible = false;
                }

                oldTab.OnCancelSelected();
            }

            if (tab != null)
            {
                tab.IsSelectedStyle = true;
                Control page = this.pages[tab];
                if (page != null)
                {
                    page.Visible = true;
                    page.BringToFront();
                }

                tab.OnSelected();
            }
        }
    }
}
