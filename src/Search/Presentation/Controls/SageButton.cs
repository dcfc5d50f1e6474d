/*
 * Draws a push button entirely by itself, taking its colours from a named button style in the
 * runtime theme. The mouse and enabled-state handlers keep two flags, hovering and pressed, and
 * repaint the control. GetStyleColor turns those flags, plus Enabled and Focused, into one colour
 * set. OnPaint uses that set to fill the background, then centres the image and caption together
 * as one block. GetPreferredSize measures the same image-plus-text block, so AutoSize follows the
 * caption, the image and ExtraTextSize.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Styles;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// Push button drawn from the theme's button style (StyleName): the colour set follows the
    /// state (normal, hovering, pressed, disabled), the image sits left of the text.
    /// </summary>
    public class SageButton : Button
    {
        /// <summary>
        /// Pixels between the image and the caption, used both when measuring and when painting.
        /// </summary>
        private const int IMAGE_TEXT_GAP = 3;

        private string styleName;
        private ButtonStyle buttonStyle;
        private Font textFont;
        private Font descriptionFont;
        private Size extraTextSize = Size.Empty;
        /// <summary>
        /// Set while the mouse is over the control and cleared on leave or when Enabled changes;
        /// read by GetStyleColor and OnPaint.
        /// </summary>
        private bool hovering;
        private bool pressed;

        public SageButton()
        {
            // UserPaint makes OnPaint draw everything, and ResizeRedraw repaints on every resize
            // so the centred block stays centred.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            // styleName starts null, so the setter sees a change, resolves "Button" and loads
            // buttonStyle, which GetStyleColor reads on every paint.
            this.StyleName = null;
        }

        /// <summary>
        /// Name of the button style in the runtime theme; null or empty means "Button".
        /// </summary>
        [DefaultValue("Button")]
        public string StyleName
        {
            get { return this.styleName; }
            set
            {
                string name = string.IsNullOrEmpty(value) ? "Button" : value;
                // An unchanged name skips the theme lookup and the repaint.
                if (string.Compare(this.styleName, name) != 0)
                {
                    this.styleName = name;
                    // The style is looked up only here, once per change of name.
                    this.buttonStyle = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme.GetStyle<ButtonStyle>(this.styleName);
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Font of the caption; null falls back to the control's Font.
        /// </summary>
        public Font TextFont
        {
            get { return this.textFont ?? this.Font; }
            set
            {
                this.textFont = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Font of the description line (kept with the caption font for the designer).
        /// </summary>
        public Font DescriptionFont
        {
            get { return this.descriptionFont ?? this.Font; }
            set { this.descriptionFont = value; }
        }

        /// <summary>
        /// Room added to the measured caption when the button sizes itself.
        /// </summary>
        public Size ExtraTextSize
        {
            get { return this.extraTextSize; }
            set
            {
                this.extraTextSize = value;
                // Only an auto-sized button re-runs layout, which asks GetPreferredSize for the
                // new size.
                if (this.AutoSize)
                {
                    this.PerformLayout();
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// proposedSize is ignored. Example: a 60x15 caption with no image, zero padding and an
        /// empty ExtraTextSize gives 68x21.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            Size text = TextRenderer.MeasureText(this.Text ?? string.Empty, this.TextFont);
            int width = text.Width + this.extraTextSize.Width + this.Padding.Horizontal + 8;
            int height = Math.Max(text.Height, this.Image != null ? this.Image.Height : 0)
                + this.extraTextSize.Height + this.Padding.Vertical + 6;
            if (this.Image != null)
            {
                width += this.Image.Width + IMAGE_TEXT_GAP;
            }
            return new Size(width, height);
        }

        #region 状态
        protected override void OnMouseEnter(EventArgs e)
        {
            this.hovering = true;
            this.Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.hovering = false;
            // Leaving the control also drops the pressed look, so a press dragged outside is drawn
            // as normal.
            this.pressed = false;
            this.Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            if (mevent.Button == MouseButtons.Left)
            {
                this.pressed = true;
                this.Invalidate();
            }
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // Any button release clears pressed, even though only a left press sets it.
            this.pressed = false;
            this.Invalidate();
            base.OnMouseUp(mevent);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // A state change must not leave a hover or press look on a disabled button.
            this.hovering = false;
            this.pressed = false;
            base.OnEnabledChanged(e);
            this.Invalidate();
        }
        #endregion

        /// <summary>
        /// Picks the colour set of the current state, as SageToolStripRenderer does for toolbar
        /// buttons.
        /// </summary>
        protected StyleColor GetStyleColor()
        {
            // Priority: disabled, then pressed, then hovering or focused, then normal.
            StyleColorSuite colorSuite = this.buttonStyle.ColorSuite;
            if (!this.Enabled)
            {
                return colorSuite.DisabledColor;
            }
            if (this.pressed)
            {
                return colorSuite.PressedColor;
            }
            return (this.hovering || this.Focused) ? colorSuite.HoveringColor : colorSuite.NormalColor;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            StyleColor styleColor = this.GetStyleColor();
            Rectangle bounds = this.ClientRectangle;

            // The parent's colour is laid down first, so whatever the style or system renderer
            // leaves unpainted shows the parent behind it.
            if (this.Parent != null)
            {
                using (Brush back = new SolidBrush(this.Parent.BackColor))
                {
                    e.Graphics.FillRectangle(back, bounds);
                }
            }

            // A background image wins over the style colours, and the system renderer is used only
            // when the colour set is empty.
            if (this.BackgroundImage != null)
            {
                e.Graphics.DrawImage(this.BackgroundImage, bounds);
            }
            else if (!styleColor.IsEmpty)
            {
                // One pixel is taken off so the right and bottom edges stay inside the control.
                Rectangle offset = new Rectangle(bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                GraphicsUtils.RenderStyledRectangle(e.Graphics, offset, styleColor, this.buttonStyle.CornerStyle);
            }
            else
            {
                ButtonRenderer.DrawButton(e.Graphics, bounds,
                    !this.Enabled ? System.Windows.Forms.VisualStyles.PushButtonState.Disabled
                    : this.pressed ? System.Windows.Forms.VisualStyles.PushButtonState.Pressed
                    : this.hovering ? System.Windows.Forms.VisualStyles.PushButtonState.Hot
                    : System.Windows.Forms.VisualStyles.PushButtonState.Normal);
            }

            // Falls back to ForeColor, or GrayText when disabled, if the style gives no text
            // colour.
            Color textColor = styleColor.IsEmpty || styleColor.TextColor.IsEmpty
                ? (this.Enabled ? this.ForeColor : SystemColors.GrayText)
                : styleColor.TextColor;

            // The image and the caption are centred together as one block.
            string text = this.Text ?? string.Empty;
            Size textSize = TextRenderer.MeasureText(e.Graphics, text, this.TextFont);
            int blockWidth = textSize.Width;
            if (this.Image != null)
            {
                // The gap counts only when there is a caption to separate from the image.
                blockWidth += this.Image.Width + (text.Length > 0 ? IMAGE_TEXT_GAP : 0);
            }
            // Example: width 100 and block 60 give x = 20. A block wider than the control starts
            // at the left edge instead of at a negative x.
            int x = bounds.X + Math.Max(0, (bounds.Width - blockWidth) / 2);
            if (this.pressed)
            {
                // A pressed button shifts its content one pixel to the right.
                x += 1;
            }

            if (this.Image != null)
            {
                int y = bounds.Y + (bounds.Height - this.Image.Height) / 2;
                if (this.Enabled)
                {
                    e.Graphics.DrawImage(this.Image, new Rectangle(x, y, this.Image.Width, this.Image.Height));
                }
                else
                {
                    // The disabled image is drawn against the control's BackColor.
                    ControlPaint.DrawImageDisabled(e.Graphics, this.Image, x, y, this.BackColor);
                }
                x += this.Image.Width + IMAGE_TEXT_GAP;
            }

            if (text.Length > 0)
            {
                // Left-aligned from the already centred x; a caption too long for the rest of the
                // width ends in an ellipsis.
                Rectangle textBounds = new Rectangle(x, bounds.Y, Math.Max(0, bounds.Right - x), bounds.Height);
                TextRenderer.DrawText(e.Graphics, text, this.TextFont, textBounds, textColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine
                    | TextFormatFlags.EndEllipsis);
            }

            if (this.Focused && this.ShowFocusCues)
            {
                Rectangle focus = bounds;
                // The focus rectangle sits 3 pixels inside the border.
                focus.Inflate(-3, -3);
                ControlPaint.DrawFocusRectangle(e.Graphics, focus);
            }
        }
    }
}
