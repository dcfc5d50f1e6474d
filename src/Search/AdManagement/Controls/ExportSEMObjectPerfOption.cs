/*
 * A user control that chooses between a summary export and an every-day export with two radio
 * buttons. The property check box is usable only while summary is selected. Switching to every-day
 * clears and disables it, and switching back enables it again unchecked.
 */
using System;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Controls {
    public partial class ExportSEMObjectPerfOption : UserControl {
        public ExportSEMObjectPerfOption() {
            InitializeComponent();
            // These lines repeat the designer's starting state, so the control always starts in
            // summary mode with the property box usable.
            rbtnExportSummary.Checked = true;
            cbExportSEMObjectProperty.Enabled = true;
        }

        public bool IsExportProperty {
            get {
                return this.cbExportSEMObjectProperty.Checked;
            }
        }

        public bool IsExportSummary {
            get {
                return this.rbtnExportSummary.Checked;
            }
        }

        /// <summary>
        /// This is wired only to rbtnExportEveryDay. Radio buttons in one container uncheck each
        /// other, so it fires both when every-day gains its check and when it loses it to summary.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e) {
            if (rbtnExportEveryDay.Checked) {
                cbExportSEMObjectProperty.Checked = false;
                cbExportSEMObjectProperty.Enabled = false;
            } else {
                if (rbtnExportSummary.Checked) {
                    cbExportSEMObjectProperty.Enabled = true;
                }
            }
        }
    }
}
