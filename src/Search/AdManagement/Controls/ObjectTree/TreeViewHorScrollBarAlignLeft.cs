/*
 * Moves the scroll box of a TreeView's standard horizontal scroll bar to position 0, the far left,
 * using the Win32 SetScrollPos call, and redraws the bar.
 */
namespace GarveRel.Search.AdManagement.Controls.ObjectTree
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public static class TreeViewHorScrollBarAlignLeft
    {
        #region Native Declaration

        [DllImport("user32.dll")]
        private static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw);
        private const int SB_HORZ = 0;
        #endregion

        public static void ScrollBarAlgnLeft(TreeView treeView)
        {
            SetScrollPos(treeView.Handle, SB_HORZ, 0, true);
        }
    }
}
