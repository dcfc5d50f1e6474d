/*
 * Turns fixed entry names into display text held in an embedded resource set, with the language
 * picked from one shared culture setting. Every member of the outer class passes the constant of
 * the same name from the nested Keys_SR class to one of two GetString overloads, and both
 * overloads query one ResourceManager. Members without arguments return the stored text as it is,
 * while members with arguments run it through string.Format. SR keeps no copy of any text, so
 * every read repeats the lookup, and a change to Keys_SR.Culture affects all later reads from any
 * thread.
 */
namespace GarveRel.SEMObjectManagement
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Localized text lookup for object management (download, upload, validation, reports). Each member
    /// reads one resource key of GarveRel.SEMObjectManagement.SR.srt; the members with arguments fill the
    /// text's placeholders {0}, {1}, ... in order.
    /// </summary>
    internal class SR
    {
        /// <summary>
        /// Every access repeats the lookup. A caller that keeps the returned string keeps the old
        /// language after Keys_SR.Culture changes, and must read the property again to get the new
        /// text. When no culture in the fallback chain holds the key, ResourceManager.GetString
        /// returns null, so a parameterless member like this one can hand null to its caller
        /// instead of throwing.
        /// </summary>
        internal static string AdGroup_Status_Published
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdGroup_Status_Published);
            }
        }

        internal static string Ad_Object_Type
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_Object_Type);
            }
        }

        internal static string Ad_Status_Published
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_Status_Published);
            }
        }

        internal static string Adgroup_Object_Type
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Adgroup_Object_Type);
            }
        }

        /// <summary>
        /// The Begin, End, UnPress and Update members form families per object kind by name only.
        /// Each one reads its own key and shares nothing with the others except the lookup path, so
        /// editing one entry's text never changes another.
        /// </summary>
        internal static string BeginAccounts_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.BeginAccounts_All);
            }
        }

        internal static string BeginAdgroups_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.BeginAdgroups_All);
            }
        }

        internal static string BeginCampaigns_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.BeginCampaigns_All);
            }
        }

        internal static string BeginCreatives_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.BeginCreatives_All);
            }
        }

        internal static string BeginKeywords_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.BeginKeywords_All);
            }
        }

        internal static string BeginMonitor_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.BeginMonitor_All);
            }
        }

        internal static string BeginSublinkAds_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.BeginSublinkAds_All);
            }
        }

        /// <summary>
        /// Properties like this call the one-argument GetString, which never formats. A {0} added
        /// to this resource text would be shown literally rather than filled in. Showing a value
        /// inside this message needs a new method that takes an argument and calls the params
        /// overload, as Material_Delete_Operation_Error does.
        /// </summary>
        internal static string BeidouAdGroupDuplicateValidationError
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.BeidouAdGroupDuplicateValidationError);
            }
        }

        internal static string BeidouQTDuplicateValidationError
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.BeidouQTDuplicateValidationError);
            }
        }

        internal static string Campaign_Object_Type
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Campaign_Object_Type);
            }
        }

        internal static string Campaign_Status_Published
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Campaign_Status_Published);
            }
        }

        internal static string CreateFileDirectory_Exception
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.CreateFileDirectory_Exception);
            }
        }

        /// <summary>
        /// The text is returned exactly as stored, so any line breaks or punctuation in the
        /// resource entry reach the caller unchanged.
        /// </summary>
        internal static string DeleteLocalObject_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DeleteLocalObject_All);
            }
        }

        internal static string Device_Switching
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Device_Switching);
            }
        }

        internal static string DownloadAdgroups_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DownloadAdgroups_Recent);
            }
        }

        internal static string DownloadCampaigns_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DownloadCampaigns_Recent);
            }
        }

        internal static string DownloadCreatives_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DownloadCreatives_Recent);
            }
        }

        internal static string DownloadError_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DownloadError_All);
            }
        }

        internal static string DownloadFolder_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DownloadFolder_Recent);
            }
        }

        internal static string DownloadKeywords_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DownloadKeywords_Recent);
            }
        }

        internal static string DownloadMonitor_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DownloadMonitor_Recent);
            }
        }

        internal static string DownloadSublinkAds_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DownloadSublinkAds_Recent);
            }
        }

        /// <summary>
        /// The Download_Process members are plain lookups like the rest. The text for the Download
        /// and Update variants lives under separate keys, so one can be reworded without touching
        /// the other.
        /// </summary>
        internal static string Download_Process_DownloadAdStatus
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Download_Process_DownloadAdStatus);
            }
        }

        internal static string Download_Process_DownloadKeywordStatus
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Download_Process_DownloadKeywordStatus);
            }
        }

        internal static string Download_Process_DownloadSublinkAdStatus
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Download_Process_DownloadSublinkAdStatus);
            }
        }

        internal static string Download_Process_UpdateAdStatus
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Download_Process_UpdateAdStatus);
            }
        }

        internal static string Download_Process_UpdateKeywordStatus
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Download_Process_UpdateKeywordStatus);
            }
        }

        internal static string Download_Process_UpdateSublinkAdStatus
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Download_Process_UpdateSublinkAdStatus);
            }
        }

        /// <summary>
        /// Formats with two values, the first filling {0} and the second {1}. If the stored text
        /// were "{0} / {1}", Downloading_All(3, 10) would return "3 / 10". Numbers are rendered
        /// with the thread's CurrentCulture, not Keys_SR.Culture, because string.Format is called
        /// without a provider. So the language of the words and the style of the numbers can
        /// differ.
        /// </summary>
        internal static string Downloading_All(object arg0, object arg1)
        {
            return Keys_SR.GetString(Keys_SR.Downloading_All, arg0, arg1);
        }

        internal static string EndAccounts_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EndAccounts_All);
            }
        }

        internal static string EndAdgroups_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EndAdgroups_All);
            }
        }

        internal static string EndCampaigns_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EndCampaigns_All);
            }
        }

        /// <summary>
        /// The key string equals this member name letter for letter, so the entry in the resource
        /// set must use exactly this spelling. Otherwise the lookup finds nothing and null is
        /// returned.
        /// </summary>
        internal static string EndCreativse_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EndCreativse_All);
            }
        }

        internal static string EndKeywords_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EndKeywords_All);
            }
        }

        internal static string EndSublinkAds_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EndSublinkAds_All);
            }
        }

        /// <summary>
        /// These descriptions come back unformatted, so any separators or braces stored in them
        /// reach the caller verbatim. Each of the ALL, CSV, HTML, TXT and ZIP variants has its own
        /// key.
        /// </summary>
        internal static string File_Filter_Description_ALL
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.File_Filter_Description_ALL);
            }
        }

        internal static string File_Filter_Description_CSV
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.File_Filter_Description_CSV);
            }
        }

        internal static string File_Filter_Description_HTML
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.File_Filter_Description_HTML);
            }
        }

        internal static string File_Filter_Description_TXT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.File_Filter_Description_TXT);
            }
        }

        internal static string File_Filter_Description_ZIP
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.File_Filter_Description_ZIP);
            }
        }

        internal static string GetAllFilesPath_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.GetAllFilesPath_Recent);
            }
        }

        internal static string GetChangedList_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.GetChangedList_Recent);
            }
        }

        internal static string GetLastDownloadDate_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.GetLastDownloadDate_Recent);
            }
        }

        internal static string InitParameter_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.InitParameter_All);
            }
        }

        internal static string KT_Fetch_Adgroup_Succeed
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Fetch_Adgroup_Succeed);
            }
        }

        internal static string KT_Fetch_Campaign_Succeed
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Fetch_Campaign_Succeed);
            }
        }

        internal static string KT_Fetch_Keywords_Succeed
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Fetch_Keywords_Succeed);
            }
        }

        internal static string KT_Fetching_Adgroup
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Fetching_Adgroup);
            }
        }

        internal static string KT_Fetching_Campaigns
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Fetching_Campaigns);
            }
        }

        internal static string KT_Fetching_Keywords
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Fetching_Keywords);
            }
        }

        internal static string KT_Load_Category_Succeed
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Load_Category_Succeed);
            }
        }

        internal static string KT_Load_Keywords_Succeed
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Load_Keywords_Succeed);
            }
        }

        internal static string KT_Loading_Categories
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Loading_Categories);
            }
        }

        internal static string KT_Loading_Keywords
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Loading_Keywords);
            }
        }

        internal static string Keyword_Object_Type
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Object_Type);
            }
        }

        internal static string Keyword_Status_Published
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Status_Published);
            }
        }

        /// <summary>
        /// A null argument ends up as a null element of the params array, and string.Format renders
        /// it as an empty string. If the stored text were "{0}:{1}", LoadCreatives_Dashboard(null,
        /// 5) would return ":5" rather than throwing.
        /// </summary>
        internal static string LoadCreatives_Dashboard(object arg0, object arg1)
        {
            return Keys_SR.GetString(Keys_SR.LoadCreatives_Dashboard, arg0, arg1);
        }

        /// <summary>
        /// Works the same way as LoadCreatives_Dashboard but reads a different key. Argument order
        /// matters: arg0 always fills {0}, whatever position that placeholder has within the
        /// translated text.
        /// </summary>
        internal static string LoadKeywords_Dashboard(object arg0, object arg1)
        {
            return Keys_SR.GetString(Keys_SR.LoadKeywords_Dashboard, arg0, arg1);
        }

        internal static string LoadParents_Dashboard
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.LoadParents_Dashboard);
            }
        }

        /// <summary>
        /// Takes one value. A stored text may use {0} more than once, and every occurrence receives
        /// the same value. A placeholder numbered {1} or higher would make string.Format throw
        /// FormatException, because the args array has a single element.
        /// </summary>
        internal static string Material_Delete_Operation_Error(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.Material_Delete_Operation_Error, arg0);
        }

        internal static string Material_Pause_Operation_Error(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.Material_Pause_Operation_Error, arg0);
        }

        internal static string OnlineServiceNotAvailable
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.OnlineServiceNotAvailable);
            }
        }

        internal static string ParseChangedList_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ParseChangedList_Recent);
            }
        }

        /// <summary>
        /// arg0 is turned into text by string.Format, through IFormattable with CurrentCulture
        /// where the type supports it, otherwise through ToString. Passing a string inserts it
        /// unchanged.
        /// </summary>
        internal static string PerformanceFileInvalidFormat(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.PerformanceFileInvalidFormat, arg0);
        }

        /// <summary>
        /// Like the other validation messages here, this text is fixed. It carries no details of
        /// the duplicate, because the no-argument overload performs no formatting.
        /// </summary>
        internal static string PhoenixAdGroupDuplicateValidationError
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.PhoenixAdGroupDuplicateValidationError);
            }
        }

        internal static string PhoenixCampaignDuplicateValidationError
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.PhoenixCampaignDuplicateValidationError);
            }
        }

        internal static string PhoenixFolderDuplicateValidationError
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.PhoenixFolderDuplicateValidationError);
            }
        }

        /// <summary>
        /// The key string matches this member name exactly as spelled, and the resource entry must
        /// carry the same spelling for the lookup to succeed.
        /// </summary>
        internal static string PhoenixKeyowrdDuplicateValidationError
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.PhoenixKeyowrdDuplicateValidationError);
            }
        }

        internal static string Property_Status_Active
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Status_Active);
            }
        }

        internal static string Property_Status_New
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Status_New);
            }
        }

        internal static string RefreshFileBuild_First
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.RefreshFileBuild_First);
            }
        }

        internal static string RefreshFileBuild_Last
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.RefreshFileBuild_Last);
            }
        }

        internal static string RefreshFileBuild_Middle
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.RefreshFileBuild_Middle);
            }
        }

        /// <summary>
        /// A stored text can carry format specifiers that string.Format applies to these values.
        /// For example, if it were "{0:D2}:{1:D2}", passing (4, 7) would give "04:07". Such
        /// specifiers need integer arguments, because D applied to a string or double throws
        /// FormatException.
        /// </summary>
        internal static string RefreshFileBuild_Minute(object arg0, object arg1)
        {
            return Keys_SR.GetString(Keys_SR.RefreshFileBuild_Minute, arg0, arg1);
        }

        /// <summary>
        /// The one-argument counterpart of RefreshFileBuild_Minute. It reads its own key, so its
        /// text is translated independently.
        /// </summary>
        internal static string RefreshFileBuild_Second(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.RefreshFileBuild_Second, arg0);
        }

        /// <summary>
        /// Takes three values that fill {0}, {1} and {2} in that order. The stored text may use
        /// fewer than three without error, because string.Format ignores unused arguments, but it
        /// may not use more.
        /// </summary>
        internal static string ReportWorkerChanged(object arg0, object arg1, object arg2)
        {
            return Keys_SR.GetString(Keys_SR.ReportWorkerChanged, arg0, arg1, arg2);
        }

        internal static string ReportWorkerConcurrency
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ReportWorkerConcurrency);
            }
        }

        internal static string ReportWorkerDailyReportDownloadFailed(object arg0, object arg1)
        {
            return Keys_SR.GetString(Keys_SR.ReportWorkerDailyReportDownloadFailed, arg0, arg1);
        }

        /// <summary>
        /// Takes a single value, matching ReportWorkerStarted. The two texts are separate keys, so
        /// one can change without affecting the other.
        /// </summary>
        internal static string ReportWorkerEnded(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.ReportWorkerEnded, arg0);
        }

        internal static string ReportWorkerReportFileFormatFailed(object arg0, object arg1)
        {
            return Keys_SR.GetString(Keys_SR.ReportWorkerReportFileFormatFailed, arg0, arg1);
        }

        internal static string ReportWorkerRequestFailed(object arg0, object arg1)
        {
            return Keys_SR.GetString(Keys_SR.ReportWorkerRequestFailed, arg0, arg1);
        }

        internal static string ReportWorkerStarted(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.ReportWorkerStarted, arg0);
        }

        /// <summary>
        /// The three arguments are boxed as objects. Passing a DateTime or TimeSpan formats it with
        /// CurrentCulture and any specifier given in the stored placeholder.
        /// </summary>
        internal static string ReportWorkerTimeDifferenceErrorMessage(object arg0, object arg1, object arg2)
        {
            return Keys_SR.GetString(Keys_SR.ReportWorkerTimeDifferenceErrorMessage, arg0, arg1, arg2);
        }

        /// <summary>
        /// Uses the same argument shape as ReportWorkerTimeDifferenceErrorMessage but reads a
        /// different key, so the two messages may order or omit the values differently in their
        /// stored texts.
        /// </summary>
        internal static string ReportWorkerTimeDifferenceQuestionMessage(object arg0, object arg1, object arg2)
        {
            return Keys_SR.GetString(Keys_SR.ReportWorkerTimeDifferenceQuestionMessage, arg0, arg1, arg2);
        }

        /// <summary>
        /// Placeholders {0} and {1} take arg0 and arg1. If the stored text were "{0}/{1}",
        /// Report_Loading(2, 8) would give "2/8".
        /// </summary>
        internal static string Report_Loading(object arg0, object arg1)
        {
            return Keys_SR.GetString(Keys_SR.Report_Loading, arg0, arg1);
        }

        internal static string Report_Start_Loading
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Report_Start_Loading);
            }
        }

        /// <summary>
        /// A plain lookup like the others in the outer class. Its result can be null if the key is
        /// missing from every culture in the fallback chain.
        /// </summary>
        internal static string ResumeDownload_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ResumeDownload_All);
            }
        }

        internal static string SendRequest_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.SendRequest_All);
            }
        }

        internal static string SendRequest_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.SendRequest_Recent);
            }
        }

        internal static string SublinkAd_Status_Published
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.SublinkAd_Status_Published);
            }
        }

        internal static string Sublink_Object_Type
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Sublink_Object_Type);
            }
        }

        internal static string UnPressAccounts_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UnPressAccounts_All);
            }
        }

        internal static string UnPressAdgroups_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UnPressAdgroups_All);
            }
        }

        internal static string UnPressAdgroups_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UnPressAdgroups_Recent);
            }
        }

        internal static string UnPressCampaigns_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UnPressCampaigns_All);
            }
        }

        internal static string UnPressCampaigns_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UnPressCampaigns_Recent);
            }
        }

        internal static string UnPressCreatives_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UnPressCreatives_All);
            }
        }

        internal static string UnPressCreatives_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UnPressCreatives_Recent);
            }
        }

        internal static string UnPressKeywords_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UnPressKeywords_All);
            }
        }

        internal static string UnPressKeywords_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UnPressKeywords_Recent);
            }
        }

        internal static string UnPressSublinkAds_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UnPressSublinkAds_All);
            }
        }

        internal static string UnPressSublinkAds_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UnPressSublinkAds_Recent);
            }
        }

        internal static string UpdateAccounts_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UpdateAccounts_All);
            }
        }

        internal static string UpdateAdgroups_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UpdateAdgroups_All);
            }
        }

        internal static string UpdateAdgroups_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UpdateAdgroups_Recent);
            }
        }

        internal static string UpdateCampaigns_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UpdateCampaigns_All);
            }
        }

        internal static string UpdateCampaigns_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UpdateCampaigns_Recent);
            }
        }

        internal static string UpdateCreatives_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UpdateCreatives_All);
            }
        }

        internal static string UpdateCreatives_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UpdateCreatives_Recent);
            }
        }

        internal static string UpdateFolder_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UpdateFolder_Recent);
            }
        }

        internal static string UpdateKeywordsAndCreatives_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UpdateKeywordsAndCreatives_Recent);
            }
        }

        internal static string UpdateKeywords_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UpdateKeywords_All);
            }
        }

        internal static string UpdateKeywords_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UpdateKeywords_Recent);
            }
        }

        internal static string UpdateMonitor_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UpdateMonitor_Recent);
            }
        }

        internal static string UpdateSublinkAds_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UpdateSublinkAds_All);
            }
        }

        internal static string UpdateSublinkAds_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UpdateSublinkAds_Recent);
            }
        }

        /// <summary>
        /// Returned unformatted, so this message cannot name the item that failed validation unless
        /// an argument-taking variant is added.
        /// </summary>
        internal static string ValidationFailMessage
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ValidationFailMessage);
            }
        }

        internal static string WaitFileBuild_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.WaitFileBuild_All);
            }
        }

        internal static string WaitFileBuild_Recent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.WaitFileBuild_Recent);
            }
        }

        /// <summary>
        /// Holds the key strings, the culture choice and the only lookup path. The outer class
        /// reaches the resources solely through the two GetString methods here, so a change of
        /// culture or resource source made in this class applies to every member at once.
        /// </summary>
        internal class Keys_SR
        {
            /// <summary>
            /// Static and shared by all threads. Assigning a culture makes later lookups use it,
            /// and ResourceManager falls back through parent cultures to the neutral resources when
            /// a satellite has no entry. Assigning null returns lookups to each thread's
            /// CurrentUICulture.
            /// </summary>
            internal static CultureInfo Culture
            {
                get
                {
                    return _culture;
                }
                // Takes effect on the next GetString call, because nothing stores text looked up
                // under the previous value.
                set
                {
                    _culture = value;
                }
            }

            /// <summary>
            /// Plain overload resolution picks this method for calls that pass only a key, so texts
            /// read here never go through string.Format and their braces stay literal.
            /// </summary>
            internal static string GetString(string key)
            {
                return resourceManager.GetString(key, _culture);
            }

            /// <summary>
            /// Called by the members that take arguments. The compiler packs their arguments into
            /// args in the order written, and that order decides which value fills which numbered
            /// placeholder.
            /// </summary>
            internal static string GetString(string key, params object[] args)
            {
                // Uses the same _culture as the unformatted path, so formatted and plain texts are
                // always read in the same language.
                string format = resourceManager.GetString(key, _culture);
                // If the key is missing, format is null and string.Format throws
                // ArgumentNullException. If the text names a placeholder index at or beyond
                // args.Length, or has an unmatched brace, FormatException is thrown. Literal
                // braces inside a formatted text must be written doubled, as {{ and }}.
                return string.Format(format, args);
            }

            /// <summary>
            /// Each value is a compile-time string equal to its constant's name, and the resource
            /// lookup uses the value. Renaming a constant without changing its string keeps the
            /// same text, while changing the string points at a different entry. Lookups are
            /// case-sensitive, because IgnoreCase is never set on resourceManager.
            /// </summary>
            internal const string AdGroup_Status_Published = "AdGroup_Status_Published";
            internal const string Ad_Object_Type = "Ad_Object_Type";
            internal const string Ad_Status_Published = "Ad_Status_Published";
            internal const string Adgroup_Object_Type = "Adgroup_Object_Type";
            internal const string BeginAccounts_All = "BeginAccounts_All";
            internal const string BeginAdgroups_All = "BeginAdgroups_All";
            internal const string BeginCampaigns_All = "BeginCampaigns_All";
            internal const string BeginCreatives_All = "BeginCreatives_All";
            internal const string BeginKeywords_All = "BeginKeywords_All";
            internal const string BeginMonitor_All = "BeginMonitor_All";
            internal const string BeginSublinkAds_All = "BeginSublinkAds_All";
            internal const string BeidouAdGroupDuplicateValidationError = "BeidouAdGroupDuplicateValidationError";
            internal const string BeidouQTDuplicateValidationError = "BeidouQTDuplicateValidationError";
            internal const string Campaign_Object_Type = "Campaign_Object_Type";
            internal const string Campaign_Status_Published = "Campaign_Status_Published";
            internal const string CreateFileDirectory_Exception = "CreateFileDirectory_Exception";
            internal const string DeleteLocalObject_All = "DeleteLocalObject_All";
            internal const string Device_Switching = "Device_Switching";
            internal const string DownloadAdgroups_Recent = "DownloadAdgroups_Recent";
            internal const string DownloadCampaigns_Recent = "DownloadCampaigns_Recent";
            internal const string DownloadCreatives_Recent = "DownloadCreatives_Recent";
            internal const string DownloadError_All = "DownloadError_All";
            internal const string DownloadFolder_Recent = "DownloadFolder_Recent";
            internal const string DownloadKeywords_Recent = "DownloadKeywords_Recent";
            internal const string DownloadMonitor_Recent = "DownloadMonitor_Recent";
            internal const string DownloadSublinkAds_Recent = "DownloadSublinkAds_Recent";
            internal const string Download_Process_DownloadAdStatus = "Download_Process_DownloadAdStatus";
            internal const string Download_Process_DownloadKeywordStatus = "Download_Process_DownloadKeywordStatus";
            internal const string Download_Process_DownloadSublinkAdStatus = "Download_Process_DownloadSublinkAdStatus";
            internal const string Download_Process_UpdateAdStatus = "Download_Process_UpdateAdStatus";
            internal const string Download_Process_UpdateKeywordStatus = "Download_Process_UpdateKeywordStatus";
            internal const string Download_Process_UpdateSublinkAdStatus = "Download_Process_UpdateSublinkAdStatus";
            internal const string Downloading_All = "Downloading_All";
            internal const string EndAccounts_All = "EndAccounts_All";
            internal const string EndAdgroups_All = "EndAdgroups_All";
            internal const string EndCampaigns_All = "EndCampaigns_All";
            internal const string EndCreativse_All = "EndCreativse_All";
            internal const string EndKeywords_All = "EndKeywords_All";
            internal const string EndSublinkAds_All = "EndSublinkAds_All";
            internal const string File_Filter_Description_ALL = "File_Filter_Description_ALL";
            internal const string File_Filter_Description_CSV = "File_Filter_Description_CSV";
            internal const string File_Filter_Description_HTML = "File_Filter_Description_HTML";
            internal const string File_Filter_Description_TXT = "File_Filter_Description_TXT";
            internal const string File_Filter_Description_ZIP = "File_Filter_Description_ZIP";
            internal const string GetAllFilesPath_Recent = "GetAllFilesPath_Recent";
            internal const string GetChangedList_Recent = "GetChangedList_Recent";
            internal const string GetLastDownloadDate_Recent = "GetLastDownloadDate_Recent";
            internal const string InitParameter_All = "InitParameter_All";
            internal const string KT_Fetch_Adgroup_Succeed = "KT_Fetch_Adgroup_Succeed";
            internal const string KT_Fetch_Campaign_Succeed = "KT_Fetch_Campaign_Succeed";
            internal const string KT_Fetch_Keywords_Succeed = "KT_Fetch_Keywords_Succeed";
            internal const string KT_Fetching_Adgroup = "KT_Fetching_Adgroup";
            internal const string KT_Fetching_Campaigns = "KT_Fetching_Campaigns";
            internal const string KT_Fetching_Keywords = "KT_Fetching_Keywords";
            internal const string KT_Load_Category_Succeed = "KT_Load_Category_Succeed";
            internal const string KT_Load_Keywords_Succeed = "KT_Load_Keywords_Succeed";
            internal const string KT_Loading_Categories = "KT_Loading_Categories";
            internal const string KT_Loading_Keywords = "KT_Loading_Keywords";
            internal const string Keyword_Object_Type = "Keyword_Object_Type";
            internal const string Keyword_Status_Published = "Keyword_Status_Published";
            internal const string LoadCreatives_Dashboard = "LoadCreatives_Dashboard";
            internal const string LoadKeywords_Dashboard = "LoadKeywords_Dashboard";
            internal const string LoadParents_Dashboard = "LoadParents_Dashboard";
            internal const string Material_Delete_Operation_Error = "Material_Delete_Operation_Error";
            internal const string Material_Pause_Operation_Error = "Material_Pause_Operation_Error";
            internal const string OnlineServiceNotAvailable = "OnlineServiceNotAvailable";
            internal const string ParseChangedList_Recent = "ParseChangedList_Recent";
            internal const string PerformanceFileInvalidFormat = "PerformanceFileInvalidFormat";
            internal const string PhoenixAdGroupDuplicateValidationError = "PhoenixAdGroupDuplicateValidationError";
            internal const string PhoenixCampaignDuplicateValidationError = "PhoenixCampaignDuplicateValidationError";
            internal const string PhoenixFolderDuplicateValidationError = "PhoenixFolderDuplicateValidationError";
            internal const string PhoenixKeyowrdDuplicateValidationError = "PhoenixKeyowrdDuplicateValidationError";
            internal const string Property_Status_Active = "Property_Status_Active";
            internal const string Property_Status_New = "Property_Status_New";
            internal const string RefreshFileBuild_First = "RefreshFileBuild_First";
            internal const string RefreshFileBuild_Last = "RefreshFileBuild_Last";
            internal const string RefreshFileBuild_Middle = "RefreshFileBuild_Middle";
            internal const string RefreshFileBuild_Minute = "RefreshFileBuild_Minute";
            internal const string RefreshFileBuild_Second = "RefreshFileBuild_Second";
            internal const string ReportWorkerChanged = "ReportWorkerChanged";
            internal const string ReportWorkerConcurrency = "ReportWorkerConcurrency";
            internal const string ReportWorkerDailyReportDownloadFailed = "ReportWorkerDailyReportDownloadFailed";
            internal const string ReportWorkerEnded = "ReportWorkerEnded";
            internal const string ReportWorkerReportFileFormatFailed = "ReportWorkerReportFileFormatFailed";
            internal const string ReportWorkerRequestFailed = "ReportWorkerRequestFailed";
            internal const string ReportWorkerStarted = "ReportWorkerStarted";
            internal const string ReportWorkerTimeDifferenceErrorMessage = "ReportWorkerTimeDifferenceErrorMessage";
            internal const string ReportWorkerTimeDifferenceQuestionMessage = "ReportWorkerTimeDifferenceQuestionMessage";
            internal const string Report_Loading = "Report_Loading";
            internal const string Report_Start_Loading = "Report_Start_Loading";
            internal const string ResumeDownload_All = "ResumeDownload_All";
            internal const string SendRequest_All = "SendRequest_All";
            internal const string SendRequest_Recent = "SendRequest_Recent";
            internal const string SublinkAd_Status_Published = "SublinkAd_Status_Published";
            internal const string Sublink_Object_Type = "Sublink_Object_Type";
            internal const string UnPressAccounts_All = "UnPressAccounts_All";
            internal const string UnPressAdgroups_All = "UnPressAdgroups_All";
            internal const string UnPressAdgroups_Recent = "UnPressAdgroups_Recent";
            internal const string UnPressCampaigns_All = "UnPressCampaigns_All";
            internal const string UnPressCampaigns_Recent = "UnPressCampaigns_Recent";
            internal const string UnPressCreatives_All = "UnPressCreatives_All";
            internal const string UnPressCreatives_Recent = "UnPressCreatives_Recent";
            internal const string UnPressKeywords_All = "UnPressKeywords_All";
            internal const string UnPressKeywords_Recent = "UnPressKeywords_Recent";
            internal const string UnPressSublinkAds_All = "UnPressSublinkAds_All";
            internal const string UnPressSublinkAds_Recent = "UnPressSublinkAds_Recent";
            internal const string UpdateAccounts_All = "UpdateAccounts_All";
            internal const string UpdateAdgroups_All = "UpdateAdgroups_All";
            internal const string UpdateAdgroups_Recent = "UpdateAdgroups_Recent";
            internal const string UpdateCampaigns_All = "UpdateCampaigns_All";
            internal const string UpdateCampaigns_Recent = "UpdateCampaigns_Recent";
            internal const string UpdateCreatives_All = "UpdateCreatives_All";
            internal const string UpdateCreatives_Recent = "UpdateCreatives_Recent";
            internal const string UpdateFolder_Recent = "UpdateFolder_Recent";
            internal const string UpdateKeywordsAndCreatives_Recent = "UpdateKeywordsAndCreatives_Recent";
            internal const string UpdateKeywords_All = "UpdateKeywords_All";
            internal const string UpdateKeywords_Recent = "UpdateKeywords_Recent";
            internal const string UpdateMonitor_Recent = "UpdateMonitor_Recent";
            internal const string UpdateSublinkAds_All = "UpdateSublinkAds_All";
            internal const string UpdateSublinkAds_Recent = "UpdateSublinkAds_Recent";
            internal const string ValidationFailMessage = "ValidationFailMessage";
            internal const string WaitFileBuild_All = "WaitFileBuild_All";
            /// <summary>
            /// Adding a text needs three steps: a constant in this list, an accessor in the outer
            /// class passing that constant, and an entry with the same key in the resource set. An
            /// accessor that formats must also pass exactly as many arguments as its text's
            /// placeholders use.
            /// </summary>
            internal const string WaitFileBuild_Recent = "WaitFileBuild_Recent";

            /// <summary>
            /// Null means follow the thread's UI culture until Culture is set.
            /// </summary>
            private static CultureInfo _culture = null;

            /// <summary>
            /// Built when Keys_SR is first used. It searches SR's assembly for the manifest
            /// resource named by this base name, and satellite assemblies for specific cultures. If
            /// no usable resource set exists at lookup time, GetString throws
            /// MissingManifestResourceException. Every lookup reads this field when it is called,
            /// so assigning another ResourceManager redirects all members.
            /// </summary>
            internal static ResourceManager resourceManager = new ResourceManager("GarveRel.SEMObjectManagement.SR.srt", typeof(SR).Assembly);
        }
    }
}
