using System.Collections.Generic;
using System.Linq;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design.EditTool.ExcludeIP;
using GarveRel.PhoenixManagementObjects.Design.EditTool.NegativeWord;
using Xunit;

namespace GarveRel.Tests
{
    public class PhoenixBulkEditTests
    {
        private static PhoenixCampaign Campaign(string name, string[] excludeIps)
        {
            PhoenixCampaign campaign = new PhoenixCampaign();
            campaign.Name = name;
            campaign.ExcludeIp = excludeIps;
            return campaign;
        }

        private static SEMObjectNegativeWordEntity WordEntity(params string[] words)
        {
            return new SEMObjectNegativeWordEntity(new PhoenixCampaign(), words, null);
        }

        // Merging shared negative words: the shared ones match ignoring case, each object keeps
        // its own words besides them, and the merged list counts as changed only when the set
        // of words changed.
        [Fact]
        public void NegativeWordsMergeKeepsOwnWordsAndSeesOnlySetChanges()
        {
            List<SEMObjectNegativeWordEntity> entities = new List<SEMObjectNegativeWordEntity>
            {
                WordEntity("a", "B", "c"),
                WordEntity("b", "c", "d"),
            };

            HashSet<string> common = NegativeWordUtility.GetCommonNegativeWords(entities);
            Assert.Equal(2, common.Count);
            Assert.True(common.Contains("b"));
            Assert.True(common.Contains("C"));

            SEMObjectNegativeWordEntity first = entities[0];
            first.SetRemainingNegativeWords(common);
            Assert.Equal(new[] { "a" }, first.RemainingNegativeWords);

            first.UnoinNewNegativeWords(common);
            Assert.False(first.CheckNegativeWordsModified());

            first.UnoinNewNegativeWords(common.Concat(new[] { "e" }));
            Assert.True(first.CheckNegativeWordsModified());
        }

        // No word shared by all objects: nothing is common and each keeps all its words.
        [Fact]
        public void NegativeWordsWithNothingSharedHaveNoCommonWords()
        {
            List<SEMObjectNegativeWordEntity> entities = new List<SEMObjectNegativeWordEntity>
            {
                WordEntity("x"),
                WordEntity("y", "z"),
                WordEntity("x", "y"),
            };

            HashSet<string> common = NegativeWordUtility.GetCommonNegativeWords(entities);
            Assert.Empty(common);
            Assert.Equal(new[] { "y", "z" }, NegativeWordUtility.GetRemainingWords(new[] { "y", "z" }, common));
        }

        // Excluded IPs: the shared ones come out common, a merge gives the sorted union, and a
        // result that only reorders the original IPs is not a change.
        [Fact]
        public void ExcludeIpMergeIsSortedAndIgnoresOrder()
        {
            List<CampaignExcludeIdEntity> entities = ExcludeIpUtility.CreateExIpEntities(new List<PhoenixCampaign>
            {
                Campaign("c1", new[] { "2.2.2.2", "1.1.1.1" }),
                Campaign("c2", new[] { "1.1.1.1", "3.3.3.3" }),
            });

            HashSet<string> common = ExcludeIpUtility.GetCommonExcludeIps(entities);
            Assert.Equal(new[] { "1.1.1.1" }, common.ToArray());

            CampaignExcludeIdEntity first = entities[0];
            first.SetRemainingExIps(common);
            first.SetNewExIps(common, false);
            Assert.Equal(new[] { "1.1.1.1", "2.2.2.2" }, first.NewExIps);
            Assert.False(first.IsModified);

            first.SetNewExIps(new HashSet<string> { "4.4.4.4" }, true);
            Assert.True(first.IsModified);
        }
    }
}
