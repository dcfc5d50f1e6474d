/*
 * A WinForms panel that hosts an auto-sized "view detail" button, hidden until shown. The button's
 * top-right corner is placed at a requested point, clamped against a limited area, and a click
 * opens a popup through SelectedKeywordsManager. Callers should call SetLimitedArea before
 * SetViewDetailButtonLocation: an unset area has its top-right corner at (0,0), which pushes the
 * button to a negative X. The control listens to the CultureChanger singleton from construction
 * until disposal, refreshing the button text and position.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GarveRel.Shared.CultureChanger;

namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension
{
    ///<summary>
    /// 二维图视图
    ///</summary>
    public class TwoDimensionChartPanel : UserControl
    {
        /// <summary>
        /// Created in InitControls rather than the designer method, and hidden until
        /// SetViewDetailButtonVisible(true).
        /// </summary>
        private Button _buttonViewDetail;

        /// <summary>
        /// Held in this control's client coordinates; only the copy passed to the manager is in
        /// screen coordinates.
        /// </summary>
        private Rectangle _limitedArea;
        // 约束区域的右上角位置
        private Point LimitedTopRightPoint
        {
            get
            {
                return new Point(_limitedArea.Right, _limitedArea.Top);
            }
        }

        /// <summary>
        /// The requested corner, not the actual one; clamping can move the button left or down.
        /// </summary>
        private Point _topRightLocation;    // [_buttonViewDetail] 的右上角期望位置

        private IContainer components;

        public TwoDimensionChartPanel()
        {
            InitializeComponent();
            // The button must exist before RegisterEvent, because OnCultureChanged uses it.
            InitControls();
            RegisterEvent();
        }

        private void InitControls()
        {
            // button view detail
            _buttonViewDetail = new Button();
            _buttonViewDetail.AutoSize = true;
            _buttonViewDetail.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _buttonViewDetail.Visible = false;
            SetButtonViewDetailText();
            this.Controls.Add(_buttonViewDetail);
            _buttonViewDetail.Click += new EventHandler(_buttonViewDetail_Click);
            _buttonViewDetail.MouseEnter += new EventHandler(_buttonViewDetail_MouseEnter);
        }

        private void _buttonViewDetail_MouseEnter(object sender, EventArgs e)
        {
            // Hovering restores black text; the gray dimmed look is only set from outside with
            // SetButtonViewDetailViewStyle(true).
            SetButtonViewDetailViewStyle(false);
        }

        private void _buttonViewDetail_Click(object sender, EventArgs e)
        {
            // 弹出面板，在 _buttonViewDetail 的左下角显示
            SelectedKeywordsManager.Manager.Popup(PointToScreen(new Point(_buttonViewDetail.Left, _buttonViewDetail.Bottom)));
        }

        private void SetButtonViewDetailText()
        {
            _buttonViewDetail.Text = SR.DA_View_Detail;
        }

        private void RegisterEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(OnCultureChanged);
        }

        private void UnregisterEvent()
        {
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(OnCultureChanged);
        }

        private void OnCultureChanged(object sender, CultureChangeEvent e)
        {
            SetButtonViewDetailText();
            // The new text can change the auto-sized width, so layout is run before repositioning,
            // keeping the right edge at the requested corner.
            _buttonViewDetail.PerformLayout();
            AdjustButtonViewDetailSize();
        }

        ///<summary>
        /// [查看详细] 可见性
        ///</summary>
        public void SetViewDetailButtonVisible(bool visible)
        {
            _buttonViewDetail.Visible = visible;
        }

        ///<summary>
        /// 设置限制区域
        ///</summary>
        public void SetLimitedArea(Rectangle limitedArea)
        {
            _limitedArea = limitedArea;
            // The screen rectangle is computed once here; if the control later moves, the manager
            // keeps the old position.
            SelectedKeywordsManager.Manager.SetLimitedArea(RectangleToScreen(limitedArea));
        }

        ///<summary>
        /// [查看详细] 右上角的坐标
        ///</summary>
        public void SetViewDetailButtonLocation(Point topRightLocation)
        {
            _topRightLocation = topRightLocation;
            // Despite its name, the called method only changes Location, using the button's
            // current size.
            AdjustButtonViewDetailSize();
        }

        private void AdjustButtonViewDetailSize()
        {
            _buttonViewDetail.Location = GetAvailableLocation(_topRightLocation, _buttonViewDetail.Size, LimitedTopRightPoint);
        }

        private static Point GetAvailableLocation(Point location, Size sz, Point topRightLimitPoint)
        {
            Point availableLocation = new Point();
            // Keeps the button's right edge at or left of the area's right edge. Example: area
            // Right 500, button width 80, wanted right edge 560 gives X = min(480, 420) = 420.
            // Only the right and top edges are enforced.
            availableLocation.X = Math.Min(location.X - sz.Width, topRightLimitPoint.X - sz.Width);
            // Keeps the button no higher than the area's top edge, e.g. a wanted Y of 5 with a top
            // of 20 gives 20.
            availableLocation.Y = Math.Max(location.Y, topRightLimitPoint.Y);
            return availableLocation;
        }

        public void SetButtonViewDetailViewStyle(bool dim)
        {
            Color foreColor = dim ? Color.Gray : Color.Black;
            _buttonViewDetail.ForeColor = foreColor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The singleton keeps a reference to this handler, so without unsubscribing it
                // would keep calling into a disposed button.
                UnregisterEvent();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.DoubleBuffered = true;
            this.Name = "DataAnalysisChartPanel";
            this.ResumeLayout(false);
        }
    }
}
