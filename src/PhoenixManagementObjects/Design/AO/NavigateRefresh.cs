/*
 * A user control that shows the refresh state of an AO package for the current account and lets
 * the user start a new download. DoRefresh reads the package status, whether a download is
 * running, and a countdown, then picks one of four display states. Each state shows either the
 * banner picture or the grey prompt label, and places the refresh button just to the right of
 * whichever is visible. InitializeControl sets this instance's DoRefresh as
 * AOTimerController.Instance.RefreshUI, and Dispose clears it. The constructor subscribes to
 * CultureChanger.Instance and Dispose unsubscribes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.Shared.CultureChanger;
using GarveRel.PhoenixManagementObjects.Design.Properties;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public partial class NavigateRefresh : UserControl
    {
        /// <summary>
        /// InitializeComponent must run first because InitializeControl and the culture handler use
        /// the controls it creates.
        /// </summary>
        public NavigateRefresh()
        {
            InitializeComponent();
            InitializeControl();
            SubscribeCultureChangedEvent();

        }

        /// <summary>
        /// Language is detected from resources: this returns true only when the current localized
        /// value of SR.DASHBOARD_REFRESH_INIT equals this fixed literal, so any other value is
        /// treated as the non-Chinese layout.
        /// </summary>
        private bool isChinese()
        {
            if (SR.DASHBOARD_REFRESH_INIT == "请刷新获取最新信息")
            {
                return true;
            }
            return false;
        }

        protected void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }

        protected void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        /// <summary>
        /// On a language change the banner image and size are swapped, then the button is
        /// re-anchored: after the banner when it is visible, otherwise after the prompt label at
        /// y=1.
        /// </summary>
        protected void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            if(isChinese())
            {
                refreshPictureBox.Image = Resources.Dashboard_refresh_ch;
                refreshPictureBox.Height = 29;
                // Worked example: the banner sits at x=0, so the button moves to x=124 for the
                // Chinese banner or x=70 for the other one.
                refreshPictureBox.Width = 124;
            }
            else
            {
                refreshPictureBox.Image = Resources.Dashboard_refresh_us;
                refreshPictureBox.Height = 29;
                refreshPictureBox.Width = 70;
            }
            
            if(refreshPictureBox.Visible)
            {
                refreshButton.Location = new Point(refreshPictureBox.Location.X + refreshPictureBox.Width, refreshPictureBox.Location.Y);
            }
            else
            {
                refreshButton.Location = new Point(lblPrompt.Location.X+lblPrompt.Width, 1);
            }
        }

        /// <summary>
        /// Puts the control into its initial look: banner shown, prompt hidden, button enabled.
        /// </summary>
        public void InitializeControl()
        {
            if (isChinese())
            {
                refreshPictureBox.Image = Resources.Dashboard_refresh_ch;
                refreshPictureBox.Height = 29;
                refreshPictureBox.Width = 124;
            }
            else
            {
                refreshPictureBox.Image = Resources.Dashboard_refresh_us;
                refreshPictureBox.Height = 29;
                refreshPictureBox.Width = 70;
            }
            // The button goes directly after the banner, one pixel lower than the banner's top.
            refreshButton.Location = new Point(refreshPictureBox.Location.X + refreshPictureBox.Width, refreshPictureBox.Location.Y + 1);

            lblPrompt.Visible = false;
            lblPrompt.Text = SR.DASHBOARD_REFRESH_INIT;
            refreshPictureBox.Visible = true;
            refreshButton.Enabled = true;

            // From here on the timer controller can drive this control's display through
            // DoRefresh.
            AOTimerController.Instance.RefreshUI = DoRefresh;
        }

        /// <summary>
        /// When called off the UI thread, it re-enters itself synchronously through Invoke and
        /// returns, so the state logic below only touches controls on their own thread.
        /// </summary>
        public void DoRefresh()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(DoRefresh));
                return;
            }

            // With no current account the display is left exactly as it was.
            if (SEMObjectManagementManager.Manager.CurrentAccount == null) return;

            AOIdeaManager professionalAOIdeaManager
                   = AOIdeaEngine.Instance.GetAOIdeaManager(
                   (SEMObjectBase)SEMObjectManagementManager.Manager.CurrentAccount);
            AOPackage professionalAO = professionalAOIdeaManager.GetAOPackage(
                AOSourceObject.Instance.CurrentAOFilter.PackageType);

            // The countdown is read up front but only used by the completed state.
            int countdown =
                AOTimerController.Instance.GetCurrentCounter(
                    SEMObjectManagementManager.Manager.CurrentAccount,
                    AOSourceObject.Instance.CurrentAOFilter.PackageType);

            // The branch order sets precedence: a null or Initial package shows the init state,
            // then DownLoadFailed, then an in-progress download, and anything else counts as
            // completed.
            if (professionalAO == null ||
                professionalAO.Status == AOPackageStatus.Initial)
            {
                this.SetInitState();
            }
            else if (professionalAO.Status == AOPackageStatus.DownLoadFailed)
            {
                this.SetDownloadFailedState();
            }
            else if (AODownloadManager.Instance.IsPackageDownloading(
                    SEMObjectManagementManager.Manager.CurrentAccount,
                    AOSourceObject.Instance.CurrentAOFilter.PackageType))
            {
                this.SetDownloadingState();
            }
            else
            {
                this.SetDownloadCompletedState(
                    countdown,
                    professionalAO.LastUpdateTime);
            }

        }

        /// <summary>
        /// The password check comes first; a failed check or a missing filter leaves the control
        /// untouched.
        /// </summary>
        private void refreshButton_Click(object sender, EventArgs e)
        {
            // check the pwd first
            if (false == AOUtil.VerifiedPassword()) return;
            
            if (AOSourceObject.Instance.CurrentAOFilter == null) return;
            AODownloadManager.Instance.DownloadAOPackage(
                SEMObjectManagementManager.Manager.CurrentAccount, 
                AOSourceObject.Instance.CurrentAOFilter.PackageType);
            // Switches to the downloading look straight away instead of waiting for the next
            // DoRefresh.
            this.SetDownloadingState();
        }

        /// <summary>
        /// Downloading state: the button is disabled and the prompt replaces the banner.
        /// </summary>
        private void SetDownloadingState()
        {
            this.refreshButton.Enabled = false;
            this.refreshPictureBox.Visible = false;
            this.lblPrompt.Text = SR.DASHBOARD_GETING_THE_LATEST;
            this.lblPrompt.Visible = true;
            // lblPrompt is AutoSize, so its width follows the text just set; this position must be
            // computed after the text assignment.
            this.refreshButton.Location = new Point(
                lblPrompt.Location.X + lblPrompt.Width, 1);
        }

        /// <summary>
        /// Restores the same look as InitializeControl and also makes the button visible, without
        /// touching RefreshUI.
        /// </summary>
        private void SetInitState()
        {
            if (isChinese())
            {
                refreshPictureBox.Image = Resources.Dashboard_refresh_ch;
                refreshPictureBox.Height = 29;
                refreshPictureBox.Width = 124;
            }
            else
            {
                refreshPictureBox.Image = Resources.Dashboard_refresh_us;
                refreshPictureBox.Height = 29;
                refreshPictureBox.Width = 70;
            }
            refreshButton.Location = new Point(refreshPictureBox.Location.X + refreshPictureBox.Width, refreshPictureBox.Location.Y + 1);
            refreshButton.Visible = true;
            refreshPictureBox.Visible = true;

            this.refreshButton.Enabled = true;
            lblPrompt.Visible = false;
            this.lblPrompt.Text = SR.DASHBOARD_REFRESH_INIT;

        }

        private void SetDownloadFailedState()
        {
            this.refreshPictureBox.Visible = false;
            // The button stays enabled so the user can retry after a failure.
            this.refreshButton.Enabled = true;
            this.lblPrompt.Visible = true;
            this.lblPrompt.Text = SR.DASHBOARD_REFRESH_FAILED;
            this.refreshButton.Location = new Point(lblPrompt.Location.X + lblPrompt.Width, 1);

        }

        /// <summary>
        /// The update time is formatted as 24-hour HH:mm. A countdown of zero or less allows
        /// another refresh. A positive value keeps the button disabled and passes the countdown
        /// into the prompt. For example, 21:12 with countdown 10 gives
        /// SR.DASHBOARD_REFRESH_SUCCESSED("21:12", 10).
        /// </summary>
        void SetDownloadCompletedState(int countdown, DateTime updatedTime)
        {
            var time = updatedTime.ToString("HH:mm");

            if (countdown <= 0)
            {
                this.lblPrompt.Text = SR.DASHBOARD_REFRESH_AGAIN(time);
                this.lblPrompt.Visible = true;
                this.refreshPictureBox.Visible = false;
                this.refreshButton.Location = new Point(lblPrompt.Location.X + lblPrompt.Width, 1);
                this.refreshButton.Enabled = true;
            }
            else
            {
                this.lblPrompt.Text = SR.DASHBOARD_REFRESH_SUCCESSED(time, countdown);
                this.refreshPictureBox.Visible = false;
                this.lblPrompt.Visible = true;
            
                // set button position
                this.refreshButton.Location = new Point(lblPrompt.Location.X + lblPrompt.Width, 1);
                this.refreshButton.Enabled = false;
            }
        }

        /// <summary>
        /// The culture subscription and RefreshUI are cleared on every call, even when disposing is
        /// false. After that the singletons no longer call back into this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }

            UnsubscribeCultureChangedEvent();
            AOTimerController.Instance.RefreshUI = null;
            base.Dispose(disposing);
        }
    }
}
