/*
 * Builds the report's top bar: three label-and-link pairs for target, device and dates in one
 * unwrapped row, followed by a generate button. All of them work on one STSetting instance. Each
 * link click opens a fresh popup bound to that instance, and when the popup reports completion the
 * bar only rewrites its link texts through UpdateTexts. The generate button passes that same
 * instance, not a copy, to GenerateSTReport subscribers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.SearchTermReport
{
    /// <summary>
    /// Top bar of the search term report: what the report covers (level and objects, through
    /// SelectLevelCtrl), the device (SelectDeviceCtrl) and the dates (STDateRangeControl), each
    /// shown as a link that opens its popup, and the button that raises GenerateSTReport with
    /// the setting.
    /// </summary>
    public class SearchTermSetting : UserControl
    {
        /// <summary>
        /// Border colour shared by all three popups.
        /// </summary>
        private static readonly Color PopupBorderColor = Color.FromArgb(255, 126, 174, 213);

        /// <summary>
        /// Created with the bar and never replaced; popups and GenerateSTReport subscribers all see
        /// this object, so later edits show up in a setting handed out earlier.
        /// </summary>
        private readonly STSetting setting = new STSetting();
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel();
        private readonly LinkLabel linkTarget = new LinkLabel();
        private readonly LinkLabel linkDevice = new LinkLabel();
        private readonly LinkLabel linkDate = new LinkLabel();
        private readonly Button btnGenerate = new Button();

        /// <summary>
        /// Raised by the generate button with the current setting.
        /// </summary>
        public event Action<STSetting> GenerateSTReport;

        /// <summary>
        /// The report starts on the given objects (their own level), or on the account when
        /// none are given.
        /// </summary>
        public SearchTermSetting(List<SEMObjectBase> analysisObjects)
        {
            // With no objects the STSetting keeps its own defaults for target and level.
            if (analysisObjects != null && analysisObjects.Count > 0)
            {
                this.setting.SelectedSEMObjects = analysisObjects;
                this.setting.TargetSEMObjectDetailType = SEMObjectDetailType.Unknown;
            }

            this.panel.Dock = DockStyle.Fill;
            // With wrapping off, labels, links and button stay on one line, in the order they are
            // added below.
            this.panel.WrapContents = false;
            this.panel.Padding = new Padding(6, 8, 6, 0);

            AddLabel(SR.ST_Setting_Target);
            AddLink(this.linkTarget, this.linkTarget_LinkClicked);
            AddLabel(SR.ST_Setting_Device);
            AddLink(this.linkDevice, this.linkDevice_LinkClicked);
            AddLabel(SR.ST_Setting_Date);
            AddLink(this.linkDate, this.linkDate_LinkClicked);

            this.btnGenerate.Text = SR.ST_Setting_Generate;
            this.btnGenerate.AutoSize = true;
            this.btnGenerate.Margin = new Padding(20, 0, 0, 0);
            this.btnGenerate.Click += new EventHandler(this.btnGenerate_Click);
            this.panel.Controls.Add(this.btnGenerate);

            this.Controls.Add(this.panel);
            // Runs last so the links show the initial setting rather than empty text.
            this.UpdateTexts();
        }

        /// <summary>
        /// The setting the bar edits.
        /// </summary>
        public STSetting Setting
        {
            get { return this.setting; }
        }

        private void AddLabel(string text)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Text = text;
            // Top margin 3 matches the links', so labels and links line up.
            label.Margin = new Padding(10, 3, 0, 0);
            this.panel.Controls.Add(label);
        }

        private void AddLink(LinkLabel link, LinkLabelLinkClickedEventHandler handler)
        {
            link.AutoSize = true;
            link.Margin = new Padding(2, 3, 0, 0);
            link.LinkClicked += handler;
            this.panel.Controls.Add(link);
        }

        private void UpdateTexts()
        {
            this.linkTarget.Text = this.GetTargetText();
            switch (this.setting.Device)
            {
                case DeviceType.Computer:
                    this.linkDevice.Text = SR.ST_Device_Computer;
                    break;
                case DeviceType.Mobile:
                    this.linkDevice.Text = SR.ST_Device_Mobile;
                    break;
                // Any device value other than Computer or Mobile shows as all devices.
                default:
                    this.linkDevice.Text = SR.ST_Device_All;
                    break;
            }
            // Both dates are shown as year-month-day, joined by " - ".
            this.linkDate.Text = this.setting.BeginDate.ToString("yyyy-MM-dd") + " - " + this.setting.EndDate.ToString("yyyy-MM-dd");
        }

        private string GetTargetText()
        {
            IEnumerable<SEMObjectBase> objects = this.setting.SelectedSEMObjects;
            // Nothing selected gives an empty link text.
            if (objects == null || !objects.Any())
            {
                return string.Empty;
            }

            SEMObjectBase first = objects.First();
            if (first.ObjectType == SEMObjectType.Account)
            {
                return string.Format(SR.ST_Target_Account, first.Name);
            }
            // Non-account selections are described by the first object's type and the total count;
            // for example, three objects whose first is a campaign give the campaign type text
            // with 3.
            return SR.ST_Setting_Selected(SEMObjectUtils.GetObjectTypeText(first.ObjectType), objects.Count());
        }

        private void linkTarget_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A new SelectLevelCtrl per click gets the setting itself; the bar copies nothing back
            // and only refreshes its texts on SelectComplete.
            SelectLevelCtrl control = new SelectLevelCtrl();
            control.SetCurrentTargetSetting(this.setting);
            control.SelectComplete += this.UpdateTexts;
            PopupMenuTool.CreatePopup(control, this.linkTarget, PopupLocation.Bottom, PopupAlignment.Left, PopupBorderColor);
        }

        private void linkDevice_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectDeviceCtrl control = new SelectDeviceCtrl();
            control.SetDevice(this.setting);
            control.SelectComplete += this.UpdateTexts;
            PopupMenuTool.CreatePopup(control, this.linkDevice, PopupLocation.Bottom, PopupAlignment.Left, PopupBorderColor);
        }

        private void linkDate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            STDateRangeControl control = new STDateRangeControl();
            control.SetCommonDateRange(this.setting.CommonDateRange, this.setting.BeginDate, this.setting.EndDate);
            // Unlike the other popups, the date control returns its values through the event, and
            // the bar writes them into the setting before refreshing.
            control.DateRangeChoosed += (range, begin, end) =>
            {
                this.setting.CommonDateRange = range;
                this.setting.BeginDate = begin;
                this.setting.EndDate = end;
                this.UpdateTexts();
            };
            PopupMenuTool.CreatePopup(control, this.linkDate, PopupLocation.Bottom, PopupAlignment.Left, PopupBorderColor);
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // Without a subscriber the click does nothing.
            if (this.GenerateSTReport != null)
            {
                this.GenerateSTReport(this.setting);
            }
        }
    }
}
