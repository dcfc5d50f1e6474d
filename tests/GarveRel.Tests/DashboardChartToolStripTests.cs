using System;
using System.Collections.Generic;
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
            foreach (Control c in strip.Controls)
                foreach (ToolStripItem item in ((ToolStrip)c).Items)
                    if (item is PerformanceDatePicker) picker = (PerformanceDatePicker)item;
            var announced = new List<DateTime[]>();
            strip.DateChanged = (s, e) => announced.Add(new[] { s, e });
            int reloads = 0;
            Action oldReload = DashboardManager.Instance.ReLoadDataAction;
            DashboardManager.Instance.ReLoadDataAction = () => reloads++;
            bool oldSuc = DashBoardConfig.Instance.IsRefreshSuc;
            try
            {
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
                Assert.Equal(2, announced.Count);
                Assert.Equal(month, announced[1]);
            }
            finally
            {
                DashboardManager.Instance.ReLoadDataAction = oldReload;
                DashBoardConfig.Instance.IsRefreshSuc = oldSuc;
            }
        }
    }
}
