using System;
using System.IO;
using System.Text;

namespace GarveRel.Shared.MessageManage
{
    /// <summary>
    /// Appends each reported message as one line ("time [type] message") to a log file.
    /// </summary>
    public class FileLogMessagePublisher : IMessagePublisher
    {
        private readonly string filePath;
        private readonly object syncObject = new object();

        public FileLogMessagePublisher(string filePath)
        {
            this.filePath = filePath;
        }

        public void Report(object reporter, MessageType messageType, string message)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}", DateTime.Now, messageType, message, Environment.NewLine);
            lock (syncObject)
            {
                File.AppendAllText(filePath, line, Encoding.UTF8);
            }
        }
    }
}
