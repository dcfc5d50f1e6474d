/*
 * Gathers property-key string constants grouped by subject: fields common to all suggestions, then
 * plan, unit, keyword, creative and edit fields. Several names in different groups share one
 * string, so they address the same dictionary entry and cannot hold separate values. Because these
 * are const fields, each value is copied into any assembly that uses it, so changing a string here
 * requires rebuilding those assemblies.
 */
using System;

namespace GarveRel.SEMObjects
{
    public class AOIdeaPropertyConstants
    {
        ///通用
        public const System.String Common_Property_BeginDate = "begindate";
        public const System.String Common_Property_EndDate = "enddate";
        public const System.String Common_Property_BeginValue = "beginvalue";
        public const System.String Common_Property_EndValue = "endvalue";
        public const System.String Common_Property_DecrType = "decrtype";
        public const System.String Common_Property_Decr = "decr";
        public const System.String Common_Property_IsDecr = "isdecr";
        public const System.String Common_Property_BeginShowq = "beginshowq";
        public const System.String Common_Property_EndShowq = "endshowq";
        /// <summary>
        /// Holds "modelcount", which differs from Idea_Property_Problem_Materials_Count ("count")
        /// even though both describe a count of problem materials.
        /// </summary>
        public const System.String Common_Property_ModelCount = "modelcount";//问题物料个数
        public const System.String Common_Property_ClickLost = "clklost"; //近7天潜在点击损失
        public const System.String Common_Property_Suggest_Budget = "suggestbudget"; //日限额调整建议值
        public const System.String Common_Property_Budget_Type = "bgttype";
        public const System.String Common_Property_Reason = "reason";
        public const System.String Common_Property_OffTime = "offtime"; //最近一次下线时间(系统停投)
        public const System.String Common_Property_MD5 = "optmd5"; //建议的唯一编号（MD5）
        public const System.String Common_Property_OptTime = "opttime"; //优化时间
        public const System.String Common_Property_Suggest_State = "suggeststate"; //建议状态 0 未处理 1 已经处理过
        public const System.String Common_Property_Extra = "extra"; //额外参数
        /// <summary>
        /// Mixed case, unlike most keys here; the Properties dictionaries in AOIdeaBase and
        /// AOIdeaItemBase use the default case-sensitive string comparer, so lookups must match
        /// this exact spelling.
        /// </summary>
        public const System.String Common_Property_Suggestion_Operation = "SuggestionOperaion";     //单条数据的效果操作按钮，自定义属性

        /// SEPlan
        //计划推广时段：例如从2007年05月20日 - 持续投放
        //建议说明：建议设置时段为：从2007年05月20日到持续投放
        public const System.String Plan_Property_CurrentStop_Schedule = "plancyc";
        public const System.String Plan_Property_Suggest_Schedule = "suggestcyc";

        /// <summary>
        /// Plan_Property_ID and Plan_Property_Del_ID are both "planid", and Plan_Property_Name and
        /// Plan_Property_Del_Name are both "planname", so the delete variants read and write the
        /// same entries as these.
        /// </summary>
        public const System.String Plan_Property_Name = "planname";
        public const System.String Plan_Property_ID = "planid";
        public const System.String Plan_Property_Del_ID = "planid";
        public const System.String Plan_Property_Del_Name = "planname";
        /// <summary>
        /// The recommended-plan keys carry a "recm" prefix, which keeps them apart from the current
        /// plan's "planid" and "planname".
        /// </summary>
        public const System.String Plan_Property_Rec_ID = "recmplanid";
        public const System.String Plan_Property_Rec_Name = "recmplanname";


        /// SEUnit
        public const String Unit_Property_ID = "unitid";
        public const String Unit_Property_Name = "unitname";
        /// <summary>
        /// Same strings as Unit_Property_ID and Unit_Property_Name above, so the delete variants
        /// share their dictionary entries.
        /// </summary>
        public const System.String Unit_Property_Del_ID = "unitid";
        public const System.String Unit_Property_Del_Name = "unitname";
        /// <summary>
        /// The "recm" prefix separates the recommended unit from the current one.
        /// </summary>
        public const System.String Unit_Property_Rec_ID = "recmunitid";
        public const System.String Unit_Property_Rec_Name = "recmunitname";

        //Keyword推荐
        public const System.String Keyword_Property_ID = "winfoid";
        /// <summary>
        /// Same value as Keyword_Property_ShowWord below; setting either one sets both.
        /// </summary>
        public const System.String Keyword_Property_Name = "showword";
        public const System.String Keyword_Property_RecmBid = "recmbid";
        public const System.String Keyword_Property_RecmMatch = "recmwmatch";
        public const System.String Keyword_Property_Begin_Match = "beginwmatch";
        public const System.String Keyword_Property_End_Match = "endwmatch";

        /// <summary>
        /// The keyword keys from here on mirror field names of keyword records, mostly in lower
        /// case without separators.
        /// </summary>
        public const System.String Keyword_Property_ShowDownRatio = "showdownratio";
        public const System.String Keyword_Property_OrigShowWord = "origshowword";
        public const System.String Keyword_Property_ShowWord = "showword";
        public const System.String Keyword_Property_WordID = "wordid";
        /// <summary>
        /// Same string as Idea_Property_StarType further down.
        /// </summary>
        public const System.String Keyword_Property_StarType = "startype";
        /// <summary>
        /// Five keys named by a two-digit suffix; the suffix is used as it stands and has no
        /// further meaning in this code.
        /// </summary>
        public const System.String Keyword_Property_Word_Cnt_11 = "word_cnt_11";
        public const System.String Keyword_Property_Word_Cnt_12 = "word_cnt_12";
        public const System.String Keyword_Property_Word_Cnt_13 = "word_cnt_13";
        public const System.String Keyword_Property_Word_Cnt_21 = "word_cnt_21";
        public const System.String Keyword_Property_Word_Cnt_23 = "word_cnt_23";
        /// <summary>
        /// Same "isnew" string as Idea_Property_Is_New, and distinct from
        /// Keyword_Property_IsNewWord ("isnewword").
        /// </summary>
        public const System.String Keyword_Property_IsNew = "isnew"; //判断是否新词
        public const System.String Keyword_Property_Kwc = "kwc";
        public const System.String Keyword_Property_Dailypv = "dailypv";
        public const System.String Keyword_Property_Isfstscreen = "isfstscreen";
        public const System.String Keyword_Property_Showq = "showqstat";
        public const System.String Keyword_Property_Bid = "bid";
        public const System.String Keyword_Property_UnitBid = "unitbid";
        public const System.String Keyword_Property_LeftScreenBid = "leftscreenbid";
        public const System.String Keyword_Property_LeftTopBid = "lefttopbid";
        public const System.String Keyword_Property_WMatch = "wmatch";
        public const System.String Keyword_Property_EnterTime = "entertime";
        public const System.String Keyword_Property_WordStat = "wordstat";
        public const System.String Keyword_Property_AvgRank = "avgrank";
        public const System.String Keyword_Property_InvalidSearchBid = "invalidsearchbid";
        /// <summary>
        /// Despite the Common prefix, this key sits among the keyword keys; its value is
        /// "noshowreason".
        /// </summary>
        public const System.String Common_Property_NoShowReason = "noshowreason";
        public const System.String Keyword_Property_PauseStat = "pausestat";
        public const System.String Keyword_Property_QDump = "qdump";
        public const System.String Keyword_Property_PreFideaID = "prefideaid";
        public const System.String Keyword_Property_ProvAvgRank = "provavgrank";
        public const System.String Keyword_Property_PaySum = "paysum";
        /// <summary>
        /// Also named Common but placed in the keyword group; the key is "clks".
        /// </summary>
        public const System.String Common_Property_Clks = "clks";

        /// <summary>
        /// The constant's name and its string differ: the stored key is "applylefttopbidfirst".
        /// </summary>
        public const System.String Keyword_Property_Suggestion_Priority = "applylefttopbidfirst"; //近一个月是否人工申请过左首或侧首
        public const System.String Keyword_Property_IsNewWord = "isnewword"; //是否新词


        //newidea
        public const System.String Idea_Property_StarType = "startype"; //关键词星型
        /// <summary>
        /// Uses the bare key "count", not the "modelcount" of Common_Property_ModelCount.
        /// </summary>
        public const System.String Idea_Property_Problem_Materials_Count = "count"; //问题物料个数
        public const System.String Idea_Property_Current_Region = "currentwregion"; //当前的地域
        public const System.String Idea_Property_Is_New = "isnew"; //是否是新词
        /// <summary>
        /// Start index, end index and total count describe paging of a queried data set.
        /// </summary>
        public const String Idea_Property_Start_Index = "startindex"; //查询数据开始索引位置
        public const String Idea_Property_End_Index = "endindex"; //查询数据结束索引位置
        public const String Idea_Property_TotalNum = "totalnum"; //查询数据总数
        public const String Idea_Property_TotalRecmNum = "totalrecmnum"; //关键词总数
        /// <summary>
        /// The Edit keys are PascalCase words such as "Price" or "CampaignName", unlike the
        /// lower-case keys above, so the two styles never collide.
        /// </summary>
        public const String Edit_Property_Bid = "Price";
        public const String Edit_Property_MatchType = "MatchType";
        public const String Edit_Property_Pause = "Pause";
        public const String Edit_Property_Plan = "CampaignName";
        public const String Edit_Property_Unit = "AdGroupName";
        public const String Edit_Property_Budget = "Budget";
        public const String Edit_Property_BudgetType = "BudgetType";
        public const String Edit_Property_LocalStatus = "LocalStatus";
        public const String Edit_Property_Plan_Status = "CampaignStatus";
        public const String Edit_Property_Unit_Status = "AdGroupStatus";
        public const String Edit_Property_Keyword_Status = "KeywordStatus";
        /// <summary>
        /// The creative keys hold the ID, the title, two description lines, the display URL and the
        /// target URL.
        /// </summary>
        public const String Creative_Property_ID = "ideaid";
        public const String Creative_Property_Title = "title";
        public const String Creative_Property_Desc1 = "desc1";
        public const String Creative_Property_Desc2 = "desc2";
        public const String Creative_Property_ShowUrl = "showurl";
        public const String Creative_Property_Url = "url";

        //xxparser 新增创意属性
        public const String Creative_Property_ShadowTitle = "shadow_title";
        /// <summary>
        /// The shadow keys repeat each creative field with a "shadow_" prefix, so both sets of
        /// values can sit in one dictionary.
        /// </summary>
        public const String Creative_Property_ShadowDesc1 = "shadow_desc1";
        public const String Creative_Property_ShadowDesc2 = "shadow_desc2";
        public const String Creative_Property_ShadowShowUrl = "shadow_showurl";
        public const String Creative_Property_ShadowUrl = "shadow_url";
        /// <summary>
        /// The key "isopted" sits beside the shadow keys.
        /// </summary>
        public const String Creative_Property_Isopted = "isopted";

    }
}
