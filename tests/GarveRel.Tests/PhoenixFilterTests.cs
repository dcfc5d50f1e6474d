using System;
using System.IO;
using System.Linq;
using com.phoenix.v2;
using GarveRel.DataAccess;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PhoenixManagementObjects.Design.FilterObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects.Design.Performance;
using GarveRel.Search.AdManagement;
using GarveRel.Search.AdManagement.Filter;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using Xunit;

namespace GarveRel.Tests
{
    /// <summary>
    /// The Phoenix object list's filter: filter-only columns read the entity's property, PC columns
    /// leave out what runs on mobile only, and the report columns test the object's performance.
    /// </summary>
    public class PhoenixFilterTests
    {
        private static PhoenixOrderItem Keyword(long id, DeviceStatus device, string linkUrl, long? clicks)
        {
            var campaign = new PhoenixCampaign(id) { Device = device };
            var adGroup = new PhoenixAdGroup(id) { ParentCampaign = campaign };
            var keyword = new PhoenixOrderItem(id) { ParentAdGroup = adGroup, Keyword = "k" + id, LinkUrl = linkUrl };
            if (clicks != null)
            {
                keyword.Performance = new SEMObjectSimplePerfBase { Clicks = clicks };
            }
            return keyword;
        }

        [Theory]
        // The keyword link column is the keyword's LinkUrl, and keywords of mobile-only campaigns are left out.
        [InlineData("KeywordLinkUrl", FilterComparer.Equal, "http://a.example.com", "1")]
        // The clicks column tests the performance; an object without one never matches.
        [InlineData("Clicks", FilterComparer.Bigger, "5", "1,2")]
        // A plain column is tested on every object, whatever its campaign's devices.
        [InlineData("Keyword", FilterComparer.LeftLike, "k", "1,2,3")]
        public void PhoenixFilterAppliesTheColumnsSpecialRules(string column, FilterComparer comparer, string value, string expected)
        {
            var keywords = new[]
            {
                Keyword(1, DeviceStatus.All, "http://a.example.com", 10),
                Keyword(2, DeviceStatus.OnlyM, "http://a.example.com", 20),
                Keyword(3, DeviceStatus.All, "http://b.example.com", null)
            };

            var predicate = new PhoenixFilterExpressionBuilder()
                .Build(SEMObjectType.OrderItem, new[] { new FilterElement(column, value, comparer) }, FilterLogicalOperator.And)
                .Compile();

            Assert.Equal(expected, string.Join(",", keywords.Where(predicate).Select(k => k.ID)));
        }

        [Theory]
        // The latest-changes bar's links: new on the server, downloaded and unchanged here, changed here and there.
        [InlineData(DownloadRecentType.New, "1")]
        [InlineData(DownloadRecentType.Success, "2")]
        [InlineData(DownloadRecentType.Modified, "3")]
        public void LatestChangesLinksShowTheObjectsTheDownloadMarked(DownloadRecentType type, string expected)
        {
            var keywords = new[] { Keyword(1, DeviceStatus.All, "", null), Keyword(2, DeviceStatus.All, "", null), Keyword(3, DeviceStatus.All, "", null) };
            keywords[0].ServerStatus = SEMObjectServerStatus.New;
            keywords[0].LocalStatus = SEMObjectStatus.Changed;
            keywords[1].LocalStatus = SEMObjectStatus.Original;
            keywords[2].ServerStatus = SEMObjectServerStatus.Modified;
            keywords[2].LocalStatus = SEMObjectStatus.Changed;
            // The window test's editor, closed with its program, hears no filter change here.
            typeof(FilterManager).GetField("FilterItemChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(FilterManager.Instance, null);
            try
            {
                FilterManager.Instance.SetDownloadRecentFilter(type);
                var predicate = FilterManager.Instance.MergeFilter(SEMObjectType.OrderItem).BuildPredictExpression(SEMObjectType.OrderItem).Compile();
                Assert.Equal(expected, string.Join(",", keywords.Where(predicate).Select(k => k.ID)));
            }
            finally
            {
                FilterManager.Instance.ClearFilter(false);
            }
        }

        [Theory]
        // The advanced search's condition row, as the dialog loads a saved condition and reads it on OK:
        // a keyword name that contains a text (a text box), a keyword price above a figure (a currency box);
        // a list's boxes ticked by name: editing status new, match type exact, two editing statuses (either
        // matches), and not equal to two of them (neither matches).
        [InlineData(ValueObjectType.Text, "Keyword", FilterComparer.MiddleLike, "trail", "2")]
        [InlineData(ValueObjectType.Currency, "Price", FilterComparer.Bigger, 1.0, "1,3")]
        [InlineData(ValueObjectType.EditingStatus, "LocalStatus", FilterComparer.Equal, "新增", "1")]
        [InlineData(ValueObjectType.MatchType, "MatchType", FilterComparer.Equal, "精确", "2")]
        [InlineData(ValueObjectType.EditingStatus, "LocalStatus", FilterComparer.Equal, "新增,修改", "1,3")]
        [InlineData(ValueObjectType.EditingStatus, "LocalStatus", FilterComparer.NotEqual, "新增,修改", "2")]
        public void AnAdvancedSearchRowFiltersTheKeywordsByItsValue(ValueObjectType kind, string field, FilterComparer comparer, object value, string expected)
        {
            var keywords = new[]
            {
                new PhoenixOrderItem(1) { Keyword = "running shoes", Price = 1.2, LocalStatus = SEMObjectStatus.New, MatchType = KeywordTypeMatchType.PhraseMatch },
                new PhoenixOrderItem(2) { Keyword = "trail shoes", Price = 0.9, LocalStatus = SEMObjectStatus.Original, MatchType = KeywordTypeMatchType.ExactMatch },
                new PhoenixOrderItem(3) { Keyword = "leather bag", Price = 1.8, LocalStatus = SEMObjectStatus.Changed, MatchType = KeywordTypeMatchType.AbroadMatch }
            };
            var list = typeof(PhoenixValueTypeCollection).GetProperty(kind.ToString())?.GetValue(FilterHelper.FilterObjects.ValueType) as System.Collections.Generic.List<ObjectBase>;
            if (list != null)
            {
                value = list.Where(v => ((string)value).Split(',').Contains(v.Name)).Select(v => v.Value).ToList();
            }
            typeof(FilterManager).GetField("FilterItemChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(FilterManager.Instance, null);
            try
            {
                using (var row = new AvatarFilterConditionControl(new ConditionObject { ValueObjectType = kind, PropertyName = field, Operator = comparer, Value = value }))
                {
                    FilterManager.Instance.SetAdvanceFilter(FilterTemplateType.UnNamedAll, "search", row.GetElements());
                }
                var predicate = FilterManager.Instance.MergeFilter(SEMObjectType.OrderItem).BuildPredictExpression(SEMObjectType.OrderItem).Compile();
                Assert.Equal(expected, string.Join(",", keywords.Where(predicate).Select(k => k.ID)));
            }
            finally
            {
                FilterManager.Instance.ClearFilter(false);
            }
        }

        // A saved condition on a bid ratio loads into the row's editor and reads back the same.
        [Fact]
        public void ASavedBidRatioConditionLoadsIntoItsRow()
        {
            var bidRatio = new PhoenixConditionObject(PhoenixFieldObject.CampaignMobilePriceRatio, PhoenixAttributeObject.CampaignMobilePriceRatio, new PhoenixValueObject(ValueObjectType.AdgroupModifyBidRatio));
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            using (var row = new AvatarFilterConditionControl())
            {
                row.ControlBeenModified += () => { };
                typeof(AvatarFilterConditionControl).GetField("_conditionObject", flags).SetValue(row, bidRatio);
                typeof(AvatarFilterConditionControl).GetMethod("InitValueControl", flags).Invoke(row, null);

                typeof(AvatarFilterConditionControl).GetMethod("SetValue", flags).Invoke(row, new object[] { 1.5 });

                Assert.Equal(1.5, row.GetElements().Single().Value);
            }
        }

        [Theory]
        // The template tree's nodes as the user clicks them: editing status new, any local error, a validation error.
        [InlineData("GPS Editing New", "1")]
        [InlineData("GPS Local Errors", "1,2")]
        [InlineData("GPS Validation Error", "1")]
        public void TheTemplateTreesStatusNodesFilterTheKeywords(string node, string expected)
        {
            var keywords = new[]
            {
                new PhoenixOrderItem(1) { Keyword = "a", LocalStatus = SEMObjectStatus.New, LocalState = SEMObjectStates.ValidationError },
                new PhoenixOrderItem(2) { Keyword = "b", LocalStatus = SEMObjectStatus.Original, LocalState = SEMObjectStates.DownloadError },
                new PhoenixOrderItem(3) { Keyword = "c", LocalStatus = SEMObjectStatus.Changed }
            };
            typeof(FilterManager).GetField("FilterItemChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(FilterManager.Instance, null);
            try
            {
                var gps = new EditorGPSManager();
                var tree = new System.Windows.Forms.TreeView();
                gps.InitNodes(tree);
                Func<System.Windows.Forms.TreeNodeCollection, System.Collections.Generic.IEnumerable<System.Windows.Forms.TreeNode>> all = null;
                all = nodes => nodes.Cast<System.Windows.Forms.TreeNode>().SelectMany(n => new[] { n }.Concat(all(n.Nodes)));
                typeof(EditorGPSManager).GetMethod("InvokeNodeBindEventHandler", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(gps, new object[] { all(tree.Nodes).First(n => n.Text == node) });
                var predicate = FilterManager.Instance.MergeFilter(SEMObjectType.OrderItem).BuildPredictExpression(SEMObjectType.OrderItem).Compile();
                Assert.Equal(expected, string.Join(",", keywords.Where(predicate).Select(k => k.ID)));
            }
            finally
            {
                FilterManager.Instance.ClearFilter(false);
            }
        }

        // Duplicate keywords over the account, asked for with an ad group chosen in the tree: the list
        // holds the keywords of one text anywhere in the account, and the page's reload keeps it.
        [Fact]
        public void TheDuplicateKeywordsAreFoundOverTheScopeAndKeptOnTheReload()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dup-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            PhoenixUser user = new PhoenixUser("dup-tests", "pass");
            var account = new PhoenixAccount(user, 7401);
            ConnectionManager.AddDBFullName(user, DatabaseType.Account, Path.Combine(dir, "FC_7401.s3db"));
            DataServiceFactroy.CreateDataService(account, null).Add.InsertDB(new SEMObjectBase[]
            {
                account, new PhoenixCampaign { ID = 7411, ParentID = 7401, Name = "Spring shoes" }, new PhoenixCampaign { ID = 7412, ParentID = 7401, Name = "Bags" },
                new PhoenixAdGroup { ID = 7421, ParentID = 7411, Name = "Running shoes" }, new PhoenixAdGroup { ID = 7422, ParentID = 7412, Name = "Leather bags" },
                new PhoenixOrderItem { ID = 7431, ParentID = 7421, Keyword = "running shoes" }, new PhoenixOrderItem { ID = 7432, ParentID = 7421, Keyword = "trail shoes" },
                new PhoenixOrderItem { ID = 7433, ParentID = 7422, Keyword = "leather bag" }, new PhoenixOrderItem { ID = 7434, ParentID = 7422, Keyword = "running shoes" }
            });
            try
            {
                SEMObjectBase bags = SEMObjectManagementManager.Manager.GetChildObjects(account, SEMObjectDetailType.PhoenixAdGroup, null).Single(g => g.ID == 7422);
                var source = new QuickEditorSourceObject { CurrentParent = bags };
                using (var grid = new PhoenixKeywordGridView(source))
                {
                    // As the editor does: the keyword page, its duplicates, then the page's reload under the filter.
                    grid.ShowSEMObjects(source);
                    grid.ShowDuplicateKeywords(source, false, SEMObjectType.Account, false, false);
                    source.IsShowDuplicateKeyword = true;
                    grid.ShowSEMObjects(source);
                    Assert.Equal("7431,7434", string.Join(",", Enumerable.Range(0, grid.SEMObjectCollection.Count).Select(i => grid.SEMObjectCollection[i].ID).OrderBy(id => id)));
                }
            }
            finally
            {
                DataServiceFactroy.CreateDataService(account, null).Business.Unload(false);
                Directory.Delete(dir, true);
            }
        }
    }
}
