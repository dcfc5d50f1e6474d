/*
 * Builds one check box per child region of each group in AOCwGeoTargetEngine.Instance.GeoTargets,
 * all checked at start, under an "all" box. The all box and the region boxes update each other. A
 * shared updating flag stops each handler from running again while the other is changing boxes.
 * GetRegionCode reads back the region codes stored in the box Tags.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.AO;

namespace GarveRel.Search.AdManagement.AO.EOS
{
    /// <summary>
    /// The regions to promote in: one check box per region of AOCwGeoTargetEngine's list, under
    /// its group, and "all regions" which checks or clears them all. GetRegionCode returns the
    /// codes of the checked regions.
    /// </summary>
    public class PromoteRegionPanel : Panel
    {
        private readonly CheckBox allBox = new CheckBox();
        private readonly FlowLayoutPanel regionsPanel = new FlowLayoutPanel();
        private readonly List<CheckBox> regionBoxes = new List<CheckBox>();
        /// <summary>
        /// Set while one handler changes other boxes, so the CheckedChanged events that this raises
        /// return at once.
        /// </summary>
        private bool updating;

        public PromoteRegionPanel()
        {
            Size = new Size(790, 130);
            Label title = new Label();
            title.Text = SR.EOS_Region_Title;
            title.AutoSize = true;
            title.ForeColor = EOSInterfaceStyle.titleColor;
            title.Font = EOSInterfaceStyle.titleFont;
            title.Location = new Point(20, 10);
            Controls.Add(title);

            allBox.Text = SR.EOS_Region_All;
            allBox.AutoSize = true;
            allBox.Location = new Point(160, 10);
            allBox.Checked = true;
            allBox.CheckedChanged += (s, e) => SetAll(allBox.Checked);
            Controls.Add(allBox);

            regionsPanel.Location = new Point(20, 35);
            regionsPanel.Size = new Size(750, 90);
            regionsPanel.AutoScroll = true;
            regionsPanel.WrapContents = true;
            Controls.Add(regionsPanel);

            // Only the children of each group get a box; the groups themselves do not, and null
            // groups, null child lists and null regions are skipped.
            foreach (AOCwGeoTarget group in AOCwGeoTargetEngine.Instance.GeoTargets)
            {
                if (group == null || group.Children == null)
                {
                    continue;
                }
                foreach (AOCwGeoTarget region in group.Children)
                {
                    if (region == null)
                    {
                        continue;
                    }
                    CheckBox box = new CheckBox();
                    box.AutoSize = true;
                    box.Text = region.Name;
                    // GetRegionCode reads the code back from Tag.
                    box.Tag = region.Code;
                    box.Checked = true;
                    box.CheckedChanged += (s, e) => OnRegionChanged();
                    regionBoxes.Add(box);
                    regionsPanel.Controls.Add(box);
                }
            }
        }

        /// <summary>
        /// The codes of the checked regions.
        /// </summary>
        public int[] GetRegionCode()
        {
            List<int> codes = new List<int>();
            foreach (CheckBox box in regionBoxes)
            {
                if (box.Checked)
                {
                    codes.Add((int)box.Tag);
                }
            }
            // Empty when no region is checked.
            return codes.ToArray();
        }

        private void SetAll(bool isChecked)
        {
            // When the all box is unchecked, every region is unchecked. Each region's handler
            // returns early because of the flag, so allBox is not recomputed in the middle of the
            // loop.
            if (updating)
            {
                return;
            }
            updating = true;
            foreach (CheckBox box in regionBoxes)
            {
                box.Checked = isChecked;
            }
            updating = false;
        }

        private void OnRegionChanged()
        {
            if (updating)
            {
                return;
            }
            updating = true;
            // Unchecking one region unchecks the all box; SetAll then sees the flag and returns
            // without clearing the other regions. TrueForAll on an empty list gives true.
            allBox.Checked = regionBoxes.TrueForAll(b => b.Checked);
            updating = false;
        }
    }
}
