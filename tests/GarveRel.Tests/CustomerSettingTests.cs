/*
 * Round-trips a CustomerSettings object through CustomerSettingHelper's non-public static Save and
 * Load. It also checks that Load gives default settings when the file is missing or its content
 * can't be read as settings. Both methods are resolved once by reflection into static fields and
 * invoked with a null target, because they are static. Each test uses its own temporary path and
 * deletes it in finally, whether or not the file was ever written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using GarveRel.SEMObjects.Design;
using Xunit;

namespace GarveRel.Tests
{
    public class CustomerSettingTests
    {
        /// <summary>
        /// Save is matched by its exact parameter list; if no such overload exists, GetMethod
        /// returns null and every Invoke below fails with NullReferenceException.
        /// </summary>
        private static readonly MethodInfo SaveToFile = typeof(CustomerSettingHelper).GetMethod("Save",
            BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(CustomerSettings), typeof(string) }, null);
        /// <summary>
        /// Load is matched by name only, so a second non-public static Load would make this lookup
        /// throw AmbiguousMatchException.
        /// </summary>
        private static readonly MethodInfo LoadFromFile = typeof(CustomerSettingHelper).GetMethod("Load",
            BindingFlags.NonPublic | BindingFlags.Static);

        [Fact]
        public void SettingsComeBackFromTheFileWithTheSourcesHeldAsObjects()
        {
            // The GUID in N format (32 hex digits, no hyphens) keeps parallel or repeated runs
            // from sharing a file.
            string file = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N") + ".dat");
            try
            {
                CustomerSettings settings = new CustomerSettings();
                settings.QuickEditorForm.SplitDistance = 240;
                settings.QuickEditorForm.IsMinimizeToSystemTray = true;
                settings.ShowPerformance.Add(7, true);
                settings.ValidityPerfDateRangeType.Add(7, "LastMonth");
                settings.KRForbiddenedTime = new DateTime(2020, 5, 6, 7, 8, 9);
                settings.ErrorPasswordRecord.Add("user", new List<DateTime> { new DateTime(2020, 1, 2) });
                settings.MulAccountRankSource = new Dictionary<long, List<DateTime>> { { 7, new List<DateTime> { new DateTime(2021, 3, 4) } } };
                SaveToFile.Invoke(null, new object[] { settings, file });

                CustomerSettings loaded = (CustomerSettings)LoadFromFile.Invoke(null, new object[] { file });

                Assert.Equal(240, loaded.QuickEditorForm.SplitDistance);
                Assert.True(loaded.QuickEditorForm.IsMinimizeToSystemTray);
                Assert.True(loaded.ShowPerformance[7]);
                Assert.Equal("LastMonth", loaded.ValidityPerfDateRangeType[7]);
                Assert.Equal(new DateTime(2020, 5, 6, 7, 8, 9), loaded.KRForbiddenedTime);
                Assert.Equal(new DateTime(2020, 1, 2), loaded.ErrorPasswordRecord["user"][0]);
                // IsType demands the exact Dictionary<long, List<DateTime>> type back, not just
                // equal contents.
                var rank = Assert.IsType<Dictionary<long, List<DateTime>>>(loaded.MulAccountRankSource);
                Assert.Equal(new DateTime(2021, 3, 4), rank[7][0]);
                // This collection is never set above, and Assert.Empty throws on null, so an
                // untouched collection must come back empty, not null.
                Assert.Empty(loaded.BeidouShowPerformanceTip);
            }
            finally
            {
                // File.Delete does nothing when the file doesn't exist, so this step is harmless
                // if Save never wrote it.
                File.Delete(file);
            }
        }

        [Theory]
        [InlineData(null)]
        [InlineData("not settings")]
        [InlineData("<CustomerSettingFile><CustomerSettings><ShowPerformance>")]
        public void MissingOrDamagedFileGivesTheDefaults(string content)
        {
            string file = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N") + ".dat");
            try
            {
                // In the null case nothing is written, so Load meets a path with no file.
                if (content != null)
                {
                    File.WriteAllText(file, content);
                }
                CustomerSettings loaded = (CustomerSettings)LoadFromFile.Invoke(null, new object[] { file });
                Assert.Equal(0, loaded.QuickEditorForm.Width);
                Assert.Empty(loaded.ShowPerformance);
                Assert.NotNull(loaded.KRRequestRecord);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
