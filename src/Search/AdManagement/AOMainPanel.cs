/*
 * Hosts two full-size views inside one panel under a ribbon, an edit control and a filter view
 * control, and shows one at a time according to the shared AOSourceObject view mode. The
 * constructor builds both views, then registers with the shared source object: a ViewModeSwitched
 * handler, and a SetAOPackage callback that forwards package types to the ribbon. The ignoreEvent
 * flag suppresses refreshes while the panel itself changes the mode or the visibility of its
 * views. UnLoadEvent detaches the handler and the callback again.
 */
using GarveRel.PhoenixManagementObjects.Design.AO;
using GarveRel.Search.AdManagement.RibbonPhoenix;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.Presentation.Ribbon;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement
{
    public class AOMainPanel : SageUserControl
    {
        #region member variables

        /// <summary>
        /// Set while the panel changes the mode or visibility itself, so that Activate and
        /// OnViewModeSwitched skip the refresh during that change.
        /// </summary>
        private bool ignoreEvent = false;

        private AOEditUserControl editCtrl = null;
        private AOMainUserControl viewCtrl = null;

        private System.ComponentModel.IContainer components = null;
        private Panel pnlMain;
        private AORibbonBar ribbonBar;

        #endregion

        #region constructors

        public AOMainPanel()
        {
            InitializeComponent();

            InitControl();
            InitEventHandler();
        }

        #endregion

        #region public methods

        public void Activate()
        {
            if (!this.ignoreEvent)
            {
                this.ShowCorrectControl();
            }
        }

        /// <summary>
        /// Refreshes only when a download touched the current filter's package type. For example, a
        /// filter type value of 3 with pkgids {1,3} refreshes, but {1,2} returns. AddItem mode, a
        /// missing filter or null ids return without change.
        /// </summary>
        public void OnDownloadChanged(int[] pkgids)
        {
            if (AOSourceObject.Instance.CurrentViewMode == AOViewMode.AddItem)
            {
                return;
            }

            if (AOSourceObject.Instance.CurrentAOFilter == null || pkgids == null)
            {
                return;
            }

            var typeValue = AOSourceObject.Instance.CurrentAOFilter.PackageType;
            if (!pkgids.Contains((int)typeValue))
            {
                return;
            }

            ShowCorrectControl();
        }

        public void UnLoadEvent()
        {
            AOSourceObject.Instance.ViewModeSwitched -= OnViewModeSwitched;
            AOSourceObject.Instance.SetAOPackage = null;
        }

        public void OnLeave(CancelEventArgs e)
        {
            AOSourceObject.Instance.OnLeaveEditPage();
        }

        /// <summary>
        /// X is this panel's own X. Y adds pnlMain's offset below the ribbon to the Y that the
        /// visible child reports. The result is (0,0) when neither child is visible.
        /// </summary>
        public Point CollectAOPanelLocation()
        {
            if (this.viewCtrl != null && viewCtrl.Visible)
            {
                return new Point(Location.X, this.pnlMain.Location.Y + viewCtrl.CollectAOPanelLocation().Y);
            }
            else if (this.editCtrl != null && editCtrl.Visible)
            {
                return new Point(Location.X, this.pnlMain.Location.Y + editCtrl.CollectAOPanelLocation().Y);
            }
            return new Point(0, 0);
        }

        #endregion

        #region private methods

        private void InitControl()
        {
            // init edit control
            this.editCtrl = new AOEditUserControl()
            {
                Dock = DockStyle.Fill
            };
            this.pnlMain.Controls.Add(this.editCtrl);

            // Routes the source object's leave-edit callback to the edit control, which is how
            // OnLeave reaches it.
            AOSourceObject.Instance.LeaveEditPage = this.editCtrl.OnLeave;

            // init view control
            this.viewCtrl = new AOMainUserControl()
            {
                Dock = DockStyle.Fill
            };
            this.pnlMain.Controls.Add(this.viewCtrl);

            // The flag is held while the start state is set, so an Activate call in between does
            // not refresh. The panel starts in Filter mode with only the view control visible.
            this.ignoreEvent = true;
            this.editCtrl.Visible = false;
            AOSourceObject.Instance.CurrentViewMode = AOViewMode.Filter;
            this.ignoreEvent = false;

        }

        private void InitEventHandler()
        {
            AOSourceObject.Instance.ViewModeSwitched += OnViewModeSwitched;
            AOSourceObject.Instance.SetAOPackage = SetCurrentAOPackage;
        }

        private void SetCurrentAOPackage(AOPackageType pkgType)
        {
            ribbonBar.SetAOPackage(pkgType);
        }

        /// <summary>
        /// Filter mode shows the view control, and any other mode shows the edit control. The shown
        /// view is brought to the front and activated, and the other is hidden.
        /// </summary>
        private void ShowCorrectControl()
        {
            if (AOSourceObject.Instance.CurrentViewMode == AOViewMode.Filter)
            {
                this.editCtrl.Visible = false;
                this.viewCtrl.Visible = true;
                this.viewCtrl.BringToFront();
                this.viewCtrl.Activate();
            }
            else
            {
                this.viewCtrl.Visible = false;
                this.editCtrl.Visible = true;
                this.editCtrl.BringToFront();
                this.editCtrl.Activate();
            }
        }

        private void OnViewModeSwitched(object sender, AOViewModeArgs e)
        {
            // Blocks nested ViewModeSwitched or Activate refreshes raised while the tab is synced
            // and the views are swapped. The flag is cleared afterwards.
            if (this.ignoreEvent) return;
            this.ignoreEvent = true;
            AOSourceObject.Instance.SetAOCurrentTab();
            ShowCorrectControl();
            this.ignoreEvent = false;
            return;
        }

        #endregion

        #region designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The ribbon is docked at the top with a height of 102, and pnlMain fills the rest. The
        /// ribbon is added last, so it docks first and pnlMain takes the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain = new Panel();
            this.ribbonBar = new AORibbonBar();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = Color.White;
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(0, 102);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(674, 247);
            this.pnlMain.TabIndex = 0;
            // 
            // ribbonBar
            // 
            this.ribbonBar.Dock = DockStyle.Top;
            this.ribbonBar.Location = new Point(0, 0);
            this.ribbonBar.Margin = new Padding(0);
            this.ribbonBar.Name = "ribbonBar";
            this.ribbonBar.Size = new Size(674, 102);
            this.ribbonBar.TabIndex = 1;
            // 
            // AOMainPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.ribbonBar);
            this.Name = "AOMainPanel";
            this.Size = new Size(674, 349);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
