/*
 * Shows a one-line tip strip with two links. Clicking either link calls a public Action callback
 * if one is assigned. Each resize re-centres the four labels as a single row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Beidou.Design.BaseControl
{
    public partial class ReportTip : UserControl
    {
        public ReportTip()
        {
            InitializeComponent();
            InitControl();
        }

        private void InitControl()
        {
            SizeChanged += ReportTip_SizeChanged;
            linkLabelViewReport.Click += linkLabelViewReport_Click;
            linkLabelNeverTip.Click += linkLabelNeverTip_Click;
        }

        void linkLabelNeverTip_Click(object sender, EventArgs e)
        {
            OnNeverShowTip();
        }

        void linkLabelViewReport_Click(object sender, EventArgs e)
        {
            OnViewReport();
        }

        void ReportTip_SizeChanged(object sender, EventArgs e)
        {
            // Each offset is the gap from one control's left edge to the next, and the row is 271
            // pixels wide. With Width 317, left is 23, so the controls sit at 23, 73, 147 and 241.
            // A control narrower than 271 gives a negative left.
            int ctlLeft1 = 50;
            int ctlLeft2 = 74;
            int ctlLeft3 = 94;

            int ctlWidth = 271;

            int top = (Height - lblFirst.Height)/2;
            int left = (Width - ctlWidth) / 2;
            lblFirst.Location = new Point(left, top);
            linkLabelViewReport.Location = new Point(left + ctlLeft1, top);
            lblSecond.Location = new Point(left + ctlLeft1 + ctlLeft2, top);
            linkLabelNeverTip.Location = new Point(left + ctlLeft1 + ctlLeft2 + ctlLeft3, top);
        }

        /// <summary>
        /// Until a caller assigns this, clicking the link does nothing.
        /// </summary>
        public Action ViewReport;
        private void OnViewReport()
        {
            if (ViewReport != null)
            {
                ViewReport();
            }
        }

        public Action NeverShowTip;
        private void OnNeverShowTip()
        {
            if (NeverShowTip != null)
            {
                NeverShowTip();
            }
        }
    }
}
