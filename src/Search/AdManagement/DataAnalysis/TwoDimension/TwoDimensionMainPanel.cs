/*
 * Hosts the two-dimensional analysis chart: a fill panel holding the chart view, a header panel
 * docked at the top and an item-selection slider docked at the bottom. Both views are built from
 * the model held by TwoDimensionAnalysisManager.Manager, so they share its state. While alive, the
 * control listens to the CultureChanger singleton and refreshes the slider's description on each
 * language change.
 */
using System.Windows.Forms;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension
{
    public partial class TwoDimensionMainPanel : UserControl
    {
        public TwoDimensionMainPanel()
        {
            InitializeComponent();
            // InitControl must follow InitializeComponent, since it adds controls to panelChart,
            // which only exists afterwards.
            InitControl();
            InitCultureChangeEvent();
        }
        private void InitCultureChangeEvent()
        {
            CultureChanger.Instance.cultureChanged += OnCultureChanged;
        }

        private void DisposeCultureChangeEvent()
        {
            CultureChanger.Instance.cultureChanged -= OnCultureChanged;
        }

        private void OnCultureChanged(object sender, Shared.CultureChanger.CultureChangeEvent e)
        {
            if (_barView != null)
            {
                _barView.SliderPanel.UpdateDescription();
            }
        }

        /// <summary>
        /// 图表视图
        /// </summary>
        public TwoDimensionChartView ChartView
        {
            get
            {
                return _charView;
            }

        }
        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitControl()
        {
            InitChartView();
            InitBarView();

        }
        private void InitChartView()
        {
            _charView = new TwoDimensionChartView(TwoDimensionAnalysisManager.Manager.Model);
            Control chartControl = _charView.ChartPanel;
            chartControl.Dock = DockStyle.Fill;
            this.panelChart.Controls.Add(chartControl);

            // The fill control is added before the top and bottom ones. WinForms docks children
            // from the back of the z-order forward, so the later-added header and slider claim
            // their edges first and the chart fills what is left.
            _chartHeaderPanel = new TwoDimensionHeaderPanel();
            _chartHeaderPanel.Dock = DockStyle.Top;
            this.panelChart.Controls.Add(_chartHeaderPanel);
        }
        private void InitBarView()
        {
            _barView = new ItemsSelectBarView(TwoDimensionAnalysisManager.Manager.Model);
            _barView.SliderPanel.Dock = DockStyle.Bottom;
            this.panelChart.Controls.Add(_barView.SliderPanel);
        }

        TwoDimensionHeaderPanel _chartHeaderPanel;
        TwoDimensionChartView _charView;
        ItemsSelectBarView _barView;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooking from the singleton's event stops it from keeping this control
                // reachable and calling OnCultureChanged after disposal.
                DisposeCultureChangeEvent();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
