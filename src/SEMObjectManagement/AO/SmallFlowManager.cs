/*
 * Answers whether optional optimization tools may be used, through one lazily created instance.
 * CanAccessAO and CanAccessFastNewCampaign return true without any check. The keyword recommend
 * group and keywords assemble flags ask the tracing component's tactic configuration whether their
 * tactic ID is valid.
 */
using GarveRel.SEMObjectManagement;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;
using com.phoenix.v2;
using GarveRel.Shared.TraceManage;

namespace GarveRel.SEMObjectManagement.AO
{
    public class SmallFlowManager
    {
        #region singleton
        private static SmallFlowManager _instance;

        private SmallFlowManager() { }
        public static SmallFlowManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (typeof(SmallFlowManager))
                    {
                        if (_instance == null)
                        {
                            _instance = new SmallFlowManager();
                        }
                    }
                }

                return _instance;
            }
        }
        #endregion

        #region TacticId
        /// <summary>
        /// Tactic IDs handed to the tactic configuration's IsValid check.
        /// </summary>
        private const int ACCOUNT_OPTIMIZATION = 8;
        private const int FAST_NEW_CAMPAIGN = 8;
        private const int KEYWORD_RECOMMEND_GROUP = 11;
        private const int KEYWORDS_ASSEMBLE = 12;
        #endregion

        //返回值表示工具是否能够使用。
        private bool CanAccessTactic(int tacticId)
        {
            // With no tactic configuration loaded, every tactic is treated as unavailable.
            if (TraceUtils.GetInstance().TacticConfig == null)
            {
                return false;
            }
            return TraceUtils.GetInstance().TacticConfig.IsValid(tacticId);

        }


        #region 属性

        /// <summary>
        /// 访问权限
        /// </summary>
        public bool CanAccessAO
        {
            // This answer does not depend on any configuration, so the CanAccessAO condition in
            // NeedRefreshAO never blocks a refresh.
            get
            {
                return true;
            }
        }

        public bool CanAccessFastNewCampaign
        {
            get
            {
                return true;
            }
        }

        public bool CanAccessKeywordRecommendGroup
        {
            get
            {
                return CanAccessTactic(KEYWORD_RECOMMEND_GROUP);
            }
        }

        #endregion

        public bool CanAccessKeywordsAssemble
        {
            get
            {
                return CanAccessTactic(KEYWORDS_ASSEMBLE);
            }
        }
    }
}
