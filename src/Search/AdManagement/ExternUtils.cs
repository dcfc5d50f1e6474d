using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// Window helpers for the progress dialogs: a dialog that may only be left through its own
    /// buttons loses its close box, and an open question box can be closed by its caption before
    /// a later step shows its own message.
    /// </summary>
    internal static class ExternUtils
    {
        private const int SC_CLOSE = 0xF060;
        private const int MF_GRAYED = 0x1;
        private const int MF_DISABLED = 0x2;

        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, int bRevert);

        [DllImport("user32.dll")]
        private static extern int EnableMenuItem(IntPtr hMenu, int wIDEnableItem, int wEnable);

        /// <summary>
        /// Greys the form's close box (on Windows, in its system menu); elsewhere the title bar
        /// buttons are hidden.
        /// </summary>
        public static void DisableCloseButton(Form form)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                IntPtr hMenu = GetSystemMenu(form.Handle, 0);
                EnableMenuItem(hMenu, SC_CLOSE, MF_GRAYED | MF_DISABLED);
            }
            else
            {
                form.ControlBox = false;
            }
        }

        /// <summary>
        /// Closes every open message box of the program whose caption is the one given.
        /// </summary>
        public static void KillMessageBox(string caption)
        {
            List<SageMessageBox> boxes = new List<SageMessageBox>();
            foreach (Form form in Application.OpenForms)
            {
                SageMessageBox box = form as SageMessageBox;
                if (box != null && box.Text == caption)
                {
                    boxes.Add(box);
                }
            }
            foreach (SageMessageBox box in boxes)
            {
                if (box.InvokeRequired)
                {
                    box.BeginInvoke(new Action(box.Close));
                }
                else
                {
                    box.Close();
                }
            }
        }
    }
}
