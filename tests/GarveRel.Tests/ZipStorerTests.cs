/*
 * Round-trip test for the ZipStorer writer. It builds an archive holding a deflated file under a
 * non-ASCII entry name and a stored in-memory stream. It checks that the result is recognised as a
 * zip, reads it back through ZipStorer's central directory and extraction, and then opens it with
 * ZipArchive so that a second reader confirms the format. All files live in a unique temp folder
 * that is removed in the finally block.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using GarveRel.Shared;
using Xunit;

namespace GarveRel.Tests
{
    public class ZipStorerTests
    {
        [Fact]
        public void WrittenArchiveReadsBackWithZipStorerAndZipArchive()
        {
            string dir = Path.Combine(Path.GetTempPath(), "zipstorer_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string source = Path.Combine(dir, "backup.db");
                // "account row;" is 12 characters, so 500 repeats give 6000 characters of highly
                // repetitive text, which lets the check below expect Deflate to shrink it.
                string dbText = string.Concat(Enumerable.Repeat("account row;", 500));
                File.WriteAllText(source, dbText);
                string zipPath = Path.Combine(dir, "out.zip");

                ZipStorer zip = ZipStorer.Create(zipPath, string.Empty);
                // Set before any entry is added so the Chinese entry name is written as UTF-8;
                // both readers below look it up by that exact name.
                zip.EncodeUTF8 = true;
                zip.AddFile(ZipStorer.Compression.Deflate, source, "账户/backup.db", string.Empty);
                using (var info = new MemoryStream(Encoding.UTF8.GetBytes("info text")))
                {
                    zip.AddStream(ZipStorer.Compression.Store, "info.txt", info, DateTime.Now, string.Empty);
                }
                // The archive is read only after Close finishes writing it.
                zip.Close();

                Assert.True(ZipStorer.CheckIsZipFile(zipPath));
                // The plain-text source is the negative case.
                Assert.False(ZipStorer.CheckIsZipFile(source));

                using (ZipStorer reader = ZipStorer.Open(zipPath, FileAccess.Read))
                {
                    var entries = reader.ReadCentralDir();
                    // Entries are expected in the order they were added.
                    Assert.Equal(new[] { "账户/backup.db", "info.txt" }, entries.Select(e => e.FilenameInZip));
                    Assert.True(entries[0].CompressedSize < entries[0].FileSize);
                    string extracted = Path.Combine(dir, "x.db");
                    Assert.True(reader.ExtractFile(entries[0], extracted));
                    Assert.Equal(dbText, File.ReadAllText(extracted));
                }

                using (ZipArchive archive = new ZipArchive(File.OpenRead(zipPath), ZipArchiveMode.Read))
                using (var text = new StreamReader(archive.GetEntry("info.txt").Open()))
                {
                    Assert.Equal("info text", text.ReadToEnd());
                    using (var db = new StreamReader(archive.GetEntry("账户/backup.db").Open()))
                    {
                        Assert.Equal(dbText, db.ReadToEnd());
                    }
                }
            }
            finally
            {
                // Recursive delete also removes the archive and the extracted copy.
                Directory.Delete(dir, true);
            }
        }
    }
}
