/*
 * Dialog that edits a campaign's mobile device flags and its list of systems. The constructor
 * fills the system list once from BeidouMobileOSEngine, wrapping each entry in OSItem so the list
 * shows its name. SetCampaign then ticks the boxes from the campaign, and after OK the caller
 * reads the choice back through GetMobileDevice and GetMobileOS. The OK and Cancel buttons carry
 * DialogResult values and are set as the Accept and Cancel buttons, so Enter and Esc also close
 * the dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Manager;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Beidou.Design.EditTool
{
    /// <summary>
    /// Chooses the mobile devices and systems a campaign is shown on. SetCampaign opens it with
    /// the campaign's values. GetMobileDevice gives the devices ticked (All when none is ticked,
    /// Unlimit when every one is); GetMobileOS gives the systems ticked among those of
    /// BeidouMobileOSEngine, null when none is.
    /// </summary>
    public class MobileOSSelector : SageForm
    {
        private GroupBox gbDevice;
        private CheckBox cbIPhone;
        private CheckBox cbIPad;
        private CheckBox cbAndroid;
        private CheckBox cbOther;
        private Label lblOS;
        private CheckedListBox clbOS;
        private Button btnOK;
        private Button btnCancel;

        public MobileOSSelector()
        {
            InitializeComponent();
            List<BeidouStaticMobileOS> osList = BeidouMobileOSEngine.Instance.MobileOSList;
            // With a null engine list the box stays empty, and GetMobileOS then always returns
            // null.
            if (osList != null)
            {
                foreach (BeidouStaticMobileOS os in osList)
                {
                    this.clbOS.Items.Add(new OSItem(os));
                }
            }
        }

        /// <summary>
        /// Ticks the campaign's devices and systems (nothing when campaign is null).
        /// </summary>
        public void SetCampaign(BeidouCampaign campaign)
        {
            if (campaign == null)
            {
                return;
            }
            MobileDevices device = campaign.MobileDevice;
            // Each box is ticked when its own flag is set in the campaign's value, whatever other
            // flags are set.
            this.cbIPhone.Checked = (device & MobileDevices.iPhone) == MobileDevices.iPhone;
            this.cbIPad.Checked = (device & MobileDevices.iPad) == MobileDevices.iPad;
            this.cbAndroid.Checked = (device & MobileDevices.Android) == MobileDevices.Android;
            this.cbOther.Checked = (device & MobileDevices.Other) == MobileDevices.Other;
            long[] mobileOS = campaign.MobileOS;
            // Example: campaign systems {3, 7} against list IDs 3 and 5 ticks the first item and
            // unticks the second. A null array unticks every item.
            for (int i = 0; i < this.clbOS.Items.Count; i++)
            {
                long id = ((OSItem)this.clbOS.Items[i]).OS.ID;
                this.clbOS.SetItemChecked(i, mobileOS != null && mobileOS.Contains(id));
            }
        }

        /// <summary>
        /// The devices ticked.
        /// </summary>
        public MobileDevices GetMobileDevice()
        {
            // Starts from All and ORs in the flag of each ticked box.
            MobileDevices device = MobileDevices.All;
            if (this.cbIPhone.Checked)
            {
                device |= MobileDevices.iPhone;
            }
            if (this.cbIPad.Checked)
            {
                device |= MobileDevices.iPad;
            }
            if (this.cbAndroid.Checked)
            {
                device |= MobileDevices.Android;
            }
            if (this.cbOther.Checked)
            {
                device |= MobileDevices.Other;
            }
            return device;
        }

        /// <summary>
        /// The ids of the systems ticked, null when none is.
        /// </summary>
        public long[] GetMobileOS()
        {
            if (this.clbOS.CheckedItems.Count == 0)
            {
                return null;
            }
            // The IDs come out in list order, not in the order the items were ticked.
            return this.clbOS.CheckedItems.Cast<OSItem>().Select(x => x.OS.ID).ToArray();
        }

        /// <summary>
        /// CheckedListBox shows each item's ToString, which is why each system is wrapped rather
        /// than added directly.
        /// </summary>
        private class OSItem
        {
            public OSItem(BeidouStaticMobileOS os)
            {
                this.OS = os;
            }

            public BeidouStaticMobileOS OS { get; private set; }

            public override string ToString()
            {
                return this.OS.Name;
            }
        }

        private void InitializeComponent()
        {
            this.gbDevice = new GroupBox();
            this.cbIPhone = new CheckBox();
            this.cbIPad = new CheckBox();
            this.cbAndroid = new CheckBox();
            this.cbOther = new CheckBox();
            this.lblOS = new Label();
            this.clbOS = new CheckedListBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.gbDevice.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbDevice
            // 
            this.gbDevice.Controls.Add(this.cbIPhone);
            this.gbDevice.Controls.Add(this.cbIPad);
            this.gbDevice.Controls.Add(this.cbAndroid);
            this.gbDevice.Controls.Add(this.cbOther);
            this.gbDevice.Location = new Point(12, 8);
            this.gbDevice.Name = "gbDevice";
            this.gbDevice.Size = new Size(296, 50);
            this.gbDevice.Text = "移动设备";
            // 
            // cbIPhone
            // 
            this.cbIPhone.AutoSize = true;
            this.cbIPhone.Location = new Point(10, 20);
            this.cbIPhone.Name = "cbIPhone";
            this.cbIPhone.Text = "iPhone";
            // 
            // cbIPad
            // 
            this.cbIPad.AutoSize = true;
            this.cbIPad.Location = new Point(80, 20);
            this.cbIPad.Name = "cbIPad";
            this.cbIPad.Text = "iPad";
            // 
            // cbAndroid
            // 
            this.cbAndroid.AutoSize = true;
            this.cbAndroid.Location = new Point(140, 20);
            this.cbAndroid.Name = "cbAndroid";
            this.cbAndroid.Text = "Android";
            // 
            // cbOther
            // 
            this.cbOther.AutoSize = true;
            this.cbOther.Location = new Point(220, 20);
            this.cbOther.Name = "cbOther";
            this.cbOther.Text = "其他";
            // 
            // lblOS
            // 
            this.lblOS.AutoSize = true;
            this.lblOS.Location = new Point(12, 66);
            this.lblOS.Name = "lblOS";
            this.lblOS.Text = "操作系统：";
            // 
            // clbOS
            // 
            this.clbOS.CheckOnClick = true;
            this.clbOS.Location = new Point(12, 86);
            this.clbOS.Name = "clbOS";
            this.clbOS.Size = new Size(296, 160);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(152, 256);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(233, 256);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "取消";
            // 
            // MobileOSSelector
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(320, 293);
            this.Controls.Add(this.gbDevice);
            this.Controls.Add(this.lblOS);
            this.Controls.Add(this.clbOS);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MobileOSSelector";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "移动设备和操作系统";
            this.gbDevice.ResumeLayout(false);
            this.gbDevice.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
