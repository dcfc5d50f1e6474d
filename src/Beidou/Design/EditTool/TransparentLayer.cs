using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Beidou.Design.EditTool
{
    /// <summary>
    /// A see-through layer laid over a control while it waits for a download, so that the control
    /// underneath shows dimmed and takes no clicks. One layer at a time: Show replaces the one
    /// shown, Close removes it.
    /// </summary>
    public static class TransparentLayer
    {
        private static Form layer;

        /// <summary>
        /// Covers the control with a white layer of half opacity.
        /// </summary>
        public static void Show(Control control)
        {
            Show(control, Color.FromArgb(128, 255, 255, 255));
        }

        /// <summary>
        /// Covers the control with a layer of the color; its alpha is the layer's opacity.
        /// </summary>
        public static void Show(Control control, Color color)
        {
            Close();
            if (control == null || control.IsDisposed || !control.IsHandleCreated)
            {
                return;
            }
            Form owner = control.FindForm();
            Form form = new Form();
            form.FormBorderStyle = FormBorderStyle.None;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.Manual;
            form.BackColor = Color.FromArgb(color.R, color.G, color.B);
            form.Opacity = color.A / 255.0;
            form.Bounds = control.RectangleToScreen(control.ClientRectangle);
            if (owner != null)
            {
                form.Owner = owner;
            }
            layer = form;
            form.Show();
            // The owner keeps the focus; the layer only covers the control.
            if (owner != null)
            {
                owner.Activate();
            }
        }

        public static void Close()
        {
            Form form = layer;
            layer = null;
            if (form != null && !form.IsDisposed)
            {
                form.Close();
                form.Dispose();
            }
        }
    }
}
