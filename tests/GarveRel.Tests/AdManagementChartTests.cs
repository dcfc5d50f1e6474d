/*
 * Tests the editor chart's coordinate math and the backup file encryption.
 * NonuniformAxisCalculator is set up through CreateAxis and checked for its mapping, zoom and drag
 * clamping; XYCoordinateSystem is checked for its plot bounds and its value to pixel conversions
 * both ways. CryptoHelp is checked on a round trip of a random file in a temporary folder, which
 * is always deleted.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.AccountManagement;
using GarveRel.Search.AdManagement.EditorChart.ChartUtils;
using Xunit;

namespace GarveRel.Tests
{
    public class AdManagementChartTests
    {
        /// <summary>
        /// Pixel length, range and average are set first, and CalculateAxis runs last, after all
        /// its inputs are in place.
        /// </summary>
        private static NonuniformAxisCalculator CreateAxis(double min, double max, double avg, int pixels)
        {
            NonuniformAxisCalculator axis = new NonuniformAxisCalculator();
            axis.SetPixelLength(pixels);
            axis.SetAxisRange(min, max);
            axis.SetAvgValue(avg);
            axis.CalculateAxis();
            return axis;
        }

        // The average sits mid-axis; each side of it fills its half linearly.
        [Theory]
        [InlineData(0, 0)]
        [InlineData(10, 100)]
        [InlineData(5, 50)]
        [InlineData(100, 200)]
        [InlineData(55, 150)]
        public void NonuniformAxis_PutsAverageInTheMiddle(double value, double pos)
        {
            // The range runs from 0 to 100 with an average of 10 on 200 px, so 10 lands at 100 px.
            // Below the average, 0 to 10 fills 0 to 100 px, so 5 maps to 50. Above it, 10 to 100
            // fills 100 to 200 px, so 55 maps to 100 + 45/90 × 100 = 150.
            NonuniformAxisCalculator axis = CreateAxis(0, 100, 10, 200);
            Assert.Equal(pos, axis.ValueToPos(value), 6);
            Assert.Equal(value, axis.PosToValue(pos), 6);
        }

        [Fact]
        public void NonuniformAxis_ZoomKeepsTheValueInPlaceAndStaysInRange()
        {
            // With the average at the centre of the range, both halves scale alike, and 75 starts
            // at 150 px.
            NonuniformAxisCalculator axis = CreateAxis(0, 100, 50, 200);
            double before = axis.ValueToPos(75);
            axis.ZoomIn(75);
            Assert.Equal(before, axis.ValueToPos(75), 6);
            // The span halves from 100 to 50, and 75 stays three quarters of the way along it:
            // 37.5 + 0.75 × 50 = 75.
            Assert.Equal(37.5, axis.ScaleAxisRange.Min, 6);
            Assert.Equal(87.5, axis.ScaleAxisRange.Max, 6);

            // Zoomed in, a drag never pulls the plot past the end of the range.
            axis.SetOffsetPos(-1000);
            // The right edge at 200 px still reads 100, the maximum, however far the plot is
            // dragged.
            Assert.Equal(100, axis.PosToValue(200), 6);

            axis.ZoomOut(75);
            Assert.Equal(0, axis.ScaleAxisRange.Min, 6);
            Assert.Equal(100, axis.ScaleAxisRange.Max, 6);
        }

        [Fact]
        public void XYCoordinateSystem_MapsValuesIntoThePlotBothWays()
        {
            // The padding is left 90, top 20, right 45 and bottom 30.
            XYCoordinateSystem coordinate = new XYCoordinateSystem(new Padding(90, 20, 45, 30),
                new NonuniformAxisCalculator(), new NonuniformAxisCalculator());
            coordinate.SetPanelSize(new Size(535, 250));
            coordinate.SetHorValueRange(0, 10);
            coordinate.SetVerValueRange(0, 10);
            coordinate.CalculateAxis();

            // The plot is 535 − 90 − 45 = 400 px wide and 250 − 20 − 30 = 200 px high, starting at
            // (90, 20).
            Assert.Equal(new Rectangle(90, 20, 400, 200), coordinate.Bound);
            Assert.Equal(coordinate.Left, coordinate.HorValueToPos(0), 6);
            // The vertical axis is inverted: 0 sits at the bottom edge and 10 at the top.
            Assert.Equal(coordinate.Bottom, coordinate.VerValueToPos(0), 6);
            Assert.Equal(coordinate.Top, coordinate.VerValueToPos(10), 6);

            Rectangle rect = Rectangle.FromLTRB(130, 60, 290, 180);
            CoordinateArea area = coordinate.RectToArea(rect);
            // Values grow upward while pixels grow downward, so the area's top value is larger
            // than its bottom value.
            Assert.True(area.Top > area.Bottom);
            Assert.Equal(rect, coordinate.AreaToRect(area));
        }

        [Fact]
        public void CryptoHelp_BackupFileRoundTripsOnlyWithItsPassword()
        {
            // A unique folder per run keeps parallel or repeated runs from touching the same
            // files.
            string dir = Path.Combine(Path.GetTempPath(), "crypto-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string source = Path.Combine(dir, "account.db");
                // The 200000 bytes come from a seeded Random, so the content is the same on every
                // run.
                byte[] content = new byte[200000];
                new Random(7).NextBytes(content);
                File.WriteAllBytes(source, content);

                int lastValue = -1, lastMax = -1;
                CryptoHelp.EncryptFile(source, source + ".ae", "secret", (min, max, value) => { lastValue = value; lastMax = max; });
                // The last progress report must reach its maximum, which shows that completion was
                // reported.
                Assert.Equal(lastMax, lastValue);
                Assert.NotEqual(content, File.ReadAllBytes(source + ".ae"));

                CryptoHelp.DecryptFile(source + ".ae", source + ".out", "secret", null);
                Assert.Equal(content, File.ReadAllBytes(source + ".out"));

                // ThrowsAny accepts CryptographicException or any type derived from it for the
                // wrong password.
                Assert.ThrowsAny<CryptographicException>(() =>
                    CryptoHelp.DecryptFile(source + ".ae", source + ".bad", "other", null));
                // A file that was never encrypted must be rejected with InvalidDataException, not
                // decrypted into garbage.
                Assert.Throws<InvalidDataException>(() =>
                    CryptoHelp.DecryptFile(source, source + ".bad", "secret", null));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
