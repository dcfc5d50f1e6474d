/*
 * Gives the rest of the assembly localized texts by name through one ResourceManager. Each SR
 * member passes a key constant from the nested Keys_SR to one of its two GetString overloads,
 * which look the key up in the culture stored in Keys_SR's static field. Members without arguments
 * return the resource text as it is, while members with arguments run it through string.Format.
 * Nothing is cached, so each read is a fresh lookup: a change of Culture shows on the next read,
 * while strings already handed out keep their old language.
 */
namespace GarveRel.PhoenixManagementObjects
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Localized text lookup for the Phoenix objects and their online services. Each member reads
    /// one resource key of GarveRel.PhoenixManagementObjects.SR.srt; the members with arguments
    /// fill the text's placeholders {0}, {1}, ... in order.
    /// </summary>
    internal class SR
    {
        /// <summary>
        /// Forwards to Keys_SR.Culture, a single static field. Setting it here changes the language
        /// of all later lookups on every thread, not only on the calling one.
        /// </summary>
        internal static CultureInfo Culture
        {
            get
            {
                return Keys_SR.Culture;
            }
            // Any value is stored as given with no check; setting null again hands the choice back
            // to each thread's UI culture.
            set
            {
                Keys_SR.Culture = value;
            }
        }

        /// <summary>
        /// The AO_ members down to AO_Suggestions_Display_NotLimit_Budget take no arguments, so
        /// their texts skip string.Format and any braces in them come out literally.
        /// </summary>
        internal static string AO_Colon
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Colon);
            }
        }

        internal static string AO_CoreWords_NotEffective
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_CoreWords_NotEffective);
            }
        }

        internal static string AO_CoreWords_NotLeft
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_CoreWords_NotLeft);
            }
        }

        internal static string AO_CoreWords_NotLeftFirst
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_CoreWords_NotLeftFirst);
            }
        }

        internal static string AO_CoreWords_Position_Info
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_CoreWords_Position_Info);
            }
        }

        internal static string AO_CoreWords_QualityDump
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_CoreWords_QualityDump);
            }
        }

        internal static string AO_CoreWords_Semicolon
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_CoreWords_Semicolon);
            }
        }

        /// <summary>
        /// Though it reads like a file name, it comes from the resource table like any other text,
        /// so its value can differ from one culture to another.
        /// </summary>
        internal static string AO_Idea_Mapping_FileName
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Idea_Mapping_FileName);
            }
        }

        internal static string AO_Suggestions_Display_Budget
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestions_Display_Budget);
            }
        }

        internal static string AO_Suggestions_Display_NotLimit_Budget
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestions_Display_NotLimit_Budget);
            }
        }

        /// <summary>
        /// Fills {0} and {1} with arg0 and arg1 by index. A text using a placeholder above {1}
        /// makes string.Format throw FormatException, while a text with fewer placeholders leaves
        /// the extra argument unused.
        /// </summary>
        internal static string AccountBudgetError1(object arg0, object arg1)
        {
            return Keys_SR.GetString(Keys_SR.AccountBudgetError1, arg0, arg1);
        }

        /// <summary>
        /// Takes the same two arguments as AccountBudgetError1 but reads a separate key, so the two
        /// cases can be worded apart; the caller decides which one applies.
        /// </summary>
        internal static string AccountBudgetError2(object arg0, object arg1)
        {
            return Keys_SR.GetString(Keys_SR.AccountBudgetError2, arg0, arg1);
        }

        internal static string AccountCampaignCountError
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AccountCampaignCountError);
            }
        }

        /// <summary>
        /// The StatusMap members return one whole resource text. Splitting it into entries is left
        /// to the caller, so the text's layout in every culture must match what that caller
        /// expects.
        /// </summary>
        internal static string AdGroupStatusMap
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdGroupStatusMap);
            }
        }

        internal static string AdGroup_Status_Local_Added
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdGroup_Status_Local_Added);
            }
        }

        internal static string AdStatusMap
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdStatusMap);
            }
        }

        internal static string CampaignAdgroupCountError
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.CampaignAdgroupCountError);
            }
        }

        /// <summary>
        /// A two-argument text like the account budget errors, read from its own key and formatted
        /// the same way.
        /// </summary>
        internal static string CampaignBudgetError1(object arg0, object arg1)
        {
            return Keys_SR.GetString(Keys_SR.CampaignBudgetError1, arg0, arg1);
        }

        /// <summary>
        /// PhoenixOrderItemSyntaxValidator calls this with the field's display name and the bid
        /// bounds already turned into strings. For a bid of 0.005, {0} gets the name, {1} gets
        /// MinCproPrice.ToString() and {2} gets MaxCproPrice.ToString().
        /// </summary>
        internal static string PriceRangeError(object arg0, object arg1, object arg2)
        {
            return Keys_SR.GetString(Keys_SR.PriceRangeError, arg0, arg1, arg2);
        }

        internal static string CampaignStatusMap
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.CampaignStatusMap);
            }
        }

        internal static string Campaign_IPExcludeOver
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Campaign_IPExcludeOver);
            }
        }

        internal static string Campaign_Status_Local_Added
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Campaign_Status_Local_Added);
            }
        }

        /// <summary>
        /// PhoenixSyntaxUtility.ReplaceWildcard reads this at each call, escapes it with
        /// Regex.Escape and builds the pattern from it, a colon and a lazy group inside braces. The
        /// wildcard mark that gets recognized therefore follows the current Culture: a text written
        /// while one culture was set may not match after switching.
        /// </summary>
        internal static string DefaultKeyword
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DefaultKeyword);
            }
        }

        internal static string EnterCharInTheFirstSentence(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.EnterCharInTheFirstSentence, arg0);
        }

        internal static string EnterCharInTheLastSentence(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.EnterCharInTheLastSentence, arg0);
        }

        internal static string EnterCharLocateInKeyword(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.EnterCharLocateInKeyword, arg0);
        }

        /// <summary>
        /// The only EnterChar member with three arguments. The caller must pass them in the order
        /// the text's {0}, {1} and {2} expect, since string.Format fills by index, not by meaning.
        /// </summary>
        internal static string EnterCharLocateMoreThanLimitedIndex(object arg0, object arg1, object arg2)
        {
            return Keys_SR.GetString(Keys_SR.EnterCharLocateMoreThanLimitedIndex, arg0, arg1, arg2);
        }

        internal static string EnterCharMoreThanOnce(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.EnterCharMoreThanOnce, arg0);
        }

        internal static string GeoTargetingsList
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.GeoTargetingsList);
            }
        }

        /// <summary>
        /// One value for {0}. A null arg0 reaches string.Format as a one-element array holding
        /// null, which formats as an empty string rather than throwing.
        /// </summary>
        internal static string HasEmptyWildCard(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.HasEmptyWildCard, arg0);
        }

        internal static string KT_Display_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Display_All);
            }
        }

        internal static string KeywordStatusMap
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KeywordStatusMap);
            }
        }

        /// <summary>
        /// The four Keyword_POS_ members and the three Keyword_Property_Type_ members each return
        /// one label. Nothing here ties a label to a value, so that mapping lives with the callers.
        /// </summary>
        internal static string Keyword_POS_Interrogative
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_POS_Interrogative);
            }
        }

        internal static string Keyword_POS_Noun
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_POS_Noun);
            }
        }

        internal static string Keyword_POS_Statement
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_POS_Statement);
            }
        }

        internal static string Keyword_POS_VO
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_POS_VO);
            }
        }

        internal static string Keyword_Property_Type_Broad
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Property_Type_Broad);
            }
        }

        internal static string Keyword_Property_Type_Exact
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Property_Type_Exact);
            }
        }

        internal static string Keyword_Property_Type_Phrase
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Property_Type_Phrase);
            }
        }

        /// <summary>
        /// The Status_Local_Added texts for campaign, ad group and keyword are separate keys, so
        /// each level can carry its own wording.
        /// </summary>
        internal static string Keyword_Status_Local_Added
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Status_Local_Added);
            }
        }

        /// <summary>
        /// The Login_ members return fixed texts, except Login_Server_Error, which takes one
        /// argument.
        /// </summary>
        internal static string Login_AuthCode_Error
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Login_AuthCode_Error);
            }
        }

        internal static string Login_Forbbiden_Error
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Login_Forbbiden_Error);
            }
        }

        internal static string Login_Parameter_Error
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Login_Parameter_Error);
            }
        }

        internal static string Login_Password_Modify
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Login_Password_Modify);
            }
        }

        internal static string Login_Register_Error
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Login_Register_Error);
            }
        }

        internal static string Login_SMS_Mobile_Number_Inconsistent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Login_SMS_Mobile_Number_Inconsistent);
            }
        }

        /// <summary>
        /// The only login text with a placeholder; arg0 fills {0}. Because this text goes through
        /// string.Format, any literal brace in its resource must be doubled as {{ or }}. The texts
        /// of members without arguments need no such escaping.
        /// </summary>
        internal static string Login_Server_Error(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.Login_Server_Error, arg0);
        }

        internal static string Login_Session_Error
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Login_Session_Error);
            }
        }

        internal static string Login_Username_Error
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Login_Username_Error);
            }
        }

        internal static string OnlineServiceNotAvailable
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.OnlineServiceNotAvailable);
            }
        }

        internal static string PhoenixWorkgroupName
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.PhoenixWorkgroupName);
            }
        }

        /// <summary>
        /// Display names of fields, one key per field. The key constant keeps the member's exact
        /// spelling, for example Property_Campaign_BugetOfflineTime. The resource entry must be
        /// spelled the same way, or the lookup returns null.
        /// </summary>
        internal static string Property_AdGroup_MaxPrice
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_AdGroup_MaxPrice);
            }
        }

        internal static string Property_AdGroup_Name
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_AdGroup_Name);
            }
        }

        internal static string Property_Ad_Description1
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Ad_Description1);
            }
        }

        internal static string Property_Ad_Description2
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Ad_Description2);
            }
        }

        internal static string Property_Ad_LinkUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Ad_LinkUrl);
            }
        }

        internal static string Property_Ad_MobileLinkUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Ad_MobileLinkUrl);
            }
        }

        internal static string Property_Ad_MobileShowUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Ad_MobileShowUrl);
            }
        }

        internal static string Property_Ad_Name
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Ad_Name);
            }
        }

        internal static string Property_Ad_ShowUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Ad_ShowUrl);
            }
        }

        /// <summary>
        /// Sublink1 to Sublink5 each have a text key and a _URL key, ten members in all. Each is
        /// looked up on its own, so a culture may fill some and not others.
        /// </summary>
        internal static string Property_Ad_Sublink1
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Ad_Sublink1);
            }
        }

        internal static string Property_Ad_Sublink1_URL
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Ad_Sublink1_URL);
            }
        }

        internal static string Property_Ad_Sublink2
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Ad_Sublink2);
            }
        }

        internal static string Property_Ad_Sublink2_URL
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Ad_Sublink2_URL);
            }
        }

        internal static string Property_Ad_Sublink3
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Ad_Sublink3);
            }
        }

        internal static string Property_Ad_Sublink3_URL
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Ad_Sublink3_URL);
            }
        }

        internal static string Property_Ad_Sublink4
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Ad_Sublink4);
            }
        }

        internal static string Property_Ad_Sublink4_URL
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Ad_Sublink4_URL);
            }
        }

        internal static string Property_Ad_Sublink5
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Ad_Sublink5);
            }
        }

        internal static string Property_Ad_Sublink5_URL
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Ad_Sublink5_URL);
            }
        }

        internal static string Property_Ad_Title
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Ad_Title);
            }
        }

        internal static string Property_Campaign_BugetOfflineTime
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Campaign_BugetOfflineTime);
            }
        }

        internal static string Property_Campaign_CproPrice
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Campaign_CproPrice);
            }
        }

        internal static string Property_Campaign_Device
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Campaign_Device);
            }
        }

        internal static string Property_Campaign_MobilePriceRatio
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Campaign_MobilePriceRatio);
            }
        }

        internal static string Property_Campaign_Name
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Campaign_Name);
            }
        }

        internal static string Property_Campaign_Schedule
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Campaign_Schedule);
            }
        }

        internal static string Property_Campaign_ShowProb
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Campaign_ShowProb);
            }
        }

        internal static string Property_Common_Budget
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Common_Budget);
            }
        }

        internal static string Property_Common_ExcludeIP
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Common_ExcludeIP);
            }
        }

        internal static string Property_Common_ExcludeWord
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Common_ExcludeWord);
            }
        }

        internal static string Property_Common_Pause
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Common_Pause);
            }
        }

        internal static string Property_Common_RegionTarget
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Common_RegionTarget);
            }
        }

        internal static string Property_Common_Status
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Common_Status);
            }
        }

        /// <summary>
        /// The keyword field labels, six members from LinkURL to Type, each with its own key and
        /// looked up anew on every read.
        /// </summary>
        internal static string Property_OrderItem_LinkURL
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_OrderItem_LinkURL);
            }
        }

        internal static string Property_OrderItem_MobileLinkURL
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_OrderItem_MobileLinkURL);
            }
        }

        internal static string Property_OrderItem_Name
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_OrderItem_Name);
            }
        }

        internal static string Property_OrderItem_Price
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_OrderItem_Price);
            }
        }

        internal static string Property_OrderItem_Quality
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_OrderItem_Quality);
            }
        }

        internal static string Property_OrderItem_Type
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_OrderItem_Type);
            }
        }

        /// <summary>
        /// Like the other StatusMap members, returns the whole text unparsed.
        /// </summary>
        internal static string SublinkAdStatusMap
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.SublinkAdStatusMap);
            }
        }

        internal static string Too_Many_Change
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Too_Many_Change);
            }
        }

        /// <summary>
        /// Fills {0} to {2} with the three arguments in order. The member, the key constant and the
        /// resource entry share one spelling, and all three must stay identical for the lookup to
        /// succeed.
        /// </summary>
        internal static string WorkItemDownloadErrorErtry(object arg0, object arg1, object arg2)
        {
            return Keys_SR.GetString(Keys_SR.WorkItemDownloadErrorErtry, arg0, arg1, arg2);
        }

        /// <summary>
        /// The WorkItemName members, from AccountSearch to ReverseSearchTerms, are fixed names with
        /// no arguments.
        /// </summary>
        internal static string WorkItemNameAccountSearch
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.WorkItemNameAccountSearch);
            }
        }

        internal static string WorkItemNameCampaignSearch
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.WorkItemNameCampaignSearch);
            }
        }

        internal static string WorkItemNameAdgroupSearch
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.WorkItemNameAdgroupSearch);
            }
        }

        internal static string WorkItemNameArea
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.WorkItemNameArea);
            }
        }

        internal static string WorkItemNameIdeaPlacement
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.WorkItemNameIdeaPlacement);
            }
        }

        internal static string WorkItemNameIdeaSearch
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.WorkItemNameIdeaSearch);
            }
        }

        internal static string WorkItemNameKeywordSearch
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.WorkItemNameKeywordSearch);
            }
        }

        internal static string WorkItemNameReverseSearchTerms
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.WorkItemNameReverseSearchTerms);
            }
        }

        /// <summary>
        /// Three values for {0}, {1} and {2}. Each call reads and formats the text anew, so
        /// repeated progress messages follow any Culture change between calls.
        /// </summary>
        internal static string WorkItemProgressDownloadFile(object arg0, object arg1, object arg2)
        {
            return Keys_SR.GetString(Keys_SR.WorkItemProgressDownloadFile, arg0, arg1, arg2);
        }

        /// <summary>
        /// One value for {0}; formatted the same way as the other single-argument members.
        /// </summary>
        internal static string WorkItemSendReportRequest(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.WorkItemSendReportRequest, arg0);
        }

        /// <summary>
        /// One value for {0}; a missing resource text here makes string.Format throw
        /// ArgumentNullException rather than return null.
        /// </summary>
        internal static string WorkItemWaitReport(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.WorkItemWaitReport, arg0);
        }

        /// <summary>
        /// Holds all lookup state for SR: the key names, the culture and the ResourceManager. Every
        /// SR member goes through one of the two GetString overloads below, so a change to how
        /// lookups work only needs edits here.
        /// </summary>
        internal class Keys_SR
        {
            internal static CultureInfo Culture
            {
                get
                {
                    return _culture;
                }
                set
                {
                    _culture = value;
                }
            }

            /// <summary>
            /// Returns the raw text in the culture held in _culture. With null, ResourceManager
            /// uses the current thread's UI culture, then falls back from a specific culture to its
            /// neutral culture and then to the neutral resources. A key absent at every level gives
            /// null. When no usable resource set exists at all, the call throws
            /// MissingManifestResourceException.
            /// </summary>
            internal static string GetString(string key)
            {
                return resourceManager.GetString(key, _culture);
            }

            /// <summary>
            /// The overload for members with arguments. A call with only a key binds to the
            /// overload above, since C# prefers a match without params expansion.
            /// </summary>
            internal static string GetString(string key, params object[] args)
            {
                // Read in the same culture as the plain overload, so each culture's text must use
                // the same placeholders as every other culture's text for that key.
                string format = resourceManager.GetString(key, _culture);
                // string.Format formats numbers and dates in args with the thread's current
                // culture, not with _culture. A double 0.5 may therefore print with a comma on one
                // thread and a dot on another, even when the text's language is the same.
                return string.Format(format, args);
            }

            /// <summary>
            /// Each constant's value equals its name and is the resource key as stored. If the
            /// value and the resource name drift apart, the lookup finds nothing: plain members
            /// return null and formatted members throw.
            /// </summary>
            internal const string AO_Colon = "AO_Colon";
            internal const string AO_CoreWords_NotEffective = "AO_CoreWords_NotEffective";
            internal const string AO_CoreWords_NotLeft = "AO_CoreWords_NotLeft";
            internal const string AO_CoreWords_NotLeftFirst = "AO_CoreWords_NotLeftFirst";
            internal const string AO_CoreWords_Position_Info = "AO_CoreWords_Position_Info";
            internal const string AO_CoreWords_QualityDump = "AO_CoreWords_QualityDump";
            internal const string AO_CoreWords_Semicolon = "AO_CoreWords_Semicolon";
            internal const string AO_Idea_Mapping_FileName = "AO_Idea_Mapping_FileName";
            internal const string AO_Suggestions_Display_Budget = "AO_Suggestions_Display_Budget";
            internal const string AO_Suggestions_Display_NotLimit_Budget = "AO_Suggestions_Display_NotLimit_Budget";
            internal const string AccountBudgetError1 = "AccountBudgetError1";
            internal const string AccountBudgetError2 = "AccountBudgetError2";
            internal const string AccountCampaignCountError = "AccountCampaignCountError";
            internal const string AdGroupStatusMap = "AdGroupStatusMap";
            internal const string AdGroup_Status_Local_Added = "AdGroup_Status_Local_Added";
            internal const string AdStatusMap = "AdStatusMap";
            internal const string CampaignAdgroupCountError = "CampaignAdgroupCountError";
            internal const string CampaignBudgetError1 = "CampaignBudgetError1";
            internal const string CampaignStatusMap = "CampaignStatusMap";
            internal const string PriceRangeError = "PriceRangeError";
            internal const string Campaign_IPExcludeOver = "Campaign_IPExcludeOver";
            internal const string Campaign_Status_Local_Added = "Campaign_Status_Local_Added";
            internal const string DefaultKeyword = "DefaultKeyword";
            internal const string EnterCharInTheFirstSentence = "EnterCharInTheFirstSentence";
            internal const string EnterCharInTheLastSentence = "EnterCharInTheLastSentence";
            internal const string EnterCharLocateInKeyword = "EnterCharLocateInKeyword";
            internal const string EnterCharLocateMoreThanLimitedIndex = "EnterCharLocateMoreThanLimitedIndex";
            internal const string EnterCharMoreThanOnce = "EnterCharMoreThanOnce";
            internal const string GeoTargetingsList = "GeoTargetingsList";
            internal const string HasEmptyWildCard = "HasEmptyWildCard";
            internal const string KT_Display_All = "KT_Display_All";
            internal const string KeywordStatusMap = "KeywordStatusMap";
            internal const string Keyword_POS_Interrogative = "Keyword_POS_Interrogative";
            internal const string Keyword_POS_Noun = "Keyword_POS_Noun";
            internal const string Keyword_POS_Statement = "Keyword_POS_Statement";
            internal const string Keyword_POS_VO = "Keyword_POS_VO";
            internal const string Keyword_Property_Type_Broad = "Keyword_Property_Type_Broad";
            internal const string Keyword_Property_Type_Exact = "Keyword_Property_Type_Exact";
            internal const string Keyword_Property_Type_Phrase = "Keyword_Property_Type_Phrase";
            internal const string Keyword_Status_Local_Added = "Keyword_Status_Local_Added";
            internal const string Login_AuthCode_Error = "Login_AuthCode_Error";
            internal const string Login_Forbbiden_Error = "Login_Forbbiden_Error";
            internal const string Login_Parameter_Error = "Login_Parameter_Error";
            internal const string Login_Password_Modify = "Login_Password_Modify";
            internal const string Login_Register_Error = "Login_Register_Error";
            internal const string Login_SMS_Mobile_Number_Inconsistent = "Login_SMS_Mobile_Number_Inconsistent";
            internal const string Login_Server_Error = "Login_Server_Error";
            internal const string Login_Session_Error = "Login_Session_Error";
            internal const string Login_Username_Error = "Login_Username_Error";
            internal const string OnlineServiceNotAvailable = "OnlineServiceNotAvailable";
            internal const string PhoenixWorkgroupName = "PhoenixWorkgroupName";
            internal const string Property_AdGroup_MaxPrice = "Property_AdGroup_MaxPrice";
            internal const string Property_AdGroup_Name = "Property_AdGroup_Name";
            internal const string Property_Ad_Description1 = "Property_Ad_Description1";
            internal const string Property_Ad_Description2 = "Property_Ad_Description2";
            internal const string Property_Ad_LinkUrl = "Property_Ad_LinkUrl";
            internal const string Property_Ad_MobileLinkUrl = "Property_Ad_MobileLinkUrl";
            internal const string Property_Ad_MobileShowUrl = "Property_Ad_MobileShowUrl";
            internal const string Property_Ad_Name = "Property_Ad_Name";
            internal const string Property_Ad_ShowUrl = "Property_Ad_ShowUrl";
            internal const string Property_Ad_Sublink1 = "Property_Ad_Sublink1";
            internal const string Property_Ad_Sublink1_URL = "Property_Ad_Sublink1_URL";
            internal const string Property_Ad_Sublink2 = "Property_Ad_Sublink2";
            internal const string Property_Ad_Sublink2_URL = "Property_Ad_Sublink2_URL";
            internal const string Property_Ad_Sublink3 = "Property_Ad_Sublink3";
            internal const string Property_Ad_Sublink3_URL = "Property_Ad_Sublink3_URL";
            internal const string Property_Ad_Sublink4 = "Property_Ad_Sublink4";
            internal const string Property_Ad_Sublink4_URL = "Property_Ad_Sublink4_URL";
            internal const string Property_Ad_Sublink5 = "Property_Ad_Sublink5";
            internal const string Property_Ad_Sublink5_URL = "Property_Ad_Sublink5_URL";
            internal const string Property_Ad_Title = "Property_Ad_Title";
            internal const string Property_Campaign_BugetOfflineTime = "Property_Campaign_BugetOfflineTime";
            internal const string Property_Campaign_CproPrice = "Property_Campaign_CproPrice";
            internal const string Property_Campaign_Device = "Property_Campaign_Device";
            internal const string Property_Campaign_MobilePriceRatio = "Property_Campaign_MobilePriceRatio";
            internal const string Property_Campaign_Name = "Property_Campaign_Name";
            internal const string Property_Campaign_Schedule = "Property_Campaign_Schedule";
            internal const string Property_Campaign_ShowProb = "Property_Campaign_ShowProb";
            internal const string Property_Common_Budget = "Property_Common_Budget";
            internal const string Property_Common_ExcludeIP = "Property_Common_ExcludeIP";
            internal const string Property_Common_ExcludeWord = "Property_Common_ExcludeWord";
            internal const string Property_Common_Pause = "Property_Common_Pause";
            internal const string Property_Common_RegionTarget = "Property_Common_RegionTarget";
            internal const string Property_Common_Status = "Property_Common_Status";
            internal const string Property_OrderItem_LinkURL = "Property_OrderItem_LinkURL";
            internal const string Property_OrderItem_MobileLinkURL = "Property_OrderItem_MobileLinkURL";
            internal const string Property_OrderItem_Name = "Property_OrderItem_Name";
            internal const string Property_OrderItem_Price = "Property_OrderItem_Price";
            internal const string Property_OrderItem_Quality = "Property_OrderItem_Quality";
            internal const string Property_OrderItem_Type = "Property_OrderItem_Type";
            internal const string SublinkAdStatusMap = "SublinkAdStatusMap";
            internal const string Too_Many_Change = "Too_Many_Change";
            internal const string WorkItemDownloadErrorErtry = "WorkItemDownloadErrorErtry";
            internal const string WorkItemNameAccountSearch = "WorkItemNameAccountSearch";
            internal const string WorkItemNameCampaignSearch = "WorkItemNameCampaignSearch";
            internal const string WorkItemNameAdgroupSearch = "WorkItemNameAdgroupSearch";
            internal const string WorkItemNameArea = "WorkItemNameArea";
            internal const string WorkItemNameIdeaPlacement = "WorkItemNameIdeaPlacement";
            internal const string WorkItemNameIdeaSearch = "WorkItemNameIdeaSearch";
            internal const string WorkItemNameKeywordSearch = "WorkItemNameKeywordSearch";
            internal const string WorkItemNameReverseSearchTerms = "WorkItemNameReverseSearchTerms";
            internal const string WorkItemProgressDownloadFile = "WorkItemProgressDownloadFile";
            internal const string WorkItemSendReportRequest = "WorkItemSendReportRequest";
            internal const string WorkItemWaitReport = "WorkItemWaitReport";

            /// <summary>
            /// Null means follow the thread's UI culture until Culture is set.
            /// </summary>
            private static CultureInfo _culture = null;

            /// <summary>
            /// The base name and assembly that locate the resources. Satellite assemblies for other
            /// cultures are found under this same base name, so renaming the resource file or
            /// moving SR to another assembly breaks every lookup. The manager is created during
            /// Keys_SR's static initialization, before its members are first used.
            /// </summary>
            internal static ResourceManager resourceManager = new ResourceManager("GarveRel.PhoenixManagementObjects.SR.srt", typeof(SR).Assembly);
        }
    }
}
