/*
 * A Windows Forms user control that lays out a ribbon button's caption, optional image and small
 * triangle in a large or a small form, and turns mouse input into repaints, tooltips and a
 * ButtonClick event. The two-argument constructor picks a two-line or one-line caption layout from
 * the size flag, then wires a mouse strategy object whose callbacks repaint the control, show or
 * remove the tooltip keyed by ToolTipButtonKey, and raise ButtonClick. Derived classes change that
 * behaviour through the virtual DoControlClick, ShowToolTip and MouseHoverStateChanged, and paint
 * through the protected Draw helpers, since this class overrides no painting. A layout host reads
 * GetHintSize and places the control through ILayout.AdjustPosition.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.EditorControl;

namespace GarveRel.Search.Presentation.Ribbon
{
    public class RibbonButtonBaseControl : UserControl, ILayout
    {
        private bool _isLarge;
        /// <summary>
        /// Caption layout object; its measured hint size drives the caption position, the triangle
        /// area and GetHintSize.
        /// </summary>
        private ILineText _lineText;
        private Padding _lineTextMargin;
        private Image _image;
        private bool _isChecked;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Color and brush are kept as a pair by the LineTextColor setter, so GetTextBrush never
        /// needs to build a brush while painting.
        /// </summary>
        private Color _lineTextColor = Color.Black;
        private Brush _lineTextBrush = Brushes.Black;

        /// <summary>
        /// Created at field initialization, so the hover and pressed queries have an object to read
        /// even before any constructor body runs.
        /// </summary>
        private MouseEventStrategy _mouseEventStrategy = new MouseEventStrategy();

        public RibbonButtonBaseControl()
        {
        }

        /// <summary>
        /// InitializeComponent runs first so the designer container exists before the mouse
        /// strategy hooks the control.
        /// </summary>
        public RibbonButtonBaseControl(bool bLarge, Padding margin)
        {
            InitializeComponent();
            _isLarge = bLarge;
            _lineTextMargin = margin;
            if (bLarge)
            {
                _lineText = new TwoLineText();
            }
            else
            {
                _lineText = new OneLineText();
            }

            InitMouseEventStrategy();
        }

        protected bool IsMouseHover
        {
            // Both flags report false when there is no strategy object, rather than throwing.
            get { return _mouseEventStrategy != null && _mouseEventStrategy.IsMouseHover; }
        }

        protected bool IsMouseDown
        {
            get { return _mouseEventStrategy != null && _mouseEventStrategy.IsMouseDown; }
        }

        /// <summary>
        /// 控件显示气泡ID，0代表不显示
        /// </summary>
        public int ToolTipButtonKey { get; set; }

        /// <summary>
        /// 文字颜色
        /// </summary>
        public Color LineTextColor
        {
            get { return _lineTextColor; }
            set
            {
                _lineTextColor = value;
                // A fresh brush is built on each set so the brush always matches the stored color.
                _lineTextBrush = new SolidBrush(_lineTextColor);
            }
        }
        
        private void InitMouseEventStrategy()
        {
            // Registers this control with the strategy, then routes hover changes, clicks and
            // left-button presses back to the handlers below.
            _mouseEventStrategy.AddControlMouseEvent(this);
            _mouseEventStrategy.MouseHoverStateChangeAction = OnMouseHoverStateChanged;
            _mouseEventStrategy.ClickEventHandler = OnControlClick;
            _mouseEventStrategy.MouseLeftButtonDown = OnControlMouseDown;
        }

        private void OnControlMouseDown(object sender, EventArgs args)
        {
            // Repaints on press so that subclass painting can show the pressed state.
            Invalidate(ClientRectangle);
        }

        private void OnMouseHoverStateChanged(bool bMouseHover)
        {
            Invalidate(ClientRectangle);
            // Repaint happens before the virtual hook, so overrides that show tooltips run after
            // the invalidation is queued.
            MouseHoverStateChanged(bMouseHover);
        }

        private void OnControlClick(object sender, EventArgs e)
        {
            // The tooltip is removed before click handling so it does not stay over the button
            // while the click runs.
            RemoveToolTip();
            DoControlClick();
        }

        public event EventHandler ButtonClick;

        protected void PerformButtonClick()
        {
            if (ButtonClick != null)
            {
                ButtonClick(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Default hover handling: show the tooltip on enter and remove it on leave; subclasses can
        /// override to change this.
        /// </summary>
        protected virtual void MouseHoverStateChanged(bool bMouseHover)
        {
            if (bMouseHover)
            {
                ShowToolTip();
            }
            else
            {
                RemoveToolTip();
            }
        }

        protected virtual void DoControlClick()
        {
            PerformButtonClick();
        }
        
        protected virtual void ShowToolTip()
        {
            ShowButtonToolTip();
        }

        protected virtual Brush GetTextBrush()
        {
            // A disabled button paints its caption gray whatever LineTextColor is set to.
            if (!Enabled)
            {
                return Brushes.Gray;
            }
            return _lineTextBrush;
        }

        protected void RemoveToolTip()
        {
            RibbonToolTipManager.Manager.RemoveToolTip();
        }

        protected void ShowButtonToolTip()
        {
            // A key of 0 means no tooltip is shown.
            if (ToolTipButtonKey != 0)
            {
                RibbonToolTipManager.Manager.ShowToolTip(ToolTipButtonKey, this);
            }
        }

        /// <summary>
        /// 文本
        /// </summary>
        public string LineText
        {
            get { return _lineText.Text; }
            set
            {
                _lineText.Text = value;
                // The caption is measured with RibbonConfigUtils.TextNormalFont at set time, so
                // the cached hint size reflects that font even when DrawLineText is later given a
                // different one.
                using(Graphics g = this.CreateGraphics())
                {
                    _lineText.UpdateTextSize(g, RibbonConfigUtils.TextNormalFont);
                }
            }
        }

        protected void DrawLineText(Graphics g, Font font)
        {
            // Get Text Position
            Size textSize = _lineText.GetHintSize();
            Point pos;

            if (_isLarge)
            {
                // Large buttons put the caption top-centred and small buttons put it right-aligned
                // and vertically centred, both offset by the constructor margin.
                pos = AlignUtils.GetAlignedPosition(ClientRectangle, textSize.Width, textSize.Height,
                                                                  ContentAlignment.TopCenter, _lineTextMargin);
            }
            else
            {
                pos = AlignUtils.GetAlignedPosition(ClientRectangle, textSize.Width, textSize.Height,
                                                                  ContentAlignment.MiddleRight, _lineTextMargin);
            }
            Rectangle rectText = new Rectangle(pos, textSize);

            // DrawText
            Brush textBrush = GetTextBrush();
            _lineText.Draw(g, font, textBrush, rectText);
        }

        /// <summary>
        /// 图片
        /// </summary>
        public Image Image
        {
            get { return _image; }
            set { _image = value; }
        }


        protected void DrawImage(Graphics g)
        {
            if (_image != null)
            {
                // Get Image Position

                Point pos;
                if (_isLarge)
                {
                    // Large buttons put the image top-centred 2 px down; small ones put it
                    // middle-left, 3 px in and 2 px from top and bottom.
                    pos = AlignUtils.GetAlignedPosition(ClientRectangle, _image.Width, _image.Height,
                                                                     ContentAlignment.TopCenter, new Padding(0, 2, 0, 0));
                }
                else
                {
                    pos = AlignUtils.GetAlignedPosition(ClientRectangle, _image.Width, _image.Height,
                                                                     ContentAlignment.MiddleLeft, new Padding(3, 2, 0, 2));
                }
                
                Rectangle rectImage = new Rectangle(pos, new Size(_image.Width, _image.Height));

                // Draw Image
                if (Enabled)
                {
                    g.DrawImage(_image, rectImage);
                }
                else
                {
                    // Disabled buttons draw a grayscale version instead of the image itself.
                    GrayscaleImagesUtil.DrawImage(g, _image, rectImage);
                }
            }
        }

        protected Color GetForeColor()
        {
            if (!Enabled)
            {
                // Unlike GetTextBrush, this ignores LineTextColor and gives only gray or black.
                return Color.Gray;
            }
            return Color.Black;
        }

        protected void DrawTriangle(Graphics g)
        {
            Size textSize = _lineText.GetHintSize();
            // The triangle area starts below the caption: with margin top 36 and text height 30,
            // top is 66, giving a 75-high button a 9 px strip.
            int top = _lineTextMargin.Top + textSize.Height;
            Rectangle rect = new Rectangle(0, top, Width, Height - top);

            Color color = GetForeColor();
            // Draws a 5 px triangle centred horizontally at the top of that strip, 3 px down, in
            // the enabled or disabled color.
            RibbonPaintUtils.PaintSmallTriangle(g, rect, HorizontalAlignment.Center, System.Windows.Forms.VisualStyles.VerticalAlignment.Top, 5, new Padding(0, 3, 0, 0), color);
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                // Repaints only on an actual change of the checked state.
                if (_isChecked != value)
                {
                    _isChecked = value;
                    Invalidate();
                }
            }
        }
        
        /// <summary>
        /// Get按钮尺寸
        /// </summary>
        public System.Drawing.Size GetHintSize()
        {
            Size textSize = _lineText.GetHintSize();
            // Text size plus margins on each side: margin 3 and 3 with text width 30 gives width
            // 36.
            Size newSize = new Size(_lineTextMargin.Left + textSize.Width + _lineTextMargin.Right,
                                    _lineTextMargin.Top + textSize.Height + _lineTextMargin.Bottom);
            if (_isLarge)
            {
                // Large buttons get at least 40 px width and a fixed 75 px height, so 36 becomes
                // 40; small buttons keep the measured size.
                newSize.Width = Math.Max(40, newSize.Width);
                newSize.Height = 75;
            }
            return newSize;
        }

        void ILayout.AdjustSize()
        {

        }

        void ILayout.AdjustPosition(System.Drawing.Rectangle rectArea)
        {
            // Takes both position and size from the given rectangle, ignoring GetHintSize.
            this.Location = rectArea.Location;
            this.Size = rectArea.Size;
        }


        /// <summary>
        /// Hidden from the designer property grid.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public IRibbonTheme RibbonTheme { get; set; }

        /// <summary>
        /// 获取主题
        /// </summary>
        protected IRibbonTheme GetRibbonTheme()
        {
            // An explicitly set theme wins; otherwise the theme is resolved from the control
            // through RibbonThemeUtility.
            if(RibbonTheme != null)
            {
                return RibbonTheme;
            }
            return RibbonThemeUtility.GetRibbonTheme(this);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on explicit disposal, then lets the base
            // release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
