using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// Flat tab control: the tab headers are painted by the control, the selected one white and
    /// joined to the page, the others on a light grey ground, each with its text centred.
    /// </summary>
    public class SageTabControl : TabControl
    {
        private readonly Color borderColor = Color.FromArgb(180, 180, 180);
        private readonly Color tabBackColor = Color.FromArgb(240, 240, 240);
        private readonly Color selectedTabBackColor = Color.White;
        private readonly Color textColor = Color.FromArgb(51, 51, 51);
        private Font selectedFont;

        public SageTabControl()
        {
            this.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        private Font SelectedFont
        {
            get
            {
                if (this.selectedFont == null)
                {
                    this.selectedFont = new Font(this.Font, FontStyle.Bold);
                }
                return this.selectedFont;
            }
        }

        protected override void OnFontChanged(System.EventArgs e)
        {
            if (this.selectedFont != null)
            {
                this.selectedFont.Dispose();
                this.selectedFont = null;
            }
            base.OnFontChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.selectedFont != null)
            {
                this.selectedFont.Dispose();
                this.selectedFont = null;
            }
            base.Dispose(disposing);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= this.TabPages.Count)
            {
                return;
            }
            TabPage page = this.TabPages[e.Index];
            Rectangle bounds = this.GetTabRect(e.Index);
            bool selected = e.Index == this.SelectedIndex;
            using (Brush back = new SolidBrush(selected ? this.selectedTabBackColor : this.tabBackColor))
            {
                e.Graphics.FillRectangle(back, bounds);
            }
            using (Pen pen = new Pen(this.borderColor))
            {
                e.Graphics.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            }
            TextRenderer.DrawText(e.Graphics, page.Text, selected ? this.SelectedFont : this.Font, bounds,
                page.Enabled ? this.textColor : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            base.OnDrawItem(e);
        }
    }
}
