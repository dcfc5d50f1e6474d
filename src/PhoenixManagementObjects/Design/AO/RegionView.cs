/*
 * Popup panel built once, in the constructor, from the region groups of
 * AOCwGeoTargetEngine.Instance. Each group becomes a wrapping panel: a bold title on its own line,
 * followed by one LinkLabel per region with the region code in Tag. SetCurrentRegion bolds the
 * link whose code matches. A click removes the popup and raises RegionCodeOnSelect with the code.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.AO;
using GarveRel.Search.Presentation.EditorControl;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// Popup list of the regions the core word suggestions can be made for: each group of the AO
    /// region tree (AOCwGeoTargetEngine) with its regions as links. Clicking a region closes the
    /// popup and raises RegionCodeOnSelect with its code; the current region is shown in bold.
    /// </summary>
    public class RegionView : UserControl
    {
        /// <summary>
        /// This is both the view's minimum width and, less 12 for the 6-pixel padding on each side,
        /// the width at which a group's links wrap.
        /// </summary>
        private const int ViewWidth = 420;

        private readonly FlowLayoutPanel layoutPanel;

        public RegionView()
        {
            this.BackColor = Color.White;
            this.layoutPanel = new FlowLayoutPanel();
            this.layoutPanel.FlowDirection = FlowDirection.TopDown;
            this.layoutPanel.WrapContents = false;
            this.layoutPanel.AutoSize = true;
            this.layoutPanel.Padding = new Padding(6);
            this.layoutPanel.Location = Point.Empty;
            this.Controls.Add(this.layoutPanel);
            this.BuildRegions();
        }

        /// <summary>Raised with the code of the region the user picked.</summary>
        public event Action<int> RegionCodeOnSelect;

        /// <summary>
        /// Marks the region with this code as the current one.
        /// </summary>
        public void SetCurrentRegion(int regionCode)
        {
            // Visits every link in every group and resets its font, so the previously bold region
            // goes back to regular. Title labels are skipped because they are not LinkLabels.
            foreach (Control group in this.layoutPanel.Controls)
            {
                foreach (Control control in group.Controls)
                {
                    LinkLabel link = control as LinkLabel;
                    if (link != null)
                    {
                        bool isCurrent = (int)link.Tag == regionCode;
                        link.Font = new Font(this.Font, isCurrent ? FontStyle.Bold : FontStyle.Regular);
                    }
                }
            }
        }

        private void BuildRegions()
        {
            this.layoutPanel.SuspendLayout();
            foreach (AOCwGeoTarget group in AOCwGeoTargetEngine.Instance.GeoTargets)
            {
                // Groups with no regions are left out, so no title appears without links under it.
                if (group == null || group.Children == null || group.Children.Count == 0)
                {
                    continue;
                }

                FlowLayoutPanel groupPanel = new FlowLayoutPanel();
                groupPanel.FlowDirection = FlowDirection.LeftToRight;
                groupPanel.WrapContents = true;
                // Caps a group at 420 - 12 = 408 pixels wide so that its links wrap. A height of 0
                // leaves the height unbounded.
                groupPanel.MaximumSize = new Size(ViewWidth - 12, 0);
                groupPanel.AutoSize = true;
                groupPanel.Margin = new Padding(0, 0, 0, 6);

                Label title = new Label();
                title.AutoSize = true;
                title.Text = group.Name;
                title.ForeColor = Color.FromArgb(49, 49, 88);
                title.Font = new Font(this.Font, FontStyle.Bold);
                groupPanel.Controls.Add(title);
                // The break after the title starts the group's regions on the next line.
                groupPanel.SetFlowBreak(title, true);

                foreach (AOCwGeoTarget region in group.Children)
                {
                    // Null entries are skipped, so they get no link.
                    if (region == null)
                    {
                        continue;
                    }

                    LinkLabel link = new LinkLabel();
                    link.AutoSize = true;
                    link.Text = region.Name;
                    link.Tag = region.Code;
                    link.LinkBehavior = LinkBehavior.HoverUnderline;
                    link.LinkClicked += this.OnRegionLinkClicked;
                    groupPanel.Controls.Add(link);
                }

                this.layoutPanel.Controls.Add(groupPanel);
            }

            // The layout is resumed before PreferredSize is read, so the size reflects all the
            // groups. With no groups at all, the view is still 420 by 40.
            this.layoutPanel.ResumeLayout(true);
            Size size = this.layoutPanel.PreferredSize;
            this.Size = new Size(Math.Max(ViewWidth, size.Width), Math.Max(40, size.Height));
        }

        private void OnRegionLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int regionCode = (int)((LinkLabel)sender).Tag;
            // Removes the popup before the event is raised, so the handler runs with the popup
            // already gone.
            PopupMenuTool.RemovePopup(this);
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot leave a null to invoke.
            Action<int> handler = this.RegionCodeOnSelect;
            if (handler != null)
            {
                handler(regionCode);
            }
        }
    }
}
