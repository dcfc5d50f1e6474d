using System;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Import
{
    /// <summary>
    /// Message boxes of the keyword import, which may run off the UI thread. The keyword library
    /// window sets <see cref="showDialog"/> to a method that shows the box on its own thread while
    /// it is open; without one the box is shown directly.
    /// </summary>
    public static class SafeDialogService
    {
        /// <summary>
        /// Shows a message box on the UI thread, or null when no window has set it.
        /// </summary>
        public static Func<string, string, MessageBoxButtons, MessageBoxIcon, DialogResult> showDialog;

        public static DialogResult ShowDialog(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Func<string, string, MessageBoxButtons, MessageBoxIcon, DialogResult> show = showDialog;
            if (show != null)
            {
                return show(text, caption, buttons, icon);
            }
            return SageMessageBox.Show(text, caption, buttons, icon);
        }
    }
}
