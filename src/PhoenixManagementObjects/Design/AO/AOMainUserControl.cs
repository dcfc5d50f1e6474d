/*
 * Shows the AO package screen for the current account: a navigation bar in the top panel and, in
 * the main panel, one view chosen from the package's state. Activate makes sure a filter exists,
 * refreshes the bar, selects the filter's package type and then calls LoadMainControl.
 * LoadMainControl checks the package in a fixed order: missing or initial, downloading, failed and
 * empty, and finally the content control for its type. The info and failed views call
 * OnGetAOPackage to start a download. The filter and current account are shared through the
 * AOSourceObject and SEMObjectManagementManager singletons. Every resize calls Activate again, so
 * the view is rebuilt each time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.AO;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public partial class AOMainUserControl : SageUserControl
    {
        private NavigateBar navigateBar;
        /// <summary>
        /// Content controls are created lazily, once each, and reused across LoadMainControl calls;
        /// the other views are recreated every time.
        /// </summary>
        private AOContentShowCtrl mainCtrl;
        private AOCoreWordsMainCtrl coreWordsMainCtrl;
        private AOAddWordsMainCtrl addWordsMainCtrl;

        public AOMainUserControl()
        {
            this.InitializeComponent();
            this.InitControl();
        }

        private void InitControl()
        {
            this.navigateBar = new NavigateBar();
            this.navigateBar.Dock = DockStyle.Top;
            this.pnlTop.Controls.Add(this.navigateBar);
        }

        public void Activate()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.Activate));
                return;
            }

            // With no filter yet, a default one for core words under the current account is set,
            // so later code can read CurrentAOFilter.PackageType without a null check.
            if (AOSourceObject.Instance.CurrentAOFilter == null)
            {
                AOFilter filter = new AOFilter();
                filter.PackageType = AOPackageType.CoreWords;
                filter.Parent = SEMObjectManagementManager.Manager.CurrentAccount;
                AOSourceObject.Instance.CurrentAOFilter = filter;
            }

            // If the bar was never built, this returns after setting the filter but before any
            // view is loaded.
            if (this.navigateBar == null)
            {
                return;
            }

            this.navigateBar.DoRefresh();
            this.navigateBar.SetNavigate(null);
            AOSourceObject.Instance.SetCurrentPackage(AOSourceObject.Instance.CurrentAOFilter.PackageType);

            this.LoadMainControl();
        }

        private void LoadMainControl()
        {
            if (SEMObjectManagementManager.Manager.CurrentAccount == null)
            {
                return;
            }

            // Clear detaches the children without disposing them. The three cached main controls
            // are reused, while the info, download and failed views are disposed and built anew on each call.
            Control[] oldViews = new Control[this.pnlMain.Controls.Count];
            this.pnlMain.Controls.CopyTo(oldViews, 0);
            this.pnlMain.Controls.Clear();
            foreach (Control oldView in oldViews)
            {
                // Only cached content controls survive; an info, download or failed view left from
                // the previous call is disposed here.
                if (oldView != this.mainCtrl && oldView != this.coreWordsMainCtrl && oldView != this.addWordsMainCtrl)
                {
                    oldView.Dispose();
                }
            }

            AOPackageType type = AOSourceObject.Instance.CurrentAOFilter.PackageType;
            AOIdeaManager manager = AOIdeaEngine.Instance.GetAOIdeaManager(SEMObjectManagementManager.Manager.CurrentAccount);

            AOPackage package = manager.GetAOPackage(type);

            // Checks run in this order, so a package that is still initial shows the info view
            // even while it is downloading.
            if (package == null || package.Status == AOPackageStatus.Initial)
            {
                InitInfoView infoView = new InitInfoView();
                infoView.Dock = DockStyle.Fill;
                infoView.GetLatestAO = new Action(OnGetAOPackage);

                this.pnlMain.Controls.Add(infoView);
                infoView.SetCenter();
                return;
            }

            if (AODownloadManager.Instance.IsPackageDownloading(SEMObjectManagementManager.Manager.CurrentAccount, type))
            {
                DownloadAOInfoView downloadInfoView = new DownloadAOInfoView();
                downloadInfoView.Dock = DockStyle.Fill;

                this.pnlMain.Controls.Add(downloadInfoView);
                downloadInfoView.SetCenter();
                downloadInfoView.PackageTypes = new AOPackageType[] { type };
                return;
            }

            // A failed download that still holds data falls through and shows its content, so the
            // failed view appears only when nothing is available.
            if (package.Status == AOPackageStatus.DownLoadFailed && package.IsEmpty())
            {
                DownloadAOFailedView failedView = new DownloadAOFailedView();
                failedView.Dock = DockStyle.Fill;
                failedView.GetLatestAO = new Action(OnGetAOPackage);

                this.pnlMain.Controls.Add(failedView);
                failedView.SetCenter();
                return;
            }

            // Package types not named in these branches leave the main panel empty.
            if (type == AOPackageType.AddunitIdea ||
                 type == AOPackageType.AddgroupIdea ||
                 type == AOPackageType.AddplanIdea)
            {
                if (this.mainCtrl == null)
                {
                    this.mainCtrl = new AOContentShowCtrl();
                    this.mainCtrl.Dock = DockStyle.Fill;
                }

                this.pnlMain.Controls.Add(this.mainCtrl);
                this.mainCtrl.ActivateControl();
            }
            else if (type == AOPackageType.CoreWords)
            {
                if (this.coreWordsMainCtrl == null)
                {
                    this.coreWordsMainCtrl = new AOCoreWordsMainCtrl();
                    this.coreWordsMainCtrl.Dock = DockStyle.Fill;
                }

                this.pnlMain.Controls.Add(this.coreWordsMainCtrl);
                this.coreWordsMainCtrl.Activate();
            }
            else if (type == AOPackageType.AddWords)
            {
                if (this.addWordsMainCtrl == null)
                {
                    addWordsMainCtrl = new AOAddWordsMainCtrl();
                    addWordsMainCtrl.Dock = DockStyle.Fill;
                }

                this.pnlMain.Controls.Add(this.addWordsMainCtrl);
                this.addWordsMainCtrl.Activate();
            }
        }

        /// <summary>
        /// Does nothing unless the refresh manager reports that a refresh is needed and the
        /// password check passes. It relies on CurrentAOFilter already being set, which Activate
        /// ensures.
        /// </summary>
        public void OnGetAOPackage()
        {
            if (SEMObjectManagementManager.Manager.CurrentAccount == null)
            {
                return;
            }

            AOPackageType type = AOSourceObject.Instance.CurrentAOFilter.PackageType;

            if (AORefreshManager.Instance.NeedRefreshAO(SEMObjectManagementManager.Manager.CurrentAccount, type))
            {
                if (!AOUtil.VerifiedPassword())
                {
                    return;
                }

                AODownloadManager.Instance.DownloadAOPackage(SEMObjectManagementManager.Manager.CurrentAccount, type);
            }
        }
        
        public System.Drawing.Point CollectAOPanelLocation()
        {
            // For core words, Y is the panel's offset plus the grid's offset. For example, a panel
            // at Y 35 and a grid at Y 40 give Y 75, while X is this control's own X. Other types,
            // or a core words control not yet built, return the panel's location.
            if (AOSourceObject.Instance.CurrentAOFilter != null && AOSourceObject.Instance.CurrentAOFilter.PackageType == AOPackageType.CoreWords)
            {
                if (this.coreWordsMainCtrl != null)
                {
                    Point gridPoint = this.coreWordsMainCtrl.GetGridViewLocation();
                    Point myPoint = this.Location;
                    return new Point(myPoint.X, this.pnlMain.Location.Y + gridPoint.Y);
                }
            }

            return this.pnlMain.Location;
        }

        private void AOMainUserControl_SizeChanged(object sender, EventArgs e)
        {
            // Any exception from the rebuild on resize is swallowed, so a resize never raises.
            try
            {
                this.Activate();
            }
            catch
            {

            }
        }
    }
}
