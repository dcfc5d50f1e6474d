using System;
using System.IO;

namespace GarveRel.Shared.MessageManage
{
    /// <summary>
    /// Hands out message publishers.
    /// </summary>
    public static class MessagePublishreFactory
    {
        /// <summary>
        /// A publisher writing to the log file fileName (".log" added) in the folder named by
        /// category, under the local application data's GarveRel\Log folder; the folder is made
        /// when missing.
        /// </summary>
        public static IMessagePublisher GetFileLogPublisher(string category, string fileName)
        {
            string folder = Path.Combine(Path.Combine(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GarveRel"), "Log"), category);
            Directory.CreateDirectory(folder);
            return new FileLogMessagePublisher(Path.Combine(folder, fileName + ".log"));
        }
    }
}
