/*
 * A user control with two check boxes that callers read through properties. The hasStatistics
 * constructor can lock the statistics box.
 */
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Controls {
    public partial class ExportAccountMonitorOption : UserControl {
        public ExportAccountMonitorOption() {
            InitializeComponent();
        }

        public ExportAccountMonitorOption(bool hasStatistics)
        {
            InitializeComponent();
            // When disabled, the box cannot be toggled by the user, but IsExportStatistics still
            // returns whatever Checked state the box was loaded with.
            if (!hasStatistics) {
                cbExportStatistics.Enabled = false;
            }
        }

        public bool IsExportKeywordProperties {
            get {
                return cbExportKeywordProperties.Checked;
            }
        }

        public bool IsExportStatistics {
            get {
                return cbExportStatistics.Checked;
            }
        }
    }
}
