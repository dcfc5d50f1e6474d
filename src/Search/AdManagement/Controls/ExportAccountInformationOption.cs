/*
 * A user control with three export check boxes whose states callers read through the read-only
 * properties. Checking the account structure box clears and disables the other two boxes.
 * Unchecking it re-enables them, but their earlier ticks are not restored. SetCheckBoxText
 * replaces the resource text of two boxes, and the children-number box keeps its own text.
 */
using System;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Controls {
    public partial class ExportAccountInformationOption : UserControl {
        public ExportAccountInformationOption() {
            InitializeComponent();
        }

        public bool IsExportChildrenNumber {
            get {
                return cbExportChildrenNumber.Checked;
            }
        }

        public bool IsExportExtendInfo {
            get {
                return cbExportAllExtendInfo.Checked;
            }
        }

        public bool IsExportStructure {
            get {
                return cbExportAccountStructure.Checked;
            }
        }

        /// <summary>
        /// The designer wires this to the structure box. Because the two boxes are cleared before
        /// they are disabled, IsExportExtendInfo and IsExportChildrenNumber read false whenever
        /// IsExportStructure is true.
        /// </summary>
        private void cbExportAccountStructure_CheckedChanged(object sender, EventArgs e) {
            if (cbExportAccountStructure.Checked) {
                cbExportAllExtendInfo.Checked = false;
                cbExportChildrenNumber.Checked = false;
            }
            cbExportAllExtendInfo.Enabled = !cbExportAccountStructure.Checked;
            cbExportChildrenNumber.Enabled = !cbExportAccountStructure.Checked;
        }

        public void SetCheckBoxText(string textExportAccountStructure, string textExportAllExtendInfo) {
            cbExportAccountStructure.Text = textExportAccountStructure;
            cbExportAllExtendInfo.Text = textExportAllExtendInfo;
        }
    }
}
