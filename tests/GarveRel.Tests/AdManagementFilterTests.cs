/*
 * xUnit tests of the ad management filters: cache filter numbers, the FilterManager's cache
 * filter, the Beidou quick search, column and saved filters on editing status, and the Beidou
 * advanced filter row. Most checks compile the expression a filter service builds for an object
 * type into a predicate and run it over hand-made objects. FilterManager.Instance and the Beidou
 * any-text fields are shared by the whole process, so a test that changes them can affect later
 * ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Design.FilterObjects;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Search.AdManagement.Filter;
using GarveRel.Search.AdManagement.Filter.Beidou;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using Xunit;

namespace GarveRel.Tests
{
    public class AdManagementFilterTests
    {
        /// <summary>
        /// Each call marks only the objects passed to it and returns the number it gave them. first
        /// gets one number and second another. The third object is never passed and keeps 0, which
        /// is why a returned number must not be 0.
        /// </summary>
        [Fact]
        public void CacheFilterNumberMarksOnlyTheGivenObjectsWithAFreshNumber()
        {
            var first = new PhoenixOrderItem { ID = 1, Keyword = "a" };
            var second = new PhoenixOrderItem { ID = 2, Keyword = "b" };
            var untouched = new PhoenixOrderItem { ID = 3, Keyword = "c" };

            int firstNumber = SEMObjectCacheFilterUtil.SetCacheFilterNumber(new SEMObjectBase[] { first });
            int secondNumber = SEMObjectCacheFilterUtil.SetCacheFilterNumber(new SEMObjectBase[] { second });

            Assert.NotEqual(0, firstNumber);
            Assert.NotEqual(firstNumber, secondNumber);
            Assert.Equal(firstNumber, first.CacheFilterNumber);
            Assert.Equal(secondNumber, second.CacheFilterNumber);
            Assert.Equal(0, untouched.CacheFilterNumber);
        }

        // The cache filter (the quick campaign's new objects after Finish) keeps the objects it marked.
        [Fact]
        public void TheCacheFilterKeepsTheObjectsItMarked()
        {
            var marked = new PhoenixOrderItem { ID = 1, Keyword = "a" };
            var other = new PhoenixOrderItem { ID = 2, Keyword = "b" };
            // The number comes from marking marked alone. The merged OrderItem filter must then
            // keep that object and drop other, whose number is still 0.
            FilterManager.Instance.SetCacheFilter(() => "new", SEMObjectCacheFilterUtil.SetCacheFilterNumber(new SEMObjectBase[] { marked }), null);
            try
            {
                Func<SEMObjectBase, bool> shown = FilterManager.Instance.MergeFilter(SEMObjectType.OrderItem).BuildPredictExpression(SEMObjectType.OrderItem).Compile();

                Assert.True(shown(marked));
                Assert.False(shown(other));
            }
            finally
            {
                // Clears the filters on the singleton even when an assertion fails, so that later
                // filter tests do not start with this cache filter set.
                FilterManager.Instance.ClearAdvanceFilter(false);
            }
        }

        // A Beidou quick search on ads leaves the group and campaign names out of its own fields only;
        // the shared any-text fields that later searches read keep them.
        [Fact]
        public void ABeidouQuickSearchOnAdsLeavesTheSharedAnyTextFieldsWhole()
        {
            // A reference to the shared collection and its count are taken before the search, so
            // that an entry removed from it during GetExpression shows as a change.
            var fields = BeidouFilterHelper.FilterObjects.AnyTextFieldConditionCollection.Collection;
            int count = fields.Count;
            var quick = new QuickFilterService();
            quick.Set(new QuickFilter { QueryString = "spring" });
            var expression = new FilterExpression(FilterLogicalOperator.And);

            // The expression built here is not inspected; only the shared fields are checked, and
            // both the ad group name and the campaign name must still be in them.
            quick.GetExpression(SEMObjectType.Ad, ref expression);

            Assert.Equal(count, fields.Count);
            Assert.Contains(BeidouConditionObject.AdGroupName, fields);
            Assert.Contains(BeidouConditionObject.CampaignName, fields);
        }

        // A Beidou condition with two editing statuses ticked (their names, as the check boxes give
        // them) keeps the words in either of them, as a column filter and as a saved filter picked
        // from the filter menu; not equal to both keeps the rest.
        [Theory]
        [InlineData(FilterComparer.Equal, "1,2")]
        [InlineData(FilterComparer.NotEqual, "3")]
        public void ABeidouConditionOnTwoStatusesKeepsEitherOfThem(FilterComparer comparer, string expected)
        {
            // There is one word per editing status: New (1), Changed (2), Original (3). Equal to
            // New or Changed keeps "1,2"; NotEqual keeps "3".
            var words = new[]
            {
                new BeidouQTWord { ID = 1, LocalStatus = SEMObjectStatus.New },
                new BeidouQTWord { ID = 2, LocalStatus = SEMObjectStatus.Changed },
                new BeidouQTWord { ID = 3, LocalStatus = SEMObjectStatus.Original }
            };
            // The values are status names as strings, as the check boxes give them, not
            // SEMObjectStatus values, so a match needs the names turned into statuses.
            var condition = new Search.AdManagement.Filter.Beidou.ConditionObject { ValueObjectType = ValueObjectType.EditingStatus, PropertyName = "LocalStatus", Operator = comparer, Value = new List<object> { SEMObjectStatus.New.ToString(), SEMObjectStatus.Changed.ToString() } };
            var column = new ColumnFilterService { CurrentType = SEMObjectType.QTWord };
            column.Set(new Search.AdManagement.Filter.Beidou.Filter(new[] { condition }, 0, SEMObjectType.QTWord));
            var expression = new FilterExpression(FilterLogicalOperator.And);
            column.GetExpression(SEMObjectType.QTWord, ref expression);
            // The menu panel is made without running its constructor, and its finalizer is
            // suppressed. Only currentType is set before BeidouAnalyzeCondition is invoked, so
            // that method must not need any other field of the panel.
            var menu = (NavigateSearchFilterPanel)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(NavigateSearchFilterPanel));
            GC.SuppressFinalize(menu);
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            typeof(NavigateSearchFilterPanel).GetField("currentType", flags).SetValue(menu, SEMObjectType.QTWord);
            var picked = (FilterExpression)typeof(NavigateSearchFilterPanel).GetMethod("BeidouAnalyzeCondition", flags).Invoke(menu, new object[] { condition });

            // Both the column filter's expression and the one built for the saved filter are
            // compiled for QTWord. Each must keep the same IDs, joined with commas.
            foreach (FilterExpression filter in new[] { expression, picked })
            {
                Func<SEMObjectBase, bool> shown = filter.BuildPredictExpression(SEMObjectType.QTWord).Compile();
                Assert.Equal(expected, string.Join(",", words.Where(shown).Select(w => w.ID)));
            }
        }

        // In the Beidou advanced filter a separator chosen away from the current property is not
        // taken: the row keeps its property.
        [Fact]
        public void ChoosingAFarSeparatorKeepsTheFilterRowsProperty()
        {
            using (var form = new Form())
            using (var row = new BeidouAvatarFilterConditionControl())
            {
                row.ControlBeenModified += () => { };
                form.Controls.Add(row);
                form.Show();
                ComboBox property = FormReading.Field<ComboBox>(row, "cbProperty");
                object chosen = property.SelectedItem;

                // Setting the index to 16 stands for the user choosing the separator; the combo
                // box must end on the item that was selected before.
                property.SelectedIndex = 16;

                Assert.Equal(chosen, property.SelectedItem);
            }
        }
    }
}
