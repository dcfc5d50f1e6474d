/*
 * Checks two parts of the quick account build screens: EOSInterfaceStyle.FlowLayout and
 * BudgetPanel's reading of its lower and upper budget boxes. FlowLayout places controls in
 * collection order in rows. It ends a row after a control whose right margin equals flowMargin, or
 * where the next control would pass the container's right edge.
 */
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.AO.EOS;
using Xunit;

namespace GarveRel.Tests
{
    public class QuickAccountBuildTests
    {
        [Fact]
        public void FlowLayoutEndsARowAtTheFlowMarginAndGoesOnAfterOtherMargins()
        {
            using (Panel host = new Panel())
            {
                Label first = new Label { Size = new System.Drawing.Size(50, 20), Margin = new Padding(10, 5, EOSInterfaceStyle.flowMargin, 3) };
                Label second = new Label { Size = new System.Drawing.Size(40, 30), Margin = new Padding(4, 6, 20, 0) };
                Label third = new Label { Size = new System.Drawing.Size(30, 10), Margin = new Padding(2, 1, EOSInterfaceStyle.flowMargin, 0) };
                Label fourth = new Label { Size = new System.Drawing.Size(30, 10), Margin = new Padding(0, 7, 0, 0) };
                host.Controls.AddRange(new Control[] { first, second, third, fourth });

                // First sits at its own left and top margins (10, 5). Third's x is 44 + 20 plus
                // its own left margin 2 = 66, and its y is the row top 28 plus its top margin 1 =
                // 29. Fourth's row starts at 64, the larger of second's bottom (34 + 30) and
                // third's (29 + 10), plus fourth's top margin 7.
                EOSInterfaceStyle.FlowLayout(host.Controls);

                Assert.Equal(new System.Drawing.Point(10, 5), first.Location);
                // Next row starts below the first one's bottom margin (5 + 20 + 3 = 28).
                Assert.Equal(new System.Drawing.Point(4, 34), second.Location);
                // Same row: after second's right edge (44) and its right margin (20).
                Assert.Equal(new System.Drawing.Point(66, 29), third.Location);
                // Row below the tallest of that row (34 + 30 = 64).
                Assert.Equal(new System.Drawing.Point(0, 71), fourth.Location);
            }
        }

        // A control that would pass the container's right edge starts a new row, whatever the
        // right margin before it (the business page's panels have none).
        [Fact]
        public void FlowLayoutStartsARowWhereAControlWouldPassTheRightEdge()
        {
            using (Panel host = new Panel { Size = new System.Drawing.Size(100, 100) })
            {
                // First ends at x 10 + 60 = 70, so second would start at 70 + 10 = 80 and end at
                // 120, past the width of 100. It moves to a new row at y 5 + 20 + 5 = 30 and x 10.
                Label first = new Label { Size = new System.Drawing.Size(60, 20), Margin = new Padding(10, 5, 0, 0) };
                Label second = new Label { Size = new System.Drawing.Size(40, 10), Margin = new Padding(10, 5, 0, 0) };
                host.Controls.AddRange(new Control[] { first, second });

                EOSInterfaceStyle.FlowLayout(host.Controls);

                Assert.Equal(new System.Drawing.Point(10, 30), second.Location);
            }
        }

        [Theory]
        [InlineData("10", true, "", true, 10, -1)]
        [InlineData("10", false, "20", true, 10, 20)]
        [InlineData("30", false, "20", false, 30, 20)]
        [InlineData("ten", true, "", false, 0, -1)]
        [InlineData("-5", true, "", false, -5, -1)]
        public void BudgetIsReadyForWholeNumbersWithTheLowerNotAboveTheUpper(string min, bool noLimit, string max, bool ready, int minBudget, int maxBudget)
        {
            using (BudgetPanel panel = new BudgetPanel())
            {
                // The test takes the panel's first text box as the lower budget and the second as
                // the upper, and the single check box switches off the upper limit.
                TextBox[] boxes = panel.Controls.OfType<TextBox>().ToArray();
                panel.Controls.OfType<CheckBox>().Single().Checked = noLimit;
                boxes[0].Text = min;
                boxes[1].Text = max;

                // With no limit the upper reads as -1. A non-number reads as 0, and a negative
                // lower is read as -5 but not ready. An upper below the lower (30 over 20) keeps
                // both values yet is not ready.
                Assert.Equal(ready, panel.Ready);
                Assert.Equal(minBudget, panel.MinBudget);
                Assert.Equal(maxBudget, panel.MaxBudget);
            }
        }
    }
}
