/*
 * Exercises the estimate keyword grids through small subclasses that reach their protected entry
 * points: CheckGrid triggers the header sort and BidGrid pushes an edited cell value. Each test
 * first seeds the shared EstimateKeywordManagement singleton through Keywords() and then builds a
 * grid over it. It clears the singleton afterwards so later tests start empty. The seed order, red
 * shoes then blue shoes, is the order the selection assertions compare against.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Estimate;
using GarveRel.Search.AdManagement.Estimate;
using GarveRel.SEMObjects;
using Xunit;

namespace GarveRel.Tests
{
    public class EstimateGridTests
    {
        private class CheckGrid : EstimateKeywordSimpleGridView
        {
            /// <summary>
            /// Calls SortDataGridColumn directly, as a header click would. The test below treats
            /// column 0 as the column whose header holds the checkbox.
            /// </summary>
            public void ClickHeader(int column) { SortDataGridColumn(column); }
        }

        private class BidGrid : EstimateKeywordGridView
        {
            public void Push(int row, string column, object value)
            {
                // Resolves the column name to its index on GridView and raises PushCellValue as a
                // virtual-mode grid does when an edit is committed. An unknown column name throws
                // from the Columns indexer.
                PushCellValue(new DataGridViewCellValueEventArgs(this.GridView.Columns[column].Index, row) { Value = value });
            }
        }

        private static List<SEMObjectBase> Keywords()
        {
            var list = new List<SEMObjectBase>
            {
                new PhoenixEstimateKeyword { ID = 1, Keyword = "red shoes", Price = 1.0 },
                new PhoenixEstimateKeyword { ID = 2, Keyword = "blue shoes", Price = 2.0 },
            };
            // The singleton is cleared before the list is installed, so nothing from an earlier
            // test remains. Callers get back the very list, so handlers' objects can be compared
            // with its entries by reference.
            EstimateKeywordManagement.Instance.Clear();
            EstimateKeywordManagement.Instance.EstimateKeywordsView = list;
            return list;
        }

        [Fact]
        public void HeaderCheckBoxChecksAllRowsThenNone()
        {
            Keywords();
            using (var grid = new CheckGrid())
            {
                var states = new List<bool>();
                // Each header toggle appends its new checked state, so two clicks should record
                // true and then false.
                grid.HeaderCellCheckBoxClicked += states.Add;
                grid.ShowSEMObjects(null);
                grid.BindingGridView();

                grid.ClickHeader(0);
                Assert.Equal(new[] { "red shoes", "blue shoes" }, grid.GetSelectedEstimateKeywords().Cast<PhoenixOrderItem>().Select(k => k.Keyword));
                // The second click unchecks every row. GetAllEstimateKeywords still counts 2,
                // because unchecking leaves the rows in place.
                grid.ClickHeader(0);
                Assert.Empty(grid.GetSelectedEstimateKeywords());
                Assert.Equal(new[] { true, false }, states);
                Assert.Equal(2, grid.GetAllEstimateKeywords().Count());
            }
            EstimateKeywordManagement.Instance.Clear();
        }

        [Theory]
        [InlineData("Bid", "1.5", true)]
        [InlineData("Bid", "abc", false)]
        [InlineData("Keyword", "x", false)]
        public void BidTypedInTheGridIsReportedAsPrice(string column, string text, bool reported)
        {
            var list = Keywords();
            using (var grid = new BidGrid())
            {
                var changes = new List<object>();
                // Only row 1 (blue shoes) is pushed. The handler therefore requires exactly
                // list[1] and the property name "Price", because an edit in the Bid column is
                // reported as a price change.
                grid.ChangedEstimateKeyword += (objs, name, value) => { Assert.Same(list[1], objs.Single()); Assert.Equal("Price", name); changes.Add(value); };
                grid.ShowSEMObjectsByNewGridView(null);
                grid.Push(1, column, text);
                // For example, "1.5" in Bid gives one change of 1.5. The test expects no event for
                // "abc" in Bid or for "x" in Keyword.
                Assert.Equal(reported ? new object[] { 1.5 } : new object[0], changes.ToArray());
            }
            EstimateKeywordManagement.Instance.Clear();
        }
    }
}
