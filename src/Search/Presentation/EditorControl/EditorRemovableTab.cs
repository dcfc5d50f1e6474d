using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.EditorControl
{
    /// <summary>
    /// A tab that the user can close: a derived tab makes its close control (CreateControlClose),
    /// which sits at the right end of the tab and calls OnRemove. OnRemove asks BeforeRemove
    /// (a handler may cancel), takes the tab and its page out of the tab control and raises
    /// Removed.
    /// </summary>
    public abstract class EditorRemovableTab : EditorTab
    {
        private const int CloseSpacing = 6;

        private readonly Control controlClose;

        protected EditorRemovableTab(string text)
            : base(text)
        {
            this.controlClose = this.CreateControlClose();
            if (this.controlClose != null)
            {
                this.Controls.Add(this.controlClose);
                Padding margin = this.LineTextMargin;
                this.LineTextMargin = new Padding(margin.Left, margin.Top, margin.Right + this.controlClose.Width + CloseSpacing, margin.Bottom);
            }
        }

        /// <summary>Raised before the tab is removed; setting Cancel keeps it.</summary>
        public event CancelEventHandler BeforeRemove;

        /// <summary>Raised after the tab and its page were removed.</summary>
        public event EventHandler Removed;

        /// <summary>
        /// The control that closes the tab (it calls OnRemove when clicked).
        /// </summary>
        protected abstract Control CreateControlClose();

        /// <summary>
        /// Removes the tab from its tab control unless a BeforeRemove handler cancels.
        /// </summary>
        protected void OnRemove(object sender, EventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs();
            CancelEventHandler before = this.BeforeRemove;
            if (before != null)
            {
                before(this, args);
            }
            if (args.Cancel)
            {
                return;
            }

            if (this.Owner != null)
            {
                this.Owner.Remove(this);
            }

            EventHandler removed = this.Removed;
            if (removed != null)
            {
                removed(this, EventArgs.Empty);
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (this.controlClose != null)
            {
                this.controlClose.Location = new Point(
                    this.ClientSize.Width - this.controlClose.Width - CloseSpacing,
                    (this.ClientSize.Height - this.controlClose.Height) / 2);
            }
        }
    }
}
