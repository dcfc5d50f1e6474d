using System;
using System.IO;

namespace GarveRel.InstallerHelper
{
    /// <summary>
    /// Log of the uninstall clean-up: each step and each caught exception is appended as one
    /// time-stamped line to GarveRelInstallerHelper.log in the temporary folder. Writing the log
    /// never fails the clean-up.
    /// </summary>
    public static class Helper
    {
        private static readonly object syncObject = new object();

        public static void WriteStepLog(string message)
        {
            WriteLog(@"STEP", message);
        }

        public static void WriteExceptionLog(string message)
        {
            WriteLog(@"EXCEPTION", message);
        }

        private static void WriteLog(string kind, string message)
        {
            try
            {
                string line = DateTime.Now.ToString(@"yyyy-MM-dd HH:mm:ss") + @" [" + kind + @"] " + message + Environment.NewLine;
                lock (syncObject)
                {
                    File.AppendAllText(Path.Combine(Path.GetTempPath(), @"GarveRelInstallerHelper.log"), line);
                }
            }
            catch
            {
                //ignore: the log must not stop the clean-up.
            }
        }
    }
}
