/*
 * Keeps one static reference to a form and raises that form's LocationChanged again through a
 * static event, so subscribers need no reference to the form. InitLocationChanged must run before
 * ClearLocationChanged, because Clear dereferences the stored form.
 */
using System;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Utils
{
    class MainWindowEventUtils
    {
        static Form _mainWindow;

        public static event EventHandler LocationChanged;

        public static Form MainWindow
        {
            get
            {
                return _mainWindow;
            }
        }

        public static void UpdateMainWindow()
        {
            if (_mainWindow != null)
            {
                _mainWindow.Update();
            }
        }
        /// <summary>
        /// Calling this twice adds the handler twice, so each move then raises LocationChanged
        /// twice.
        /// </summary>
        public static void InitLocationChanged(Form mainWindow)
        {
            _mainWindow = mainWindow;
            MainWindow.LocationChanged += new EventHandler(mainWindow_LocationChanged);
        }

        public static void ClearLocationChanged()
        {
            // The removal works because delegates for the same static method compare equal, even
            // though a new instance is created here.
            MainWindow.LocationChanged -= new EventHandler(mainWindow_LocationChanged);
        }

        private static void mainWindow_LocationChanged(object sender, EventArgs e)
        {
            if (LocationChanged != null)
            {
                LocationChanged(sender, e);
            }
        }
    }
}
