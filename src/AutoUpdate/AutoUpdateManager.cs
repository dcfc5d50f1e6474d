using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using GarveRel.Shared;

namespace GarveRel.AutoUpdate
{
    /// <summary>
    /// Checks for a newer version of the program and hands the result to the main window through
    /// the static callbacks it sets before each check. The auto-update library (NordalinUtils)
    /// keeps the update it found in its update information file: "version=" gives the new version
    /// and "force=1" marks an update the user may not decline. A library or file that is missing
    /// means no update is known on this machine.
    /// </summary>
    public class AutoUpdateManager
    {
        private const uint PathBufferLength = 260;

        private static readonly AutoUpdateManager instance = new AutoUpdateManager();
        private bool isChecking;

        private AutoUpdateManager()
        {
        }

        public static AutoUpdateManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Asked before each check; false (for example while a sync runs) skips the check.
        /// </summary>
        public static Func<bool> UpdatePrequisition { get; set; }

        /// <summary>
        /// Asked before a forced update is offered: false (the window cannot close now) skips it.
        /// </summary>
        public static Func<bool> CanExit { get; set; }

        /// <summary>
        /// Shows the update found: its version and whether it is forced.
        /// </summary>
        public static Action<string, bool> ShowUpdateCallback { get; set; }

        /// <summary>
        /// Tells the user that there is no newer version (manual checks only).
        /// </summary>
        public static Action ShowNoUpdateCallback { get; set; }

        /// <summary>
        /// Run when a check ends without an update being offered.
        /// </summary>
        public static Action CancelUpdateCallback { get; set; }

        /// <summary>
        /// Run after the update dialog was shown and closed.
        /// </summary>
        public static Action CloseUpdateCallback { get; set; }

        /// <summary>
        /// Checks for an update and reports it through the callbacks (on the calling, UI thread).
        /// Only a manual check says so when nothing is found.
        /// </summary>
        public void StartUpdate(Form owner, bool backgroundCheck, bool manualUpdate)
        {
            if (this.isChecking)
            {
                return;
            }
            Func<bool> prequisition = UpdatePrequisition;
            if (prequisition != null && !prequisition())
            {
                LogUtil.Info("[Update]当前状态不允许更新");
                return;
            }

            this.isChecking = true;
            try
            {
                string newVersion;
                bool isForce;
                bool found = TryReadPendingUpdate(out newVersion, out isForce) && IsNewer(newVersion);
                if (found && isForce && CanExit != null && !CanExit())
                {
                    found = false;
                }

                if (found && ShowUpdateCallback != null)
                {
                    ShowUpdateCallback(newVersion, isForce);
                    if (CloseUpdateCallback != null)
                    {
                        CloseUpdateCallback();
                    }
                    return;
                }

                if (!found && manualUpdate && ShowNoUpdateCallback != null)
                {
                    ShowNoUpdateCallback();
                }
                if (CancelUpdateCallback != null)
                {
                    CancelUpdateCallback();
                }
            }
            finally
            {
                this.isChecking = false;
            }
        }

        private static bool IsNewer(string version)
        {
            Version newVersion;
            Version current;
            return Version.TryParse(version, out newVersion)
                && Version.TryParse(Versions.Build, out current)
                && newVersion.CompareTo(current) > 0;
        }

        private static bool TryReadPendingUpdate(out string version, out bool isForce)
        {
            version = null;
            isForce = false;
            string fileName;
            try
            {
                StringBuilder buffer = new StringBuilder((int)PathBufferLength);
                if (NordalinUtils.GetUpdateInfoFileName(buffer, PathBufferLength) != 0)
                {
                    return false;
                }
                fileName = buffer.ToString();
            }
            catch (Exception ex)
            {
                // No auto-update library on this machine: no update is known.
                LogUtil.Info("[Update]无法读取更新信息:" + ex.Message);
                return false;
            }

            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return false;
            }
            foreach (string line in File.ReadAllLines(fileName, Encoding.UTF8))
            {
                int index = line.IndexOf('=');
                if (index <= 0)
                {
                    continue;
                }
                string key = line.Substring(0, index).Trim();
                string value = line.Substring(index + 1).Trim();
                if (key.Equals("version", StringComparison.OrdinalIgnoreCase))
                {
                    version = value;
                }
                else if (key.Equals("force", StringComparison.OrdinalIgnoreCase))
                {
                    isForce = value == "1";
                }
            }
            return !string.IsNullOrEmpty(version);
        }
    }
}
