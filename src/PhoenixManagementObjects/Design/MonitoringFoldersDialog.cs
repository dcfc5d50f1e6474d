/*
 * Builds a small tool window that shows, once, how many folders watch one keyword and lists their
 * names. The constructor picks the keyword, asks GetMonitoringFolders for the names, and fills the
 * count label and the list; nothing refreshes them afterwards. GetMonitoringFolders climbs from
 * the keyword to its account, then scans that account's direct child folders for a monitor whose
 * MaterialId equals the keyword's ID. The window closes as soon as it is deactivated.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// Small modeless window listing the monitor folders that watch the selected keyword (the
    /// active one of the selection): the folders of the keyword's account holding a monitor of
    /// that keyword. It closes when it loses the focus.
    /// </summary>
    public class MonitoringFoldersDialog : SageForm
    {
        private Label lblCount;
        private ListBox lstFolders;

        public MonitoringFoldersDialog(SelectedObject selectedObject)
        {
            InitializeComponent();

            // With no active object the first selected object is used instead. A null or empty
            // selection leaves keyword null, which gives an empty list and a count of zero.
            SEMObjectBase keyword = selectedObject == null ? null : selectedObject.ActiveObject;
            if (keyword == null && selectedObject != null && selectedObject.SEMObjects != null)
            {
                keyword = selectedObject.SEMObjects.FirstOrDefault();
            }

            // ToArray runs the lazy iterator once, so the count and the list come from the same
            // result.
            string[] folders = GetMonitoringFolders(keyword).ToArray();
            this.lblCount.Text = SR.Folders_Number(folders.Length);
            this.lstFolders.Items.AddRange(folders);
        }

        /// <summary>
        /// Names of the folders of the keyword's account that hold a monitor of the keyword, in
        /// folder order.
        /// </summary>
        public static IEnumerable<string> GetMonitoringFolders(SEMObjectBase keyword)
        {
            if (keyword == null)
            {
                yield break;
            }

            // Climbs through parents until an SEMAccountBase is reached. A keyword with no account
            // above it yields nothing.
            SEMObjectBase account = keyword.Parent;
            while (account != null && !(account is SEMAccountBase))
            {
                account = account.Parent;
            }
            if (account == null)
            {
                yield break;
            }

            foreach (PhoenixFolder folder in account.Children.OfType<PhoenixFolder>())
            {
                // Only monitors directly inside each folder are checked. A folder holding several
                // monitors of the keyword is still listed once, because Any stops at the first
                // match.
                if (folder.Children.OfType<PhoenixMonitor>().Any(m => m.MaterialId == keyword.ID))
                {
                    yield return folder.Name;
                }
            }
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            // Closing on deactivation means that clicking anywhere else dismisses the window.
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblCount = new Label();
            this.lstFolders = new ListBox();
            this.SuspendLayout();

            this.lblCount.AutoSize = true;
            this.lblCount.Location = new Point(8, 6);

            this.lstFolders.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstFolders.IntegralHeight = false;
            this.lstFolders.Location = new Point(8, 26);
            this.lstFolders.Size = new Size(204, 116);
            this.lstFolders.SelectionMode = SelectionMode.None;

            this.ClientSize = new Size(220, 150);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.lstFolders);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = SR.Keyword_Column_MonitorsCount;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
