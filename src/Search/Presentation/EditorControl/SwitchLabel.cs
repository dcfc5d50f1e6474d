/*
 * A bold, centred label that works as a single selectable switch. Mouse events set the hover and
 * selection flags. Each real change picks a colour set and repaints. The background is painted as
 * a vertical gradient with a two-pixel strip along the bottom. Selection outranks hover, and hover
 * outranks the normal look. A left click can only turn selection on. Turning it off is left to
 * whoever sets IsSelected, and each real change raises SelectedChanged.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarveRel.Search.Presentation.EditorControl
{
    public class SwitchLabel : Label
    {
        //正常状态颜色
        private static readonly Color normalColorBegin = Color.FromArgb(250, 250, 250);
        private static readonly Color normalColorEnd = Color.FromArgb(246, 246, 246);
        private static readonly Color normalBorderColor = Color.FromArgb(187, 187, 187);
        private static readonly Color normalFontColor = Color.FromArgb(0, 105, 191);

        // 选中状态颜色
        private static readonly Color selectedColorBegin = Color.FromArgb(241, 245, 250);
        private static readonly Color selectedColorEnd = Color.FromArgb(225, 233, 241);
        private static readonly Color selectedBorderColor = Color.FromArgb(183, 204, 223);
        private static readonly Color selectedFontColor = Color.FromArgb(49, 49, 88);

        private static readonly Color SELECTED_BOTTOM_LINE_COLOR = Color.FromArgb(0, 105, 191);

        // hover 状态颜色
        private static readonly Color hoverColorBegin = Color.FromArgb(250, 250, 250);
        private static readonly Color hoverColorEnd = Color.FromArgb(246, 246, 246);
        private static readonly Color hoverBorderColor = Color.FromArgb(187, 187, 187);
        private static readonly Color hoverFontColor = Color.FromArgb(49, 49, 88);

        private bool _isHover;
        /// <summary>
        /// Colours are chosen here so the gradient and strip fields already hold the normal set
        /// before the first paint, since no flag change has yet filled them.
        /// </summary>
        public SwitchLabel()
        {
            Init();
            InitControlEvent();
            UpdateColors();
        }

        private void Init()
        {
            this.TextAlign = ContentAlignment.MiddleCenter;

            // Builds a bold copy of the inherited font, keeping its family and size.
            this.Font = new Font(this.Font, FontStyle.Bold);
        }

        private void InitControlEvent()
        {
            this.MouseEnter += new EventHandler(SwitchLabel_MouseEnter);
            this.MouseLeave += new EventHandler(SwitchLabel_MouseLeave);
            this.MouseClick += new MouseEventHandler(SwitchLabel_MouseClick);
        }

        /// <summary>
        /// A zero default margin means layout containers put no gap around the label.
        /// </summary>
        protected override Padding DefaultMargin
        {
            get { return new Padding(0); }
        }

        /// <summary>
        /// Only the mouse enter and leave handlers can set this, and a repaint happens only when
        /// the value actually changes.
        /// </summary>
        public bool IsHover
        {
            get
            {
                return _isHover;
            }
            private set
            {
                if (_isHover != value)
                {
                    _isHover = value;
                    UpdateView();
                }
            }
        }

        public event EventHandler SelectedChanged;
        private void OnSelectedChanged()
        {
            if (SelectedChanged != null)
            {
                SelectedChanged(this, EventArgs.Empty);
            }
        }

        private bool _isSelected;
        /// <summary>
        /// Setting the same value does nothing. A real change raises SelectedChanged before colours
        /// and cursor are refreshed, so handlers run while the old look is still on screen.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    OnSelectedChanged();
                    UpdateView();
                }
            }
        }

        /// <summary>
        /// Only the left button counts, and only to select. Clicking an already selected switch
        /// leaves it selected and raises no event.
        /// </summary>
        private void SwitchLabel_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (!IsSelected)
                {
                    this.IsSelected = true;
                }
            }
        }

        private void SwitchLabel_MouseEnter(object sender, EventArgs e)
        {
            this.IsHover = true;
        }

        private void SwitchLabel_MouseLeave(object sender, EventArgs e)
        {
            IsHover = false;
        }

        private Color _fillBiginColor;
        private Color _fillEndColor;
        private Color _borderColor;
        private Color _bottomColor;
        /// <summary>
        /// Fills ForeColor and the four paint fields from one state. Hover differs from normal only
        /// in text colour. In both of those states the bottom strip takes the border colour, so
        /// only a selected switch shows the blue strip.
        /// </summary>
        private void UpdateColors()
        {
            if (IsSelected)
            {
                this.ForeColor = selectedFontColor;
                _fillBiginColor = selectedColorBegin;
                _fillEndColor = selectedColorEnd;
                _borderColor = selectedBorderColor;
                _bottomColor = SELECTED_BOTTOM_LINE_COLOR;
            }
            else if (IsHover)
            {
                this.ForeColor = hoverFontColor;
                _fillBiginColor = hoverColorBegin;
                _fillEndColor = hoverColorEnd;
                _borderColor = _bottomColor = hoverBorderColor;
            }
            else
            {
                this.ForeColor = normalFontColor;
                _fillBiginColor = normalColorBegin;
                _fillEndColor = normalColorEnd;
                _borderColor = _bottomColor = normalBorderColor;
            }
        }

        /// <summary>
        /// The hand cursor shows only over an unselected switch, because clicking a selected one
        /// does nothing. Invalidate then repaints with the new colours.
        /// </summary>
        private void UpdateView()
        {
            if (IsHover && !IsSelected)
            {
                this.Cursor = Cursors.Hand;
            }
            else
            {
                this.Cursor = Cursors.Arrow;
            }
            UpdateColors();
            this.Invalidate();
        }

        /// <summary>
        /// Replaces the base background paint entirely; the text is still drawn by the Label's own
        /// paint.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;

            FillBackground(g);

            DrawBottomLine(g);
        }

        private void FillBackground(Graphics g)
        {
            using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, _fillBiginColor, _fillEndColor, LinearGradientMode.Vertical))
            {
                g.FillRectangle(brush, ClientRectangle);
            }
        }

        private void DrawBottomLine(Graphics g)
        {
            using (Brush b = new SolidBrush(_bottomColor))
            {
                // The strip covers the bottom two pixel rows: for a height of 24 it fills rows 22
                // and 23 across the full width.
                g.FillRectangle(b, new Rectangle(0, Height - 2, Width, 2));
            }
        }
    }
}
