using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Ribbon
{
    /// <summary>
    /// Owns the drop-down menu of a ribbon menu button and shows it under the button, painted
    /// with the button's ribbon theme.
    /// </summary>
    public class RibbonMenuStrategy
    {
        private ContextMenuStrip _menu;
        private RibbonMenuItemRanderer _renderer = new RibbonMenuItemRanderer();

        public RibbonMenuStrategy()
        {
            _menu = new ContextMenuStrip();
            _menu.Renderer = _renderer;
            _menu.Closed += Menu_Closed;
        }

        public ContextMenuStrip Menu
        {
            get { return _menu; }
        }

        public ToolStripDropDownClosedEventHandler MenuClosedEventHandler { get; set; }

        private void Menu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            if (MenuClosedEventHandler != null)
            {
                MenuClosedEventHandler(sender, e);
            }
        }

        /// <summary>
        /// Opens the menu at the bottom-left corner of the owner.
        /// </summary>
        public void ShowMenu(Control owner, IRibbonTheme ribbonTheme)
        {
            _renderer.SetRibbonTheme(ribbonTheme);
            _menu.Show(owner, new Point(0, owner.Height));
        }

        public void CloseMenu()
        {
            _menu.Close();
        }
    }
}
