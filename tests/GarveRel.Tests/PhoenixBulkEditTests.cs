using System.Collections.Generic;
using System.Linq;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design.EditTool;
using GarveRel.PhoenixManagementObjects.Design.EditTool.NegativeWord;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using Xunit;

namespace GarveRel.Tests
{
    public class PhoenixBulkEditTests
    {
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
            Assert.Contains("b", common);
            Assert.Contains("C", common);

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

        // The advanced URL edit offers the PC URLs as the grid shows them and writes the stored
        // properties behind them: the mapped names must be properties the objects have.
        [Fact]
        public void PcUrlEditsReachTheStoredUrls()
        {
            PhoenixAd ad = new PhoenixAd();
            ad.LinkUrl = "http://link/";
            ad.ShowUrl = "show.com";
            PhoenixOrderItem keyword = new PhoenixOrderItem();
            keyword.LinkUrl = "http://keyword/";

            string target;
            object value;
            Assert.True(AdvancedEditUrlPropertyUtility.TryQueryAdAvailableProperty(PhoenixAdProperty.PCLinkUrl.ToString(), out target));
            Assert.True(ad.GetValue(target, out value));
            Assert.Equal("http://link/", value);

            Assert.True(AdvancedEditUrlPropertyUtility.TryQueryAdAvailableProperty(PhoenixAdProperty.PCShowUrl.ToString(), out target));
            Assert.True(ad.GetValue(target, out value));
            Assert.Equal("show.com", value);

            Assert.True(AdvancedEditUrlPropertyUtility.TryQueryKeywordAvailableProperty(PhoenixKeywordProperty.PCLinkUrl.ToString(), out target));
            Assert.True(keyword.GetValue(target, out value));
            Assert.Equal("http://keyword/", value);

            Assert.False(AdvancedEditUrlPropertyUtility.TryQueryAdAvailableProperty(PhoenixAdProperty.MobileLinkUrl.ToString(), out target));
            Assert.Null(target);
        }

        // The sublink ads' replace-URL entry covers the URLs a sublink ad holds.
        [Fact]
        public void SublinkUrlReplaceFindsTheSublinkUrls()
        {
            PhoenixSublinkAd sublinkAd = new PhoenixSublinkAd();
            sublinkAd.Sublink2URL = "http://old/";
            IAdvancedReplaceUrl replace = AdvancedEditObjectFactory.GetReplaceUrlObject(SEMObjectDetailType.PhoenixSublinkAd);
            string[] properties = replace.GetEditProperties().Single().Properties;
            Assert.Equal(1, replace.GetDeleteItemsCount(new SEMObjectBase[] { sublinkAd }, properties));
        }
    }
}
