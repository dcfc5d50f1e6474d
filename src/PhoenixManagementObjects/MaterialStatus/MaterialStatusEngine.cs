/*
 * Lazily creates one shared engine that turns material status values between three forms: an
 * internal code, a display text and the service's API value. Each of five kinds (keyword, ad,
 * sublink ad, ad group, campaign) gets four dictionaries, filled from one embedded tab-separated
 * file whose name comes from SR, so the text column follows the display culture. A reload is
 * triggered by a culture-change event once SubscribeCultureChangedEvent has been called, or by any
 * Code2Text getter that finds the culture has moved on. The static lookup helpers lock the
 * instance, query one table and return "-1" or "status error" when the key is absent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Reflection;
using System.Resources;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.PhoenixManagementObjects.MaterialStatus
{
    /// <summary>
    /// Singleton holding status lookup tables for keywords, ads, sublink ads, ad groups and
    /// campaigns, each loaded from a tab-separated embedded resource.
    /// </summary>
    public class MaterialStatusEngine
    {
        /// <summary>
        /// Culture the tables were last loaded for; null until the first load.
        /// </summary>
        private CultureInfo curCultureInfo;
        /// <summary>
        /// Guards against a second load starting while one is already running.
        /// </summary>
        private bool isLoading;

        /// <summary>
        /// Code2Text tables sit behind private fields so their public getters can check the culture
        /// first; the other three tables of each kind are plain auto-properties.
        /// </summary>
        private IDictionary<string, string> dicCampaignCode2Text;
        private IDictionary<string, string> dicAdGroupCode2Text;
        private IDictionary<string, string> dicAdCode2Text;
        private IDictionary<string, string> dicSublinkAdCode2Text;
        private IDictionary<string, string> dicKeywordStatusCode2Text;

        /// <summary>
        /// Built only through the Instance getter's double-checked lock on syncRoot;
        /// ClearInstance-style reset does not exist here, so the first instance lives for the
        /// process.
        /// </summary>
        static MaterialStatusEngine instance;
        /// <summary>
        /// Namespace prefix of the embedded resources; LoadStatusData appends the SR-provided file
        /// name to it.
        /// </summary>
        static private string materialStatusPath = "GarveRel.PhoenixManagementObjects.MaterialStatus.";

        #region Constructor and Initialize

        /// <summary>
        /// Private so that Instance is the only way in. It does not subscribe to culture events;
        /// until a caller runs SubscribeCultureChangedEvent, only the Code2Text getters notice a
        /// culture change.
        /// </summary>
        private MaterialStatusEngine()
        {
            // The Text2ApiValue and ApiValue2Text properties are never assigned here and stay
            // null.
            dicKeywordStatusCode2Text = new Dictionary<string, string>(10);
            // Every dictionary is created once here and later only cleared and refilled, so a
            // reference a caller holds keeps showing the current contents after a reload. The 10
            // is just an initial capacity.
            DicKeywordStatusText2Code = new Dictionary<string, string>(10);
            DicKeywordStatusCode2ApiValue = new Dictionary<string, string>(10);
            DicKeywordStatusApiVaule2Code = new Dictionary<string, string>(10);

            dicAdCode2Text = new Dictionary<string, string>(10);
            DicAdText2Code = new Dictionary<string, string>(10);
            DicAdCode2ApiValue = new Dictionary<string, string>(10);
            DicAdApiVaule2Code = new Dictionary<string, string>(10);

            dicSublinkAdCode2Text = new Dictionary<string, string>(10);
            DicSublinkAdText2Code = new Dictionary<string, string>(10);
            DicSublinkAdCode2ApiValue = new Dictionary<string, string>(10);
            DicSublinkAdApiVaule2Code = new Dictionary<string, string>(10);

            dicAdGroupCode2Text = new Dictionary<string, string>(10);
            DicAdGroupText2Code = new Dictionary<string, string>(10);
            DicAdGroupCode2ApiValue = new Dictionary<string, string>(10);
            DicAdGroupApiVaule2Code = new Dictionary<string, string>(10);

            dicCampaignCode2Text = new Dictionary<string, string>(10);
            DicCampaignText2Code = new Dictionary<string, string>(10);
            DicCampaignCode2ApiValue = new Dictionary<string, string>(10);
            DicCampaignApiVaule2Code = new Dictionary<string, string>(10);

            // Null forces the first LoadMaterialStatus call to load, whatever the current culture.
            curCultureInfo = null;
            isLoading = false;
            LoadMaterialStatus();
        }

        private void LoadMaterialStatus()
        {
            // isLoading is read before taking the lock; a caller that sees it set returns at once,
            // neither waiting nor reloading.
            if (!isLoading)
            {
                // Locks on the instance itself, which every reader of the tables locks too, so
                // no lookup sees a table half filled.
                lock (this)
                {
                    // The lock is reentrant for the same thread, so a Code2Text getter running
                    // inside a static helper's lock(Instance) can still get here and reload.
                    isLoading = true;
                    // Reloads only when the culture differs from the one last loaded for, so
                    // repeated culture events with no real change cost nothing.
                    if (curCultureInfo == null || !curCultureInfo.Equals(CultureChanger.CurrentCultureInfo))
                    {
                        // LoadAllMaterialStatus catches its own exceptions, so the culture below
                        // is recorded even when a file failed; that file is not reloaded until the
                        // culture changes again.
                        LoadAllMaterialStatus();
                        // Records CultureChanger.CurrentCultureInfo, the culture the Code2Text
                        // getters compare against.
                        curCultureInfo = CultureChanger.CurrentCultureInfo;
                    }
                    // Runs after a normal return only; nothing between the two assignments lets an
                    // exception escape.
                    isLoading = false;
                }
            }
        }

        /// <summary>
        /// Each line is code, API value and text, in that order; extra fields are ignored and
        /// shorter lines skipped.
        /// </summary>
        private void LoadStatusData(string fileName,
            IDictionary<string, string> code2text,
            IDictionary<string, string> text2code,
            IDictionary<string, string> code2apivalue,
            IDictionary<string, string> apivalue2code)
        {
            // Resources are read from this assembly, which is the one declaring this class.
            Assembly currentAssembly = Assembly.GetExecutingAssembly();
            // If the resource name is not found, GetManifestResourceStream returns null and the
            // StreamReader constructor throws, which LoadAllMaterialStatus logs.
            using (StreamReader sr = new StreamReader(currentAssembly.GetManifestResourceStream(materialStatusPath + fileName)))
            {
                // All four tables are cleared before reading, so a failure part-way leaves this
                // table partly filled.
                code2text.Clear();
                text2code.Clear();
                code2apivalue.Clear();
                apivalue2code.Clear();

                string lineStr;
                while ((lineStr = sr.ReadLine()) != null)
                {
                    if (string.IsNullOrEmpty(lineStr)) continue;
                    string[] parts = lineStr.Split('\t');
                    // Example: the line "A\tB\tC" gives code2text[A]=C, text2code[C]=A,
                    // code2apivalue[A]=B and apivalue2code[B]=A. Keys are compared with the
                    // default case-sensitive string comparer.
                    if (parts != null && parts.Length >= 3)
                    {
                        // Codes, texts and API values must each be unique in a file, since Add
                        // throws on a repeated key.
                        code2text.Add(parts[0], parts[2]);
                        text2code.Add(parts[2], parts[0]);
                        code2apivalue.Add(parts[0], parts[1]);
                        apivalue2code.Add(parts[1], parts[0]);
                    }
                }
            }            
        }

        /// <summary>
        /// One exception stops the remaining files from loading; it is logged, not rethrown.
        /// </summary>
        private void LoadAllMaterialStatus()
        {
            // Files load in a fixed order (keyword, ad, sublink ad, ad group, campaign); when one
            // throws, earlier kinds keep their new data, the failing kind is partly filled and
            // later kinds keep whatever they held before.
            try
            {
                LoadStatusData(SR.KeywordStatusMap, 
                    dicKeywordStatusCode2Text, DicKeywordStatusText2Code, 
                    DicKeywordStatusCode2ApiValue, DicKeywordStatusApiVaule2Code);

                LoadStatusData(SR.AdStatusMap, 
                    dicAdCode2Text, DicAdText2Code, 
                    DicAdCode2ApiValue, DicAdApiVaule2Code);

                LoadStatusData(SR.SublinkAdStatusMap, 
                    dicSublinkAdCode2Text, DicSublinkAdText2Code, 
                    DicSublinkAdCode2ApiValue, DicSublinkAdApiVaule2Code);

                LoadStatusData(SR.AdGroupStatusMap, 
                    dicAdGroupCode2Text, DicAdGroupText2Code, 
                    DicAdGroupCode2ApiValue, DicAdGroupApiVaule2Code);

                LoadStatusData(SR.CampaignStatusMap, 
                    dicCampaignCode2Text, DicCampaignText2Code, 
                    DicCampaignCode2ApiValue, DicCampaignApiVaule2Code);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
            }
        }

        #endregion

        #region Property
        /// <summary>
        /// Guards only creation of the singleton; table reads and reloads lock the instance itself.
        /// </summary>
        static object syncRoot = new object();

        public static MaterialStatusEngine Instance
        {
            get
            {
                // The outer null check skips the lock once the instance exists; the inner one
                // stops two threads that both saw null from building two engines.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new MaterialStatusEngine();
                    }
                }
                return instance;
            }
        }

        #region Keyword Status
        /// <summary>
        /// These two properties are never assigned in the shown code and read as null.
        /// </summary>
        public IDictionary<string, string> DicKeywordStatusApiVaule2Text { get; private set; }
        public IDictionary<string, string> DicKeywordStatusText2ApiVaule { get; private set; }
        /// <summary>
        /// Reloads on read if the culture has changed since the last load. The Code2Text getters
        /// below work the same way.
        /// </summary>
        public IDictionary<string, string> DicKeywordStatusCode2Text
        {
            get
            {
                // curCultureInfo has been set by the constructor's load by the time a caller can
                // reach this getter. Culture objects compare by name, so switching back and forth
                // between the same cultures only reloads on a real difference.
                if (!curCultureInfo.Equals(CultureChanger.CurrentCultureInfo))
                {
                    LoadMaterialStatus();
                }

                return dicKeywordStatusCode2Text;
            }
        }
        /// <summary>
        /// A plain property with no culture check: after a culture change, text lookups use the old
        /// texts until a Code2Text getter or a culture event has reloaded the tables.
        /// </summary>
        public IDictionary<string, string> DicKeywordStatusText2Code { get; private set; }
        public IDictionary<string, string> DicKeywordStatusCode2ApiValue { get; private set; }
        public IDictionary<string, string> DicKeywordStatusApiVaule2Code { get; private set; }

        #endregion

        #region Ad Status
        /// <summary>
        /// Also never assigned in the shown code; the same holds for the Text2ApiValue and
        /// ApiVaule2Text pairs of the sublink ad, ad group and campaign kinds.
        /// </summary>
        public IDictionary<string, string> DicAdText2ApiValue { get; private set; }        
        public IDictionary<string, string> DicAdApiVaule2Text { get; private set; }
        public IDictionary<string, string> DicAdCode2Text
        {
            get
            {
                if (!curCultureInfo.Equals(CultureChanger.CurrentCultureInfo))
                {
                    LoadMaterialStatus();
                }

                return dicAdCode2Text;
            }
        }
        public IDictionary<string, string> DicAdText2Code { get; private set; }
        public IDictionary<string, string> DicAdCode2ApiValue { get; private set; }
        public IDictionary<string, string> DicAdApiVaule2Code { get; private set; }

        #endregion

        #region Sublink Ad Status
        public IDictionary<string, string> DicSublinkAdText2ApiValue { get; private set; }
        public IDictionary<string, string> DicSublinkAdApiVaule2Text { get; private set; }
        public IDictionary<string, string> DicSublinkAdCode2Text
        {
            get
            {
                if (!curCultureInfo.Equals(CultureChanger.CurrentCultureInfo))
                {
                    LoadMaterialStatus();
                }

                return dicSublinkAdCode2Text;
            }
        }
        public IDictionary<string, string> DicSublinkAdText2Code { get; private set; }
        public IDictionary<string, string> DicSublinkAdCode2ApiValue { get; private set; }
        public IDictionary<string, string> DicSublinkAdApiVaule2Code { get; private set; }

        #endregion

        #region AdGroup Status
        public IDictionary<string, string> DicAdGroupText2ApiValue { get; private set; }
        public IDictionary<string, string> DicAdGroupApiVaule2Text { get; private set; }
        public IDictionary<string, string> DicAdGroupCode2Text
        {
            get
            {
                if (!curCultureInfo.Equals(CultureChanger.CurrentCultureInfo))
                {
                    LoadMaterialStatus();
                }

                return dicAdGroupCode2Text;
            }
        }
        public IDictionary<string, string> DicAdGroupText2Code { get; private set; }
        public IDictionary<string, string> DicAdGroupCode2ApiValue { get; private set; }
        public IDictionary<string, string> DicAdGroupApiVaule2Code { get; private set; }

        #endregion

        #region Campaign Status
        public IDictionary<string, string> DicCampaignText2ApiValue { get; private set; }
        public IDictionary<string, string> DicCampaignApiVaule2Text { get; private set; }

        public IDictionary<string, string> DicCampaignCode2Text
        {
            get
            {
                if (!curCultureInfo.Equals(CultureChanger.CurrentCultureInfo))
                {
                    LoadMaterialStatus();
                }

                return dicCampaignCode2Text;
            }
        }

        public IDictionary<string, string> DicCampaignText2Code { get; private set; }
        public IDictionary<string, string> DicCampaignCode2ApiValue { get; private set; }
        public IDictionary<string, string> DicCampaignApiVaule2Code { get; private set; }

        #endregion
        #endregion

        #region Method
        /// <summary>
        /// Pairs with SubscribeCultureChangedEvent; subscribing twice adds the handler twice, and
        /// each removal takes one of them away.
        /// </summary>
        public void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }

        /// <summary>
        /// Must be called from outside for event-driven reloads, since the constructor does not
        /// subscribe.
        /// </summary>
        public void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        /// <summary>
        /// Goes through LoadMaterialStatus, so an event for the culture already loaded does no
        /// work.
        /// </summary>
        public void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            LoadMaterialStatus();
        }

        /// <summary>
        /// Returns "-1" for a null or unknown text; the text and API-value lookups below instead
        /// return "status error".
        /// </summary>
        public static string GetCampaignStatusCode(string campaignStatus)
        {
            string campaignStatusCode;
            // Instance is the same object LoadMaterialStatus locks, so a lookup never runs while
            // another thread is refilling. Example: a null text returns "-1" without touching the
            // table.
            lock (Instance)
                if (campaignStatus != null && Instance.DicCampaignText2Code.TryGetValue(campaignStatus, out campaignStatusCode))
                    return campaignStatusCode;
                else
                    return "-1";
        }

        public static string GetCampaignStatusText(string campaignCode)
        {
            string campaignStatus;
            // Reading DicCampaignCode2Text here may reload all five kinds first if the culture has
            // changed; the reload runs inside this lock on the same thread.
            lock (Instance)
                if (campaignCode != null && Instance.DicCampaignCode2Text.TryGetValue(campaignCode, out campaignStatus))
                {
                    return campaignStatus;
                }
                else
                    return "status error";
        }

        public static string ConvertCampaignStatusApiValue2Code(string campaignApiValue)
        {
            string campaignCode;
            lock (Instance)
                if (campaignApiValue != null && Instance.DicCampaignApiVaule2Code.TryGetValue(campaignApiValue, out campaignCode))
                {
                    return campaignCode;
                }
                else
                    return "status error";
        }
        public static string GetAdGroupStatusCode(string adGroupStatus)
        {
            string adGroupStatusCode;
            lock (Instance)
                if (adGroupStatus != null && Instance.DicAdGroupText2Code.TryGetValue(adGroupStatus, out adGroupStatusCode))
                    return adGroupStatusCode;
                else
                    return "-1";
        }

        /// <summary>
        /// The parameter is a status code, looked up in the code-to-text table.
        /// </summary>
        public static string GetAdGroupStatusText(string adGroupStatus)
        {
            string adGroupStatusCode;
            // The name adGroupStatusCode holds the looked-up text, not a code; the method returns
            // the display text or "status error".
            lock (Instance)
                if (adGroupStatus != null && Instance.DicAdGroupCode2Text.TryGetValue(adGroupStatus, out adGroupStatusCode))
                {
                    return adGroupStatusCode;
                }
                else
                    return "status error";
        }

        public static string ConvertAdGroupStatusApiValue2Code(string adGroupApiValue)
        {
            string adGroupCode;
            lock (Instance)
                if (adGroupApiValue != null && Instance.DicAdGroupApiVaule2Code.TryGetValue(adGroupApiValue, out adGroupCode))
                {
                    return adGroupCode;
                }
                else
                    return "status error";
        }

        /// <summary>
        /// Like the other Code2Text lookups, this may trigger a culture reload before the
        /// TryGetValue runs.
        /// </summary>
        public static string GetAdStatusText(string adStatusCode)
        {
            string adStatus;
            lock (Instance)
                if (adStatusCode != null && Instance.DicAdCode2Text.TryGetValue(adStatusCode, out adStatus))
                {
                    return adStatus;
                }
                else
                    return "status error";
        }
        public static string GetAdStatusCode(string adStatus)
        {
            string adStatusCode;
            lock (Instance)
                if (adStatus != null && Instance.DicAdText2Code.TryGetValue(adStatus, out adStatusCode))
                    return adStatusCode;
                else
                    return "-1";
        }

        /// <summary>
        /// Sublink lookups treat an empty string like null and skip the lookup.
        /// </summary>
        public static string GetSublinkAdStatusText(string sublinkAdStatusCode)
        {
            string sublinkAdStatus;
            // Example: an empty sublinkAdStatusCode returns "status error" here, while
            // GetAdStatusText would look an empty string up and return its text if the file
            // defines one.
            lock (Instance)
                if (!string.IsNullOrEmpty(sublinkAdStatusCode) && Instance.DicSublinkAdCode2Text.TryGetValue(sublinkAdStatusCode, out sublinkAdStatus))
                {
                    return sublinkAdStatus;
                }
                else
                    return "status error";
        }

        public static string GetSublinkAdStatusCode(string sublinkAdStatus)
        {
            string sublinkAdStatusCode;
            lock (Instance)
                if (!string.IsNullOrEmpty(sublinkAdStatus) && Instance.DicSublinkAdText2Code.TryGetValue(sublinkAdStatus, out sublinkAdStatusCode))
                    return sublinkAdStatusCode;
                else
                    return "-1";
        }

        /// <summary>
        /// Unlike the other two sublink helpers, this one checks only for null, so an empty API
        /// value is looked up like any other key.
        /// </summary>
        public static string ConvertSublinkAdStatusApiValue2Code(string sublinkAdApiValue)
        {
            string sublinkAdCode;
            lock (Instance)
                if (sublinkAdApiValue != null && Instance.DicSublinkAdApiVaule2Code.TryGetValue(sublinkAdApiValue, out sublinkAdCode))
                {
                    return sublinkAdCode;
                }
                else
                    return "status error";
        }

        public static string ConvertAdStatusApiValue2Code(string adApiValue)
        {
            string adCode;
            lock (Instance)
                if (adApiValue != null && Instance.DicAdApiVaule2Code.TryGetValue(adApiValue, out adCode))
                {
                    return adCode;
                }
                else
                    return "status error";
        }

        public static string GetKeywordStatusText(string keywordStatusCode)
        {
            string keywordStatus;
            // Example: a code absent from the keyword file returns "status error", whereas
            // GetKeywordStatusCode returns "-1" for an unknown text; callers must test for the
            // sentinel matching the method.
            lock (Instance)
                if (keywordStatusCode != null && Instance.DicKeywordStatusCode2Text.TryGetValue(keywordStatusCode, out keywordStatus))
                {
                    return keywordStatus;
                }
                else
                    return "status error";
        }

        public static string GetKeywordStatusCode(string keywordStatus)
        {
            string keywordStatusCode;
            // Uses the text table as last loaded, with no culture check of its own.
            lock (Instance)
                if (keywordStatus != null && Instance.DicKeywordStatusText2Code.TryGetValue(keywordStatus, out keywordStatusCode))
                    return keywordStatusCode;
                else
                    return "-1";
        }

        public static string ConvertKeywordStatusApiValue2Code(string keywordApiValue)
        {
            string keywordCode;
            // API values are not part of the culture-dependent column, but this table is still
            // cleared and refilled on every reload.
            lock (Instance)
                if (keywordApiValue != null && Instance.DicKeywordStatusApiVaule2Code.TryGetValue(keywordApiValue, out keywordCode))
                {
                    return keywordCode;
                }
                else
                    return "status error";
        }

        #endregion
    }
}
