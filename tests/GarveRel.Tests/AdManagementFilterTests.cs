/*
 * These tests cover the ad-management filters: the cache filter numbers stamped on objects, the
 * filter manager turning its cache filter into a compiled predicate, a quick search that must not
 * shrink a shared field list, and one filter row's property combo box. FilterManager.Instance and
 * the any-text field collection are static and shared by every test, so the cache filter test
 * clears its filter in finally. The quick-search test counts the shared collection before and
 * after a single GetExpression call.
 */
using System;
using System.Windows.Forms;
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
        [Fact]
        public void CacheFilterNumberMarksOnlyTheGivenObjectsWithAFreshNumber()
        {
            // Three items are built, but only the first two are ever passed to
            // SetCacheFilterNumber, so the third keeps the default CacheFilterNumber of 0.
            var first = new PhoenixOrderItem { ID = 1, Keyword = "a" };
            var second = new PhoenixOrderItem { ID = 2, Keyword = "b" };
            var untouched = new PhoenixOrderItem { ID = 3, Keyword = "c" };

            // Each call returns a number and stamps it on every object in the array. Two calls in
            // a row must give different non-zero numbers, so 0 can mean "not marked".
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
            // The lambda supplies the filter's text. The number returned by SetCacheFilterNumber
            // is what links this filter to the marked object.
            FilterManager.Instance.SetCacheFilter(() => "new", SEMObjectCacheFilterUtil.SetCacheFilterNumber(new SEMObjectBase[] { marked }), null);
            try
            {
                // MergeFilter joins the active filters for order items into one expression, and
                // compiling it gives a predicate that is true for the objects the grid would show.
                Func<SEMObjectBase, bool> shown = FilterManager.Instance.MergeFilter(SEMObjectType.OrderItem).BuildPredictExpression(SEMObjectType.OrderItem).Compile();

                Assert.True(shown(marked));
                Assert.False(shown(other));
            }
            finally
            {
                // FilterManager.Instance outlives this test, so the cache filter is cleared even
                // when an assertion above fails.
                FilterManager.Instance.ClearAdvanceFilter(false);
            }
        }

        // A Beidou quick search on ads leaves the group and campaign names out of its own fields only;
        // the shared any-text fields that later searches read keep them.
        [Fact]
        public void ABeidouQuickSearchOnAdsLeavesTheSharedAnyTextFieldsWhole()
        {
            // This is the static collection that later searches read. Counting it first lets the
            // test see whether GetExpression removed entries from it in place.
            var fields = BeidouFilterHelper.FilterObjects.AnyTextFieldConditionCollection.Collection;
            int count = fields.Count;
            var quick = new QuickFilterService();
            quick.Set(new QuickFilter { QueryString = "spring" });
            var expression = new FilterExpression(FilterLogicalOperator.And);

            // The expression is passed by ref, so GetExpression may replace it as well as add to
            // it.
            quick.GetExpression(SEMObjectType.Ad, ref expression);

            Assert.Equal(count, fields.Count);
            Assert.Contains(BeidouConditionObject.AdGroupName, fields);
            Assert.Contains(BeidouConditionObject.CampaignName, fields);
        }

        // In the Beidou advanced filter a separator chosen away from the current property is not
        // taken: the row keeps its property.
        [Fact]
        public void ChoosingAFarSeparatorKeepsTheFilterRowsProperty()
        {
            using (var form = new Form())
            using (var row = new BeidouAvatarFilterConditionControl())
            {
                // An empty handler is attached so the row's modification event has a subscriber
                // while the selection changes.
                row.ControlBeenModified += () => { };
                form.Controls.Add(row);
                // Showing the form gives the row and its combo box window handles before the
                // selection is changed.
                form.Show();
                // cbProperty is a private field, so it is read by name through FormReading.
                ComboBox property = FormReading.Field<ComboBox>(row, "cbProperty");
                object chosen = property.SelectedItem;

                // Setting SelectedIndex in code raises the combo box's selection-change handling.
                // The row must then restore the item read just above.
                property.SelectedIndex = 16;

                Assert.Equal(chosen, property.SelectedItem);
            }
        }
    }
}
