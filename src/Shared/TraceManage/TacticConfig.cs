using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using GarveRel.LocationManagement;

namespace GarveRel.Shared.TraceManage
{
    /// <summary>
    /// Which tactics (features handed out to a small set of users) the trace server marks for one
    /// user and account. The server answers with XML such as
    /// &lt;Tactics&gt;&lt;Tactic Id="8" /&gt;&lt;/Tactics&gt;; the last answer is kept in the user's
    /// settings folder and used the same day without asking again, or later when the server
    /// cannot be reached.
    /// </summary>
    public class TacticConfig
    {
        private const string ConfigFolder = "SAD";

        private readonly HashSet<int> tacticIds = new HashSet<int>();

        public TacticConfig(string userName, string accountName)
        {
            this.UserName = userName;
            this.AccountName = accountName;
        }

        public string UserName { get; private set; }

        public string AccountName { get; private set; }

        /// <summary>
        /// True when the configuration marks tacticId.
        /// </summary>
        public bool IsValid(int tacticId)
        {
            lock (tacticIds)
            {
                return tacticIds.Contains(tacticId);
            }
        }

        /// <summary>
        /// Loads the saved configuration: without force only one saved today, with force any.
        /// Returns false when there is none to use.
        /// </summary>
        public bool LoadLocalConifg(bool force)
        {
            string path = GetLocalPath();
            try
            {
                if (!File.Exists(path))
                    return false;
                if (!force && File.GetLastWriteTime(path).Date != DateTime.Today)
                    return false;
                Load(File.ReadAllText(path));
                return true;
            }
            catch (Exception e)
            {
                LogUtil.Error("Tactic config could not be read: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Takes the server's answer and saves it for later runs; XmlException if it is not XML.
        /// </summary>
        public void LoadRemoteConfig(string xml)
        {
            Load(xml);
            try
            {
                File.WriteAllText(GetLocalPath(), xml);
            }
            catch (Exception e)
            {
                LogUtil.Error("Tactic config could not be saved: " + e.Message);
            }
        }

        private void Load(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            HashSet<int> ids = new HashSet<int>();
            foreach (XmlNode node in doc.SelectNodes("//Tactic[@Id]"))
            {
                int id;
                if (int.TryParse(node.Attributes["Id"].Value, out id))
                    ids.Add(id);
            }
            lock (tacticIds)
            {
                tacticIds.Clear();
                tacticIds.UnionWith(ids);
            }
        }

        private string GetLocalPath()
        {
            string name = (UserName ?? string.Empty) + "_" + (AccountName ?? string.Empty) + ".xml";
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            return Path.Combine(LocationUtils.GetGenaralUserFolder(ConfigFolder), name);
        }
    }
}
