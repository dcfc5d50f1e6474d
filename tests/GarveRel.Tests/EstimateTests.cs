/*
 * Tests the EstimateKeywordManagement singleton and the estimate tool's starting state. Adding a
 * keyword yields a separate working copy in EstimateKeywordsView, updates land on that copy and
 * raise UpdateSEMObject, and removing the copy empties both the view and OriginalKeywords. The
 * try/finally detaches the handler and clears the shared singleton, so no other test sees this
 * state even after a failed assertion.
 */
using System.Collections.Generic;
using System.Linq;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Estimate;
using GarveRel.Search.AdManagement.Estimate;
using GarveRel.SEMObjects;
using Xunit;

namespace GarveRel.Tests
{
    public class EstimateTests
    {
        [Fact]
        public void EditsGoToTheEstimateCopyUntilMergedAndRemoved()
        {
            var store = EstimateKeywordManagement.Instance;
            store.Clear();
            var adGroup = new PhoenixAdGroup { ID = 2001, ParentID = 1001, Name = "unit", MaxPrice = 1.5 };
            var keyword = new PhoenixOrderItem { ID = 3001, ParentID = 2001, Keyword = "flowers", Price = 0.8 };
            keyword.Parent = adGroup;
            var reported = new List<SEMObjectBase>();
            System.Action<SEMObjectBase, string, object> handler = (obj, name, value) => reported.Add(obj);
            store.UpdateSEMObject += handler;
            try
            {
                store.AddEstimateKeyword(keyword);
                // Adding the same keyword twice must still leave a single entry, as the Single()
                // call below requires.
                store.AddEstimateKeyword(keyword);
                SEMObjectBase copy = store.EstimateKeywordsView.Single();

                store.UpdateObjects(new[] { copy }, PhoenixKeywordProperty.Price.ToString(), (double?)1.2);

                Assert.True(store.IsChanged);
                Assert.Equal(1.2, ((PhoenixOrderItem)copy).Price);
                // The original keyword keeps 0.8, because the update reached only the estimate
                // copy.
                Assert.Equal(0.8, keyword.Price);
                Assert.Same(copy, reported.Single());

                // Removing the only changed copy returns IsChanged to false.
                store.Remove(new List<SEMObjectBase> { copy });
                Assert.False(store.IsChanged);
                Assert.Empty(store.EstimateKeywordsView);
                Assert.Empty(store.OriginalKeywords);
            }
            finally
            {
                store.UpdateSEMObject -= handler;
                store.Clear();
            }
        }

        // The estimate tool opens on all regions: the region code looked up by its "all
        // locations" text in the region list.
        [Fact]
        public void EstimateToolStartsOnAllRegions()
        {
            using (var tool = new EstimateTool())
            {
                // RegionTargetsEdit is private, so it is read by reflection. Its Tag holds the
                // selected region codes as a string array.
                var regions = (System.Windows.Forms.LinkLabel)typeof(EstimateTool).GetField("RegionTargetsEdit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(tool);
                Assert.Equal(new[] { "0" }, (string[])regions.Tag);
            }
        }
    }
}
