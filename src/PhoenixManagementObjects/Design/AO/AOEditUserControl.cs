/*
 * Hosts an AO editing screen made of a navigation bar docked at the top and a main edit pane
 * filling the rest. Quick searches typed in the bar are forwarded to the pane. Activate reads the
 * current idea from the shared AOSourceObject singleton and hands it to both children. OnLeave
 * resets the bar's quick search and then notifies the pane.
 */
using System;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public partial class AOEditUserControl : SageUserControl
    {
        private AOIdeaBase idea;
        private AOEditNavigateBar navBar;
        private AOEditMainPane mainEditPane;

        public AOEditUserControl()
        {
            this.InitializeComponent();
            this.InitControl();
        }

        private void InitControl()
        {
            this.navBar = new AOEditNavigateBar();
            this.navBar.Dock = DockStyle.Top;
            this.navBar.OnQuickSearch = OnSearch;

            this.mainEditPane = new AOEditMainPane();
            this.mainEditPane.Dock = DockStyle.Fill;

            // The fill pane is added before the top bar, so the bar is docked first and claims its
            // strip, and the pane fills what is left.
            this.Controls.Add(this.mainEditPane);
            this.Controls.Add(navBar);
        }

        public void Activate()
        {
            // When called from a worker thread, this runs itself again synchronously on the UI
            // thread and then returns.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.Activate));
                return;
            }

            this.idea = AOSourceObject.Instance.CurrentAOIdea;
            this.navBar.SetNavigateLink(this.idea);
            this.mainEditPane.Activate(this.idea);

            // The current package is synced only when a filter exists, because the filter supplies
            // the package type.
            if (AOSourceObject.Instance.CurrentAOFilter != null)
            {
                AOSourceObject.Instance.SetCurrentPackage(AOSourceObject.Instance.CurrentAOFilter.PackageType);
            }
        }

        private void OnSearch(string query)
        {
            this.mainEditPane.DoSearch(query);
        }

        public void OnLeave()
        {
            this.navBar.ResetQuickSearch();
            this.mainEditPane.OnLeave();
        }

        public System.Drawing.Point CollectAOPanelLocation()
        {
            return this.mainEditPane.Location;
        }
    }
}
