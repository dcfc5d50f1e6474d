using System;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation
{
    /// <summary>
    /// Shows the wait cursor over a control until disposed, then puts its cursor back:
    /// using (new WaitCursor(this)) { ... }.
    /// </summary>
    public sealed class WaitCursor : IDisposable
    {
        private readonly Control control;
        private readonly Cursor previousCursor;

        /// <summary>Wait cursor for the whole application only (no control to mark).</summary>
        public WaitCursor()
            : this(null)
        {
        }

        public WaitCursor(Control control)
        {
            this.control = control;
            if (control != null)
            {
                this.previousCursor = control.Cursor;
                control.Cursor = Cursors.WaitCursor;
            }
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            if (this.control != null && !this.control.IsDisposed)
            {
                this.control.Cursor = this.previousCursor;
            }
            Cursor.Current = Cursors.Default;
        }
    }
}
