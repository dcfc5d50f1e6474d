/*
 * Owner-draws a flat tab strip on a white background. It draws a separator under the headers,
 * fills and labels each header in colors picked by its state, and adds a bar under the selected
 * tab. Mouse movement finds the enabled tab under the cursor and repaints only the headers whose
 * hover state changed. Selecting a disabled page is cancelled.
 */
namespace GarveRel.Search.AdManagement.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    public class EditorMaterialSubTabControl : TabControl
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Index of the enabled tab under the mouse, or -1 for none; UpdateTabUI writes it and
        /// OnPaint reads it.
        /// </summary>
        private int _mouseHoverItemIndex = -1;

        private StringFormat _sfItemText = new StringFormat()
        {
            Alignment = StringAlignment.Center,
            LineAlignment = StringAlignment.Center
        };

        public EditorMaterialSubTabControl()
        {
            this.InitializeComponent();
            // OwnerDrawFixed together with UserPaint hands all header painting to OnPaint; the
            // double-buffer flags keep hover repaints from flickering.
            this.DrawMode = TabDrawMode.OwnerDrawFixed;

            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);

            this.ColorTextSelected = ColorTranslator.FromHtml("#263C55");
            this.ColorBackSelected = Color.White;
            this.ColorLineSelected = ColorTranslator.FromHtml("#39587F");
            this.ColorTextNormal = ColorTranslator.FromHtml("#717C8E");
            this.ColorBackNormal = Color.White;
            this.ColorLineNormal = Color.White;
            // The hover and disabled colors copy other color values as they are here, so changing
            // ColorTextSelected later leaves ColorTextHover unchanged.
            this.ColorTextHover = this.ColorTextSelected;
            this.ColorBackHover = this.ColorBackNormal;
            this.ColorLineHover = this.ColorLineNormal;
            this.ColorTextDisabled = Color.Silver;
            this.ColorBackDisabled = this.ColorBackNormal;
            this.ColorLineDisabled = this.ColorLineNormal;
            this.ColorSepLine = ColorTranslator.FromHtml("#B7C1D0");
        }

        public Color ColorTextSelected { get; set; }
        public Color ColorBackSelected { get; set; }
        public Color ColorLineSelected { get; set; }
        public Color ColorTextNormal { get; set; }
        public Color ColorBackNormal { get; set; }
        public Color ColorLineNormal { get; set; }
        public Color ColorTextHover { get; set; }
        public Color ColorBackHover { get; set; }
        public Color ColorLineHover { get; set; }
        public Color ColorTextDisabled { get; set; }
        public Color ColorBackDisabled { get; set; }
        public Color ColorLineDisabled { get; set; }
        public Color ColorSepLine { get; set; }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle rect = base.DisplayRectangle;

                // Enlarges the page area the base reports: 4 pixels wider on each side, 1 pixel
                // higher and 4 pixels taller. For example, (4, 30, 200, 100) becomes (0, 29, 208,
                // 104).
                return new Rectangle(rect.Left - 4, rect.Top - 1, rect.Width + 8, rect.Height + 4);
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            Graphics g = pe.Graphics;

            DrawBackGround(g);
            DrawSepLine(g);

            for (int i = 0; i < this.TabCount; i++)
            {
                // The checks run in this order, so a disabled tab never looks selected or hovered,
                // and the selected tab keeps its look under the mouse.
                if (this.TabPages[i].Enabled == false)
                {
                    DrawTabItem(g, i, ColorBackDisabled, ColorLineDisabled, ColorTextDisabled, false);
                }
                else if (i == this.SelectedIndex)
                {
                    DrawTabItem(g, i, ColorBackSelected, ColorLineSelected, ColorTextSelected, true);
                }
                else if (i == _mouseHoverItemIndex)
                {
                    DrawTabItem(g, i, ColorBackHover, ColorLineHover, ColorTextHover, false);
                }
                else
                {
                    DrawTabItem(g, i, ColorBackNormal, ColorLineNormal, ColorTextNormal, false);
                }
            }
        }

        private void DrawBackGround(Graphics g)
        {
            g.FillRectangle(Brushes.White, this.ClientRectangle);
        }

        private void DrawSepLine(Graphics g)
        {
            if (this.TabCount > 0)
            {
                Rectangle firstItemRect = GetSuitableTabItemRect(0);
                using (Pen pen = new Pen(ColorSepLine))
                {
                    g.DrawLine(pen, new Point(0, firstItemRect.Bottom - 1), new Point(this.ClientRectangle.Width, firstItemRect.Bottom - 1));
                }
            }
        }

        /// <summary>
        /// The lower 2 pixel rows are left out of the background fill and painted with colorLine
        /// only when needDrawBottomLine is true. OnPaint passes true only for the selected tab, so
        /// on the other tabs the separator line drawn earlier stays visible.
        /// </summary>
        private void DrawTabItem(Graphics g, int index, Color colorBack, Color colorLine, Color colorText, bool needDrawBottomLine)
        {
            Rectangle tabItemRect = GetSuitableTabItemRect(index);
            TabPage tabPage = this.TabPages[index];
            Rectangle rectBackGround = Rectangle.FromLTRB(tabItemRect.Left, tabItemRect.Top, tabItemRect.Right, tabItemRect.Bottom - 2);
            Rectangle rectBottomLine = Rectangle.FromLTRB(tabItemRect.Left, tabItemRect.Bottom - 2, tabItemRect.Right, tabItemRect.Bottom);

            using (Brush backBrush = new SolidBrush(colorBack))
            using (Brush textBrush = new SolidBrush(colorText))
            {
                g.FillRectangle(backBrush, rectBackGround);
                g.DrawString(tabPage.Text, this.Font, textBrush, new RectangleF(tabItemRect.Left, tabItemRect.Top + 1, tabItemRect.Width, tabItemRect.Height), _sfItemText);
            }

            if (needDrawBottomLine)
            {
                using (Brush brush = new SolidBrush(colorLine))
                {
                    g.FillRectangle(brush, rectBottomLine);
                }
            }
        }

        private Rectangle GetSuitableTabItemRect(int index)
        {
            Rectangle tabItemRect = this.GetTabRect(index);

            // Extends GetTabRect 2 pixels left and 1 pixel down; painting, the separator and
            // invalidation all use this one rectangle so they stay aligned.
            return Rectangle.FromLTRB(tabItemRect.Left - 2, tabItemRect.Top, tabItemRect.Right, tabItemRect.Bottom + 1);
        }

        private void InvalidateTabItem(int index)
        {
            // Skips -1, the no-hover value, so callers can pass the old or new hover index without
            // checking it.
            if (index != -1)
            {
                this.Invalidate(GetSuitableTabItemRect(index));
            }
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            // Cancel is set before the base raises Selecting, so subscribers already see the
            // disabled page refused.
            if (e.TabPage != null && e.TabPage.Enabled == false)
            {
                e.Cancel = true;
            }

            base.OnSelecting(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // The cursor becomes a hand only over an enabled tab, because UpdateTabUI ignores
            // disabled ones.
            UpdateTabUI();

            if (_mouseHoverItemIndex != -1)
            {
                this.Cursor = Cursors.Hand;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            UpdateTabUI();
            this.Cursor = Cursors.Default;
        }

        private void UpdateTabUI()
        {
            int tempIndex = -1;

            for (int i = 0; i < this.TabCount; i++)
            {
                // Tab rectangles are in client coordinates and Control.MousePosition is in screen
                // coordinates, so each rectangle is converted first; the first enabled match wins.
                if (this.RectangleToScreen(this.GetTabRect(i)).Contains(Control.MousePosition) && this.TabPages[i].Enabled == true)
                {
                    tempIndex = i;
                    break;
                }
            }

            // Repaints only when the index changes: first the old header, to drop its hover look,
            // then the new one, to gain it.
            if (_mouseHoverItemIndex != tempIndex)
            {
                InvalidateTabItem(_mouseHoverItemIndex);
                _mouseHoverItemIndex = tempIndex;
                InvalidateTabItem(_mouseHoverItemIndex);
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
