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
            var campaigns = new List<SEMObjectBase>
            {
                new PhoenixCampaign { ID = 1, Name = "b" },
                new PhoenixCampaign { ID = 2, Name = "c", LocalStatus = SEMObjectStatus.Lose },
                new PhoenixCampaign { ID = 3, Name = "a" },
            };
            using (var control = new KRGComboBox(campaigns, new List<SEMObjectBase>()))
            {
                var combo = (ComboBox)typeof(KRGComboBox)
                    .GetField("cbCampaign", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
                var names = combo.Items.Cast<object>().Select(x => x.ToString()).ToArray();
                Assert.Equal(new[] { "a", "b", "", "c" }, names.Skip(1));
                Assert.Equal(new[] { 3 }, ((GarveRel.Search.Presentation.EditorControl.EditorDropdownList)combo).DisableItemIndexs);
                Assert.False(control.hasSelectedCampaign());
            }
        }
    }
}
