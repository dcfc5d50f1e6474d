/*
 * A lazily created singleton that maps idea IDs to display text templates. The templates come from
 * an embedded resource whose file name is localized. The constructor loads the table once, and
 * InitInstance subscribes to culture changes so the table is reloaded from the resource named for
 * the new culture. Idea classes call GetIdeaDisplayText and format the result with their counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.PhoenixManagementObjects
{
    public class AOIdeaDisplayMappings
    {
        #region PrivateFileds

        /// <summary>
        /// Resource name prefix; the localized file name is appended to it to form the manifest
        /// resource name.
        /// </summary>
        private static string ideaMappingFilePath = "GarveRel.PhoenixManagementObjects.AO.Idea.";
        private static AOIdeaDisplayMappings _instance = null;

        private Dictionary<long, string> ideaDisplayTextDict;

        #endregion

        #region Construct

        private AOIdeaDisplayMappings()
        {
            ideaDisplayTextDict = new Dictionary<long, string>();
            LoadIdeaDisplayText();
        }

        #endregion

        #region Properties

        public static AOIdeaDisplayMappings Instance
        {
            get
            {
                if (_instance == null)
                {
                    // Double-checked locking: the second null test stops two threads that both
                    // passed the first test from each building an instance.
                    lock (typeof(AOIdeaDisplayMappings))
                    {
                        if (_instance == null)
                        {
                            _instance = new AOIdeaDisplayMappings();
                        }
                    }
                }
                return _instance;
            }
        }

        #endregion

        #region Methods

        public string GetIdeaDisplayText(long ideaID)
        {
            // Throws KeyNotFoundException for an ID that was not loaded, for example when loading
            // failed and left the table empty.
            return ideaDisplayTextDict[ideaID];
        }

        /// <summary>
        /// Load idea display text from assembly resource.
        /// </summary>
        private void LoadIdeaDisplayText()
        {
            try
            {
                char splitChar = '\t';
                int colLength = 2;
                Assembly _assembly = Assembly.GetExecutingAssembly();
                using (StreamReader sr = new StreamReader(_assembly.GetManifestResourceStream(ideaMappingFilePath + SR.AO_Idea_Mapping_FileName)))
                {
                    // Clearing first lets a reload replace every entry instead of keeping texts
                    // from the previous culture.
                    ideaDisplayTextDict.Clear();
                    string rowContent;
                    while ((rowContent = sr.ReadLine()) != null)
                    {
                        if (!string.IsNullOrEmpty(rowContent))
                        {
                            string[] rowInfo = rowContent.Split(new char[] { splitChar });
                            // A row needs at least two tab-separated columns. Extra columns are
                            // ignored, and shorter rows are skipped.
                            if (rowInfo != null && rowInfo.Length >= colLength)
                            {
                                long ideaID = long.Parse(rowInfo[0]);
                                string text = rowInfo[1];
                                // When an ID appears more than once, the first row wins.
                                if (!ideaDisplayTextDict.ContainsKey(ideaID))
                                {
                                    ideaDisplayTextDict.Add(ideaID, text);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // A failure is logged and keeps the entries read so far. Failures include a
                // missing resource, which makes the StreamReader constructor throw, and a
                // non-numeric ID.
                ExceptionHandler.LogError(exception);
            }
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(this.CultureChangedHandler);
        }

        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            LoadIdeaDisplayText();
        }

        /// <summary>
        /// The constructor does not subscribe, so reloads on culture change happen only after this
        /// call. Each further call adds another handler.
        /// </summary>
        public void InitInstance()
        {
            SubscribeCultureChangedEvent();
        }

        #endregion

    }
}
