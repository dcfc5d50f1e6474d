using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using GarveRel.LocationManagement;
using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// Builds the feedback package: a zip holding the user's text (with the editor version and the
    /// user last signed in), the screenshot, and the account database when one is given.
    /// </summary>
    public class FeedbackManagement
    {
        public const string FeedbackTextFileName = "feedback.txt";
        public const string ScreenshotFileName = "screenshot.png";

        private static readonly FeedbackManagement instance = new FeedbackManagement();

        private FeedbackManagement()
        {
        }

        public static FeedbackManagement Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The user of the last successful sign-in; named in the feedback text.
        /// </summary>
        public SEMUserBase RecentUsedUser { get; set; }

        /// <summary>
        /// Writes the feedback package to zipFileName (replacing an older one).
        /// </summary>
        /// <param name="image">screenshot, or null</param>
        /// <param name="userInputInfo">the text the user wrote</param>
        /// <param name="dbFullName">account database to include; null or empty for none</param>
        /// <param name="zipFileName">path of the package</param>
        public void GenerateFeedbackPackage(Image image, string userInputInfo, string dbFullName, string zipFileName)
        {
            if (File.Exists(zipFileName))
            {
                File.Delete(zipFileName);
            }

            ZipStorer zip = ZipStorer.Create(zipFileName, string.Empty);
            zip.EncodeUTF8 = true;
            try
            {
                using (MemoryStream text = new MemoryStream(Encoding.UTF8.GetBytes(this.BuildFeedbackText(userInputInfo))))
                {
                    zip.AddStream(ZipStorer.Compression.Deflate, FeedbackTextFileName, text, DateTime.Now, string.Empty);
                }

                if (image != null)
                {
                    using (MemoryStream png = new MemoryStream())
                    {
                        image.Save(png, ImageFormat.Png);
                        png.Position = 0;
                        zip.AddStream(ZipStorer.Compression.Deflate, ScreenshotFileName, png, DateTime.Now, string.Empty);
                    }
                }

                if (!string.IsNullOrEmpty(dbFullName) && File.Exists(dbFullName))
                {
                    // The database may be open; a copy is archived instead.
                    string tempDbFile = Path.Combine(LocationInstance.PathTemp, Path.GetFileName(dbFullName));
                    Directory.CreateDirectory(LocationInstance.PathTemp);
                    File.Copy(dbFullName, tempDbFile, true);
                    try
                    {
                        zip.AddFile(ZipStorer.Compression.Deflate, tempDbFile, Path.GetFileName(dbFullName), string.Empty);
                    }
                    finally
                    {
                        File.Delete(tempDbFile);
                    }
                }
            }
            finally
            {
                zip.Close();
            }
        }

        private string BuildFeedbackText(string userInputInfo)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Version: " + Versions.Build);
            sb.AppendLine("OS: " + Environment.OSVersion);
            sb.AppendLine("Time: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            if (this.RecentUsedUser != null)
            {
                sb.AppendLine("User: " + this.RecentUsedUser.UserName);
            }
            sb.AppendLine();
            sb.Append(userInputInfo ?? string.Empty);
            return sb.ToString();
        }
    }
}
