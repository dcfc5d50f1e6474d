/*
 * Covers two parts of the dashboard chart: ChartToolStrip's date picker and AccountChart's day
 * tooltip text. The picker commits a clicked range, and asks for a reload, only when the shared
 * refresh flag reports success. Both tests build AccountChart without running its constructor. The
 * first test swaps ReLoadDataAction and IsRefreshSuc on the shared DashboardManager and
 * DashBoardConfig instances and restores them in finally, since other code sees the same
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.Design.Dashboard;
using GarveRel.SEMObjectManagement.Dashboard;
using Xunit;

namespace GarveRel.Tests
{
    public class DashboardChartToolStripTests
    {
        // A picked range is announced through DateChanged, but the strip takes it only after a
        // successful dashboard refresh; a taken range triggers the dashboard reload.
        [Fact]
        public void PickedRangeIsTakenOnlyAfterSuccessfulRefresh()
        {
            // Mono's charting assembly cannot build the chart itself; the strip only keeps it here.
            AccountChart chart = (AccountChart)FormatterServices.GetUninitializedObject(typeof(AccountChart));
            ChartToolStrip strip = new ChartToolStrip(chart, new SplitContainer());
            PerformanceDatePicker picker = null;
            // Every child control of the strip is cast to ToolStrip; if no PerformanceDatePicker
            // is found, picker stays null and the Tag reads below throw.
            foreach (Control c in strip.Controls)
                foreach (ToolStripItem item in ((ToolStrip)c).Items)
                    if (item is PerformanceDatePicker) picker = (PerformanceDatePicker)item;
            var announced = new List<DateTime[]>();
            // Assigned with =, so this replaces any handler the strip already had rather than
            // adding to it.
            strip.DateChanged = (s, e) => announced.Add(new[] { s, e });
            int reloads = 0;
            Action oldReload = DashboardManager.Instance.ReLoadDataAction;
            DashboardManager.Instance.ReLoadDataAction = () => reloads++;
            bool oldSuc = DashBoardConfig.Instance.IsRefreshSuc;
            try
            {
                // Item 0's range is what the strip holds before any click, so it is the expected
                // value while refreshes fail.
                DateTime[] last7 = (DateTime[])picker.DropDownItems[0].Tag;
                ToolStripMenuItem thisMonth = (ToolStripMenuItem)picker.DropDownItems[1];
                DateTime[] month = (DateTime[])thisMonth.Tag;

                DashBoardConfig.Instance.IsRefreshSuc = false;
                thisMonth.PerformClick();
                Assert.Equal(last7, strip.DateRange);
                Assert.Equal(0, reloads);

                DashBoardConfig.Instance.IsRefreshSuc = true;
                thisMonth.PerformClick();
                Assert.Equal(month, strip.DateRange);
                Assert.Equal(1, reloads);
                // Both clicks are announced, the failed one included; only the second is taken and
                // triggers a reload.
                Assert.Equal(2, announced.Count);
                Assert.Equal(month, announced[1]);
            }
            finally
            {
                DashboardManager.Instance.ReLoadDataAction = oldReload;
                DashBoardConfig.Instance.IsRefreshSuc = oldSuc;
            }
        }

        // The chart's hint of a day names the series with its figure and unit.
        [Fact]
        public void TheDayHintShowsTheSeriesFigureAndUnit()
        {
            AccountChart chart = (AccountChart)FormatterServices.GetUninitializedObject(typeof(AccountChart));
            // An uninitialized object has every field at its default, so this flag would otherwise
            // be false.
            chart.IsValidData = true;
            Type sr = typeof(AccountChart).Assembly.GetType("GarveRel.PhoenixManagementObjects.Design.SR");
            Func<string, string> text = name => (string)sr.GetProperty(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var cost = new System.Windows.Forms.DataVisualization.Charting.Series(text("Performance_Column_Cost"));

            string hint = (string)typeof(AccountChart).GetMethod("SeriesToolTip", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(chart, new object[] { cost, 89.4, new DateTime(2026, 12, 9) });
            // The figure 89.4 is shown with two decimals as 89.40, between the series name with
            // its colon and the unit text.
            Assert.Equal(cost.Name + ": 89.40 " + text("Unit_Cny"), hint);
        }
    }
}
