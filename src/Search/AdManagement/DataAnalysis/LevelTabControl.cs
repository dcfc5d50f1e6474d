/*
 * Tab control for the analysis levels. A 30 pixel white strip holds the tabs, a 2 pixel dark band
 * sits beneath it, and dotted vertical lines separate neighbouring tabs.
 */
using GarveRel.Search.Presentation.EditorControl;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.DataAnalysis
{
    internal class LevelTabControl : TopLevelStyleTabControl
    {
        private const int TOP_TAB_HEIGHT = 30;
        private const int DARK_LINE_HEIGHT = 2;

        public LevelTabControl()
            : base(TOP_TAB_HEIGHT, DARK_LINE_HEIGHT)
        {
            // 32 pixels in total, matching the TabLevelHeight set in DataAnalysisPanel's designer
            // code; Spacing 0 places the tabs edge to edge.
            TabLevelHeight = TOP_TAB_HEIGHT + DARK_LINE_HEIGHT;
            Spacing = 0;
        }

        protected override void OnPaintPanelTabLevel(Graphics g)
        {
            using (SolidBrush topTabBrush = new SolidBrush(Color.White))
            {
                Rectangle rc = new Rectangle(
                    this.ClientRectangle.Left,
                    this.ClientRectangle.Top,
                    this.ClientRectangle.Width,
                    this.ClientRectangle.Top + TOP_TAB_HEIGHT);

                g.FillRectangle(topTabBrush, rc);
            }

            using (SolidBrush darkBrush = new SolidBrush(Color.FromArgb(255, 57, 88, 127)))
            {
                Rectangle rc = new Rectangle(
                    this.ClientRectangle.Left,
                    this.ClientRectangle.Top + TOP_TAB_HEIGHT,
                    this.ClientRectangle.Width,
                    this.ClientRectangle.Top + TOP_TAB_HEIGHT + DARK_LINE_HEIGHT);

                g.FillRectangle(darkBrush, rc);

                // Drawn after both fills so the separators stay visible.
                PaintSeparateLine(g);
            }
        }

        private void PaintSeparateLine(Graphics g)
        {
            IEnumerable<ILayout> children = GetChildrenLayout();
            int x = LayoutMargin.Left;
            int y1 = LayoutMargin.Top + 3;
            int y2 = TOP_TAB_HEIGHT - LayoutMargin.Bottom - 3;

            if (children.Count() > 1)
            {
                using (Pen grayPen = new Pen(Color.DarkGray))
                {
                    grayPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    bool first = true;
                    foreach (ILayout child in children)
                    {
                        if (first)
                        {
                            first = false;
                        }
                        else
                        {
                            // A line sits before every tab but the first, at the running x minus
                            // half the spacing. For example, left margin 0, spacing 0 and tab
                            // widths 60, 80 and 70 give lines at 60 and 140. Each runs from 3
                            // pixels below the top margin to 3 pixels above the strip height minus
                            // the bottom margin.
                            g.DrawLine(grayPen, new Point(x - Spacing / 2, y1), new Point(x - Spacing / 2, y2));
                        }
                        x += child.GetHintSize().Width;
                        x += Spacing;
                    }
                }
            }
        }
    }
}
