/*
 * Popup with three radio buttons that shows and edits the Device value of an STSetting given to
 * SetDevice. Pressing OK removes the popup, writes the checked device into that setting and raises
 * SelectComplete so the caller can react. Cancel and the close picture only remove the popup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.Search.AdManagement.Properties;

namespace GarveRel.Search.AdManagement.SearchTermReport
{
    public partial class SelectDeviceCtrl : UserControl
    {
        /// <summary>
        /// The setting passed to SetDevice; btnOK_Click writes the chosen Device into it.
        /// </summary>
        STSetting reportSetting = null;
        private Action _selectComplete;
        public event Action SelectComplete
        {
            // Synchronized add and remove lock on the instance, so concurrent subscriptions do not
            // lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._selectComplete = (Action)Delegate.Combine(this._selectComplete, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._selectComplete = (Action)Delegate.Remove(this._selectComplete, value);
            }
        }

        public SelectDeviceCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null setting throws when Device is read. Any Device other than All or Computer checks
        /// rbMobile.
        /// </summary>
        public void SetDevice(STSetting currReportSetting)
        {
            this.reportSetting = currReportSetting;
            if (reportSetting.Device == DeviceType.All)
            {
                rbAll.Checked = true;
            }
            else if (reportSetting.Device == DeviceType.Computer)
            {
                rbComputer.Checked = true;
            }
            else
            {
                rbMobile.Checked = true;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Removed before the null check, so OK always closes the popup, even if SetDevice was
            // never called.
            PopupMenuTool.RemovePopup(this);
            if (this.reportSetting == null)
            {
                return;
            }
            if (this.rbAll.Checked)
            {
                this.reportSetting.Device = DeviceType.All;
            }
            else if (this.rbComputer.Checked)
            {
                this.reportSetting.Device = DeviceType.Computer;
            }
            else if (this.rbMobile.Checked)
            {
                this.reportSetting.Device = DeviceType.Mobile;
            }
            // Raised even when no radio button is checked, in which case Device keeps its previous
            // value.
            if (this._selectComplete != null)
            {
                this._selectComplete();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            PopupMenuTool.RemovePopup(this);
        }

        private void pictureBoxClose_Click(object sender, EventArgs e)
        {
            PopupMenuTool.RemovePopup(this);
        }

        private void pictureBoxClose_MouseEnter(object sender, EventArgs e)
        {
            // The close picture swaps between the default and mouse-over images as the pointer
            // enters and leaves it.
            pbClose.Image = Resources.pop_mouseover;
        }

        private void pictureBoxClose_MouseLeave(object sender, EventArgs e)
        {
            pbClose.Image = Resources.pop_default;
        }

    }
}
