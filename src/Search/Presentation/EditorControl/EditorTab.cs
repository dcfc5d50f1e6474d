using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.EditorControl
{
    /// <summary>
    /// One tab of a top-level tab row: a one-line caption that selects its page when clicked. The
    /// tab sizes itself to its caption (or to TabWidth when AutoLayout is off), draws the selected
    /// style while IsSelectedStyle is set and a bottom line under the unselected tabs.
    /// </summary>
    public class EditorTab : UserControl, ILayout
    {
        private static readonly Color SELECTED_BACK_COLOR = Color.White;
        private static readonly Color NORMAL_BACK_COLOR = Color.FromArgb(238, 242, 247);
        private static readonly Color SELECTED_TEXT_COLOR = Color.FromArgb(49, 49, 88);
        private static readonly Color NORMAL_TEXT_COLOR = Color.FromArgb(0, 105, 191);
        private static readonly Color DISABLED_TEXT_COLOR = Color.DarkGray;
        private static readonly Color BORDER_COLOR = Color.FromArgb(183, 204, 223);

        private Color selectedBorderColor = BORDER_COLOR;
        private Color selectedTopLineColor = BORDER_COLOR;
        private Color selectedBackColor = SELECTED_BACK_COLOR;
        private Color selectedTextColor = SELECTED_TEXT_COLOR;
        private Color normalBorderColor = BORDER_COLOR;
        private Color normalBackColor = NORMAL_BACK_COLOR;
        private Color normalTextColor = NORMAL_TEXT_COLOR;
        private Color hoverTextColor = NORMAL_TEXT_COLOR;
        private bool isMouseOver;
        private string lineText;
        private bool isSelectedStyle;
        private int tabHeight = 35;
        private int tabWidth = 100;
        private bool autoLayout = true;
        private Padding lineTextMargin = new Padding(12, 2, 12, 0);

        public EditorTab()
            : this(string.Empty)
        {
        }

        public EditorTab(string text)
        {
            this.lineText = text;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            this.Cursor = Cursors.Hand;
        }

        /// <summary>Raised when the tab becomes the selected tab.</summary>
        public event EventHandler Selected;

        /// <summary>Raised when another tab takes the selection from this one.</summary>
        public event EventHandler CancelSelected;

        /// <summary>Raised before another tab takes the selection; setting Cancel keeps this one.</summary>
        public event CancelEventHandler BeforeCancelSelected;

        /// <summary>The caption.</summary>
        public string LineText
        {
            get { return this.lineText; }
            set
            {
                this.lineText = value;
                this.Invalidate();
            }
        }

        /// <summary>Room around the caption when the tab sizes itself to it.</summary>
        public Padding LineTextMargin
        {
            get { return this.lineTextMargin; }
            set { this.lineTextMargin = value; }
        }

        /// <summary>Height of the tab in the tab row.</summary>
        public int TabHeight
        {
            get { return this.tabHeight; }
            set { this.tabHeight = value; }
        }

        /// <summary>Width of the tab when AutoLayout is off.</summary>
        public int TabWidth
        {
            get { return this.tabWidth; }
            set { this.tabWidth = value; }
        }

        /// <summary>Whether the tab is as wide as its caption (else TabWidth).</summary>
        public bool AutoLayout
        {
            get { return this.autoLayout; }
            set { this.autoLayout = value; }
        }

        /// <summary>Whether the tab draws in the selected style.</summary>
        public bool IsSelectedStyle
        {
            get { return this.isSelectedStyle; }
            set
            {
                if (this.isSelectedStyle != value)
                {
                    this.isSelectedStyle = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Sets the tab's colours from HTML colour texts ("#5c81d8"); an empty text keeps that
        /// colour as it is: the selected tab's border, top line, background and caption, the
        /// unselected tab's border (and bottom line), background and caption, and the caption of
        /// an unselected tab under the mouse.
        /// </summary>
        public void SetColors(string selectedBorder, string selectedTopLine, string selectedBack, string selectedText,
            string normalBorder, string normalBack, string normalText, string hoverText)
        {
            this.selectedBorderColor = ParseColor(selectedBorder, this.selectedBorderColor);
            this.selectedTopLineColor = ParseColor(selectedTopLine, this.selectedTopLineColor);
            this.selectedBackColor = ParseColor(selectedBack, this.selectedBackColor);
            this.selectedTextColor = ParseColor(selectedText, this.selectedTextColor);
            this.normalBorderColor = ParseColor(normalBorder, this.normalBorderColor);
            this.normalBackColor = ParseColor(normalBack, this.normalBackColor);
            this.normalTextColor = ParseColor(normalText, this.normalTextColor);
            this.hoverTextColor = ParseColor(hoverText, this.hoverTextColor);
            this.Invalidate();
        }

        private static Color ParseColor(string html, Color current)
        {
            return string.IsNullOrEmpty(html) ? current : ColorTranslator.FromHtml(html);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.isMouseOver = true;
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.isMouseOver = false;
            this.Invalidate();
        }

        /// <summary>The tab control the tab was added to.</summary>
        internal TopLevelStyleTabControl Owner { get; set; }

        /// <summary>
        /// Selects the tab in its tab control (or, outside one, marks it selected and raises
        /// Selected).
        /// </summary>
        public void PerformSelect()
        {
            if (this.Owner != null)
            {
                this.Owner.SelectedTab = this;
            }
            else
            {
                this.IsSelectedStyle = true;
                this.OnSelected();
            }
        }

        #region ILayout

        public Size GetHintSize()
        {
            if (!this.autoLayout)
            {
                return new Size(this.tabWidth, this.tabHeight);
            }

            Size textSize = TextRenderer.MeasureText(this.lineText ?? string.Empty, this.Font);
            return new Size(textSize.Width + this.lineTextMargin.Horizontal, this.tabHeight);
        }

        public void AdjustSize()
        {
            this.Size = this.GetHintSize();
        }

        public void AdjustPosition(Rectangle rectArea)
        {
            this.Bounds = rectArea;
        }

        #endregion

        #region Selection

        /// <summary>
        /// Asks the handlers whether the tab may give up the selection.
        /// </summary>
        internal bool CanCancelSelected()
        {
            CancelEventHandler handler = this.BeforeCancelSelected;
            if (handler == null)
            {
                return true;
            }

            CancelEventArgs e = new CancelEventArgs();
            handler(this, e);
            return !e.Cancel;
        }

        internal void OnSelected()
        {
            this.SelectedChanged(true);
            EventHandler handler = this.Selected;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        internal void OnCancelSelected()
        {
            this.SelectedChanged(false);
            EventHandler handler = this.CancelSelected;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Called when the tab gains or loses the selection, before the events.
        /// </summary>
        protected virtual void SelectedChanged(bool isSelected)
        {
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left && this.Enabled)
            {
                this.PerformSelect();
            }
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            this.PaintTab(e.Graphics);
        }

        /// <summary>
        /// Draws the tab: its background, the caption and, when not selected, the bottom line.
        /// </summary>
        protected virtual void PaintTab(Graphics g)
        {
            using (SolidBrush backBrush = new SolidBrush(this.isSelectedStyle ? this.selectedBackColor : this.normalBackColor))
            {
                g.FillRectangle(backBrush, this.ClientRectangle);
            }

            using (Pen borderPen = new Pen(this.isSelectedStyle ? this.selectedBorderColor : this.normalBorderColor))
            using (Pen topPen = new Pen(this.isSelectedStyle ? this.selectedTopLineColor : this.normalBorderColor))
            {
                Rectangle rc = this.ClientRectangle;
                g.DrawLine(topPen, rc.Left, rc.Top, rc.Right - 1, rc.Top);
                g.DrawLine(borderPen, rc.Left, rc.Top, rc.Left, rc.Bottom - 1);
                g.DrawLine(borderPen, rc.Right - 1, rc.Top, rc.Right - 1, rc.Bottom - 1);
            }

            Color textColor = !this.Enabled ? DISABLED_TEXT_COLOR
                : (this.isSelectedStyle ? this.selectedTextColor : (this.isMouseOver ? this.hoverTextColor : this.normalTextColor));
            using (SolidBrush textBrush = new SolidBrush(textColor))
            {
                this.PaintLineText(g, textBrush);
            }

            if (!this.isSelectedStyle)
            {
                this.PaintBottomLine(g, this.normalBorderColor);
            }
        }

        /// <summary>
        /// Draws the caption centred in the tab, inside LineTextMargin.
        /// </summary>
        protected void PaintLineText(Graphics g, Brush brush)
        {
            Rectangle rc = this.ClientRectangle;
            RectangleF area = new RectangleF(
                rc.Left + this.lineTextMargin.Left,
                rc.Top + this.lineTextMargin.Top,
                Math.Max(0, rc.Width - this.lineTextMargin.Horizontal),
                Math.Max(0, rc.Height - this.lineTextMargin.Vertical));
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                format.FormatFlags = StringFormatFlags.NoWrap;
                format.Trimming = StringTrimming.EllipsisCharacter;
                g.DrawString(this.lineText ?? string.Empty, this.Font, brush, area, format);
            }
        }

        /// <summary>
        /// Draws the line along the bottom of the tab that joins the line under the tab row.
        /// </summary>
        protected virtual void PaintBottomLine(Graphics g, Color color)
        {
            using (Pen pen = new Pen(color))
            {
                Rectangle rc = this.ClientRectangle;
                g.DrawLine(pen, rc.Left, rc.Bottom - 1, rc.Right - 1, rc.Bottom - 1);
            }
        }

        #endregion
    }
}
