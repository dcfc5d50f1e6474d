using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.Beidou.Entity;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.Dashboard.PerfOrder;
using GarveRel.SEMObjectManagement.OperationValidation;
using GarveRel.SEMObjects;
using Xunit;

namespace GarveRel.Tests
{
    public class SEMObjectManagementTests
    {
        private static PhoenixCampaign Campaign(string name, bool? pause = null)
        {
            var campaign = new PhoenixCampaign { Name = name };
            if (pause != null)
            {
                campaign.Pause = pause;
            }
            return campaign;
        }

        // Setting a property of no objects without their status does nothing, as the other
        // updates of many objects do.
        [Fact]
        public void UpdatingNoObjectsWithoutTheirStatusDoesNothing()
        {
            SEMObjectManagementManager.Manager.UpdateObjectsWithOutStatus(new SEMObjectBase[0], "Status", new int[0]);
        }

        // Pasting interests or exclusions into a group holding composition ones as read from the
        // store (no catalogue interest): one the group already excludes or targets is left out.
        [Fact]
        public void PastingInterestsBesideStoredCompositionsLeavesOutTheBlockedOnes()
        {
            var group = new BeidouAdGroup { ID = 100 };
            group.AdgroupInterest.Add(new BeidouInterest { InterestID = 7, InterestType = BeidouInterestType.Composition });
            group.AdgroupExcludeInterest.Add(new BeidouExcludeInterest { InterestID = 8, InterestType = BeidouInterestType.Composition });
            var manager = SEMObjectManagementManager.Manager;

            Assert.Null(manager.CopyObjects(group, null, SEMObjectDetailType.BeidouInterest, new[] { new BeidouInterest { InterestID = 8, InterestType = BeidouInterestType.Composition } }, false, false));
            Assert.Null(manager.CopyObjects(group, null, SEMObjectDetailType.BeidouExcludeInterest, new[] { new BeidouExcludeInterest { InterestID = 7, InterestType = BeidouInterestType.Composition } }, false, false));
        }

        // The object list's column filter: each line of a value is its own condition, joined by the
        // chosen operator onto a seed that matches all (And) or nothing (Or).
        [Theory]
        [InlineData(FilterLogicalOperator.Or, FilterComparer.Equal, "shoe\r\nboot", "shoe,boot")]
        [InlineData(FilterLogicalOperator.And, FilterComparer.LeftLike, "s\r\nsh", "shoe,shirt")]
        [InlineData(FilterLogicalOperator.And, FilterComparer.REGEXP, "^b.*t$", "boot")]
        [InlineData(FilterLogicalOperator.And, FilterComparer.NOTREGEXP, "o", "shirt")]
        [InlineData(FilterLogicalOperator.Or, FilterComparer.Equal, "\r\n", "")]
        public void FilterBuildsOnePredicateFromEveryLineOfTheValues(FilterLogicalOperator op, FilterComparer comparer, string values, string expected)
        {
            var objects = new[] { Campaign("shoe"), Campaign("boot"), Campaign("shirt") };
            var predicate = new FilterExpressionBuilder()
                .Build(SEMObjectType.Campaign, new[] { new FilterElement("Name", values, comparer) }, op)
                .Compile();

            Assert.Equal(expected, string.Join(",", objects.Where(predicate).Select(o => o.Name)));
        }

        [Fact]
        public void FilterOnAPropertyTheObjectLacksRejectsItEvenForNotEqual()
        {
            var campaign = Campaign("shoe");

            Assert.False(FilterPredicateUtility.GenerateSimplePredicate(FilterComparer.Equal, "NoSuchColumn", "shoe")(campaign));
            Assert.False(FilterPredicateUtility.GenerateSimplePredicate(FilterComparer.NotEqual, "NoSuchColumn", "shoe")(campaign));
            Assert.Null(new FilterExpressionBuilder().Build(SEMObjectType.Campaign, null, FilterLogicalOperator.And));
        }

        // Role limits before an upload: a role without pause rights may not pause a running
        // campaign, a role without delete rights may not delete one; delete is checked first.
        [Theory]
        [InlineData("rwsplit_pause", false, true, false, 1000)]
        [InlineData("rwsplit_pause", true, false, true, 0)]
        [InlineData("rwsplit_delete", false, true, true, 0)]
        [InlineData("rwsplit_delete,rwsplit_pause", false, true, false, 1000)]
        public void OperationValidationBlocksWhatTheRoleMayNotDo(string disabled, bool wasPaused, bool isPaused, bool valid, int code)
        {
            var original = Campaign("c", wasPaused);
            var edited = Campaign("c", isPaused);
            edited.LocalStatus = SEMObjectStatus.Exists;
            ISEMObjectOperationValidation engine = (ISEMObjectOperationValidation)typeof(FilterElement).Assembly
                .GetType("GarveRel.SEMObjectManagement.OperationValidation.SEMObjectOperationValidationEngine")
                .GetProperty("Instance").GetValue(null);

            IEnumerable<SEMObjectValidationResult> result;
            Assert.Equal(valid, engine.TryValidate(edited, original, disabled.Split(',').ToList(), out result));
            if (!valid)
            {
                var error = (SEMObjectValidationError)result.Single();
                Assert.Equal(code, error.code[0]);
                Assert.False(string.IsNullOrEmpty(error.Message));
            }
        }

        [Fact]
        public void DeletingUnderADisabledDeleteGivesTheDeleteCode()
        {
            var edited = Campaign("c");
            edited.LocalStatus = SEMObjectStatus.Deleted;
            ISEMObjectOperationValidation engine = (ISEMObjectOperationValidation)typeof(FilterElement).Assembly
                .GetType("GarveRel.SEMObjectManagement.OperationValidation.SEMObjectOperationValidationEngine")
                .GetProperty("Instance").GetValue(null);

            IEnumerable<SEMObjectValidationResult> result;
            Assert.False(engine.TryValidate(edited, Campaign("c"), new List<string> { "rwsplit_delete", "rwsplit_pause" }, out result));
            Assert.Equal(1001, ((SEMObjectValidationError)result.Single()).code[0]);
        }

        // A downloaded campaign's schedule column: "day**start**end" items joined by "||"; a
        // malformed item still yields an (empty) entry.
        [Fact]
        public void DownloadedScheduleColumnBecomesOneEntryPerItem()
        {
            var schedule = DownloadTaskUtil.GetSchedule("1**8**20||7**0**24||bad");

            Assert.Equal(3, schedule.Length);
            Assert.Equal(new[] { 1, 8, 20 }, new[] { schedule[0].weekDay, schedule[0].startHour, schedule[0].endHour });
            Assert.Equal(new[] { 7, 0, 24 }, new[] { schedule[1].weekDay, schedule[1].startHour, schedule[1].endHour });
            Assert.Equal(0, schedule[2].endHour);
        }

        // Which report days are already stored: days fold into runs, and the set operations say
        // what is still to be downloaded.
        [Fact]
        public void ReportDaySetsFoldIntoRunsAndTellWhatIsMissing()
        {
            DateTime d = new DateTime(2024, 3, 1);
            var stored = new DateRangeSet(new[] { d, d.AddDays(1), d.AddDays(2), d.AddDays(4), d.AddDays(1).AddHours(5) });
            var wanted = new DateRangeSet(new ReportDateRange(d.AddDays(1), d.AddDays(5)));

            Assert.Equal(new[] { "01-03", "05-05" }, stored.GetDateRangeList().Select(r => r.Begin.ToString("dd") + "-" + r.End.ToString("dd")));
            Assert.True(stored.IsContainDateTimeRange(d, d.AddDays(2)));
            Assert.False(stored.IsContainDateTimeRange(d, d.AddDays(3)));
            Assert.False(stored.IsContainDateTime(d.AddDays(3)));

            var missing = DateRangeSet.DifferenceSet(wanted, stored).GetDateRangeList();
            Assert.Contains(missing, r => r.IsContainDateTime(d.AddDays(3)));
            Assert.Contains(missing, r => r.IsContainDateTime(d.AddDays(5)));
            Assert.DoesNotContain(missing, r => r.IsContainDateTime(d.AddDays(2)) || r.IsContainDateTime(d.AddDays(4)));
        }

        // The grid asks a filter which columns it tests (e.g. whether a performance column is
        // among them): nested filters' columns count too, with their casing kept.
        [Fact]
        public void FilterColumnNamesIncludeNestedFilters()
        {
            var nested = new FilterExpression(FilterLogicalOperator.Or);
            nested.AddFilterElement(new FilterElement("Clicks", 1, FilterComparer.Bigger));
            var filter = new FilterExpression();
            filter.AddFilterElement(new FilterElement("Name", "shoe", FilterComparer.Equal));
            filter.AddFilterExpression(nested);

            Assert.Equal(new[] { "Name", "Clicks" }, filter.ColumnNames.ToArray());
        }
    }
}
