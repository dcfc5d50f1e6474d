/*
 * Checks the rules behind several Phoenix dialogs through the methods the dialogs call. It covers
 * which exclude-IP entries the advanced editor accepts and how CSVUtil.CSVParser splits a line
 * that has quoted fields. It also covers how StarKWFilterCtrl turns a quality code into a star
 * level, and what the exclude-keyword editor shows and reports when several ad groups share it.
 * Each test builds its subject without a hosting form, so only the rule logic runs.
 */
using System.Linq;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design.AO;
using GarveRel.PhoenixManagementObjects.Design.EditTool;
using GarveRel.PhoenixManagementObjects.Design.KT;
using Xunit;

namespace GarveRel.Tests
{
    public class PhoenixDialogRulesTests
    {
        /// <summary>
        /// Subclass that exposes the protected IsValidEntry check to the tests. It passes null to
        /// the base constructor, and the theory below relies on the check working without a source.
        /// </summary>
        private sealed class AdvanceExcludeIpRule : PhoenixAdvanceExcludeIpEditor
        {
            public AdvanceExcludeIpRule() : base(null) { }

            public bool Accepts(string entry)
            {
                return this.IsValidEntry(entry);
            }
        }

        /// <summary>
        /// Cases: a wildcard in the last octet is accepted, and a range is accepted only when it
        /// ascends. A wildcard cannot be combined with a range, and an octet of 256 is out of
        /// range.
        /// </summary>
        [Theory]
        [InlineData("10.0.0.*", true)]
        [InlineData("10.0.0.1-10.0.0.9", true)]
        [InlineData("10.0.0.9-10.0.0.1", false)]
        [InlineData("10.0.0.*-10.0.0.9", false)]
        [InlineData("10.0.0.256", false)]
        public void AdvanceExcludeIp_AcceptsAddressesAndAscendingRanges(string entry, bool accepted)
        {
            using (var rule = new AdvanceExcludeIpRule())
            {
                Assert.Equal(accepted, rule.Accepts(entry));
            }
        }

        /// <summary>
        /// Commas inside quotes stay in the field, and a doubled quote inside quotes becomes one
        /// quote. Trailing commas give empty fields, so "a,," yields three fields.
        /// </summary>
        [Theory]
        [InlineData("一级目录,二级目录,关键词", new[] { "一级目录", "二级目录", "关键词" })]
        [InlineData("a,\"b,c\",d", new[] { "a", "b,c", "d" })]
        [InlineData("\"say \"\"hi\"\"\",x", new[] { "say \"hi\"", "x" })]
        [InlineData("a,,", new[] { "a", "", "" })]
        public void CSVParser_SplitsFieldsHonouringQuotes(string line, string[] expected)
        {
            // The parser's result is cast to string and turned into an array, so the element order
            // must match the field order in the line.
            Assert.Equal(expected, CSVUtil.CSVParser(line).Cast<string>().ToArray());
        }

        [Theory]
        [InlineData(PhoenixKeywordQualityDefinition.PC_QUALITY_ONE_STAR_HARD, 1)]
        [InlineData(PhoenixKeywordQualityDefinition.PC_QUALITY_TWO_STAR_EASY, 2)]
        [InlineData(PhoenixKeywordQualityDefinition.PC_QUALITY_THREE_STAR, 3)]
        public void StarFilter_GroupsQualityCodesByStars(int code, int stars)
        {
            // The star level is read from the item's "showqstat" entry, so each quality code is
            // stored under that key before the lookup.
            var item = new AOKeywordIdeaItem(1);
            item.AddEntry("showqstat", code);
            Assert.Equal(stars, StarKWFilterCtrl.GetStarLevel(item));
            // An item that never had a "showqstat" entry gives level 0 rather than failing.
            Assert.Equal(0, StarKWFilterCtrl.GetStarLevel(new AOKeywordIdeaItem(2)));
        }

        [Fact]
        public void ExcludeKeywordEditor_OnSeveralAdGroups_ShowsSharedWordsAndKeepsTheOthers()
        {
            var first = new PhoenixAdGroup { ID = 1, Name = "one", ExcludeWord = new[] { "a", "b" } };
            var second = new PhoenixAdGroup { ID = 2, Name = "two", ExcludeWord = new[] { "A", "c" } };
            using (var editor = new PhoenixExcludeKeywordEditor(new[] { first, second }))
            {
                // Only words that both ad groups hold are shown, compared without case. "a" and
                // "A" match, while "b" and "c" each belong to one group and are left out.
                Assert.Equal(new[] { "a" }, editor.ExcludeWords, System.StringComparer.OrdinalIgnoreCase);

                // Merging the shared word back leaves each ad group's own words, so nothing changes.
                System.Collections.Generic.List<GarveRel.SEMObjects.SEMObjectBase> objects;
                System.Collections.Generic.List<object> values;
                Assert.False(editor.TryGetNegativeWordsNeedUpdate(out objects, out values));
            }
        }
    }
}
