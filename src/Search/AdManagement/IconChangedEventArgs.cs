using System;
using System.Drawing;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// Raised by a reporting handler when the icon that shows its state (normal, warning, error)
    /// changes; Icon is the one to show now.
    /// </summary>
    public class IconChangedEventArgs : EventArgs
    {
        public IconChangedEventArgs(Image icon)
        {
            this.Icon = icon;
        }

        public Image Icon { get; private set; }
    }
}
