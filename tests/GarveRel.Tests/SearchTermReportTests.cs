using System.Collections.Generic;
using GarveRel.Search.AdManagement.SearchTermReport;
using Xunit;

namespace GarveRel.Tests
{
    public class SearchTermReportTests
    {
        [Theory]
        [InlineData(new[] { "a", "b" }, true, 20L)]
        [InlineData(new[] { "a", "c" }, false, 0L)]
        [InlineData(new[] { "a", "x" }, false, 0L)]
        [InlineData(new string[0], false, 0L)]
        public void RecommendedParentIsOneAllPickedWordsShare(string[] words, bool expected, long expectedParent)
        {
            var recm = new Dictionary<string, List<long>>
            {
                { "a", new List<long> { 30, 20, 10 } },
                { "b", new List<long> { 20, 30 } },
                { "c", new List<long> { 40 } },
            };
            bool isRecm;
            long parentId;
            STController.DestroySTController();

            STController.Controller.GetRecmParent(out isRecm, out parentId, new List<string>(words), recm);

            Assert.Equal(expected, isRecm);
            Assert.Equal(expectedParent, parentId);
        }
    }
}
