/*
 * Draws one header tab of the level tab control: a filled background when the tab has the selected
 * style, and its line text in a colour chosen by its state.
 */
using GarveRel.Search.Presentation.EditorControl;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.DataAnalysis
{
    internal class LevelTab : EditorTab
    {
        /// <summary>
        /// Same colour as the dark band that LevelTabControl draws beneath the tab strip.
        /// </summary>
        private static readonly Color COLOR_SELECTED_BACK = Color.FromArgb(255, 57, 88, 127);
        private static readonly Color COLOR_SELECTED_TEXT = Color.FromArgb(255, 255, 255, 255);
        private static readonly Color COLOR_NORMAL_TEXT = Color.Black;
        private static readonly Color COLOR_DISABLED_TEXT = Color.DarkGray;

        public LevelTab()
        {
            // 25 pixels tall, inside the 30 pixel top strip drawn by LevelTabControl.
            TabHeight = 25;
            LineTextMargin = new Padding(10, 2, 10, 0);
        }

        protected override void PaintTab(Graphics g)
        {
            Color textColor;
            // Disabled is checked first, so a disabled tab keeps gray text even when it has the
            // selected style; its background is still filled below.
            if (!Enabled)
            {
                textColor = COLOR_DISABLED_TEXT;
            }
            else if (IsSelectedStyle)
            {
                textColor = COLOR_SELECTED_TEXT;
            }
            else
            {
                textColor = COLOR_NORMAL_TEXT;
            }

            if (IsSelectedStyle)
            {
                using (SolidBrush backBrush = new SolidBrush(COLOR_SELECTED_BACK))
                {
                    Rectangle rc = new Rectangle(
                        this.ClientRectangle.Left,
                        this.ClientRectangle.Top,
                        this.ClientRectangle.Width,
                        this.ClientRectangle.Height);

                    g.FillRectangle(backBrush, rc);
                }
            }

            using (SolidBrush textBrush = new SolidBrush(textColor))
            {
                PaintLineText(g, textBrush);
            }
        }
    }
}
