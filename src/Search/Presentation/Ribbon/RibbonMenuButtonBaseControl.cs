/*
 * A ribbon button variant that opens a drop-down context menu on a left mouse press instead of
 * raising ButtonClick on click. It keeps the base layout, painting and hover handling, and swaps
 * the tooltip key to ToolTipMenuKey. A strategy object owns the menu and shows it with the
 * button's resolved theme. The menu's Closed callback repaints the button.
 */
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Ribbon
{
    public class RibbonMenuButtonBaseControl : RibbonButtonBaseControl
    {
        private System.ComponentModel.IContainer components;
        private RibbonMenuStrategy _menuStrategy = new RibbonMenuStrategy();

        public RibbonMenuButtonBaseControl()
        {
        }

        public RibbonMenuButtonBaseControl(bool bLarge, Padding margin)
            : base(bLarge, margin)
        {
            InitializeComponent();
            // Repaints when the menu closes so any open-menu look is cleared.
            _menuStrategy.MenuClosedEventHandler = Menu_Closed;
        }


        public ContextMenuStrip Menu
        {
            get { return _menuStrategy.Menu; }
        }
        
        protected bool IsMenuShowing
        {
            get { return _menuStrategy.Menu.Visible; }
        }

        /// <summary>
        /// 控件显示气泡ID，0代表不显示
        /// </summary>
        public int ToolTipMenuKey { get; set; }

        private void Menu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Base handling runs first, then the tooltip is hidden before any menu opens.
            base.OnMouseDown(e);
            RemoveToolTip();
            // The menu opens on press, not on click, and only for the left button.
            if(e.Button == MouseButtons.Left)
            {
                DoCheckMenu();
            }
        }

        protected virtual void DoCheckMenu()
        {
            ShowMenu();
        }
        
        protected override void ShowToolTip()
        {
            ShowMenuToolTip();
        }

        /// <summary>
        /// Emptying the click handler means a click never raises ButtonClick here.
        /// </summary>
        protected override void DoControlClick()
        {
            // 不做处理
        }

        protected void ShowMenuToolTip()
        {
            if (ToolTipMenuKey != 0)
            {
                RibbonToolTipManager.Manager.ShowToolTip(ToolTipMenuKey, this);
            }
        }

        protected void ShowMenu()
        {
            _menuStrategy.ShowMenu(this, GetRibbonTheme());

            // Passing true also repaints child controls.
            Invalidate(true);
        }

        protected void CloseMenu()
        {
            _menuStrategy.CloseMenu();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
