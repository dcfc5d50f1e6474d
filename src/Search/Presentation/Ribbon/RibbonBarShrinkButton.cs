/*
 * Draws a small toggle button carrying a chevron arrow and reports each left click as a new
 * shrunken state. A left click on the inner label flips IsShrunken, raises ShrinkClick with the
 * new value, then repaints. Mouse enter and leave set IsHoving and repaint, so the hover colors
 * apply. Painting takes its colors from the assigned RibbonBar's theme, or from a default theme
 * when none is assigned.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace GarveRel.Search.Presentation.Ribbon {
    public partial class RibbonBarShrinkButton : UserControl {
        public RibbonBarShrinkButton() {
            InitializeComponent();
        }

        /// <summary>
        /// Handlers receive the state after the toggle: true means the button has just become
        /// shrunken.
        /// </summary>
        public event Action<bool> ShrinkClick;

        public RibbonBar RibbonBar { get; set; }
        public bool IsShrunken { get; set; }
        public bool IsHoving { get; set; }

        #region private methods

        /// <summary>
        /// Without an assigned RibbonBar the control still paints, using the default simple theme.
        /// </summary>
        private IRibbonTheme GetRibbonTheme() {
            if (this.RibbonBar == null) {
                return GarveRel.Search.Presentation.Ribbon.SimpleRibbonTheme.Default;
            }
            return this.RibbonBar.RibbonTheme;
        }

        private void OnShrinkClick() {
            // The state is flipped before the event is raised, so subscribers see the new state.
            IsShrunken = !IsShrunken;
            if (ShrinkClick != null) {
                ShrinkClick(IsShrunken);
            }
            labelShrink.Invalidate();
        }

        private void labelShrink_MouseClick(object sender, MouseEventArgs e) {
            // Right and middle clicks are ignored and leave the state unchanged.
            if (e.Button == MouseButtons.Left) {
                OnShrinkClick();
            }
        }

        private void labelShrink_MouseEnter(object sender, EventArgs e) {
            this.IsHoving = true;
            labelShrink.Invalidate();
        }

        private void labelShrink_MouseLeave(object sender, EventArgs e) {
            this.IsHoving = false;
            labelShrink.Invalidate();
        }

        private void labelShrink_Paint(object sender, PaintEventArgs e) {
            DrawShrinkLabel(e.Graphics, labelShrink.ClientRectangle);
        }

        private void DrawShrinkLabel(Graphics g, Rectangle rect) {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            
            System.Drawing.Color fillColor,
                borderColor,
                arrowLineColor;
            var theme = GetRibbonTheme();
            if (IsHoving) {
                fillColor = theme.GetColor(RibbonColor.ShrinkButtonHoverFillColor);
                borderColor = theme.GetColor(RibbonColor.ShrinkButtonHoverBorderColor);
                arrowLineColor = theme.GetColor(RibbonColor.ShrinkButtonHoverArrowLineColor);
            } else {
                fillColor = theme.GetColor(RibbonColor.ShrinkButtonNormalFillColor);
                borderColor = theme.GetColor(RibbonColor.ShrinkButtonNormalBorderColor);
                arrowLineColor = theme.GetColor(RibbonColor.ShrinkButtonNormalArrowLineColor);
            }

            using (Brush brush = new SolidBrush(fillColor)) {
                g.FillRectangle(brush, rect);
            }
            using (Pen pen = new Pen(borderColor)) {
                g.DrawRectangle(pen, rect);
            }
            // The chevron is sized for the 20 by 15 label: x runs from 6.4 to 13.6 around the
            // center at 10, and y lies between 5.7 and 9.3. When shrunken, the middle point sits
            // low so the arrow points down; otherwise it sits high so the arrow points up.
            PointF[] shrinkArrow =
                IsShrunken ?
                new PointF[] { 
                    new PointF(6.4F, 5.7F),
                    new PointF(10F, 9.3F),
                    new PointF(13.6F, 5.7F)
                } :
                new PointF[] { 
                    new PointF(6.4F, 9.3F),
                    new PointF(10F, 5.7F),
                    new PointF(13.6F, 9.3F)
                };
            using (Pen pen = new Pen(arrowLineColor, 2)) {
                g.DrawLines(pen, shrinkArrow);
            }
        }

        #endregion

        
    }
}
