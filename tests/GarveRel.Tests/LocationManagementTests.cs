/*
 * Checks LocationUtils' file and folder helpers: choosing a free file name by adding a numbered
 * suffix, the prefixed database file names, per-user folders under
 * LocationInstance.PathCustomerSetting, and listing files in a folder that does not yet exist.
 * Tests that write to disk use a fresh temp folder and remove it in finally.
 */
using System;
using System.IO;
using GarveRel.LocationManagement;
using Xunit;

namespace GarveRel.Tests
{
    public class LocationManagementTests
    {
        [Fact]
        public void GetUniqueFullNameSkipsEveryTakenName()
        {
            string dir = Path.Combine(Path.GetTempPath(), "loc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // With nothing taken, the name comes back unchanged. Once a.s3db and a_1.s3db
                // exist, the suffix counts on to _2.
                Assert.Equal(Path.Combine(dir, "a.s3db"), LocationUtils.GetUniqueFullName(dir, "a.s3db"));
                File.WriteAllText(Path.Combine(dir, "a.s3db"), "");
                File.WriteAllText(Path.Combine(dir, "a_1.s3db"), "");
                Assert.Equal(Path.Combine(dir, "a_2.s3db"), LocationUtils.GetUniqueFullName(dir, "a.s3db"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void DatabaseFileNamesCarryThePlatformPrefix()
        {
            Assert.Equal("FC_123.s3db", LocationUtils.GetDBFileName("123"));
            Assert.Equal("BD_123.s3db", LocationUtils.GetBeidouDBFileName("123"));
            Assert.Equal(Path.Combine(LocationInstance.PathUsedKTDB, "KT_7.s3db"), LocationUtils.GetKTDBFullName("7"));
        }

        [Fact]
        public void UserFoldersLieUnderTheSettingsRootAndAreCreated()
        {
            string name = "t" + Guid.NewGuid().ToString("N");
            string folder = LocationUtils.GetGenaralUserFolder(name);
            Assert.Equal(Path.Combine(LocationInstance.PathCustomerSetting, name), folder);
            Assert.True(Directory.Exists(folder));
            // The folder is removed again so the settings root is not left with test folders. A
            // null name gives the root itself.
            Directory.Delete(folder);
            Assert.Equal(LocationInstance.PathCustomerSetting, LocationUtils.GetGenaralUserFolder(null));
        }

        [Fact]
        public void GetFilesOnAMissingFolderGivesNoFiles()
        {
            string dir = Path.Combine(Path.GetTempPath(), "loc-" + Guid.NewGuid().ToString("N"));
            try
            {
                // A missing folder yields no files and is created, which the next assert checks.
                // The folder must exist for finally's Directory.Delete to succeed.
                Assert.Empty(LocationUtils.GetFiles(dir, LocationInstance.FileTypeDB));
                Assert.True(Directory.Exists(dir));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
