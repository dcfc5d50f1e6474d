using System.Collections.Generic;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    /// <summary>
    /// The keyword-recommendation query of an open recommendation form (or wizard page): holds the
    /// seed words and the query type, runs the seed-word query through KRController and shows the
    /// outcome in the form's result panel. One per open form; the form destroys it when it closes.
    /// </summary>
    public class KRQueryManager
    {
        private static readonly object syncRoot = new object();
        private static KRQueryManager instance;

        private KRKeywordQueryService keywordQueryService;
        private KRParentCtl ctlKeywordParent;
        private KRQueryType krQueryType = KRQueryType.Unknown;

        private KRQueryManager()
        {
        }

        public static KRQueryManager Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new KRQueryManager();
                    }
                    return instance;
                }
            }
        }

        public static void DestroyKRQueryManager()
        {
            lock (syncRoot)
            {
                instance = null;
            }
        }

        /// <summary>
        /// The type of the query last set.
        /// </summary>
        public KRQueryType GetKRQueryType
        {
            get { return krQueryType; }
        }

        /// <summary>
        /// Puts the result view into the form's result panel. The parent control, where there is
        /// one, gives the target whose new keywords are left out of the results.
        /// </summary>
        public void InitKRManager(Control queryExtension, KRParentCtl keywordParent, Panel pnlKRResult)
        {
            this.ctlKeywordParent = keywordParent;
            keywordQueryService = new KRKeywordQueryService();
            keywordQueryService.Dock = DockStyle.Fill;
            keywordQueryService.Visible = false;
            pnlKRResult.Controls.Add(keywordQueryService);
        }

        /// <summary>
        /// addKeywords gets the words the user adds from the results; recommendKeywords the words
        /// to query recommendations for next.
        /// </summary>
        public void InitAction(System.Action<string[]> addKeywords, System.Action<string[]> recommendKeywords)
        {
            keywordQueryService.AddKeywordsHandler = addKeywords;
            keywordQueryService.RecommendKeywordsHandler = recommendKeywords;
        }

        /// <summary>
        /// Limits the queries to the regions given (null or empty: all regions).
        /// </summary>
        public void InitRegionInfo(List<int> regionCodes)
        {
            KRController.Controller.SearchRegion = regionCodes == null || regionCodes.Count == 0 ? null : regionCodes.ToArray();
        }

        public void SetKeywordRecmHeight(int height)
        {
            keywordQueryService.SetHeight(height);
        }

        public void SetQueryKeywords(string[] keywords)
        {
            keywordQueryService.SetQueryKeywords(keywords);
        }

        /// <summary>
        /// Switches the query type; the seed-word result view is shown only for the seed-word
        /// types.
        /// </summary>
        public void SetKRQueryType(KRQueryType queryType)
        {
            krQueryType = queryType;
            if (keywordQueryService == null)
            {
                return;
            }
            if (IsKeywordSeedQuery(queryType))
            {
                keywordQueryService.ShowDetail();
            }
            else
            {
                keywordQueryService.HideDetail();
            }
        }

        /// <summary>
        /// Runs the seed-word query. passwordChecked tells that the caller verified the password
        /// just before; otherwise a missing password shows the password message instead.
        /// </summary>
        public void DoKeywordSeedQuery(bool passwordChecked)
        {
            UpdateTargetParent();
            keywordQueryService.DoQuery(passwordChecked);
        }

        /// <summary>
        /// The advanced query settings changed.
        /// </summary>
        public void QuerySettingChanged()
        {
            if (keywordQueryService != null)
            {
                keywordQueryService.UpdateKRQuery();
            }
        }

        /// <summary>
        /// The user left the target choice of the custom query; the results are filtered again
        /// against the target now chosen.
        /// </summary>
        public void CustomQueryParentLeaved()
        {
            RefreshKRResultDataGrid();
        }

        /// <summary>
        /// Shows the results again, leaving out the keywords now added to the target.
        /// </summary>
        public void RefreshKRResultDataGrid()
        {
            if (keywordQueryService == null)
            {
                return;
            }
            UpdateTargetParent();
            keywordQueryService.RefreshResult();
        }

        public int GetSelectedRowCount()
        {
            return keywordQueryService == null ? 0 : keywordQueryService.GetSelectedRowCount();
        }

        /// <summary>
        /// Stops the result view and forgets the form's settings; called when the form closes.
        /// </summary>
        public void DestroyResource()
        {
            if (keywordQueryService != null)
            {
                keywordQueryService.Close();
            }
            keywordQueryService = null;
            ctlKeywordParent = null;
            KRUtil.TargetParent = null;
            KRController.Controller.SearchRegion = null;
        }

        private void UpdateTargetParent()
        {
            KRUtil.TargetParent = ctlKeywordParent == null ? null : ctlKeywordParent.GetLocalFilterSEMObject();
        }

        private static bool IsKeywordSeedQuery(KRQueryType queryType)
        {
            return queryType == KRQueryType.KRKeywordQuery || queryType == KRQueryType.PickKeyword;
        }
    }
}
