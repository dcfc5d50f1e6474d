/*
 * Tests KRGComboBox, the pair of campaign and ad group drop-downs used when moving keywords. The
 * inner combo boxes are private fields, so the tests read cbCampaign and cbAdgroup by reflection
 * and drive them by SelectedIndex. They then check the order of items, the disabled separator
 * positions and the selected ad group.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design.KR.KRG;
using GarveRel.SEMObjects;
using Xunit;

namespace GarveRel.Tests
{
    public class PhoenixKRTests
    {
        [Fact]
        public void TransferKeywordCampaignsListLostCampaignsLastAfterADisabledSeparator()
        {
            // Campaign "c" has LocalStatus Lose, which puts it after the separator.
            var campaigns = new List<SEMObjectBase>
            {
                new PhoenixCampaign { ID = 1, Name = "b" },
                new PhoenixCampaign { ID = 2, Name = "c", LocalStatus = SEMObjectStatus.Lose },
                new PhoenixCampaign { ID = 3, Name = "a" },
            };
            using (var control = new KRGComboBox(campaigns, new List<SEMObjectBase>()))
            {
                // cbCampaign is private, so it is fetched by reflection; renaming the field breaks
                // this lookup at run time, not at compile time.
                var combo = (ComboBox)typeof(KRGComboBox)
                    .GetField("cbCampaign", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
                var names = combo.Items.Cast<object>().Select(x => x.ToString()).ToArray();
                // Skip(1) passes over the list's first item. The rest must be the normal campaigns
                // sorted by name ("a", "b"), an empty separator, and then the lost campaign "c".
                Assert.Equal(new[] { "a", "b", "", "c" }, names.Skip(1));
                // Index 3 counts the first item, so it is the empty separator, which must be the
                // only disabled entry.
                Assert.Equal(new[] { 3 }, ((GarveRel.Search.Presentation.EditorControl.EditorDropdownList)combo).DisableItemIndexs);
                // Building the control selects no campaign.
                Assert.False(control.hasSelectedCampaign());
            }
        }

        // Moving keywords: after a campaign whose ad group list had a separator, each ad group of
        // a campaign without one can be chosen, also the one where the separator stood.
        [Fact]
        public void TransferKeywordAdGroupsOfTheNextCampaignCanAllBeChosen()
        {
            var a = new PhoenixCampaign { ID = 1, Name = "a" };
            a.Children.Add(new PhoenixAdGroup { ID = 11, ParentID = 1, Name = "a1" });
            var b = new PhoenixCampaign { ID = 2, Name = "b" };
            b.Children.Add(new PhoenixAdGroup { ID = 21, ParentID = 2, Name = "b1" });
            b.Children.Add(new PhoenixAdGroup { ID = 22, ParentID = 2, Name = "b2" });
            var others = new List<SEMObjectBase> { new PhoenixAdGroup { ID = 12, ParentID = 1, Name = "a2" } };
            using (var control = new KRGComboBox(new List<SEMObjectBase> { a, b }, others))
            {
                var campaigns = (ComboBox)typeof(KRGComboBox)
                    .GetField("cbCampaign", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
                var adgroups = (ComboBox)typeof(KRGComboBox)
                    .GetField("cbAdgroup", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
                // Index 1 is campaign "a", because index 0 holds the list's first item.
                campaigns.SelectedIndex = 1;
                // Skipping the first two ad group items leaves "a1", the separator and "a2".
                Assert.Equal(new[] { "a1", "", "a2" }, adgroups.Items.Cast<object>().Select(x => x.ToString()).Skip(2));
                campaigns.SelectedIndex = 2;
                // Campaign "b" has no separator, so index 3, which was the separator's place for
                // campaign "a", must now pick a real ad group.
                adgroups.SelectedIndex = 3;
                // Index 3 must select "b2"; the null-conditional operator makes a missing
                // selection fail the equality check rather than throw.
                Assert.Equal("b2", control.SelectedAdgroup?.Name);
            }
        }
    }
}
