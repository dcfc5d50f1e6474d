/*
 * Shows a URL with a title in a popup next to a given control, using one lazily created
 * OnlineViewControl that is reused for every call and whose close action removes it through
 * PopupMenuTool.
 */
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.EditorControl;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public class OnlineUrlPopupTool
    {
        private static OnlineUrlPopupTool s_instance;

        public static OnlineUrlPopupTool Instance
        {
            get
            {
                // Double-checked locking: the inner test stops two threads that both saw null from
                // each creating an instance.
                if (s_instance == null)
                {
                    lock (s_objSync)
                    {
                        if (s_instance == null)
                        {
                            s_instance = new OnlineUrlPopupTool();
                        }
                    }
                }

                return s_instance;
            }
        }

        /// <summary>
        /// Static initializers run before the Instance getter can be used, so the lock object
        /// exists even though it is declared after the getter.
        /// </summary>
        private static object s_objSync = new object();

        private OnlineViewControl _onlineUrlControl;

        private OnlineUrlPopupTool()
        {
            // Created only once, so each later ShowOnlineUrl overwrites the title and URL of this
            // same control.
            _onlineUrlControl = new OnlineViewControl
            {
                CloseAction = () => PopupMenuTool.RemovePopup(_onlineUrlControl),
            };
        }

        public void ShowOnlineUrl(string title, string url, Control locationControl)
        {
            // Defaults to a popup placed below the control and aligned left.
            ShowOnlineUrl(
                title,
                url,
                locationControl,
                PopupLocation.BelowLeft,
                PopupAlignment.Left);
        }

        public void ShowOnlineUrl(string title, string url, Control locationControl, PopupLocation popupLocation, PopupAlignment popupAlignment)
        {
            _onlineUrlControl.SetTitle(title);
            _onlineUrlControl.LinkUrl = url;
            PopupMenuTool.CreatePopup(
                _onlineUrlControl,
                locationControl,
                popupLocation,
                popupAlignment,
                Color.FromArgb(255, 126, 174, 213),
                new Point(0, 1));
        }
    }
}
