using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// While a control's data is fetched on the UI thread, covers the control with a loading
    /// message and shows the wait cursor; disposing takes the message away again.
    /// </summary>
    internal sealed class LoadingRender : IDisposable
    {
        private readonly Control target;
        private readonly Label messageLabel;
        private readonly Cursor oldCursor;

        public LoadingRender(Control target, string message)
        {
            this.target = target;
            this.oldCursor = target.Cursor;
            this.messageLabel = new Label();
            this.messageLabel.Text = message;
            this.messageLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.messageLabel.BackColor = target.BackColor;
            this.messageLabel.Dock = DockStyle.Fill;
            target.Controls.Add(this.messageLabel);
            this.messageLabel.BringToFront();
            target.Cursor = Cursors.WaitCursor;
            // The caller blocks the UI thread next, so the message is painted now.
            target.Update();
        }

        public void Dispose()
        {
            this.target.Controls.Remove(this.messageLabel);
            this.messageLabel.Dispose();
            this.target.Cursor = this.oldCursor;
        }
    }
}
