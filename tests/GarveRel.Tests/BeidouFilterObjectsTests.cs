using System.Linq;
using GarveRel.Beidou.Design.FilterObjects;
using Xunit;

namespace GarveRel.Tests
{
    public class BeidouFilterObjectsTests
    {
        // A column filter stores its condition's ID and looks the condition up by it again, so
        // no two conditions of the collection may share an ID.
        [Fact]
        public void EveryFilterConditionHasItsOwnId()
        {
            var conditions = new BeidouConditionCollectionManager().Collection;

            Assert.Equal(conditions.Count, conditions.Select(c => c.ID).Distinct().Count());
            Assert.All(new BeidouConditionCollectionManager().AdvancedCollection, c => Assert.Contains(c, conditions));
        }

        // Filter elements on a property an object type lacks are dropped for that type.
        [Fact]
        public void ObjectTypesOfferOnlyTheirOwnProperties()
        {
            var types = new BeidouConditionType();

            Assert.Contains(BeidouFieldObject.CampaignBudget.Value, types.CampaignCondition);
            Assert.DoesNotContain(BeidouFieldObject.QTWordName.Value, types.CampaignCondition);
            Assert.Contains(BeidouFieldObject.QTWordName.Value, types.QTWordCondition);
            Assert.Contains(BeidouFieldObject.EditingStatus.Value, types.QTWordCondition);
        }
    }
}
