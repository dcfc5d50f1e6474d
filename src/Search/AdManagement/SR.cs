/*
 * Turns a compile-checked member name into the matching localized text, so callers never write a
 * resource key as a literal. Every getter or method passes a fixed key to Keys_SR.GetString and
 * returns the result straight back, with no checks or changes in between. The key literal is
 * always identical to the member's own name. SR keeps no fields, so each read does a fresh lookup,
 * and nothing in SR needs to be set up or called in any order first. Texts with no values are
 * properties, and texts that take values are methods that pass their object parameters to
 * GetString in order, arg0 first.
 */
namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// Typed access to the application's localized strings: each member reads its key from the
    /// SR.srt resources through Keys_SR; the members with arguments format the text with them.
    /// </summary>
    internal partial class SR
    {
        /// <summary>
        /// The getter has no backing field. Reading AboutBox_Copyright twice calls
        /// Keys_SR.GetString twice, so a value held by the caller is a snapshot of one lookup.
        /// </summary>
        internal static string AboutBox_Copyright
        {
            get { return Keys_SR.GetString("AboutBox_Copyright"); }
        }

        /// <summary>
        /// The literal, not the property name, chooses the entry. Renaming the property alone still
        /// reads "AboutBox_ProductName".
        /// </summary>
        internal static string AboutBox_ProductName
        {
            get { return Keys_SR.GetString("AboutBox_ProductName"); }
        }

        /// <summary>
        /// Passes two values in order after the key. AboutBox_Version(a, b) becomes
        /// Keys_SR.GetString("AboutBox_Version", a, b), so swapping the arguments at a call site
        /// swaps what GetString receives.
        /// </summary>
        internal static string AboutBox_Version(object arg0, object arg1)
        {
            return Keys_SR.GetString("AboutBox_Version", arg0, arg1);
        }

        /// <summary>
        /// AccountBackup, AccountBackupMessage and AccountBackupSuccess are three independent keys.
        /// SR never joins them, so any message built from more than one is put together by the
        /// caller.
        /// </summary>
        internal static string AccountBackup
        {
            get { return Keys_SR.GetString("AccountBackup"); }
        }

        /// <summary>
        /// Passes four values, arg0 through arg3, in that order. There are no overloads or
        /// defaults, so every call site must supply all four parameters even if the text uses
        /// fewer.
        /// </summary>
        internal static string AccountBackupFileInfomation(object arg0, object arg1, object arg2, object arg3)
        {
            return Keys_SR.GetString("AccountBackupFileInfomation", arg0, arg1, arg2, arg3);
        }

        internal static string AccountBackupMessage
        {
            get { return Keys_SR.GetString("AccountBackupMessage"); }
        }

        internal static string AccountBackupSuccess
        {
            get { return Keys_SR.GetString("AccountBackupSuccess"); }
        }

        /// <summary>
        /// The batch and plain folder warnings take different numbers of values: this one passes
        /// three and AccountFolders_Count_Warning below passes one. The two keys cannot stand in
        /// for each other at a call site.
        /// </summary>
        internal static string AccountFolders_BatchCount_Warning(object arg0, object arg1, object arg2)
        {
            return Keys_SR.GetString("AccountFolders_BatchCount_Warning", arg0, arg1, arg2);
        }

        internal static string AccountFolders_Count_Warning(object arg0)
        {
            return Keys_SR.GetString("AccountFolders_Count_Warning", arg0);
        }

        /// <summary>
        /// The single object parameter is passed on exactly as given, so a number, a string or null
        /// reaches GetString without conversion in SR.
        /// </summary>
        internal static string AccountInfo_Recent(object arg0)
        {
            return Keys_SR.GetString("AccountInfo_Recent", arg0);
        }

        /// <summary>
        /// AccountManagement_AccountHasAdded takes one value, while AccountManagement_HasAdded a
        /// few members below is a parameterless property. They read different keys and are not two
        /// forms of one entry.
        /// </summary>
        internal static string AccountManagement_AccountHasAdded(object arg0)
        {
            return Keys_SR.GetString("AccountManagement_AccountHasAdded", arg0);
        }

        /// <summary>
        /// There are two variants of the delete warning: this property takes no values, and the
        /// _Sync method after it takes two. Each has its own key, so the caller picks the variant
        /// by name, not by argument count.
        /// </summary>
        internal static string AccountManagement_DeleteAccountWarning
        {
            get { return Keys_SR.GetString("AccountManagement_DeleteAccountWarning"); }
        }

        /// <summary>
        /// Passes two values in order; for example, AccountManagement_DeleteAccountWarning_Sync(x,
        /// y) calls GetString with the key, then x, then y.
        /// </summary>
        internal static string AccountManagement_DeleteAccountWarning_Sync(object arg0, object arg1)
        {
            return Keys_SR.GetString("AccountManagement_DeleteAccountWarning_Sync", arg0, arg1);
        }

        internal static string AccountManagement_HasAdded
        {
            get { return Keys_SR.GetString("AccountManagement_HasAdded"); }
        }

        /// <summary>
        /// AccountManagement_QueryAccount and AdminAccount_QueryAccount further down share a suffix
        /// but read separate keys, so their texts can differ.
        /// </summary>
        internal static string AccountManagement_QueryAccount
        {
            get { return Keys_SR.GetString("AccountManagement_QueryAccount"); }
        }

        /// <summary>
        /// Same shape as the folder pair above: three values for the batch text and one for the
        /// count text, each passed after its own key.
        /// </summary>
        internal static string AccountMonitors_BatchCount_Warning(object arg0, object arg1, object arg2)
        {
            return Keys_SR.GetString("AccountMonitors_BatchCount_Warning", arg0, arg1, arg2);
        }

        internal static string AccountMonitors_Count_Warning(object arg0)
        {
            return Keys_SR.GetString("AccountMonitors_Count_Warning", arg0);
        }

        /// <summary>
        /// AccountView_Loading, AccountView_NoAccount and Account_LoadingMessage are three distinct
        /// keys. Similar wording in the names does not make them share an entry.
        /// </summary>
        internal static string AccountView_Loading
        {
            get { return Keys_SR.GetString("AccountView_Loading"); }
        }

        internal static string AccountView_NoAccount
        {
            get { return Keys_SR.GetString("AccountView_NoAccount"); }
        }

        internal static string Account_LoadingMessage
        {
            get { return Keys_SR.GetString("Account_LoadingMessage"); }
        }

        /// <summary>
        /// Each AdObjectNodeToolTip_State_* property reads one fixed key and takes no values.
        /// State_Error and State_Errors are different keys, so the singular and plural texts are
        /// kept apart.
        /// </summary>
        internal static string AdObjectNodeToolTip_State_DownloadError
        {
            get { return Keys_SR.GetString("AdObjectNodeToolTip_State_DownloadError"); }
        }

        internal static string AdObjectNodeToolTip_State_Error
        {
            get { return Keys_SR.GetString("AdObjectNodeToolTip_State_Error"); }
        }

        internal static string AdObjectNodeToolTip_State_Errors
        {
            get { return Keys_SR.GetString("AdObjectNodeToolTip_State_Errors"); }
        }

        internal static string AdObjectNodeToolTip_State_UploadError
        {
            get { return Keys_SR.GetString("AdObjectNodeToolTip_State_UploadError"); }
        }

        internal static string AdObjectNodeToolTip_State_WARNING
        {
            get { return Keys_SR.GetString("AdObjectNodeToolTip_State_WARNING"); }
        }

        /// <summary>
        /// The join text is returned as a string like every other member. SR does not trim or split
        /// it, so any spaces in the entry reach the caller as GetString returned them.
        /// </summary>
        internal static string AdObjectNodeToolTip_Status_And_State_JoinChar
        {
            get { return Keys_SR.GetString("AdObjectNodeToolTip_Status_And_State_JoinChar"); }
        }

        /// <summary>
        /// The Status_* tooltips (Changed, Deleted, New) take no values. Putting a status together
        /// with a state, for example through the join text above, is left to the caller.
        /// </summary>
        internal static string AdObjectNodeToolTip_Status_Changed
        {
            get { return Keys_SR.GetString("AdObjectNodeToolTip_Status_Changed"); }
        }

        internal static string AdObjectNodeToolTip_Status_Deleted
        {
            get { return Keys_SR.GetString("AdObjectNodeToolTip_Status_Deleted"); }
        }

        internal static string AdObjectNodeToolTip_Status_New
        {
            get { return Keys_SR.GetString("AdObjectNodeToolTip_Status_New"); }
        }

        /// <summary>
        /// Passes one value after the key. SR neither checks nor converts it, so its formatting
        /// depends only on what GetString does with an object.
        /// </summary>
        internal static string AdminAccount_AbandonSelectedAccounts(object arg0)
        {
            return Keys_SR.GetString("AdminAccount_AbandonSelectedAccounts", arg0);
        }

        internal static string AdminAccount_QueryAccount
        {
            get { return Keys_SR.GetString("AdminAccount_QueryAccount"); }
        }

        /// <summary>
        /// All_Functions_Off_Warning and All_Locations are plain getters; a caller that needs the
        /// same text in a loop gets one GetString call per read.
        /// </summary>
        internal static string All_Functions_Off_Warning
        {
            get { return Keys_SR.GetString("All_Functions_Off_Warning"); }
        }

        internal static string All_Locations
        {
            get { return Keys_SR.GetString("All_Locations"); }
        }

        /// <summary>
        /// Application_Close_But_Server_Sync, CheckUpdate_But_Server_Sync and
        /// Delete_Server_Sync_Account each pass one value but read separate keys, so editing one
        /// entry leaves the others as they are.
        /// </summary>
        internal static string Application_Close_But_Server_Sync(object arg0)
        {
            return Keys_SR.GetString("Application_Close_But_Server_Sync", arg0);
        }

        /// <summary>
        /// Passes three values in order. A caller that uses the result as a file name gets exactly
        /// what GetString returns, because SR does not strip or replace any characters.
        /// </summary>
        internal static string BackupFileName(object arg0, object arg1, object arg2)
        {
            return Keys_SR.GetString("BackupFileName", arg0, arg1, arg2);
        }

        /// <summary>
        /// The Beidou-prefixed export and import messages are ordinary parameterless entries. Their
        /// keys are distinct from ExportAccountMsg and ExportNotSelectAnything further down.
        /// </summary>
        internal static string BeidouExportAccountMsg
        {
            get { return Keys_SR.GetString("BeidouExportAccountMsg"); }
        }

        internal static string BeidouExportNotSelectAnything
        {
            get { return Keys_SR.GetString("BeidouExportNotSelectAnything"); }
        }

        /// <summary>
        /// BeidouImport_NotExisteAdgroup and BeidouImport_NotExisteCampaign read their keys exactly
        /// as spelled in the literals. Changing a literal's spelling would look up a different
        /// entry even with the member name unchanged.
        /// </summary>
        internal static string BeidouImport_NotExisteAdgroup
        {
            get { return Keys_SR.GetString("BeidouImport_NotExisteAdgroup"); }
        }

        internal static string BeidouImport_NotExisteCampaign
        {
            get { return Keys_SR.GetString("BeidouImport_NotExisteCampaign"); }
        }

        /// <summary>
        /// One property per BeidouTreePanel_MenuItem_* entry, with each key written out in full.
        /// Adding a menu text means adding both a property here and an entry under the same key.
        /// </summary>
        internal static string BeidouTreePanel_MenuItem_AddAdGroup
        {
            get { return Keys_SR.GetString("BeidouTreePanel_MenuItem_AddAdGroup"); }
        }

        internal static string BeidouTreePanel_MenuItem_AddCampaign
        {
            get { return Keys_SR.GetString("BeidouTreePanel_MenuItem_AddCampaign"); }
        }

        internal static string BeidouTreePanel_MenuItem_AddExcludeIP
        {
            get { return Keys_SR.GetString("BeidouTreePanel_MenuItem_AddExcludeIP"); }
        }

        internal static string BeidouTreePanel_MenuItem_AddExcludeIT
        {
            get { return Keys_SR.GetString("BeidouTreePanel_MenuItem_AddExcludeIT"); }
        }

        internal static string BeidouTreePanel_MenuItem_AddExcludePeople
        {
            get { return Keys_SR.GetString("BeidouTreePanel_MenuItem_AddExcludePeople"); }
        }

        internal static string BeidouTreePanel_MenuItem_AddExcludeSite
        {
            get { return Keys_SR.GetString("BeidouTreePanel_MenuItem_AddExcludeSite"); }
        }

        internal static string BeidouTreePanel_MenuItem_AddExcludeWord
        {
            get { return Keys_SR.GetString("BeidouTreePanel_MenuItem_AddExcludeWord"); }
        }

        internal static string BeidouTreePanel_MenuItem_AddIT
        {
            get { return Keys_SR.GetString("BeidouTreePanel_MenuItem_AddIT"); }
        }

        internal static string BeidouTreePanel_MenuItem_AddImageAd
        {
            get { return Keys_SR.GetString("BeidouTreePanel_MenuItem_AddImageAd"); }
        }

        internal static string BeidouTreePanel_MenuItem_AddQT
        {
            get { return Keys_SR.GetString("BeidouTreePanel_MenuItem_AddQT"); }
        }

        internal static string BeidouTreePanel_MenuItem_AddSite
        {
            get { return Keys_SR.GetString("BeidouTreePanel_MenuItem_AddSite"); }
        }

        internal static string BeidouTreePanel_MenuItem_AddTrade
        {
            get { return Keys_SR.GetString("BeidouTreePanel_MenuItem_AddTrade"); }
        }

        internal static string BeidouTreePanel_MenuItem_AddWordAd
        {
            get { return Keys_SR.GetString("BeidouTreePanel_MenuItem_AddWordAd"); }
        }

        /// <summary>
        /// Beidou_Bulk_Update_Replace and Bulk_Update_Replace further down both take one value but
        /// read different keys.
        /// </summary>
        internal static string Beidou_Bulk_Update_Replace(object arg0)
        {
            return Keys_SR.GetString("Beidou_Bulk_Update_Replace", arg0);
        }

        /// <summary>
        /// The Beidou_tt_d_* and Beidou_tt_t_* members come in twelve pairs with matching suffixes,
        /// for example Beidou_tt_d_AdMaker and Beidou_tt_t_AdMaker. Each half reads its own key and
        /// SR does not link them.
        /// </summary>
        internal static string Beidou_tt_d_AdMaker
        {
            get { return Keys_SR.GetString("Beidou_tt_d_AdMaker"); }
        }

        internal static string Beidou_tt_d_AdvancedSearch
        {
            get { return Keys_SR.GetString("Beidou_tt_d_AdvancedSearch"); }
        }

        internal static string Beidou_tt_d_CopyTool
        {
            get { return Keys_SR.GetString("Beidou_tt_d_CopyTool"); }
        }

        internal static string Beidou_tt_d_DownLoadAccount
        {
            get { return Keys_SR.GetString("Beidou_tt_d_DownLoadAccount"); }
        }

        internal static string Beidou_tt_d_ExcludeSetting
        {
            get { return Keys_SR.GetString("Beidou_tt_d_ExcludeSetting"); }
        }

        internal static string Beidou_tt_d_Export
        {
            get { return Keys_SR.GetString("Beidou_tt_d_Export"); }
        }

        internal static string Beidou_tt_d_Help
        {
            get { return Keys_SR.GetString("Beidou_tt_d_Help"); }
        }

        internal static string Beidou_tt_d_Import
        {
            get { return Keys_SR.GetString("Beidou_tt_d_Import"); }
        }

        internal static string Beidou_tt_d_KeywordTool
        {
            get { return Keys_SR.GetString("Beidou_tt_d_KeywordTool"); }
        }

        internal static string Beidou_tt_d_Open
        {
            get { return Keys_SR.GetString("Beidou_tt_d_Open"); }
        }

        internal static string Beidou_tt_d_Settings
        {
            get { return Keys_SR.GetString("Beidou_tt_d_Settings"); }
        }

        internal static string Beidou_tt_d_UpdateUpdates
        {
            get { return Keys_SR.GetString("Beidou_tt_d_UpdateUpdates"); }
        }

        /// <summary>
        /// The second half of those pairs covers the same twelve suffixes in the same order, read
        /// through the Beidou_tt_t_ keys. A suffix added to only one half is not detected here.
        /// </summary>
        internal static string Beidou_tt_t_AdMaker
        {
            get { return Keys_SR.GetString("Beidou_tt_t_AdMaker"); }
        }

        internal static string Beidou_tt_t_AdvancedSearch
        {
            get { return Keys_SR.GetString("Beidou_tt_t_AdvancedSearch"); }
        }

        internal static string Beidou_tt_t_CopyTool
        {
            get { return Keys_SR.GetString("Beidou_tt_t_CopyTool"); }
        }

        internal static string Beidou_tt_t_DownLoadAccount
        {
            get { return Keys_SR.GetString("Beidou_tt_t_DownLoadAccount"); }
        }

        internal static string Beidou_tt_t_ExcludeSetting
        {
            get { return Keys_SR.GetString("Beidou_tt_t_ExcludeSetting"); }
        }

        internal static string Beidou_tt_t_Export
        {
            get { return Keys_SR.GetString("Beidou_tt_t_Export"); }
        }

        internal static string Beidou_tt_t_Help
        {
            get { return Keys_SR.GetString("Beidou_tt_t_Help"); }
        }

        internal static string Beidou_tt_t_Import
        {
            get { return Keys_SR.GetString("Beidou_tt_t_Import"); }
        }

        internal static string Beidou_tt_t_KeywordTool
        {
            get { return Keys_SR.GetString("Beidou_tt_t_KeywordTool"); }
        }

        internal static string Beidou_tt_t_Open
        {
            get { return Keys_SR.GetString("Beidou_tt_t_Open"); }
        }

        internal static string Beidou_tt_t_Settings
        {
            get { return Keys_SR.GetString("Beidou_tt_t_Settings"); }
        }

        internal static string Beidou_tt_t_UpdateUpdates
        {
            get { return Keys_SR.GetString("Beidou_tt_t_UpdateUpdates"); }
        }

        /// <summary>
        /// Browser_Error passes one value. Whatever object the caller supplies is given to
        /// GetString itself, not its text form, since SR does no conversion.
        /// </summary>
        internal static string Browser_Error(object arg0)
        {
            return Keys_SR.GetString("Browser_Error", arg0);
        }

        /// <summary>
        /// Both BulkInputExceed* messages take one value each. The estimate-keyword variant and the
        /// plain size variant read different keys.
        /// </summary>
        internal static string BulkInputExceedEstimateKeywordSize(object arg0)
        {
            return Keys_SR.GetString("BulkInputExceedEstimateKeywordSize", arg0);
        }

        internal static string BulkInputExceedSize(object arg0)
        {
            return Keys_SR.GetString("BulkInputExceedSize", arg0);
        }

        /// <summary>
        /// The Bulk_Delete form and input titles each pass exactly one value after their own key.
        /// </summary>
        internal static string Bulk_Delete_Form_Title(object arg0)
        {
            return Keys_SR.GetString("Bulk_Delete_Form_Title", arg0);
        }

        internal static string Bulk_Delete_Input_Title(object arg0)
        {
            return Keys_SR.GetString("Bulk_Delete_Input_Title", arg0);
        }

        /// <summary>
        /// The keyword data example and format texts come in plain and With_Parent forms. Each is a
        /// separate key, so the caller chooses the form by which property it reads.
        /// </summary>
        internal static string Bulk_Delete_Keyword_Data_Example
        {
            get { return Keys_SR.GetString("Bulk_Delete_Keyword_Data_Example"); }
        }

        internal static string Bulk_Delete_Keyword_Data_Format
        {
            get { return Keys_SR.GetString("Bulk_Delete_Keyword_Data_Format"); }
        }

        internal static string Bulk_Delete_Keyword_With_Parent_Data_Example
        {
            get { return Keys_SR.GetString("Bulk_Delete_Keyword_With_Parent_Data_Example"); }
        }

        internal static string Bulk_Delete_Keyword_With_Parent_Data_Format
        {
            get { return Keys_SR.GetString("Bulk_Delete_Keyword_With_Parent_Data_Format"); }
        }

        /// <summary>
        /// The plain and FullParent sample messages are separate parameterless keys, read
        /// independently of the example and format texts above.
        /// </summary>
        internal static string Bulk_Delete_Sample_Message_Keyword
        {
            get { return Keys_SR.GetString("Bulk_Delete_Sample_Message_Keyword"); }
        }

        internal static string Bulk_Delete_Sample_Message_Keyword_FullParent
        {
            get { return Keys_SR.GetString("Bulk_Delete_Sample_Message_Keyword_FullParent"); }
        }

        /// <summary>
        /// The Bulk_Import_* example and format texts cover AdGroup, Ad, Keyword and Sublink_Ad,
        /// each with With_Parent variants. Only Ad and Keyword also have OnlyM variants. Every one
        /// is a parameterless getter with its own key.
        /// </summary>
        internal static string Bulk_Import_AdGroup_Example
        {
            get { return Keys_SR.GetString("Bulk_Import_AdGroup_Example"); }
        }

        internal static string Bulk_Import_AdGroup_Example_With_Parent
        {
            get { return Keys_SR.GetString("Bulk_Import_AdGroup_Example_With_Parent"); }
        }

        internal static string Bulk_Import_AdGroup_Format
        {
            get { return Keys_SR.GetString("Bulk_Import_AdGroup_Format"); }
        }

        internal static string Bulk_Import_AdGroup_Format_With_Parent
        {
            get { return Keys_SR.GetString("Bulk_Import_AdGroup_Format_With_Parent"); }
        }

        /// <summary>
        /// The Ad texts have OnlyM variants beside the plain and With_Parent ones, giving three
        /// example keys and three format keys.
        /// </summary>
        internal static string Bulk_Import_Ad_Example
        {
            get { return Keys_SR.GetString("Bulk_Import_Ad_Example"); }
        }

        internal static string Bulk_Import_Ad_Example_OnlyM
        {
            get { return Keys_SR.GetString("Bulk_Import_Ad_Example_OnlyM"); }
        }

        internal static string Bulk_Import_Ad_Example_With_Parent
        {
            get { return Keys_SR.GetString("Bulk_Import_Ad_Example_With_Parent"); }
        }

        internal static string Bulk_Import_Ad_Format
        {
            get { return Keys_SR.GetString("Bulk_Import_Ad_Format"); }
        }

        internal static string Bulk_Import_Ad_Format_OnlyM
        {
            get { return Keys_SR.GetString("Bulk_Import_Ad_Format_OnlyM"); }
        }

        internal static string Bulk_Import_Ad_Format_With_Parent
        {
            get { return Keys_SR.GetString("Bulk_Import_Ad_Format_With_Parent"); }
        }

        /// <summary>
        /// Keyword follows the same pattern as Ad: plain, OnlyM and With_Parent variants for both
        /// the example and the format.
        /// </summary>
        internal static string Bulk_Import_Keyword_Example
        {
            get { return Keys_SR.GetString("Bulk_Import_Keyword_Example"); }
        }

        internal static string Bulk_Import_Keyword_Example_OnlyM
        {
            get { return Keys_SR.GetString("Bulk_Import_Keyword_Example_OnlyM"); }
        }

        internal static string Bulk_Import_Keyword_Example_With_Parent
        {
            get { return Keys_SR.GetString("Bulk_Import_Keyword_Example_With_Parent"); }
        }

        internal static string Bulk_Import_Keyword_Format
        {
            get { return Keys_SR.GetString("Bulk_Import_Keyword_Format"); }
        }

        internal static string Bulk_Import_Keyword_Format_OnlyM
        {
            get { return Keys_SR.GetString("Bulk_Import_Keyword_Format_OnlyM"); }
        }

        internal static string Bulk_Import_Keyword_Format_With_Parent
        {
            get { return Keys_SR.GetString("Bulk_Import_Keyword_Format_With_Parent"); }
        }

        /// <summary>
        /// Unlike the example and format properties around it, Bulk_Import_Object_Type_Label is a
        /// method that passes one value after its key.
        /// </summary>
        internal static string Bulk_Import_Object_Type_Label(object arg0)
        {
            return Keys_SR.GetString("Bulk_Import_Object_Type_Label", arg0);
        }

        /// <summary>
        /// Sublink_Ad has only plain and With_Parent variants, with no OnlyM form, so a caller that
        /// switches on the object kind must handle that gap itself.
        /// </summary>
        internal static string Bulk_Import_Sublink_Ad_Example
        {
            get { return Keys_SR.GetString("Bulk_Import_Sublink_Ad_Example"); }
        }

        internal static string Bulk_Import_Sublink_Ad_Example_With_Parent
        {
            get { return Keys_SR.GetString("Bulk_Import_Sublink_Ad_Example_With_Parent"); }
        }

        internal static string Bulk_Import_Sublink_Ad_Format
        {
            get { return Keys_SR.GetString("Bulk_Import_Sublink_Ad_Format"); }
        }

        internal static string Bulk_Import_Sublink_Ad_Format_With_Parent
        {
            get { return Keys_SR.GetString("Bulk_Import_Sublink_Ad_Format_With_Parent"); }
        }

        /// <summary>
        /// Bulk_Op_Target, Bulk_Replace_Form_Title, Bulk_Update_Description and Bulk_Update_Replace
        /// each pass exactly one value after their key.
        /// </summary>
        internal static string Bulk_Op_Target(object arg0)
        {
            return Keys_SR.GetString("Bulk_Op_Target", arg0);
        }

        internal static string Bulk_Replace_Form_Title(object arg0)
        {
            return Keys_SR.GetString("Bulk_Replace_Form_Title", arg0);
        }

        internal static string Bulk_Update_Description(object arg0)
        {
            return Keys_SR.GetString("Bulk_Update_Description", arg0);
        }

        internal static string Bulk_Update_Replace(object arg0)
        {
            return Keys_SR.GetString("Bulk_Update_Replace", arg0);
        }

        /// <summary>
        /// The CampaignSelect labels are four parameterless keys: Download and Upload, each in All
        /// and Select forms.
        /// </summary>
        internal static string CampaignSelect_Download_All_Label
        {
            get { return Keys_SR.GetString("CampaignSelect_Download_All_Label"); }
        }

        internal static string CampaignSelect_Download_Select_Label
        {
            get { return Keys_SR.GetString("CampaignSelect_Download_Select_Label"); }
        }

        internal static string CampaignSelect_Upload_All_Label
        {
            get { return Keys_SR.GetString("CampaignSelect_Upload_All_Label"); }
        }

        internal static string CampaignSelect_Upload_Select_Label
        {
            get { return Keys_SR.GetString("CampaignSelect_Upload_Select_Label"); }
        }

        /// <summary>
        /// Both word-count errors pass two values in order; for example,
        /// Campaign_Editor_ExactNegaitveWords_CountError(3, 5) calls GetString with the key, 3, 5.
        /// </summary>
        internal static string Campaign_Editor_ExactNegaitveWords_CountError(object arg0, object arg1)
        {
            return Keys_SR.GetString("Campaign_Editor_ExactNegaitveWords_CountError", arg0, arg1);
        }

        internal static string Campaign_Editor_ExcludeWords_CountError(object arg0, object arg1)
        {
            return Keys_SR.GetString("Campaign_Editor_ExcludeWords_CountError", arg0, arg1);
        }

        /// <summary>
        /// Campaign_Over_Deadline takes no values, so the text carries no date or name from the
        /// caller.
        /// </summary>
        internal static string Campaign_Over_Deadline
        {
            get { return Keys_SR.GetString("Campaign_Over_Deadline"); }
        }

        /// <summary>
        /// Campaign_SelectNone and its _Beidou variant both take one value and read separate keys.
        /// </summary>
        internal static string Campaign_SelectNone(object arg0)
        {
            return Keys_SR.GetString("Campaign_SelectNone", arg0);
        }

        internal static string Campaign_SelectNone_Beidou(object arg0)
        {
            return Keys_SR.GetString("Campaign_SelectNone_Beidou", arg0);
        }

        /// <summary>
        /// Cannot_Import_Account passes two values, arg0 then arg1.
        /// </summary>
        internal static string Cannot_Import_Account(object arg0, object arg1)
        {
            return Keys_SR.GetString("Cannot_Import_Account", arg0, arg1);
        }

        /// <summary>
        /// Each Changed*_Recent method has a parameterless Changed*_Unknow_Recent partner. The
        /// methods take two values for Adgroup, Campaign, Creative and Keyword, but one for Folder
        /// and Monitor.
        /// </summary>
        internal static string ChangedAdgroup_Recent(object arg0, object arg1)
        {
            return Keys_SR.GetString("ChangedAdgroup_Recent", arg0, arg1);
        }

        internal static string ChangedAdgroup_Unknow_Recent
        {
            get { return Keys_SR.GetString("ChangedAdgroup_Unknow_Recent"); }
        }

        internal static string ChangedCampaign_Recent(object arg0, object arg1)
        {
            return Keys_SR.GetString("ChangedCampaign_Recent", arg0, arg1);
        }

        internal static string ChangedCampaign_Unknow_Recent
        {
            get { return Keys_SR.GetString("ChangedCampaign_Unknow_Recent"); }
        }

        internal static string ChangedCreative_Recent(object arg0, object arg1)
        {
            return Keys_SR.GetString("ChangedCreative_Recent", arg0, arg1);
        }

        internal static string ChangedCreative_Unknow_Recent
        {
            get { return Keys_SR.GetString("ChangedCreative_Unknow_Recent"); }
        }

        /// <summary>
        /// The Folder form takes a single value, unlike the two-value Adgroup, Campaign and
        /// Creative forms above, so it cannot share a call helper that always passes two.
        /// </summary>
        internal static string ChangedFolder_Recent(object arg0)
        {
            return Keys_SR.GetString("ChangedFolder_Recent", arg0);
        }

        internal static string ChangedFolder_Unknow_Recent
        {
            get { return Keys_SR.GetString("ChangedFolder_Unknow_Recent"); }
        }

        internal static string ChangedKeyword_Recent(object arg0, object arg1)
        {
            return Keys_SR.GetString("ChangedKeyword_Recent", arg0, arg1);
        }

        internal static string ChangedKeyword_Unknow_Recent
        {
            get { return Keys_SR.GetString("ChangedKeyword_Unknow_Recent"); }
        }

        /// <summary>
        /// Monitor, like Folder, takes one value; its Unknow partner below takes none.
        /// </summary>
        internal static string ChangedMonitor_Recent(object arg0)
        {
            return Keys_SR.GetString("ChangedMonitor_Recent", arg0);
        }

        internal static string ChangedMonitor_Unknow_Recent
        {
            get { return Keys_SR.GetString("ChangedMonitor_Unknow_Recent"); }
        }

        internal static string CheckUpdate_But_Server_Sync(object arg0)
        {
            return Keys_SR.GetString("CheckUpdate_But_Server_Sync", arg0);
        }

        /// <summary>
        /// ColumnFilter_SEMObject_* gives one text per object kind: Adgroup, Campaign, Creative,
        /// Folder, Keyword and Sublink. Each is a separate key with no values.
        /// </summary>
        internal static string ColumnFilter_SEMObject_Adgroup
        {
            get { return Keys_SR.GetString("ColumnFilter_SEMObject_Adgroup"); }
        }

        internal static string ColumnFilter_SEMObject_Campaign
        {
            get { return Keys_SR.GetString("ColumnFilter_SEMObject_Campaign"); }
        }

        internal static string ColumnFilter_SEMObject_Creative
        {
            get { return Keys_SR.GetString("ColumnFilter_SEMObject_Creative"); }
        }

        internal static string ColumnFilter_SEMObject_Folder
        {
            get { return Keys_SR.GetString("ColumnFilter_SEMObject_Folder"); }
        }

        internal static string ColumnFilter_SEMObject_Keyword
        {
            get { return Keys_SR.GetString("ColumnFilter_SEMObject_Keyword"); }
        }

        internal static string ColumnFilter_SEMObject_Sublink
        {
            get { return Keys_SR.GetString("ColumnFilter_SEMObject_Sublink"); }
        }

        /// <summary>
        /// The colon and comma come from resource entries rather than literals, so code that joins
        /// filter parts with them gets whatever the entry holds, untrimmed.
        /// </summary>
        internal static string ColumnFilter_Signal_Colon
        {
            get { return Keys_SR.GetString("ColumnFilter_Signal_Colon"); }
        }

        internal static string ColumnFilter_Signal_Comma
        {
            get { return Keys_SR.GetString("ColumnFilter_Signal_Comma"); }
        }

        /// <summary>
        /// The ConfirmChange_* properties are a confirm label, a message and three Show filters
        /// (Downloaded, Modified, New), each read through its own key.
        /// </summary>
        internal static string ConfirmChange_Confirm
        {
            get { return Keys_SR.GetString("ConfirmChange_Confirm"); }
        }

        internal static string ConfirmChange_Message
        {
            get { return Keys_SR.GetString("ConfirmChange_Message"); }
        }

        internal static string ConfirmChange_ShowDownloaded
        {
            get { return Keys_SR.GetString("ConfirmChange_ShowDownloaded"); }
        }

        internal static string ConfirmChange_ShowModified
        {
            get { return Keys_SR.GetString("ConfirmChange_ShowModified"); }
        }

        internal static string ConfirmChange_ShowNew
        {
            get { return Keys_SR.GetString("ConfirmChange_ShowNew"); }
        }

        /// <summary>
        /// CreateFileError passes one value after its key.
        /// </summary>
        internal static string CreateFileError(object arg0)
        {
            return Keys_SR.GetString("CreateFileError", arg0);
        }

        /// <summary>
        /// Among the DA_* members that follow, only DA_Indicator_High, DA_Indicator_Low and the
        /// three DA_Partition_Custom_Value methods take values. All the rest are properties.
        /// </summary>
        internal static string DA_ChartView_No_Dots
        {
            get { return Keys_SR.GetString("DA_ChartView_No_Dots"); }
        }

        internal static string DA_Conversion_Effect_Analysis
        {
            get { return Keys_SR.GetString("DA_Conversion_Effect_Analysis"); }
        }

        internal static string DA_Exposure_Effect_Analysis
        {
            get { return Keys_SR.GetString("DA_Exposure_Effect_Analysis"); }
        }

        internal static string DA_General_Effect_Analysis
        {
            get { return Keys_SR.GetString("DA_General_Effect_Analysis"); }
        }

        /// <summary>
        /// The DA_Header_* texts are four separate keys: PartitionClassification, SelectedKeywords,
        /// SelectedRegion and UnselectedKeywords.
        /// </summary>
        internal static string DA_Header_PartitionClassification
        {
            get { return Keys_SR.GetString("DA_Header_PartitionClassification"); }
        }

        internal static string DA_Header_SelectedKeywords
        {
            get { return Keys_SR.GetString("DA_Header_SelectedKeywords"); }
        }

        internal static string DA_Header_SelectedRegion
        {
            get { return Keys_SR.GetString("DA_Header_SelectedRegion"); }
        }

        internal static string DA_Header_UnselectedKeywords
        {
            get { return Keys_SR.GetString("DA_Header_UnselectedKeywords"); }
        }

        /// <summary>
        /// Each indicator name (CPA, CPC, CPM, CTR, CVR, Click, Consumption, Conversion,
        /// Expression) is read by key rather than written in code, so labels built from them follow
        /// the resource text.
        /// </summary>
        internal static string DA_Indicator_CPA
        {
            get { return Keys_SR.GetString("DA_Indicator_CPA"); }
        }

        internal static string DA_Indicator_CPC
        {
            get { return Keys_SR.GetString("DA_Indicator_CPC"); }
        }

        internal static string DA_Indicator_CPM
        {
            get { return Keys_SR.GetString("DA_Indicator_CPM"); }
        }

        internal static string DA_Indicator_CTR
        {
            get { return Keys_SR.GetString("DA_Indicator_CTR"); }
        }

        internal static string DA_Indicator_CVR
        {
            get { return Keys_SR.GetString("DA_Indicator_CVR"); }
        }

        internal static string DA_Indicator_Click
        {
            get { return Keys_SR.GetString("DA_Indicator_Click"); }
        }

        internal static string DA_Indicator_Consumption
        {
            get { return Keys_SR.GetString("DA_Indicator_Consumption"); }
        }

        internal static string DA_Indicator_Conversion
        {
            get { return Keys_SR.GetString("DA_Indicator_Conversion"); }
        }

        internal static string DA_Indicator_Expression
        {
            get { return Keys_SR.GetString("DA_Indicator_Expression"); }
        }

        /// <summary>
        /// DA_Indicator_High and DA_Indicator_Low each take one value and read separate keys.
        /// </summary>
        internal static string DA_Indicator_High(object arg0)
        {
            return Keys_SR.GetString("DA_Indicator_High", arg0);
        }

        internal static string DA_Indicator_Low(object arg0)
        {
            return Keys_SR.GetString("DA_Indicator_Low", arg0);
        }

        internal static string DA_List_Name
        {
            get { return Keys_SR.GetString("DA_List_Name"); }
        }

        internal static string DA_Loading
        {
            get { return Keys_SR.GetString("DA_Loading"); }
        }

        internal static string DA_Partition_Custom_Invalid
        {
            get { return Keys_SR.GetString("DA_Partition_Custom_Invalid"); }
        }

        /// <summary>
        /// DA_Partition_Custom_Value and _One take two values each, while _Two takes four.
        /// </summary>
        internal static string DA_Partition_Custom_Value(object arg0, object arg1)
        {
            return Keys_SR.GetString("DA_Partition_Custom_Value", arg0, arg1);
        }

        internal static string DA_Partition_Custom_Value_One(object arg0, object arg1)
        {
            return Keys_SR.GetString("DA_Partition_Custom_Value_One", arg0, arg1);
        }

        /// <summary>
        /// Passes arg0 to arg3 in order; DA_Partition_Custom_Value_Two(1, 2, 3, 4) calls GetString
        /// with the key followed by 1, 2, 3, 4.
        /// </summary>
        internal static string DA_Partition_Custom_Value_Two(object arg0, object arg1, object arg2, object arg3)
        {
            return Keys_SR.GetString("DA_Partition_Custom_Value_Two", arg0, arg1, arg2, arg3);
        }

        /// <summary>
        /// The DA_Ribbon_* members and the DA_*_Effect_Analysis members read different keys, so the
        /// ribbon label and the other text for the same analysis can differ.
        /// </summary>
        internal static string DA_Ribbon_Conversion_Effect_Analysis
        {
            get { return Keys_SR.GetString("DA_Ribbon_Conversion_Effect_Analysis"); }
        }

        internal static string DA_Ribbon_Exposure_Effect_Analysis
        {
            get { return Keys_SR.GetString("DA_Ribbon_Exposure_Effect_Analysis"); }
        }

        internal static string DA_Ribbon_General_Effect_Analysis
        {
            get { return Keys_SR.GetString("DA_Ribbon_General_Effect_Analysis"); }
        }

        internal static string DA_Selected_Keywords
        {
            get { return Keys_SR.GetString("DA_Selected_Keywords"); }
        }

        /// <summary>
        /// The DA_ToolTips_* texts (Conversion, Exposure, General) are parameterless, each with its
        /// own key.
        /// </summary>
        internal static string DA_ToolTips_Conversion
        {
            get { return Keys_SR.GetString("DA_ToolTips_Conversion"); }
        }

        internal static string DA_ToolTips_Exposure
        {
            get { return Keys_SR.GetString("DA_ToolTips_Exposure"); }
        }

        internal static string DA_ToolTips_General
        {
            get { return Keys_SR.GetString("DA_ToolTips_General"); }
        }

        internal static string DA_View_Detail
        {
            get { return Keys_SR.GetString("DA_View_Detail"); }
        }

        /// <summary>
        /// DISK_OK is a property while DISK_WARNING takes one value, so only the warning carries
        /// data from the caller.
        /// </summary>
        internal static string DISK_OK
        {
            get { return Keys_SR.GetString("DISK_OK"); }
        }

        internal static string DISK_WARNING(object arg0)
        {
            return Keys_SR.GetString("DISK_WARNING", arg0);
        }

        /// <summary>
        /// DataAnalysis_DataAnalysis and DataAnalysis_TwoDimensionalAnalysis are separate from
        /// Rmbl_TwoDimensionalAnalysis further down, even though the names overlap.
        /// </summary>
        internal static string DataAnalysis_DataAnalysis
        {
            get { return Keys_SR.GetString("DataAnalysis_DataAnalysis"); }
        }

        internal static string DataAnalysis_TwoDimensionalAnalysis
        {
            get { return Keys_SR.GetString("DataAnalysis_TwoDimensionalAnalysis"); }
        }

        /// <summary>
        /// Five fixed date-range labels, each a separate key with no values. Any date arithmetic
        /// they describe happens outside SR.
        /// </summary>
        internal static string DateRange_Last7Days
        {
            get { return Keys_SR.GetString("DateRange_Last7Days"); }
        }

        internal static string DateRange_LastMonth
        {
            get { return Keys_SR.GetString("DateRange_LastMonth"); }
        }

        internal static string DateRange_LastWeek
        {
            get { return Keys_SR.GetString("DateRange_LastWeek"); }
        }

        internal static string DateRange_ThisMonth
        {
            get { return Keys_SR.GetString("DateRange_ThisMonth"); }
        }

        internal static string DateRange_Yesterday
        {
            get { return Keys_SR.GetString("DateRange_Yesterday"); }
        }

        internal static string Delete_Server_Sync_Account(object arg0)
        {
            return Keys_SR.GetString("Delete_Server_Sync_Account", arg0);
        }

        /// <summary>
        /// Each key literal, exactly as written, is what GetString receives. Editing a literal
        /// changes which entry is read even if the member name stays the same.
        /// </summary>
        internal static string DownlaodPerformanceErrorInfoExportSuccess
        {
            get { return Keys_SR.GetString("DownlaodPerformanceErrorInfoExportSuccess"); }
        }

        internal static string DownlaodPerformanceMsg(object arg0)
        {
            return Keys_SR.GetString("DownlaodPerformanceMsg", arg0);
        }

        /// <summary>
        /// Download and Downloading are separate keys, as are Upload and Uploading further down.
        /// </summary>
        internal static string Download
        {
            get { return Keys_SR.GetString("Download"); }
        }

        /// <summary>
        /// DownloadAndExportPerformance and DownlaodPerformanceMsg above each pass one value.
        /// </summary>
        internal static string DownloadAndExportPerformance(object arg0)
        {
            return Keys_SR.GetString("DownloadAndExportPerformance", arg0);
        }

        internal static string DownloadError_All
        {
            get { return Keys_SR.GetString("DownloadError_All"); }
        }

        internal static string DownloadItemStatus
        {
            get { return Keys_SR.GetString("DownloadItemStatus"); }
        }

        /// <summary>
        /// DownloadRecent_Filter_Label and its Conflict, Downloaded and No_Conflict variants are
        /// four independent parameterless keys.
        /// </summary>
        internal static string DownloadRecent_Filter_Label
        {
            get { return Keys_SR.GetString("DownloadRecent_Filter_Label"); }
        }

        internal static string DownloadRecent_Filter_Label_Conflict
        {
            get { return Keys_SR.GetString("DownloadRecent_Filter_Label_Conflict"); }
        }

        internal static string DownloadRecent_Filter_Label_Downloaded
        {
            get { return Keys_SR.GetString("DownloadRecent_Filter_Label_Downloaded"); }
        }

        internal static string DownloadRecent_Filter_Label_No_Conflict
        {
            get { return Keys_SR.GetString("DownloadRecent_Filter_Label_No_Conflict"); }
        }

        internal static string DownloadUpload_NoActivityIsInProgress
        {
            get { return Keys_SR.GetString("DownloadUpload_NoActivityIsInProgress"); }
        }

        /// <summary>
        /// Download_AccountInfo passes one value. The Download_*Info_All methods below also pass
        /// one each, while the Download_*Info methods near the end of the class take one or two.
        /// They are different keys, not overloads.
        /// </summary>
        internal static string Download_AccountInfo(object arg0)
        {
            return Keys_SR.GetString("Download_AccountInfo", arg0);
        }

        internal static string Download_AccountIsNotReviewedServerSideChange
        {
            get { return Keys_SR.GetString("Download_AccountIsNotReviewedServerSideChange"); }
        }

        internal static string Download_AdGroupInfo_All(object arg0)
        {
            return Keys_SR.GetString("Download_AdGroupInfo_All", arg0);
        }

        internal static string Download_CancelWarning
        {
            get { return Keys_SR.GetString("Download_CancelWarning"); }
        }

        internal static string Download_FailedInfo
        {
            get { return Keys_SR.GetString("Download_FailedInfo"); }
        }

        internal static string Download_FolderInfo_All(object arg0)
        {
            return Keys_SR.GetString("Download_FolderInfo_All", arg0);
        }

        internal static string Download_IdeaInfo_All(object arg0)
        {
            return Keys_SR.GetString("Download_IdeaInfo_All", arg0);
        }

        internal static string Download_IsCanceling
        {
            get { return Keys_SR.GetString("Download_IsCanceling"); }
        }

        internal static string Download_KeywordInfo_All(object arg0)
        {
            return Keys_SR.GetString("Download_KeywordInfo_All", arg0);
        }

        internal static string Download_MonitorInfo_All(object arg0)
        {
            return Keys_SR.GetString("Download_MonitorInfo_All", arg0);
        }

        /// <summary>
        /// Download_ObjectErrorMessage passes three values in order: arg0, arg1, arg2.
        /// </summary>
        internal static string Download_ObjectErrorMessage(object arg0, object arg1, object arg2)
        {
            return Keys_SR.GetString("Download_ObjectErrorMessage", arg0, arg1, arg2);
        }

        internal static string Download_PlanInfo_All(object arg0)
        {
            return Keys_SR.GetString("Download_PlanInfo_All", arg0);
        }

        /// <summary>
        /// The three Download_Recent_* properties take no values, so nothing about the current
        /// account reaches their text through SR.
        /// </summary>
        internal static string Download_Recent_Changed_Null_Result
        {
            get { return Keys_SR.GetString("Download_Recent_Changed_Null_Result"); }
        }

        internal static string Download_Recent_Changed_TimeOut
        {
            get { return Keys_SR.GetString("Download_Recent_Changed_TimeOut"); }
        }

        internal static string Download_Recent_Chnaged_Init_Account
        {
            get { return Keys_SR.GetString("Download_Recent_Chnaged_Init_Account"); }
        }

        /// <summary>
        /// Download_Replace and Download_Replace_Selected read separate keys.
        /// </summary>
        internal static string Download_Replace
        {
            get { return Keys_SR.GetString("Download_Replace"); }
        }

        internal static string Download_Replace_Selected
        {
            get { return Keys_SR.GetString("Download_Replace_Selected"); }
        }

        internal static string Download_SuccessInfo
        {
            get { return Keys_SR.GetString("Download_SuccessInfo"); }
        }

        internal static string Downloading
        {
            get { return Keys_SR.GetString("Downloading"); }
        }

        /// <summary>
        /// EOS_* members begin here. All are parameterless properties except EOS_GUIDE_Hint, which
        /// takes one value.
        /// </summary>
        internal static string EOS_ADS_HINT
        {
            get { return Keys_SR.GetString("EOS_ADS_HINT"); }
        }

        /// <summary>
        /// The EOS_Business_* status texts (Info, NetworkError, ParamError, Empty) are separate
        /// keys. Choosing which one to show based on an outcome is up to the caller.
        /// </summary>
        internal static string EOS_Business_Info
        {
            get { return Keys_SR.GetString("EOS_Business_Info"); }
        }

        internal static string EOS_Business_NetworkError
        {
            get { return Keys_SR.GetString("EOS_Business_NetworkError"); }
        }

        internal static string EOS_Business_ParamError
        {
            get { return Keys_SR.GetString("EOS_Business_ParamError"); }
        }

        internal static string EOS_Business_Empty
        {
            get { return Keys_SR.GetString("EOS_Business_Empty"); }
        }

        /// <summary>
        /// The business grid column titles (Trade, FirstBusiness, SecondBusiness, ExampleWords,
        /// Delete) are one key each, and their order here does not affect any grid.
        /// </summary>
        internal static string EOS_Business_Column_Trade
        {
            get { return Keys_SR.GetString("EOS_Business_Column_Trade"); }
        }

        internal static string EOS_Business_Column_FirstBusiness
        {
            get { return Keys_SR.GetString("EOS_Business_Column_FirstBusiness"); }
        }

        internal static string EOS_Business_Column_SecondBusiness
        {
            get { return Keys_SR.GetString("EOS_Business_Column_SecondBusiness"); }
        }

        internal static string EOS_Business_Column_ExampleWords
        {
            get { return Keys_SR.GetString("EOS_Business_Column_ExampleWords"); }
        }

        internal static string EOS_Business_Column_Delete
        {
            get { return Keys_SR.GetString("EOS_Business_Column_Delete"); }
        }

        internal static string EOS_Business_Desc_Title
        {
            get { return Keys_SR.GetString("EOS_Business_Desc_Title"); }
        }

        internal static string EOS_Exit_Confirm
        {
            get { return Keys_SR.GetString("EOS_Exit_Confirm"); }
        }

        internal static string EOS_Filter_Name
        {
            get { return Keys_SR.GetString("EOS_Filter_Name"); }
        }

        internal static string EOS_Business_Input_Title
        {
            get { return Keys_SR.GetString("EOS_Business_Input_Title"); }
        }

        internal static string EOS_Business_Suggest_Title
        {
            get { return Keys_SR.GetString("EOS_Business_Suggest_Title"); }
        }

        /// <summary>
        /// EOS_Region_Title and EOS_Region_All are independent keys.
        /// </summary>
        internal static string EOS_Region_Title
        {
            get { return Keys_SR.GetString("EOS_Region_Title"); }
        }

        internal static string EOS_Region_All
        {
            get { return Keys_SR.GetString("EOS_Region_All"); }
        }

        /// <summary>
        /// The budget texts (Title, Min, Max, NoLimit, Error) are parameterless, so any limits they
        /// mention come from the entries themselves, not from the caller.
        /// </summary>
        internal static string EOS_Budget_Title
        {
            get { return Keys_SR.GetString("EOS_Budget_Title"); }
        }

        internal static string EOS_Budget_Min
        {
            get { return Keys_SR.GetString("EOS_Budget_Min"); }
        }

        internal static string EOS_Budget_Max
        {
            get { return Keys_SR.GetString("EOS_Budget_Max"); }
        }

        internal static string EOS_Budget_NoLimit
        {
            get { return Keys_SR.GetString("EOS_Budget_NoLimit"); }
        }

        internal static string EOS_Budget_Error
        {
            get { return Keys_SR.GetString("EOS_Budget_Error"); }
        }

        internal static string EOS_GET_MORE_WORD
        {
            get { return Keys_SR.GetString("EOS_GET_MORE_WORD"); }
        }

        /// <summary>
        /// The EOS_GUIDE_* texts are read one key at a time. Title1 and Title2 are separate
        /// entries, not one indexed list.
        /// </summary>
        internal static string EOS_GUIDE_BusinessDesc
        {
            get { return Keys_SR.GetString("EOS_GUIDE_BusinessDesc"); }
        }

        internal static string EOS_GUIDE_BusinessTitle
        {
            get { return Keys_SR.GetString("EOS_GUIDE_BusinessTitle"); }
        }

        internal static string EOS_GUIDE_Experience
        {
            get { return Keys_SR.GetString("EOS_GUIDE_Experience"); }
        }

        /// <summary>
        /// EOS_GUIDE_Hint is the only EOS_* member that passes a value after its key.
        /// </summary>
        internal static string EOS_GUIDE_Hint(object arg0)
        {
            return Keys_SR.GetString("EOS_GUIDE_Hint", arg0);
        }

        internal static string EOS_GUIDE_INNER
        {
            get { return Keys_SR.GetString("EOS_GUIDE_INNER"); }
        }

        internal static string EOS_GUIDE_KeywordDesc
        {
            get { return Keys_SR.GetString("EOS_GUIDE_KeywordDesc"); }
        }

        internal static string EOS_GUIDE_KeywordTitle
        {
            get { return Keys_SR.GetString("EOS_GUIDE_KeywordTitle"); }
        }

        internal static string EOS_GUIDE_OUTER
        {
            get { return Keys_SR.GetString("EOS_GUIDE_OUTER"); }
        }

        internal static string EOS_GUIDE_Quit
        {
            get { return Keys_SR.GetString("EOS_GUIDE_Quit"); }
        }

        internal static string EOS_GUIDE_Title1
        {
            get { return Keys_SR.GetString("EOS_GUIDE_Title1"); }
        }

        internal static string EOS_GUIDE_Title2
        {
            get { return Keys_SR.GetString("EOS_GUIDE_Title2"); }
        }

        internal static string EOS_GetBusiness_Comment
        {
            get { return Keys_SR.GetString("EOS_GetBusiness_Comment"); }
        }

        internal static string EOS_Get_Business
        {
            get { return Keys_SR.GetString("EOS_Get_Business"); }
        }

        internal static string EOS_Get_Fail
        {
            get { return Keys_SR.GetString("EOS_Get_Fail"); }
        }

        internal static string EOS_Get_Keyword_Empty
        {
            get { return Keys_SR.GetString("EOS_Get_Keyword_Empty"); }
        }

        /// <summary>
        /// EOS_Keyword_Total_Count and EOS_Selected_Keyword_Count are properties, so no count is
        /// passed in. Any number shown alongside them is added by the caller.
        /// </summary>
        internal static string EOS_Keyword_Total_Count
        {
            get { return Keys_SR.GetString("EOS_Keyword_Total_Count"); }
        }

        internal static string EOS_Keywords_Filter_Title
        {
            get { return Keys_SR.GetString("EOS_Keywords_Filter_Title"); }
        }

        internal static string EOS_Navigate_To_Previous_Confirm
        {
            get { return Keys_SR.GetString("EOS_Navigate_To_Previous_Confirm"); }
        }

        internal static string EOS_Quick_New_Campaign
        {
            get { return Keys_SR.GetString("EOS_Quick_New_Campaign"); }
        }

        /// <summary>
        /// EOS_Schama_Ready and EOS_Schema_Running each use their own literal exactly as written.
        /// </summary>
        internal static string EOS_Schama_Ready
        {
            get { return Keys_SR.GetString("EOS_Schama_Ready"); }
        }

        internal static string EOS_Schema_Running
        {
            get { return Keys_SR.GetString("EOS_Schema_Running"); }
        }

        internal static string EOS_Selected_Business_Info
        {
            get { return Keys_SR.GetString("EOS_Selected_Business_Info"); }
        }

        internal static string EOS_Selected_Keyword_Count
        {
            get { return Keys_SR.GetString("EOS_Selected_Keyword_Count"); }
        }

        /// <summary>
        /// Editor_Culutre_Change_Option takes no values.
        /// </summary>
        internal static string Editor_Culutre_Change_Option
        {
            get { return Keys_SR.GetString("Editor_Culutre_Change_Option"); }
        }

        /// <summary>
        /// EstimateKeyword_ExceedsLimit takes one value while EstimateKeyword_NotSelected takes
        /// none.
        /// </summary>
        internal static string EstimateKeyword_ExceedsLimit(object arg0)
        {
            return Keys_SR.GetString("EstimateKeyword_ExceedsLimit", arg0);
        }

        internal static string EstimateKeyword_NotSelected
        {
            get { return Keys_SR.GetString("EstimateKeyword_NotSelected"); }
        }

        /// <summary>
        /// Estimate_Changed_Info passes one value after its key.
        /// </summary>
        internal static string Estimate_Changed_Info(object arg0)
        {
            return Keys_SR.GetString("Estimate_Changed_Info", arg0);
        }

        /// <summary>
        /// ExportAccountMsg is distinct from BeidouExportAccountMsg above.
        /// </summary>
        internal static string ExportAccountMsg
        {
            get { return Keys_SR.GetString("ExportAccountMsg"); }
        }

        /// <summary>
        /// The ExportColumnName_* properties supply one title per column, all parameterless. Their
        /// order here has no effect on any output, since each is read by name.
        /// </summary>
        internal static string ExportColumnName_AccountName
        {
            get { return Keys_SR.GetString("ExportColumnName_AccountName"); }
        }

        internal static string ExportColumnName_AdGroupExactNegativeWord
        {
            get { return Keys_SR.GetString("ExportColumnName_AdGroupExactNegativeWord"); }
        }

        internal static string ExportColumnName_AdGroupExcludeWord
        {
            get { return Keys_SR.GetString("ExportColumnName_AdGroupExcludeWord"); }
        }

        internal static string ExportColumnName_AdGroupMaxPrice
        {
            get { return Keys_SR.GetString("ExportColumnName_AdGroupMaxPrice"); }
        }

        internal static string ExportColumnName_AdGroupName
        {
            get { return Keys_SR.GetString("ExportColumnName_AdGroupName"); }
        }

        internal static string ExportColumnName_AdGroupPause
        {
            get { return Keys_SR.GetString("ExportColumnName_AdGroupPause"); }
        }

        internal static string ExportColumnName_AdGroupStatus
        {
            get { return Keys_SR.GetString("ExportColumnName_AdGroupStatus"); }
        }

        internal static string ExportColumnName_AdPause
        {
            get { return Keys_SR.GetString("ExportColumnName_AdPause"); }
        }

        internal static string ExportColumnName_AdStatus
        {
            get { return Keys_SR.GetString("ExportColumnName_AdStatus"); }
        }

        /// <summary>
        /// AvgCPC, AvgCPM and CTR are separate column-title keys; no number is formatted into them.
        /// </summary>
        internal static string ExportColumnName_AvgCPC
        {
            get { return Keys_SR.GetString("ExportColumnName_AvgCPC"); }
        }

        internal static string ExportColumnName_AvgCPM
        {
            get { return Keys_SR.GetString("ExportColumnName_AvgCPM"); }
        }

        internal static string ExportColumnName_CTR
        {
            get { return Keys_SR.GetString("ExportColumnName_CTR"); }
        }

        /// <summary>
        /// The Campaign* column titles (Budget, BudgetOfflineTime, Device, ExactNegativeWord,
        /// ExcludeIp, ExcludeWord, Name, Pause, PriceRatio, RegionTarget, Schedule, ShowProb,
        /// Status) are one key each.
        /// </summary>
        internal static string ExportColumnName_CampaignBudget
        {
            get { return Keys_SR.GetString("ExportColumnName_CampaignBudget"); }
        }

        internal static string ExportColumnName_CampaignBudgetOfflineTime
        {
            get { return Keys_SR.GetString("ExportColumnName_CampaignBudgetOfflineTime"); }
        }

        internal static string ExportColumnName_CampaignDevice
        {
            get { return Keys_SR.GetString("ExportColumnName_CampaignDevice"); }
        }

        internal static string ExportColumnName_CampaignExactNegativeWord
        {
            get { return Keys_SR.GetString("ExportColumnName_CampaignExactNegativeWord"); }
        }

        internal static string ExportColumnName_CampaignExcludeIp
        {
            get { return Keys_SR.GetString("ExportColumnName_CampaignExcludeIp"); }
        }

        internal static string ExportColumnName_CampaignExcludeWord
        {
            get { return Keys_SR.GetString("ExportColumnName_CampaignExcludeWord"); }
        }

        internal static string ExportColumnName_CampaignName
        {
            get { return Keys_SR.GetString("ExportColumnName_CampaignName"); }
        }

        internal static string ExportColumnName_CampaignPause
        {
            get { return Keys_SR.GetString("ExportColumnName_CampaignPause"); }
        }

        internal static string ExportColumnName_CampaignPriceRatio
        {
            get { return Keys_SR.GetString("ExportColumnName_CampaignPriceRatio"); }
        }

        internal static string ExportColumnName_CampaignRegionTarget
        {
            get { return Keys_SR.GetString("ExportColumnName_CampaignRegionTarget"); }
        }

        internal static string ExportColumnName_CampaignSchedule
        {
            get { return Keys_SR.GetString("ExportColumnName_CampaignSchedule"); }
        }

        internal static string ExportColumnName_CampaignShowProb
        {
            get { return Keys_SR.GetString("ExportColumnName_CampaignShowProb"); }
        }

        internal static string ExportColumnName_CampaignStatus
        {
            get { return Keys_SR.GetString("ExportColumnName_CampaignStatus"); }
        }

        /// <summary>
        /// The metric column titles (Clicks, Conversion, Cost, Date, Impressions) are separate keys
        /// from the DA_Indicator_* names above, so the same metric can be labelled differently in
        /// the two places.
        /// </summary>
        internal static string ExportColumnName_Clicks
        {
            get { return Keys_SR.GetString("ExportColumnName_Clicks"); }
        }

        internal static string ExportColumnName_Conversion
        {
            get { return Keys_SR.GetString("ExportColumnName_Conversion"); }
        }

        internal static string ExportColumnName_Cost
        {
            get { return Keys_SR.GetString("ExportColumnName_Cost"); }
        }

        internal static string ExportColumnName_Date
        {
            get { return Keys_SR.GetString("ExportColumnName_Date"); }
        }

        internal static string ExportColumnName_Description1
        {
            get { return Keys_SR.GetString("ExportColumnName_Description1"); }
        }

        internal static string ExportColumnName_Description2
        {
            get { return Keys_SR.GetString("ExportColumnName_Description2"); }
        }

        internal static string ExportColumnName_EstimateRank
        {
            get { return Keys_SR.GetString("ExportColumnName_EstimateRank"); }
        }

        internal static string ExportColumnName_EstimateState
        {
            get { return Keys_SR.GetString("ExportColumnName_EstimateState"); }
        }

        internal static string ExportColumnName_FolderName
        {
            get { return Keys_SR.GetString("ExportColumnName_FolderName"); }
        }

        internal static string ExportColumnName_Impressions
        {
            get { return Keys_SR.GetString("ExportColumnName_Impressions"); }
        }

        /// <summary>
        /// The Keyword* column titles include separate keys for the PC and Mobile link URL and for
        /// the quality fields.
        /// </summary>
        internal static string ExportColumnName_Keyword
        {
            get { return Keys_SR.GetString("ExportColumnName_Keyword"); }
        }

        internal static string ExportColumnName_KeywordLinkUrl
        {
            get { return Keys_SR.GetString("ExportColumnName_KeywordLinkUrl"); }
        }

        internal static string ExportColumnName_KeywordMatchType
        {
            get { return Keys_SR.GetString("ExportColumnName_KeywordMatchType"); }
        }

        internal static string ExportColumnName_KeywordMobileLinkUrl
        {
            get { return Keys_SR.GetString("ExportColumnName_KeywordMobileLinkUrl"); }
        }

        internal static string ExportColumnName_KeywordMobileQuality
        {
            get { return Keys_SR.GetString("ExportColumnName_KeywordMobileQuality"); }
        }

        internal static string ExportColumnName_KeywordPause
        {
            get { return Keys_SR.GetString("ExportColumnName_KeywordPause"); }
        }

        internal static string ExportColumnName_KeywordPrice
        {
            get { return Keys_SR.GetString("ExportColumnName_KeywordPrice"); }
        }

        internal static string ExportColumnName_KeywordQuality
        {
            get { return Keys_SR.GetString("ExportColumnName_KeywordQuality"); }
        }

        internal static string ExportColumnName_KeywordQualityOptLevel
        {
            get { return Keys_SR.GetString("ExportColumnName_KeywordQualityOptLevel"); }
        }

        internal static string ExportColumnName_KeywordStatus
        {
            get { return Keys_SR.GetString("ExportColumnName_KeywordStatus"); }
        }

        /// <summary>
        /// LinkUrl, MobileLinkUrl, MobileShowUrl and ShowUrl are separate from the Keyword-specific
        /// URL titles above.
        /// </summary>
        internal static string ExportColumnName_LinkUrl
        {
            get { return Keys_SR.GetString("ExportColumnName_LinkUrl"); }
        }

        internal static string ExportColumnName_MobileLinkUrl
        {
            get { return Keys_SR.GetString("ExportColumnName_MobileLinkUrl"); }
        }

        internal static string ExportColumnName_MobileShowUrl
        {
            get { return Keys_SR.GetString("ExportColumnName_MobileShowUrl"); }
        }

        /// <summary>
        /// ExportColumnName_MonitorCount and ExportColumnName_MonitorsCount are two different keys.
        /// </summary>
        internal static string ExportColumnName_MonitorCount
        {
            get { return Keys_SR.GetString("ExportColumnName_MonitorCount"); }
        }

        internal static string ExportColumnName_MonitorsCount
        {
            get { return Keys_SR.GetString("ExportColumnName_MonitorsCount"); }
        }

        internal static string ExportColumnName_ShowUrl
        {
            get { return Keys_SR.GetString("ExportColumnName_ShowUrl"); }
        }

        internal static string ExportColumnName_Title
        {
            get { return Keys_SR.GetString("ExportColumnName_Title"); }
        }

        internal static string ExportErrorFile_Filter
        {
            get { return Keys_SR.GetString("ExportErrorFile_Filter"); }
        }

        /// <summary>
        /// The ExportEstimateColumnName_* titles are separate from ExportColumnName_KeywordPrice
        /// and ExportColumnName_CampaignRegionTarget above.
        /// </summary>
        internal static string ExportEstimateColumnName_KeywordPrice
        {
            get { return Keys_SR.GetString("ExportEstimateColumnName_KeywordPrice"); }
        }

        internal static string ExportEstimateColumnName_RegionTarget
        {
            get { return Keys_SR.GetString("ExportEstimateColumnName_RegionTarget"); }
        }

        /// <summary>
        /// The estimate export texts (message, result, default file, header, title) are
        /// parameterless, so a default file name read here has no date or account added by SR.
        /// </summary>
        internal static string ExportEstimateKeywordsMessage
        {
            get { return Keys_SR.GetString("ExportEstimateKeywordsMessage"); }
        }

        internal static string ExportEstimateResult
        {
            get { return Keys_SR.GetString("ExportEstimateResult"); }
        }

        internal static string ExportEstimateResultDefaultFile
        {
            get { return Keys_SR.GetString("ExportEstimateResultDefaultFile"); }
        }

        internal static string ExportEstimateResultHeader
        {
            get { return Keys_SR.GetString("ExportEstimateResultHeader"); }
        }

        internal static string ExportEstimateResultTitle
        {
            get { return Keys_SR.GetString("ExportEstimateResultTitle"); }
        }

        /// <summary>
        /// ExportFinishMsg, ExportMonitorMsg and the two ExportNotSelect* texts take no values.
        /// </summary>
        internal static string ExportFinishMsg
        {
            get { return Keys_SR.GetString("ExportFinishMsg"); }
        }

        internal static string ExportMonitorMsg
        {
            get { return Keys_SR.GetString("ExportMonitorMsg"); }
        }

        internal static string ExportNotSelectAnyMonitor
        {
            get { return Keys_SR.GetString("ExportNotSelectAnyMonitor"); }
        }

        internal static string ExportNotSelectAnything
        {
            get { return Keys_SR.GetString("ExportNotSelectAnything"); }
        }

        internal static string ExportPerformance
        {
            get { return Keys_SR.GetString("ExportPerformance"); }
        }

        /// <summary>
        /// ExportPerformanceCompleted passes two values in order.
        /// </summary>
        internal static string ExportPerformanceCompleted(object arg0, object arg1)
        {
            return Keys_SR.GetString("ExportPerformanceCompleted", arg0, arg1);
        }

        /// <summary>
        /// The EveryDay and Summary file-name texts are parameterless, so any uniqueness in the
        /// final file name has to come from the caller.
        /// </summary>
        internal static string ExportPerformanceEveryDayFileName
        {
            get { return Keys_SR.GetString("ExportPerformanceEveryDayFileName"); }
        }

        /// <summary>
        /// ExportPerformanceMsg passes one value.
        /// </summary>
        internal static string ExportPerformanceMsg(object arg0)
        {
            return Keys_SR.GetString("ExportPerformanceMsg", arg0);
        }

        internal static string ExportPerformanceSummaryFileName
        {
            get { return Keys_SR.GetString("ExportPerformanceSummaryFileName"); }
        }

        /// <summary>
        /// Export_Performance_Description passes one value.
        /// </summary>
        internal static string Export_Performance_Description(object arg0)
        {
            return Keys_SR.GetString("Export_Performance_Description", arg0);
        }

        internal static string Exporting_Message
        {
            get { return Keys_SR.GetString("Exporting_Message"); }
        }

        /// <summary>
        /// Each File_Filter_Description_* property (ALL, CSV, HTML, TXT, ZIP) returns only its own
        /// entry. SR adds no file pattern or separator.
        /// </summary>
        internal static string File_Filter_Description_ALL
        {
            get { return Keys_SR.GetString("File_Filter_Description_ALL"); }
        }

        internal static string File_Filter_Description_CSV
        {
            get { return Keys_SR.GetString("File_Filter_Description_CSV"); }
        }

        internal static string File_Filter_Description_HTML
        {
            get { return Keys_SR.GetString("File_Filter_Description_HTML"); }
        }

        internal static string File_Filter_Description_TXT
        {
            get { return Keys_SR.GetString("File_Filter_Description_TXT"); }
        }

        internal static string File_Filter_Description_ZIP
        {
            get { return Keys_SR.GetString("File_Filter_Description_ZIP"); }
        }

        /// <summary>
        /// File_Prefix_HTML_Report is returned as is; no separator is added between the prefix and
        /// whatever the caller appends.
        /// </summary>
        internal static string File_Prefix_HTML_Report
        {
            get { return Keys_SR.GetString("File_Prefix_HTML_Report"); }
        }

        /// <summary>
        /// The FilterItem_* texts are parameterless, and the AdvanceTemplate, _Fail and _Warning
        /// variants are separate keys.
        /// </summary>
        internal static string FilterItem_AdvanceTemplate
        {
            get { return Keys_SR.GetString("FilterItem_AdvanceTemplate"); }
        }

        internal static string FilterItem_AdvanceTemplate_Fail
        {
            get { return Keys_SR.GetString("FilterItem_AdvanceTemplate_Fail"); }
        }

        internal static string FilterItem_AdvanceTemplate_Warning
        {
            get { return Keys_SR.GetString("FilterItem_AdvanceTemplate_Warning"); }
        }

        internal static string FilterItem_ClearAllItems
        {
            get { return Keys_SR.GetString("FilterItem_ClearAllItems"); }
        }

        internal static string FilterItem_ExactQuickSearch
        {
            get { return Keys_SR.GetString("FilterItem_ExactQuickSearch"); }
        }

        internal static string FilterItem_QuickSearch
        {
            get { return Keys_SR.GetString("FilterItem_QuickSearch"); }
        }

        internal static string FilterItem_RecommendTemplate
        {
            get { return Keys_SR.GetString("FilterItem_RecommendTemplate"); }
        }

        internal static string FilterItem_Recommend_Quality
        {
            get { return Keys_SR.GetString("FilterItem_Recommend_Quality"); }
        }

        internal static string FilterItem_Recommend_Status
        {
            get { return Keys_SR.GetString("FilterItem_Recommend_Status"); }
        }

        internal static string FilterItem_TempTemplate
        {
            get { return Keys_SR.GetString("FilterItem_TempTemplate"); }
        }

        /// <summary>
        /// The Filter_AdvancedFilter_* texts cover add, confirm, name checks and templates, each
        /// with its own key.
        /// </summary>
        internal static string Filter_AdvancedFilter_AddFilter
        {
            get { return Keys_SR.GetString("Filter_AdvancedFilter_AddFilter"); }
        }

        internal static string Filter_AdvancedFilter_ConfirmRemoveFilter
        {
            get { return Keys_SR.GetString("Filter_AdvancedFilter_ConfirmRemoveFilter"); }
        }

        internal static string Filter_AdvancedFilter_ConfirmToSave
        {
            get { return Keys_SR.GetString("Filter_AdvancedFilter_ConfirmToSave"); }
        }

        /// <summary>
        /// This width comes back as a string like every other member. SR does not parse or check
        /// it, so turning it into a number is entirely up to the caller.
        /// </summary>
        internal static string Filter_AdvancedFilter_FilterConditionControl_CbPropertyDropDownWidth
        {
            get { return Keys_SR.GetString("Filter_AdvancedFilter_FilterConditionControl_CbPropertyDropDownWidth"); }
        }

        /// <summary>
        /// FilterNameExist, FilterNameInvalid and FilterNameIsEmpty are separate texts. Which check
        /// applies is decided by the caller, not here.
        /// </summary>
        internal static string Filter_AdvancedFilter_FilterNameExist
        {
            get { return Keys_SR.GetString("Filter_AdvancedFilter_FilterNameExist"); }
        }

        internal static string Filter_AdvancedFilter_FilterNameInvalid
        {
            get { return Keys_SR.GetString("Filter_AdvancedFilter_FilterNameInvalid"); }
        }

        internal static string Filter_AdvancedFilter_FilterNameIsEmpty
        {
            get { return Keys_SR.GetString("Filter_AdvancedFilter_FilterNameIsEmpty"); }
        }

        internal static string Filter_AdvancedFilter_NewSearchTemplate
        {
            get { return Keys_SR.GetString("Filter_AdvancedFilter_NewSearchTemplate"); }
        }

        internal static string Filter_AdvancedFilter_NoMoreFilter
        {
            get { return Keys_SR.GetString("Filter_AdvancedFilter_NoMoreFilter"); }
        }

        internal static string Filter_AdvancedFilter_OutlineButton_TOOlTip
        {
            get { return Keys_SR.GetString("Filter_AdvancedFilter_OutlineButton_TOOlTip"); }
        }

        internal static string Filter_AdvancedFilter_RemoveFilter
        {
            get { return Keys_SR.GetString("Filter_AdvancedFilter_RemoveFilter"); }
        }

        internal static string Filter_AdvancedFilter_TempSearchTemplate
        {
            get { return Keys_SR.GetString("Filter_AdvancedFilter_TempSearchTemplate"); }
        }

        /// <summary>
        /// The Beidou name-empty text is separate from Filter_AdvancedFilter_FilterNameIsEmpty
        /// above.
        /// </summary>
        internal static string Filter_BeidouAdvancedFilter_FilterNameIsEmpty
        {
            get { return Keys_SR.GetString("Filter_BeidouAdvancedFilter_FilterNameIsEmpty"); }
        }

        /// <summary>
        /// The three availability texts (All, Few, No) are separate keys.
        /// </summary>
        internal static string Filter_SEMSearchPane_AllAvailability
        {
            get { return Keys_SR.GetString("Filter_SEMSearchPane_AllAvailability"); }
        }

        internal static string Filter_SEMSearchPane_FewAvailability
        {
            get { return Keys_SR.GetString("Filter_SEMSearchPane_FewAvailability"); }
        }

        internal static string Filter_SEMSearchPane_NoAvailability
        {
            get { return Keys_SR.GetString("Filter_SEMSearchPane_NoAvailability"); }
        }

        internal static string FinishDownload_All
        {
            get { return Keys_SR.GetString("FinishDownload_All"); }
        }

        /// <summary>
        /// ForbiddendWithoutNet_UserName and Forbiddend_UserName are two keys. The caller chooses
        /// between them.
        /// </summary>
        internal static string ForbiddendWithoutNet_UserName
        {
            get { return Keys_SR.GetString("ForbiddendWithoutNet_UserName"); }
        }

        internal static string Forbiddend_UserName
        {
            get { return Keys_SR.GetString("Forbiddend_UserName"); }
        }

        /// <summary>
        /// The GPS_* members that follow are parameterless except GPS_Remove_Search_Template, which
        /// passes one value.
        /// </summary>
        internal static string GPS_Advanced_Search_Template
        {
            get { return Keys_SR.GetString("GPS_Advanced_Search_Template"); }
        }

        internal static string GPS_CreativesWithoutWildcards
        {
            get { return Keys_SR.GetString("GPS_CreativesWithoutWildcards"); }
        }

        internal static string GPS_Download_Error
        {
            get { return Keys_SR.GetString("GPS_Download_Error"); }
        }

        internal static string GPS_Duplicate_Keywords
        {
            get { return Keys_SR.GetString("GPS_Duplicate_Keywords"); }
        }

        /// <summary>
        /// GPS_Editing_Change, _Delete and _New are three independent keys.
        /// </summary>
        internal static string GPS_Editing_Change
        {
            get { return Keys_SR.GetString("GPS_Editing_Change"); }
        }

        internal static string GPS_Editing_Delete
        {
            get { return Keys_SR.GetString("GPS_Editing_Delete"); }
        }

        internal static string GPS_Editing_New
        {
            get { return Keys_SR.GetString("GPS_Editing_New"); }
        }

        internal static string GPS_Header
        {
            get { return Keys_SR.GetString("GPS_Header"); }
        }

        internal static string GPS_Local_Editing_Status
        {
            get { return Keys_SR.GetString("GPS_Local_Editing_Status"); }
        }

        internal static string GPS_Local_Errors
        {
            get { return Keys_SR.GetString("GPS_Local_Errors"); }
        }

        /// <summary>
        /// The mobile and PC quality texts are numbered 1 to 3 in six separate keys. A caller that
        /// maps a level to text must choose among these properties itself, because SR has no
        /// indexed lookup.
        /// </summary>
        internal static string GPS_MOBILE_QUALITY_1
        {
            get { return Keys_SR.GetString("GPS_MOBILE_QUALITY_1"); }
        }

        internal static string GPS_MOBILE_QUALITY_2
        {
            get { return Keys_SR.GetString("GPS_MOBILE_QUALITY_2"); }
        }

        internal static string GPS_MOBILE_QUALITY_3
        {
            get { return Keys_SR.GetString("GPS_MOBILE_QUALITY_3"); }
        }

        /// <summary>
        /// The PC quality levels mirror the mobile ones above but read their own keys.
        /// </summary>
        internal static string GPS_PC_QUALITY_1
        {
            get { return Keys_SR.GetString("GPS_PC_QUALITY_1"); }
        }

        internal static string GPS_PC_QUALITY_2
        {
            get { return Keys_SR.GetString("GPS_PC_QUALITY_2"); }
        }

        internal static string GPS_PC_QUALITY_3
        {
            get { return Keys_SR.GetString("GPS_PC_QUALITY_3"); }
        }

        internal static string GPS_Quality_Score
        {
            get { return Keys_SR.GetString("GPS_Quality_Score"); }
        }

        internal static string GPS_Recommend_Template
        {
            get { return Keys_SR.GetString("GPS_Recommend_Template"); }
        }

        /// <summary>
        /// Passes one value after the key.
        /// </summary>
        internal static string GPS_Remove_Search_Template(object arg0)
        {
            return Keys_SR.GetString("GPS_Remove_Search_Template", arg0);
        }

        internal static string GPS_Search_Add
        {
            get { return Keys_SR.GetString("GPS_Search_Add"); }
        }

        internal static string GPS_Search_Delete
        {
            get { return Keys_SR.GetString("GPS_Search_Delete"); }
        }

        internal static string GPS_Search_Edit
        {
            get { return Keys_SR.GetString("GPS_Search_Edit"); }
        }

        /// <summary>
        /// The GPS_Status_* texts are one key per status. The variant ending Low_Search_Volum uses
        /// that literal exactly as written.
        /// </summary>
        internal static string GPS_Status
        {
            get { return Keys_SR.GetString("GPS_Status"); }
        }

        internal static string GPS_Status_Buget_Limited
        {
            get { return Keys_SR.GetString("GPS_Status_Buget_Limited"); }
        }

        internal static string GPS_Status_Disapproved
        {
            get { return Keys_SR.GetString("GPS_Status_Disapproved"); }
        }

        internal static string GPS_Status_Invalid_Search
        {
            get { return Keys_SR.GetString("GPS_Status_Invalid_Search"); }
        }

        internal static string GPS_Status_Low_Search_Volum
        {
            get { return Keys_SR.GetString("GPS_Status_Low_Search_Volum"); }
        }

        /// <summary>
        /// GPS_Status_MobileURLDisapproved, GPS_Status_Mobile_Invalid_Search and
        /// GPS_Status_PC_Invalid_Search are separate from GPS_Status_Invalid_Search.
        /// </summary>
        internal static string GPS_Status_MobileURLDisapproved
        {
            get { return Keys_SR.GetString("GPS_Status_MobileURLDisapproved"); }
        }

        internal static string GPS_Status_Mobile_Invalid_Search
        {
            get { return Keys_SR.GetString("GPS_Status_Mobile_Invalid_Search"); }
        }

        internal static string GPS_Status_PC_Invalid_Search
        {
            get { return Keys_SR.GetString("GPS_Status_PC_Invalid_Search"); }
        }

        internal static string GPS_Status_Paused
        {
            get { return Keys_SR.GetString("GPS_Status_Paused"); }
        }

        internal static string GPS_Status_Pending
        {
            get { return Keys_SR.GetString("GPS_Status_Pending"); }
        }

        internal static string GPS_Status_Under_Review
        {
            get { return Keys_SR.GetString("GPS_Status_Under_Review"); }
        }

        internal static string GPS_Update_Error
        {
            get { return Keys_SR.GetString("GPS_Update_Error"); }
        }

        internal static string GPS_Validation_Error
        {
            get { return Keys_SR.GetString("GPS_Validation_Error"); }
        }

        /// <summary>
        /// IgnoreDownloadErrorObject takes no values.
        /// </summary>
        internal static string IgnoreDownloadErrorObject
        {
            get { return Keys_SR.GetString("IgnoreDownloadErrorObject"); }
        }

        /// <summary>
        /// The ImportAccount* texts (Backup, Message, Success, Warning) are parameterless and
        /// separate from AccountBackup above.
        /// </summary>
        internal static string ImportAccountBackup
        {
            get { return Keys_SR.GetString("ImportAccountBackup"); }
        }

        internal static string ImportAccountMessage
        {
            get { return Keys_SR.GetString("ImportAccountMessage"); }
        }

        internal static string ImportAccountSuccess
        {
            get { return Keys_SR.GetString("ImportAccountSuccess"); }
        }

        internal static string ImportAccountWarning
        {
            get { return Keys_SR.GetString("ImportAccountWarning"); }
        }

        /// <summary>
        /// ImportBack_Title passes one value.
        /// </summary>
        internal static string ImportBack_Title(object arg0)
        {
            return Keys_SR.GetString("ImportBack_Title", arg0);
        }

        internal static string ImportNotExistAccount
        {
            get { return Keys_SR.GetString("ImportNotExistAccount"); }
        }

        internal static string ImportPreview_Title
        {
            get { return Keys_SR.GetString("ImportPreview_Title"); }
        }

        /// <summary>
        /// Import_Canceling and Import_Cannot_Identify take no values.
        /// </summary>
        internal static string Import_Canceling
        {
            get { return Keys_SR.GetString("Import_Canceling"); }
        }

        internal static string Import_Cannot_Identify
        {
            get { return Keys_SR.GetString("Import_Cannot_Identify"); }
        }

        /// <summary>
        /// Delete No/Yes pairs exist for AdGroup, Idea, Keywords and SublinkAd. Their one-value
        /// counterparts are the Import_Deleted* methods below.
        /// </summary>
        internal static string Import_DeleteAdGroupNo
        {
            get { return Keys_SR.GetString("Import_DeleteAdGroupNo"); }
        }

        internal static string Import_DeleteAdGroupYes
        {
            get { return Keys_SR.GetString("Import_DeleteAdGroupYes"); }
        }

        internal static string Import_DeleteIdeaNo
        {
            get { return Keys_SR.GetString("Import_DeleteIdeaNo"); }
        }

        internal static string Import_DeleteIdeaYes
        {
            get { return Keys_SR.GetString("Import_DeleteIdeaYes"); }
        }

        internal static string Import_DeleteKeywordsNo
        {
            get { return Keys_SR.GetString("Import_DeleteKeywordsNo"); }
        }

        internal static string Import_DeleteKeywordsYes
        {
            get { return Keys_SR.GetString("Import_DeleteKeywordsYes"); }
        }

        internal static string Import_DeleteSublinkAdNo
        {
            get { return Keys_SR.GetString("Import_DeleteSublinkAdNo"); }
        }

        internal static string Import_DeleteSublinkAdYes
        {
            get { return Keys_SR.GetString("Import_DeleteSublinkAdYes"); }
        }

        /// <summary>
        /// Import_Delete_NoDuplicated_Message takes no values.
        /// </summary>
        internal static string Import_Delete_NoDuplicated_Message
        {
            get { return Keys_SR.GetString("Import_Delete_NoDuplicated_Message"); }
        }

        /// <summary>
        /// The Import_Deleted* methods each pass one value, one method per kind: AdGroup, Idea,
        /// Keywords, SublinkAd.
        /// </summary>
        internal static string Import_DeletedAdGroup(object arg0)
        {
            return Keys_SR.GetString("Import_DeletedAdGroup", arg0);
        }

        internal static string Import_DeletedIdea(object arg0)
        {
            return Keys_SR.GetString("Import_DeletedIdea", arg0);
        }

        internal static string Import_DeletedKeywords(object arg0)
        {
            return Keys_SR.GetString("Import_DeletedKeywords", arg0);
        }

        internal static string Import_DeletedSublinkAd(object arg0)
        {
            return Keys_SR.GetString("Import_DeletedSublinkAd", arg0);
        }

        /// <summary>
        /// Import_DuplicateInLocal and Import_DuplicateInSheet are separate keys.
        /// </summary>
        internal static string Import_DuplicateInLocal
        {
            get { return Keys_SR.GetString("Import_DuplicateInLocal"); }
        }

        internal static string Import_DuplicateInSheet
        {
            get { return Keys_SR.GetString("Import_DuplicateInSheet"); }
        }

        /// <summary>
        /// Each Import_Ignored* method passes one value. The kinds are AdGroup, DeleteKeywords,
        /// Idea, Keywords and SublinkAd.
        /// </summary>
        internal static string Import_IgnoredAdGroup(object arg0)
        {
            return Keys_SR.GetString("Import_IgnoredAdGroup", arg0);
        }

        internal static string Import_IgnoredDeleteKeywords(object arg0)
        {
            return Keys_SR.GetString("Import_IgnoredDeleteKeywords", arg0);
        }

        internal static string Import_IgnoredIdea(object arg0)
        {
            return Keys_SR.GetString("Import_IgnoredIdea", arg0);
        }

        internal static string Import_IgnoredKeywords(object arg0)
        {
            return Keys_SR.GetString("Import_IgnoredKeywords", arg0);
        }

        internal static string Import_IgnoredSublinkAd(object arg0)
        {
            return Keys_SR.GetString("Import_IgnoredSublinkAd", arg0);
        }

        /// <summary>
        /// The two Import_Info_Include_* texts are separate keys.
        /// </summary>
        internal static string Import_Info_Include_Campaign
        {
            get { return Keys_SR.GetString("Import_Info_Include_Campaign"); }
        }

        internal static string Import_Info_Include_Campaign_AdGroup
        {
            get { return Keys_SR.GetString("Import_Info_Include_Campaign_AdGroup"); }
        }

        /// <summary>
        /// The KR query texts (IsNeed, Info, ResultNo, ResultYes) take no values.
        /// </summary>
        internal static string Import_IsNeedKRQuery
        {
            get { return Keys_SR.GetString("Import_IsNeedKRQuery"); }
        }

        internal static string Import_KRQueryInfo
        {
            get { return Keys_SR.GetString("Import_KRQueryInfo"); }
        }

        internal static string Import_KRQueryResultNo
        {
            get { return Keys_SR.GetString("Import_KRQueryResultNo"); }
        }

        internal static string Import_KRQueryResultYes
        {
            get { return Keys_SR.GetString("Import_KRQueryResultYes"); }
        }

        /// <summary>
        /// Each new-object kind has a one-value method plus parameterless No and Yes properties,
        /// all with separate keys. For example, Import_NewAdGroup(n) passes n after its key.
        /// </summary>
        internal static string Import_NewAdGroup(object arg0)
        {
            return Keys_SR.GetString("Import_NewAdGroup", arg0);
        }

        internal static string Import_NewAdGroupNo
        {
            get { return Keys_SR.GetString("Import_NewAdGroupNo"); }
        }

        internal static string Import_NewAdGroupYes
        {
            get { return Keys_SR.GetString("Import_NewAdGroupYes"); }
        }

        /// <summary>
        /// The Phoenix titles and the plain titles for new ad groups and campaigns are four
        /// separate keys.
        /// </summary>
        internal static string Import_NewAdgroups_Phoenix_Title
        {
            get { return Keys_SR.GetString("Import_NewAdgroups_Phoenix_Title"); }
        }

        internal static string Import_NewAdgroups_Title
        {
            get { return Keys_SR.GetString("Import_NewAdgroups_Title"); }
        }

        internal static string Import_NewCampaigns_Phoenix_Title
        {
            get { return Keys_SR.GetString("Import_NewCampaigns_Phoenix_Title"); }
        }

        internal static string Import_NewCampaigns_Title
        {
            get { return Keys_SR.GetString("Import_NewCampaigns_Title"); }
        }

        /// <summary>
        /// Idea follows the same method-plus-No/Yes pattern as AdGroup.
        /// </summary>
        internal static string Import_NewIdea(object arg0)
        {
            return Keys_SR.GetString("Import_NewIdea", arg0);
        }

        internal static string Import_NewIdeaNo
        {
            get { return Keys_SR.GetString("Import_NewIdeaNo"); }
        }

        internal static string Import_NewIdeaYes
        {
            get { return Keys_SR.GetString("Import_NewIdeaYes"); }
        }

        /// <summary>
        /// Keywords follows the same pattern.
        /// </summary>
        internal static string Import_NewKeywords(object arg0)
        {
            return Keys_SR.GetString("Import_NewKeywords", arg0);
        }

        internal static string Import_NewKeywordsNo
        {
            get { return Keys_SR.GetString("Import_NewKeywordsNo"); }
        }

        internal static string Import_NewKeywordsYes
        {
            get { return Keys_SR.GetString("Import_NewKeywordsYes"); }
        }

        /// <summary>
        /// Import_NewParent_Phoenix_Title takes no values.
        /// </summary>
        internal static string Import_NewParent_Phoenix_Title
        {
            get { return Keys_SR.GetString("Import_NewParent_Phoenix_Title"); }
        }

        /// <summary>
        /// SublinkAd follows the same pattern.
        /// </summary>
        internal static string Import_NewSublinkAd(object arg0)
        {
            return Keys_SR.GetString("Import_NewSublinkAd", arg0);
        }

        internal static string Import_NewSublinkAdNo
        {
            get { return Keys_SR.GetString("Import_NewSublinkAdNo"); }
        }

        internal static string Import_NewSublinkAdYes
        {
            get { return Keys_SR.GetString("Import_NewSublinkAdYes"); }
        }

        /// <summary>
        /// Import_PreView_Data passes one value.
        /// </summary>
        internal static string Import_PreView_Data(object arg0)
        {
            return Keys_SR.GetString("Import_PreView_Data", arg0);
        }

        /// <summary>
        /// The four Import_Recoganized* methods each pass one value, one per kind (AdGroup, Idea,
        /// Keywords, SublinkAd).
        /// </summary>
        internal static string Import_RecoganizedAdGroup(object arg0)
        {
            return Keys_SR.GetString("Import_RecoganizedAdGroup", arg0);
        }

        internal static string Import_RecoganizedIdea(object arg0)
        {
            return Keys_SR.GetString("Import_RecoganizedIdea", arg0);
        }

        internal static string Import_RecoganizedKeywords(object arg0)
        {
            return Keys_SR.GetString("Import_RecoganizedKeywords", arg0);
        }

        internal static string Import_RecoganizedSublinkAd(object arg0)
        {
            return Keys_SR.GetString("Import_RecoganizedSublinkAd", arg0);
        }

        /// <summary>
        /// The four Import_Unrecoganized* methods mirror the Recoganized ones with separate keys.
        /// </summary>
        internal static string Import_UnrecoganizedAdGroup(object arg0)
        {
            return Keys_SR.GetString("Import_UnrecoganizedAdGroup", arg0);
        }

        internal static string Import_UnrecoganizedIdea(object arg0)
        {
            return Keys_SR.GetString("Import_UnrecoganizedIdea", arg0);
        }

        internal static string Import_UnrecoganizedKeywords(object arg0)
        {
            return Keys_SR.GetString("Import_UnrecoganizedKeywords", arg0);
        }

        internal static string Import_UnrecoganizedSublinkAd(object arg0)
        {
            return Keys_SR.GetString("Import_UnrecoganizedSublinkAd", arg0);
        }

        /// <summary>
        /// The update methods follow the same method-plus-No/Yes pattern as the new-object ones,
        /// for AdGroup, Idea, Keywords and SublinkAd.
        /// </summary>
        internal static string Import_UpdateAdGroup(object arg0)
        {
            return Keys_SR.GetString("Import_UpdateAdGroup", arg0);
        }

        internal static string Import_UpdateAdGroupNo
        {
            get { return Keys_SR.GetString("Import_UpdateAdGroupNo"); }
        }

        internal static string Import_UpdateAdGroupYes
        {
            get { return Keys_SR.GetString("Import_UpdateAdGroupYes"); }
        }

        /// <summary>
        /// The Idea update trio comes next.
        /// </summary>
        internal static string Import_UpdateIdea(object arg0)
        {
            return Keys_SR.GetString("Import_UpdateIdea", arg0);
        }

        internal static string Import_UpdateIdeaNo
        {
            get { return Keys_SR.GetString("Import_UpdateIdeaNo"); }
        }

        internal static string Import_UpdateIdeaYes
        {
            get { return Keys_SR.GetString("Import_UpdateIdeaYes"); }
        }

        /// <summary>
        /// The Keywords update trio.
        /// </summary>
        internal static string Import_UpdateKeywords(object arg0)
        {
            return Keys_SR.GetString("Import_UpdateKeywords", arg0);
        }

        internal static string Import_UpdateKeywordsNo
        {
            get { return Keys_SR.GetString("Import_UpdateKeywordsNo"); }
        }

        internal static string Import_UpdateKeywordsYes
        {
            get { return Keys_SR.GetString("Import_UpdateKeywordsYes"); }
        }

        /// <summary>
        /// The SublinkAd update trio.
        /// </summary>
        internal static string Import_UpdateSublinkAd(object arg0)
        {
            return Keys_SR.GetString("Import_UpdateSublinkAd", arg0);
        }

        internal static string Import_UpdateSublinkAdNo
        {
            get { return Keys_SR.GetString("Import_UpdateSublinkAdNo"); }
        }

        internal static string Import_UpdateSublinkAdYes
        {
            get { return Keys_SR.GetString("Import_UpdateSublinkAdYes"); }
        }

        /// <summary>
        /// The Feedback_Form_* texts are parameterless.
        /// </summary>
        internal static string Feedback_Form_Title
        {
            get { return Keys_SR.GetString("Feedback_Form_Title"); }
        }

        internal static string Feedback_Form_Prompt
        {
            get { return Keys_SR.GetString("Feedback_Form_Prompt"); }
        }

        internal static string Feedback_Form_IncludeScreenshot
        {
            get { return Keys_SR.GetString("Feedback_Form_IncludeScreenshot"); }
        }

        internal static string Feedback_Form_Send
        {
            get { return Keys_SR.GetString("Feedback_Form_Send"); }
        }

        internal static string Feedback_Form_Cancel
        {
            get { return Keys_SR.GetString("Feedback_Form_Cancel"); }
        }

        internal static string Feedback_Submit_Success
        {
            get { return Keys_SR.GetString("Feedback_Submit_Success"); }
        }

        /// <summary>
        /// Feedback_Submit_Failed passes one value.
        /// </summary>
        internal static string Feedback_Submit_Failed(object arg0)
        {
            return Keys_SR.GetString("Feedback_Submit_Failed", arg0);
        }

        /// <summary>
        /// The ImportProcess_* texts are all parameterless, so no counts or names are put into them
        /// by SR.
        /// </summary>
        internal static string ImportProcess_PreScanStart
        {
            get { return Keys_SR.GetString("ImportProcess_PreScanStart"); }
        }

        internal static string ImportProcess_PreScanEnd
        {
            get { return Keys_SR.GetString("ImportProcess_PreScanEnd"); }
        }

        internal static string ImportProcess_ValidateStart
        {
            get { return Keys_SR.GetString("ImportProcess_ValidateStart"); }
        }

        internal static string ImportProcess_ValidateProcess
        {
            get { return Keys_SR.GetString("ImportProcess_ValidateProcess"); }
        }

        internal static string ImportProcess_ValidateEnd
        {
            get { return Keys_SR.GetString("ImportProcess_ValidateEnd"); }
        }

        internal static string ImportProcess_OperationStart
        {
            get { return Keys_SR.GetString("ImportProcess_OperationStart"); }
        }

        internal static string ImportProcess_OperationEnd
        {
            get { return Keys_SR.GetString("ImportProcess_OperationEnd"); }
        }

        internal static string ImportProcess_CreatingParent
        {
            get { return Keys_SR.GetString("ImportProcess_CreatingParent"); }
        }

        internal static string ImportProcess_Creating
        {
            get { return Keys_SR.GetString("ImportProcess_Creating"); }
        }

        internal static string ImportProcess_Deleting
        {
            get { return Keys_SR.GetString("ImportProcess_Deleting"); }
        }

        internal static string ImportProcess_Updating
        {
            get { return Keys_SR.GetString("ImportProcess_Updating"); }
        }

        internal static string ImportProcess_ValidateError
        {
            get { return Keys_SR.GetString("ImportProcess_ValidateError"); }
        }

        internal static string ImportProcess_OperationError
        {
            get { return Keys_SR.GetString("ImportProcess_OperationError"); }
        }

        internal static string ImportProcess_InvalidDate
        {
            get { return Keys_SR.GetString("ImportProcess_InvalidDate"); }
        }

        /// <summary>
        /// Import_ValidatePageTitle passes one value.
        /// </summary>
        internal static string Import_ValidatePageTitle(object arg0)
        {
            return Keys_SR.GetString("Import_ValidatePageTitle", arg0);
        }

        /// <summary>
        /// InitAccountList and InitDownloadAccountList are separate keys.
        /// </summary>
        internal static string InitAccountList
        {
            get { return Keys_SR.GetString("InitAccountList"); }
        }

        internal static string InitDownloadAccountList
        {
            get { return Keys_SR.GetString("InitDownloadAccountList"); }
        }

        /// <summary>
        /// Invalid_User_Name_Password takes no values.
        /// </summary>
        internal static string Invalid_User_Name_Password
        {
            get { return Keys_SR.GetString("Invalid_User_Name_Password"); }
        }

        /// <summary>
        /// The KRG_* menu, tip and message texts are parameterless, each with its own key.
        /// </summary>
        internal static string KRG_AddAdGroupMenuItem
        {
            get { return Keys_SR.GetString("KRG_AddAdGroupMenuItem"); }
        }

        internal static string KRG_AddCampaignMenuItem
        {
            get { return Keys_SR.GetString("KRG_AddCampaignMenuItem"); }
        }

        internal static string KRG_Close
        {
            get { return Keys_SR.GetString("KRG_Close"); }
        }

        internal static string KRG_DeleteMenuItem
        {
            get { return Keys_SR.GetString("KRG_DeleteMenuItem"); }
        }

        internal static string KRG_Delete_Adgroup_Tip
        {
            get { return Keys_SR.GetString("KRG_Delete_Adgroup_Tip"); }
        }

        internal static string KRG_Delete_Campaign_Tip
        {
            get { return Keys_SR.GetString("KRG_Delete_Campaign_Tip"); }
        }

        internal static string KRG_GET_GROUP_RESULT_FAILED
        {
            get { return Keys_SR.GetString("KRG_GET_GROUP_RESULT_FAILED"); }
        }

        internal static string KRG_GET_MORE_KEYWORDS_MSG
        {
            get { return Keys_SR.GetString("KRG_GET_MORE_KEYWORDS_MSG"); }
        }

        internal static string KRG_KeywordRecommendGroup
        {
            get { return Keys_SR.GetString("KRG_KeywordRecommendGroup"); }
        }

        internal static string KRG_ModifyMenuItem
        {
            get { return Keys_SR.GetString("KRG_ModifyMenuItem"); }
        }

        /// <summary>
        /// The KR_* members are properties except KR_Selected_Keyword_Count, which passes two
        /// values.
        /// </summary>
        internal static string KR_EXITING_TEXT
        {
            get { return Keys_SR.GetString("KR_EXITING_TEXT"); }
        }

        /// <summary>
        /// KR_EXPORT_COLUMN_NAME_KEYWORD_MATCH_TYPE and KRG_EXPORT_COLUMN_NAME_KEYWORD_MATCH_TYPE
        /// near the end of the class are different keys despite the shared suffix.
        /// </summary>
        internal static string KR_EXPORT_COLUMN_NAME_KEYWORD_MATCH_TYPE
        {
            get { return Keys_SR.GetString("KR_EXPORT_COLUMN_NAME_KEYWORD_MATCH_TYPE"); }
        }

        internal static string KR_EXPORT_HEAD
        {
            get { return Keys_SR.GetString("KR_EXPORT_HEAD"); }
        }

        internal static string KR_EXPORT_MSG_TITLE
        {
            get { return Keys_SR.GetString("KR_EXPORT_MSG_TITLE"); }
        }

        internal static string KR_EXPORT_SELECTED_KEYWORDS_DEFAULT_FILE_NAME
        {
            get { return Keys_SR.GetString("KR_EXPORT_SELECTED_KEYWORDS_DEFAULT_FILE_NAME"); }
        }

        /// <summary>
        /// KR_ExceedsLimit takes no values, unlike EstimateKeyword_ExceedsLimit above, which passes
        /// one.
        /// </summary>
        internal static string KR_ExceedsLimit
        {
            get { return Keys_SR.GetString("KR_ExceedsLimit"); }
        }

        internal static string KR_Get_Keywords_Group_Bar_Msg
        {
            get { return Keys_SR.GetString("KR_Get_Keywords_Group_Bar_Msg"); }
        }

        internal static string KR_Get_Keywords_Group_Bar_Title
        {
            get { return Keys_SR.GetString("KR_Get_Keywords_Group_Bar_Title"); }
        }

        internal static string KR_NotSelected
        {
            get { return Keys_SR.GetString("KR_NotSelected"); }
        }

        internal static string KR_Save_Keywords_Progress_Bar_Message
        {
            get { return Keys_SR.GetString("KR_Save_Keywords_Progress_Bar_Message"); }
        }

        internal static string KR_Save_Keywords_Progress_Bar_Title
        {
            get { return Keys_SR.GetString("KR_Save_Keywords_Progress_Bar_Title"); }
        }

        /// <summary>
        /// Passes two values in order; KR_Selected_Keyword_Count(4, 10) calls GetString with the
        /// key, 4, 10.
        /// </summary>
        internal static string KR_Selected_Keyword_Count(object arg0, object arg1)
        {
            return Keys_SR.GetString("KR_Selected_Keyword_Count", arg0, arg1);
        }

        internal static string KR_Selected_Keyword_Clear
        {
            get { return Keys_SR.GetString("KR_Selected_Keyword_Clear"); }
        }

        internal static string KR_Query_Input_Hint
        {
            get { return Keys_SR.GetString("KR_Query_Input_Hint"); }
        }

        internal static string KR_Query_Input_Button
        {
            get { return Keys_SR.GetString("KR_Query_Input_Button"); }
        }

        internal static string KR_TEXT
        {
            get { return Keys_SR.GetString("KR_TEXT"); }
        }

        /// <summary>
        /// KeywordsAdd_ExceedMaxNumber and Keywords_Recommend_Group_ExceedMaxNumber below are
        /// separate keys.
        /// </summary>
        internal static string KeywordsAdd_ExceedMaxNumber
        {
            get { return Keys_SR.GetString("KeywordsAdd_ExceedMaxNumber"); }
        }

        internal static string KeywordsAdd_SelectInfo
        {
            get { return Keys_SR.GetString("KeywordsAdd_SelectInfo"); }
        }

        /// <summary>
        /// The KeywordsAssemble_* texts are parameterless except KeywordsAssemble_Selected_Count.
        /// </summary>
        internal static string KeywordsAssemble_Form_Title
        {
            get { return Keys_SR.GetString("KeywordsAssemble_Form_Title"); }
        }

        internal static string KeywordsAssemble_Back
        {
            get { return Keys_SR.GetString("KeywordsAssemble_Back"); }
        }

        internal static string KeywordsAssemble_Query_PV
        {
            get { return Keys_SR.GetString("KeywordsAssemble_Query_PV"); }
        }

        internal static string KeywordsAssemble_Remove_Selected
        {
            get { return Keys_SR.GetString("KeywordsAssemble_Remove_Selected"); }
        }

        internal static string KeywordsAssemble_Select_All
        {
            get { return Keys_SR.GetString("KeywordsAssemble_Select_All"); }
        }

        /// <summary>
        /// Passes two values, arg0 then arg1.
        /// </summary>
        internal static string KeywordsAssemble_Selected_Count(object arg0, object arg1)
        {
            return Keys_SR.GetString("KeywordsAssemble_Selected_Count", arg0, arg1);
        }

        /// <summary>
        /// The two KeywordsAssemble column titles are separate from the ExportColumnName_* titles.
        /// </summary>
        internal static string KeywordsAssemble_Column_Daily_PV
        {
            get { return Keys_SR.GetString("KeywordsAssemble_Column_Daily_PV"); }
        }

        internal static string KeywordsAssemble_Column_Keyword
        {
            get { return Keys_SR.GetString("KeywordsAssemble_Column_Keyword"); }
        }

        /// <summary>
        /// The Download_PV_Prompt and First_Download_PV_Prompt texts are separate keys. Which one
        /// to show is decided by the caller.
        /// </summary>
        internal static string KeywordsAssemble_Download_PV_Prompt
        {
            get { return Keys_SR.GetString("KeywordsAssemble_Download_PV_Prompt"); }
        }

        internal static string KeywordsAssemble_Export_FileName
        {
            get { return Keys_SR.GetString("KeywordsAssemble_Export_FileName"); }
        }

        internal static string KeywordsAssemble_First_Download_PV_Prompt
        {
            get { return Keys_SR.GetString("KeywordsAssemble_First_Download_PV_Prompt"); }
        }

        internal static string Keywords_Recommend_Group_ExceedMaxNumber
        {
            get { return Keys_SR.GetString("Keywords_Recommend_Group_ExceedMaxNumber"); }
        }

        internal static string Krg_New_Campaign
        {
            get { return Keys_SR.GetString("Krg_New_Campaign"); }
        }

        /// <summary>
        /// The Loading_Des_* and Loading_Info_* texts take no values, so progress text that
        /// includes data must be put together by the caller.
        /// </summary>
        internal static string Loading_Des_After
        {
            get { return Keys_SR.GetString("Loading_Des_After"); }
        }

        internal static string Loading_Des_Beidou
        {
            get { return Keys_SR.GetString("Loading_Des_Beidou"); }
        }

        internal static string Loading_Des_Phoenix
        {
            get { return Keys_SR.GetString("Loading_Des_Phoenix"); }
        }

        internal static string Loading_Des_Pre
        {
            get { return Keys_SR.GetString("Loading_Des_Pre"); }
        }

        internal static string Loading_Info_InitUserData
        {
            get { return Keys_SR.GetString("Loading_Info_InitUserData"); }
        }

        internal static string Loading_Info_LoadingBeidouUI
        {
            get { return Keys_SR.GetString("Loading_Info_LoadingBeidouUI"); }
        }

        internal static string Loading_Info_LoadingPhoenixUI
        {
            get { return Keys_SR.GetString("Loading_Info_LoadingPhoenixUI"); }
        }

        /// <summary>
        /// The four MessageBox_Caption_* texts are separate from TitleError, TitleQuesion and
        /// TitleWarning further down.
        /// </summary>
        internal static string MessageBox_Caption_Error
        {
            get { return Keys_SR.GetString("MessageBox_Caption_Error"); }
        }

        internal static string MessageBox_Caption_Information
        {
            get { return Keys_SR.GetString("MessageBox_Caption_Information"); }
        }

        internal static string MessageBox_Caption_Question
        {
            get { return Keys_SR.GetString("MessageBox_Caption_Question"); }
        }

        internal static string MessageBox_Caption_Warning
        {
            get { return Keys_SR.GetString("MessageBox_Caption_Warning"); }
        }

        /// <summary>
        /// MessageBox_Password_Timeout takes no values.
        /// </summary>
        internal static string MessageBox_Password_Timeout
        {
            get { return Keys_SR.GetString("MessageBox_Password_Timeout"); }
        }

        /// <summary>
        /// The Mi_* texts that follow are all parameterless properties, one key each.
        /// </summary>
        internal static string Mi_AboutGarveRel
        {
            get { return Keys_SR.GetString("Mi_AboutGarveRel"); }
        }

        internal static string Mi_CheckUpdates
        {
            get { return Keys_SR.GetString("Mi_CheckUpdates"); }
        }

        internal static string Mi_CommonSettings
        {
            get { return Keys_SR.GetString("Mi_CommonSettings"); }
        }

        internal static string Mi_ConversionAnalysis
        {
            get { return Keys_SR.GetString("Mi_ConversionAnalysis"); }
        }

        internal static string Mi_DownLoadAccountInfo
        {
            get { return Keys_SR.GetString("Mi_DownLoadAccountInfo"); }
        }

        internal static string Mi_DownLoadLatestUpdate
        {
            get { return Keys_SR.GetString("Mi_DownLoadLatestUpdate"); }
        }

        internal static string Mi_DuplicateKeywords
        {
            get { return Keys_SR.GetString("Mi_DuplicateKeywords"); }
        }

        internal static string Mi_DuplicateKeywordsSettings
        {
            get { return Keys_SR.GetString("Mi_DuplicateKeywordsSettings"); }
        }

        internal static string Mi_ExportAccountBackups
        {
            get { return Keys_SR.GetString("Mi_ExportAccountBackups"); }
        }

        internal static string Mi_ExportAccountInfo
        {
            get { return Keys_SR.GetString("Mi_ExportAccountInfo"); }
        }

        internal static string Mi_ExportAccountSummary
        {
            get { return Keys_SR.GetString("Mi_ExportAccountSummary"); }
        }

        internal static string Mi_ExportMonitorFolder
        {
            get { return Keys_SR.GetString("Mi_ExportMonitorFolder"); }
        }

        internal static string Mi_ExportStatisticsReport
        {
            get { return Keys_SR.GetString("Mi_ExportStatisticsReport"); }
        }

        internal static string Mi_ExposureAnalysis
        {
            get { return Keys_SR.GetString("Mi_ExposureAnalysis"); }
        }

        internal static string Mi_GeneralAnalysis
        {
            get { return Keys_SR.GetString("Mi_GeneralAnalysis"); }
        }

        internal static string Mi_ImportAccountBackups
        {
            get { return Keys_SR.GetString("Mi_ImportAccountBackups"); }
        }

        internal static string Mi_KR
        {
            get { return Keys_SR.GetString("Mi_KR"); }
        }

        internal static string Mi_KeywordsAssemble
        {
            get { return Keys_SR.GetString("Mi_KeywordsAssemble"); }
        }

        internal static string Mi_Language
        {
            get { return Keys_SR.GetString("Mi_Language"); }
        }

        internal static string Mi_LicenseAgreement
        {
            get { return Keys_SR.GetString("Mi_LicenseAgreement"); }
        }

        internal static string Mi_LocalReport
        {
            get { return Keys_SR.GetString("Mi_LocalReport"); }
        }

        internal static string Mi_MorePackages
        {
            get { return Keys_SR.GetString("Mi_MorePackages"); }
        }

        internal static string Mi_NewFunction
        {
            get { return Keys_SR.GetString("Mi_NewFunction"); }
        }

        internal static string Mi_OfficialHomePage
        {
            get { return Keys_SR.GetString("Mi_OfficialHomePage"); }
        }

        internal static string Mi_Product_Suggestions
        {
            get { return Keys_SR.GetString("Mi_Product_Suggestions"); }
        }

        internal static string Mi_SupportCenter
        {
            get { return Keys_SR.GetString("Mi_SupportCenter"); }
        }

        internal static string Mi_UpdateStatusAndQualityScore
        {
            get { return Keys_SR.GetString("Mi_UpdateStatusAndQualityScore"); }
        }

        internal static string Mi_UserGuide
        {
            get { return Keys_SR.GetString("Mi_UserGuide"); }
        }

        /// <summary>
        /// These keys are passed with their lower-case suffixes exactly as the literals are
        /// written.
        /// </summary>
        internal static string Mi_effectRenew
        {
            get { return Keys_SR.GetString("Mi_effectRenew"); }
        }

        internal static string Mi_qualityOptimization
        {
            get { return Keys_SR.GetString("Mi_qualityOptimization"); }
        }

        internal static string Mi_reclaimPassengerSource
        {
            get { return Keys_SR.GetString("Mi_reclaimPassengerSource"); }
        }

        /// <summary>
        /// MonitorObjectTree_AllFolder and NavigateLinkAccountAllFolderText below are separate
        /// keys.
        /// </summary>
        internal static string MonitorObjectTree_AllFolder
        {
            get { return Keys_SR.GetString("MonitorObjectTree_AllFolder"); }
        }

        internal static string MonitorObjectTree_Header
        {
            get { return Keys_SR.GetString("MonitorObjectTree_Header"); }
        }

        /// <summary>
        /// The NavigateLink* texts are one key per level: AllFolder, Account, Adgroup, Campaign.
        /// </summary>
        internal static string NavigateLinkAccountAllFolderText
        {
            get { return Keys_SR.GetString("NavigateLinkAccountAllFolderText"); }
        }

        internal static string NavigateLinkAccountText
        {
            get { return Keys_SR.GetString("NavigateLinkAccountText"); }
        }

        internal static string NavigateLinkAdgroupText
        {
            get { return Keys_SR.GetString("NavigateLinkAdgroupText"); }
        }

        internal static string NavigateLinkCampaignText
        {
            get { return Keys_SR.GetString("NavigateLinkCampaignText"); }
        }

        internal static string NavigateNoAccount
        {
            get { return Keys_SR.GetString("NavigateNoAccount"); }
        }

        /// <summary>
        /// The NavigateSearchFilterPanel_* texts are parameterless, one per filter entry.
        /// </summary>
        internal static string NavigateSearchFilterPanel_AdvancedSearch
        {
            get { return Keys_SR.GetString("NavigateSearchFilterPanel_AdvancedSearch"); }
        }

        internal static string NavigateSearchFilterPanel_All
        {
            get { return Keys_SR.GetString("NavigateSearchFilterPanel_All"); }
        }

        internal static string NavigateSearchFilterPanel_ChangedItems
        {
            get { return Keys_SR.GetString("NavigateSearchFilterPanel_ChangedItems"); }
        }

        internal static string NavigateSearchFilterPanel_DupilcatedKeywords
        {
            get { return Keys_SR.GetString("NavigateSearchFilterPanel_DupilcatedKeywords"); }
        }

        internal static string NavigateSearchFilterPanel_ErrorItems
        {
            get { return Keys_SR.GetString("NavigateSearchFilterPanel_ErrorItems"); }
        }

        internal static string NavigateSearchFilterPanel_LastUnnamedFilter
        {
            get { return Keys_SR.GetString("NavigateSearchFilterPanel_LastUnnamedFilter"); }
        }

        internal static string NavigateSearchFilterPanel_ManagerCustomFilter
        {
            get { return Keys_SR.GetString("NavigateSearchFilterPanel_ManagerCustomFilter"); }
        }

        internal static string NavigateSearchFilterPanel_NotIncludeWildcardsItems
        {
            get { return Keys_SR.GetString("NavigateSearchFilterPanel_NotIncludeWildcardsItems"); }
        }

        /// <summary>
        /// The cover messages come as four keys: AdGroup or Campaign, each with Exact or Negative.
        /// </summary>
        internal static string Negative_Words_Message_Cover_AdGroup_Exact
        {
            get { return Keys_SR.GetString("Negative_Words_Message_Cover_AdGroup_Exact"); }
        }

        internal static string Negative_Words_Message_Cover_AdGroup_Negative
        {
            get { return Keys_SR.GetString("Negative_Words_Message_Cover_AdGroup_Negative"); }
        }

        internal static string Negative_Words_Message_Cover_Campaign_Exact
        {
            get { return Keys_SR.GetString("Negative_Words_Message_Cover_Campaign_Exact"); }
        }

        internal static string Negative_Words_Message_Cover_Campaign_Negative
        {
            get { return Keys_SR.GetString("Negative_Words_Message_Cover_Campaign_Negative"); }
        }

        internal static string Negative_Words_Message_ExactNegativeWord
        {
            get { return Keys_SR.GetString("Negative_Words_Message_ExactNegativeWord"); }
        }

        internal static string Negative_Words_Message_NegativeWord
        {
            get { return Keys_SR.GetString("Negative_Words_Message_NegativeWord"); }
        }

        /// <summary>
        /// Negative_Words_Message_SEMObjectName passes one value.
        /// </summary>
        internal static string Negative_Words_Message_SEMObjectName(object arg0)
        {
            return Keys_SR.GetString("Negative_Words_Message_SEMObjectName", arg0);
        }

        /// <summary>
        /// NotSetEstimateKeyword and NotSetEstimateKeywordBidPrice are separate keys.
        /// </summary>
        internal static string NotSetEstimateKeyword
        {
            get { return Keys_SR.GetString("NotSetEstimateKeyword"); }
        }

        internal static string NotSetEstimateKeywordBidPrice
        {
            get { return Keys_SR.GetString("NotSetEstimateKeywordBidPrice"); }
        }

        internal static string NotifyInfo_Recent
        {
            get { return Keys_SR.GetString("NotifyInfo_Recent"); }
        }

        internal static string ObjMultiTab_Ad
        {
            get { return Keys_SR.GetString("ObjMultiTab_Ad"); }
        }

        /// <summary>
        /// Offer_Suggestion and Offer_Suggestion_When_Version_Updated are separate keys.
        /// </summary>
        internal static string Offer_Suggestion
        {
            get { return Keys_SR.GetString("Offer_Suggestion"); }
        }

        internal static string Offer_Suggestion_When_Version_Updated
        {
            get { return Keys_SR.GetString("Offer_Suggestion_When_Version_Updated"); }
        }

        /// <summary>
        /// ParentCreator_CreateParent and ParentCreator_NoParent each pass one value.
        /// </summary>
        internal static string ParentCreator_CreateParent(object arg0)
        {
            return Keys_SR.GetString("ParentCreator_CreateParent", arg0);
        }

        internal static string ParentCreator_NoParent(object arg0)
        {
            return Keys_SR.GetString("ParentCreator_NoParent", arg0);
        }

        internal static string PerformanceDownload
        {
            get { return Keys_SR.GetString("PerformanceDownload"); }
        }

        /// <summary>
        /// The two Please_input_* prompts take no values.
        /// </summary>
        internal static string Please_input_your_suggestions
        {
            get { return Keys_SR.GetString("Please_input_your_suggestions"); }
        }

        internal static string Please_input_your_username
        {
            get { return Keys_SR.GetString("Please_input_your_username"); }
        }

        internal static string PluginManagement
        {
            get { return Keys_SR.GetString("PluginManagement"); }
        }

        internal static string PreDownload_All
        {
            get { return Keys_SR.GetString("PreDownload_All"); }
        }

        /// <summary>
        /// Prepare_AccountInfo_Recent passes one value, while Prepare_Recent takes none.
        /// </summary>
        internal static string Prepare_AccountInfo_Recent(object arg0)
        {
            return Keys_SR.GetString("Prepare_AccountInfo_Recent", arg0);
        }

        internal static string Prepare_Recent
        {
            get { return Keys_SR.GetString("Prepare_Recent"); }
        }

        /// <summary>
        /// The QUICKSEARCH_* texts are separate from the FilterItem quick-search texts above.
        /// </summary>
        internal static string QUICKSEARCH_BUTTON
        {
            get { return Keys_SR.GetString("QUICKSEARCH_BUTTON"); }
        }

        internal static string QUICKSEARCH_ISEQUAL
        {
            get { return Keys_SR.GetString("QUICKSEARCH_ISEQUAL"); }
        }

        /// <summary>
        /// Question_Add_Phoenix passes one value.
        /// </summary>
        internal static string Question_Add_Phoenix(object arg0)
        {
            return Keys_SR.GetString("Question_Add_Phoenix", arg0);
        }

        /// <summary>
        /// The two Question_Adjust_Download texts are separate keys.
        /// </summary>
        internal static string Question_Adjust_Download
        {
            get { return Keys_SR.GetString("Question_Adjust_Download"); }
        }

        internal static string Question_Adjust_Download_Update_Fail
        {
            get { return Keys_SR.GetString("Question_Adjust_Download_Update_Fail"); }
        }

        internal static string Question_Caption
        {
            get { return Keys_SR.GetString("Question_Caption"); }
        }

        internal static string QuickEdit_EditorPane_InvalidPage
        {
            get { return Keys_SR.GetString("QuickEdit_EditorPane_InvalidPage"); }
        }

        /// <summary>
        /// QuickEdit_Paste_NullParentMessage passes one value.
        /// </summary>
        internal static string QuickEdit_Paste_NullParentMessage(object arg0)
        {
            return Keys_SR.GetString("QuickEdit_Paste_NullParentMessage", arg0);
        }

        /// <summary>
        /// The QuickEditorTaskPanel_MenuItem_* texts are one parameterless key per menu entry.
        /// </summary>
        internal static string QuickEditorTaskPanel_MenuItem_AddAd
        {
            get { return Keys_SR.GetString("QuickEditorTaskPanel_MenuItem_AddAd"); }
        }

        internal static string QuickEditorTaskPanel_MenuItem_AddAdGroup
        {
            get { return Keys_SR.GetString("QuickEditorTaskPanel_MenuItem_AddAdGroup"); }
        }

        internal static string QuickEditorTaskPanel_MenuItem_AddCampaign
        {
            get { return Keys_SR.GetString("QuickEditorTaskPanel_MenuItem_AddCampaign"); }
        }

        internal static string QuickEditorTaskPanel_MenuItem_AddFolder
        {
            get { return Keys_SR.GetString("QuickEditorTaskPanel_MenuItem_AddFolder"); }
        }

        internal static string QuickEditorTaskPanel_MenuItem_AddKeyword
        {
            get { return Keys_SR.GetString("QuickEditorTaskPanel_MenuItem_AddKeyword"); }
        }

        internal static string QuickEditorTaskPanel_MenuItem_AddSublinkAd
        {
            get { return Keys_SR.GetString("QuickEditorTaskPanel_MenuItem_AddSublinkAd"); }
        }

        internal static string QuickEditorTaskPanel_MenuItem_Download
        {
            get { return Keys_SR.GetString("QuickEditorTaskPanel_MenuItem_Download"); }
        }

        internal static string QuickEditorTaskPanel_MenuItem_Paste
        {
            get { return Keys_SR.GetString("QuickEditorTaskPanel_MenuItem_Paste"); }
        }

        internal static string QuickEditorTaskPanel_MenuItem_Upload
        {
            get { return Keys_SR.GetString("QuickEditorTaskPanel_MenuItem_Upload"); }
        }

        /// <summary>
        /// QuickEditorTitleTemplate passes one value.
        /// </summary>
        internal static string QuickEditorTitleTemplate(object arg0)
        {
            return Keys_SR.GetString("QuickEditorTitleTemplate", arg0);
        }

        /// <summary>
        /// The Rbl_* texts are parameterless. Several suffixes repeat among the Mi_* and Tt_*
        /// names, but each prefix reads its own key.
        /// </summary>
        internal static string Rbl_AddWords
        {
            get { return Keys_SR.GetString("Rbl_AddWords"); }
        }

        internal static string Rbl_AdvancedSearch
        {
            get { return Keys_SR.GetString("Rbl_AdvancedSearch"); }
        }

        internal static string Rbl_FastAddCampaign
        {
            get { return Keys_SR.GetString("Rbl_FastAddCampaign"); }
        }

        internal static string Rbl_Open
        {
            get { return Keys_SR.GetString("Rbl_Open"); }
        }

        internal static string Rbl_SearchTermReport
        {
            get { return Keys_SR.GetString("Rbl_SearchTermReport"); }
        }

        internal static string Rbl_UpdateUpdates
        {
            get { return Keys_SR.GetString("Rbl_UpdateUpdates"); }
        }

        internal static string Rbl_coreWords
        {
            get { return Keys_SR.GetString("Rbl_coreWords"); }
        }

        internal static string Rbl_customerExpansion
        {
            get { return Keys_SR.GetString("Rbl_customerExpansion"); }
        }

        internal static string Rbl_effectRenew
        {
            get { return Keys_SR.GetString("Rbl_effectRenew"); }
        }

        internal static string Rbl_qualityOptimization
        {
            get { return Keys_SR.GetString("Rbl_qualityOptimization"); }
        }

        /// <summary>
        /// The Rbs_* texts are parameterless.
        /// </summary>
        internal static string Rbs_EstimateTool
        {
            get { return Keys_SR.GetString("Rbs_EstimateTool"); }
        }

        internal static string Rbs_Feedbacks
        {
            get { return Keys_SR.GetString("Rbs_Feedbacks"); }
        }

        internal static string Rbs_Feedbacks_Suggestions
        {
            get { return Keys_SR.GetString("Rbs_Feedbacks_Suggestions"); }
        }

        internal static string Rbs_Lexicon
        {
            get { return Keys_SR.GetString("Rbs_Lexicon"); }
        }

        internal static string Rbs_MonitorFolder
        {
            get { return Keys_SR.GetString("Rbs_MonitorFolder"); }
        }

        /// <summary>
        /// Re_Estimate_Btn and Re_Estimate_Title are separate keys.
        /// </summary>
        internal static string Re_Estimate_Btn
        {
            get { return Keys_SR.GetString("Re_Estimate_Btn"); }
        }

        internal static string Re_Estimate_Title
        {
            get { return Keys_SR.GetString("Re_Estimate_Title"); }
        }

        internal static string Report_ViewBeidouReport
        {
            get { return Keys_SR.GetString("Report_ViewBeidouReport"); }
        }

        internal static string Report_ViewSearchMarketingReport
        {
            get { return Keys_SR.GetString("Report_ViewSearchMarketingReport"); }
        }

        /// <summary>
        /// Both Restore_Account_Backup_File_* methods pass one value.
        /// </summary>
        internal static string Restore_Account_Backup_File_Invalid_File(object arg0)
        {
            return Keys_SR.GetString("Restore_Account_Backup_File_Invalid_File", arg0);
        }

        internal static string Restore_Account_Backup_File_Version_To_Low(object arg0)
        {
            return Keys_SR.GetString("Restore_Account_Backup_File_Version_To_Low", arg0);
        }

        /// <summary>
        /// The Rg_* group labels are parameterless.
        /// </summary>
        internal static string Rg_Account
        {
            get { return Keys_SR.GetString("Rg_Account"); }
        }

        internal static string Rg_DataAnalysis
        {
            get { return Keys_SR.GetString("Rg_DataAnalysis"); }
        }

        internal static string Rg_Operate
        {
            get { return Keys_SR.GetString("Rg_Operate"); }
        }

        internal static string Rg_Optimize
        {
            get { return Keys_SR.GetString("Rg_Optimize"); }
        }

        internal static string Rg_Others
        {
            get { return Keys_SR.GetString("Rg_Others"); }
        }

        internal static string Rg_Tools
        {
            get { return Keys_SR.GetString("Rg_Tools"); }
        }

        internal static string Rg_UploadDownload
        {
            get { return Keys_SR.GetString("Rg_UploadDownload"); }
        }

        internal static string Rg_optimizationPackage
        {
            get { return Keys_SR.GetString("Rg_optimizationPackage"); }
        }

        /// <summary>
        /// The Rmbl_*, Rmbs_* and Rsbl_* texts are parameterless, with keys separate from the
        /// similar Tt_* and Mi_* ones.
        /// </summary>
        internal static string Rmbl_Plugin
        {
            get { return Keys_SR.GetString("Rmbl_Plugin"); }
        }

        internal static string Rmbl_TwoDimensionalAnalysis
        {
            get { return Keys_SR.GetString("Rmbl_TwoDimensionalAnalysis"); }
        }

        internal static string Rmbs_Export
        {
            get { return Keys_SR.GetString("Rmbs_Export"); }
        }

        internal static string Rmbs_Help
        {
            get { return Keys_SR.GetString("Rmbs_Help"); }
        }

        internal static string Rmbs_Import
        {
            get { return Keys_SR.GetString("Rmbs_Import"); }
        }

        internal static string Rmbs_Settings
        {
            get { return Keys_SR.GetString("Rmbs_Settings"); }
        }

        internal static string Rsbl_DownLoadAccount
        {
            get { return Keys_SR.GetString("Rsbl_DownLoadAccount"); }
        }

        internal static string Rsbl_DuplicateKeywords
        {
            get { return Keys_SR.GetString("Rsbl_DuplicateKeywords"); }
        }

        internal static string Rsbl_KR
        {
            get { return Keys_SR.GetString("Rsbl_KR"); }
        }

        /// <summary>
        /// SMS_Mobile_Number and SMS_Validate_Code_Limit take no values.
        /// </summary>
        internal static string SMS_Mobile_Number
        {
            get { return Keys_SR.GetString("SMS_Mobile_Number"); }
        }

        internal static string SMS_Validate_Code_Limit
        {
            get { return Keys_SR.GetString("SMS_Validate_Code_Limit"); }
        }

        /// <summary>
        /// The ST_* members are parameterless except ST_NegativeKeywords_Selected,
        /// ST_Save_Keywords_SuccessInfo, ST_Save_Negativewords_SuccessInfo with its four suffixed
        /// variants, and ST_Setting_Selected.
        /// </summary>
        internal static string ST_AddExactNegativeKeywords_Limit
        {
            get { return Keys_SR.GetString("ST_AddExactNegativeKeywords_Limit"); }
        }

        internal static string ST_AddKeyword_Text
        {
            get { return Keys_SR.GetString("ST_AddKeyword_Text"); }
        }

        internal static string ST_AddNegativeKeywords_Limit
        {
            get { return Keys_SR.GetString("ST_AddNegativeKeywords_Limit"); }
        }

        internal static string ST_AddNegativeword_Text
        {
            get { return Keys_SR.GetString("ST_AddNegativeword_Text"); }
        }

        internal static string ST_Add_Link
        {
            get { return Keys_SR.GetString("ST_Add_Link"); }
        }

        internal static string ST_Add_Selected
        {
            get { return Keys_SR.GetString("ST_Add_Selected"); }
        }

        /// <summary>
        /// The ST_Columns_* titles are one key per level: Ad, AdGroup, Campaign, Keyword.
        /// </summary>
        internal static string ST_Columns_Ad
        {
            get { return Keys_SR.GetString("ST_Columns_Ad"); }
        }

        internal static string ST_Columns_AdGroup
        {
            get { return Keys_SR.GetString("ST_Columns_AdGroup"); }
        }

        internal static string ST_Columns_Campaign
        {
            get { return Keys_SR.GetString("ST_Columns_Campaign"); }
        }

        internal static string ST_Columns_Keyword
        {
            get { return Keys_SR.GetString("ST_Columns_Keyword"); }
        }

        internal static string ST_EXITING_TEXT
        {
            get { return Keys_SR.GetString("ST_EXITING_TEXT"); }
        }

        /// <summary>
        /// The ST_Export_* texts come as Info and action pairs for keywords, negative words and the
        /// report.
        /// </summary>
        internal static string ST_Export_Keyword_Info
        {
            get { return Keys_SR.GetString("ST_Export_Keyword_Info"); }
        }

        internal static string ST_Export_Keywords
        {
            get { return Keys_SR.GetString("ST_Export_Keywords"); }
        }

        internal static string ST_Export_Negativeword_Info
        {
            get { return Keys_SR.GetString("ST_Export_Negativeword_Info"); }
        }

        internal static string ST_Export_Negativewords
        {
            get { return Keys_SR.GetString("ST_Export_Negativewords"); }
        }

        internal static string ST_Export_SeachTermReport_Info
        {
            get { return Keys_SR.GetString("ST_Export_SeachTermReport_Info"); }
        }

        internal static string ST_Export_SearchTermReport
        {
            get { return Keys_SR.GetString("ST_Export_SearchTermReport"); }
        }

        /// <summary>
        /// The ST_GridView_* column titles are separate from the ExportColumnName_* titles.
        /// </summary>
        internal static string ST_GridView_AdGroupNameColumn
        {
            get { return Keys_SR.GetString("ST_GridView_AdGroupNameColumn"); }
        }

        internal static string ST_GridView_CampaignTermColumn
        {
            get { return Keys_SR.GetString("ST_GridView_CampaignTermColumn"); }
        }

        internal static string ST_GridView_CreativeDes1Column
        {
            get { return Keys_SR.GetString("ST_GridView_CreativeDes1Column"); }
        }

        internal static string ST_GridView_CreativeDes2Column
        {
            get { return Keys_SR.GetString("ST_GridView_CreativeDes2Column"); }
        }

        internal static string ST_GridView_CreativeTitleColumn
        {
            get { return Keys_SR.GetString("ST_GridView_CreativeTitleColumn"); }
        }

        internal static string ST_GridView_KeywordNameColumn
        {
            get { return Keys_SR.GetString("ST_GridView_KeywordNameColumn"); }
        }

        internal static string ST_GridView_SearchTermColumn
        {
            get { return Keys_SR.GetString("ST_GridView_SearchTermColumn"); }
        }

        internal static string ST_GridView_TermClickColumn
        {
            get { return Keys_SR.GetString("ST_GridView_TermClickColumn"); }
        }

        internal static string ST_GridView_TermDateColumn
        {
            get { return Keys_SR.GetString("ST_GridView_TermDateColumn"); }
        }

        internal static string ST_GridView_TermImpressionColumn
        {
            get { return Keys_SR.GetString("ST_GridView_TermImpressionColumn"); }
        }

        /// <summary>
        /// ST_NegativeKeywords_Selected passes two values in order.
        /// </summary>
        internal static string ST_NegativeKeywords_Selected(object arg0, object arg1)
        {
            return Keys_SR.GetString("ST_NegativeKeywords_Selected", arg0, arg1);
        }

        /// <summary>
        /// The ST_PARENT_* texts are five separate keys.
        /// </summary>
        internal static string ST_PARENT_ALL_ADGROUP
        {
            get { return Keys_SR.GetString("ST_PARENT_ALL_ADGROUP"); }
        }

        internal static string ST_PARENT_ALL_CAMPAIGN
        {
            get { return Keys_SR.GetString("ST_PARENT_ALL_CAMPAIGN"); }
        }

        internal static string ST_PARENT_SELECT_ADGROUP
        {
            get { return Keys_SR.GetString("ST_PARENT_SELECT_ADGROUP"); }
        }

        internal static string ST_PARENT_SELECT_CAMPAIGN
        {
            get { return Keys_SR.GetString("ST_PARENT_SELECT_CAMPAIGN"); }
        }

        internal static string ST_PARENT_SET_TO_CAMPAIGN
        {
            get { return Keys_SR.GetString("ST_PARENT_SET_TO_CAMPAIGN"); }
        }

        /// <summary>
        /// ST_Save_Keywords_SuccessInfo passes one value.
        /// </summary>
        internal static string ST_Save_Keywords_SuccessInfo(object arg0)
        {
            return Keys_SR.GetString("ST_Save_Keywords_SuccessInfo", arg0);
        }

        internal static string ST_Save_NegativeKeywords_ProgressMessage
        {
            get { return Keys_SR.GetString("ST_Save_NegativeKeywords_ProgressMessage"); }
        }

        /// <summary>
        /// ST_Save_Negativewords_SuccessInfo passes one value, while its four suffixed variants
        /// below pass two.
        /// </summary>
        internal static string ST_Save_Negativewords_SuccessInfo(object arg0)
        {
            return Keys_SR.GetString("ST_Save_Negativewords_SuccessInfo", arg0);
        }

        /// <summary>
        /// The Exact/Negative by Adgroup/Campaign variants each pass two values; for example,
        /// ST_Save_Negativewords_SuccessInfo_Exact_Adgroup(a, b) calls GetString with the key, a,
        /// b.
        /// </summary>
        internal static string ST_Save_Negativewords_SuccessInfo_Exact_Adgroup(object arg0, object arg1)
        {
            return Keys_SR.GetString("ST_Save_Negativewords_SuccessInfo_Exact_Adgroup", arg0, arg1);
        }

        internal static string ST_Save_Negativewords_SuccessInfo_Exact_Campaign(object arg0, object arg1)
        {
            return Keys_SR.GetString("ST_Save_Negativewords_SuccessInfo_Exact_Campaign", arg0, arg1);
        }

        internal static string ST_Save_Negativewords_SuccessInfo_Negative_Adgroup(object arg0, object arg1)
        {
            return Keys_SR.GetString("ST_Save_Negativewords_SuccessInfo_Negative_Adgroup", arg0, arg1);
        }

        internal static string ST_Save_Negativewords_SuccessInfo_Negative_Campaign(object arg0, object arg1)
        {
            return Keys_SR.GetString("ST_Save_Negativewords_SuccessInfo_Negative_Campaign", arg0, arg1);
        }

        /// <summary>
        /// The ST_Setting_* labels are parameterless except ST_Setting_Selected.
        /// </summary>
        internal static string ST_Setting_Target
        {
            get { return Keys_SR.GetString("ST_Setting_Target"); }
        }

        internal static string ST_Setting_Device
        {
            get { return Keys_SR.GetString("ST_Setting_Device"); }
        }

        internal static string ST_Setting_Date
        {
            get { return Keys_SR.GetString("ST_Setting_Date"); }
        }

        internal static string ST_Setting_Generate
        {
            get { return Keys_SR.GetString("ST_Setting_Generate"); }
        }

        /// <summary>
        /// ST_Setting_Selected passes two values.
        /// </summary>
        internal static string ST_Setting_Selected(object arg0, object arg1)
        {
            return Keys_SR.GetString("ST_Setting_Selected", arg0, arg1);
        }

        /// <summary>
        /// The ST_Device_* texts (All, Computer, Mobile) are separate keys.
        /// </summary>
        internal static string ST_Device_All
        {
            get { return Keys_SR.GetString("ST_Device_All"); }
        }

        internal static string ST_Device_Computer
        {
            get { return Keys_SR.GetString("ST_Device_Computer"); }
        }

        internal static string ST_Device_Mobile
        {
            get { return Keys_SR.GetString("ST_Device_Mobile"); }
        }

        /// <summary>
        /// The ST_Target_* texts are parameterless.
        /// </summary>
        internal static string ST_Target_Delete
        {
            get { return Keys_SR.GetString("ST_Target_Delete"); }
        }

        internal static string ST_Target_Account
        {
            get { return Keys_SR.GetString("ST_Target_Account"); }
        }

        internal static string ST_Target_Selection_Title
        {
            get { return Keys_SR.GetString("ST_Target_Selection_Title"); }
        }

        internal static string SaveAccountInformationTilte
        {
            get { return Keys_SR.GetString("SaveAccountInformationTilte"); }
        }

        internal static string SaveAccountPerformanceTilte
        {
            get { return Keys_SR.GetString("SaveAccountPerformanceTilte"); }
        }

        /// <summary>
        /// SavePerfDateRangeLimit passes two values in order.
        /// </summary>
        internal static string SavePerfDateRangeLimit(object arg0, object arg1)
        {
            return Keys_SR.GetString("SavePerfDateRangeLimit", arg0, arg1);
        }

        internal static string Save_Config_Error
        {
            get { return Keys_SR.GetString("Save_Config_Error"); }
        }

        /// <summary>
        /// The seven day names are ordered alphabetically by key (Fri, Mon, Sat, Sun, Thu, Tue,
        /// Wed), not by weekday, so a caller that builds a week must pick them in its own order.
        /// </summary>
        internal static string ScheduleType_Fri
        {
            get { return Keys_SR.GetString("ScheduleType_Fri"); }
        }

        internal static string ScheduleType_Mon
        {
            get { return Keys_SR.GetString("ScheduleType_Mon"); }
        }

        internal static string ScheduleType_Sat
        {
            get { return Keys_SR.GetString("ScheduleType_Sat"); }
        }

        internal static string ScheduleType_Sun
        {
            get { return Keys_SR.GetString("ScheduleType_Sun"); }
        }

        internal static string ScheduleType_Thu
        {
            get { return Keys_SR.GetString("ScheduleType_Thu"); }
        }

        internal static string ScheduleType_Tue
        {
            get { return Keys_SR.GetString("ScheduleType_Tue"); }
        }

        internal static string ScheduleType_Wed
        {
            get { return Keys_SR.GetString("ScheduleType_Wed"); }
        }

        internal static string Search_Within_Selected_Material_Scope
        {
            get { return Keys_SR.GetString("Search_Within_Selected_Material_Scope"); }
        }

        /// <summary>
        /// The Security_* texts are all parameterless, so counts or phone numbers shown with them
        /// come from the caller.
        /// </summary>
        internal static string Security_Code_BlankError
        {
            get { return Keys_SR.GetString("Security_Code_BlankError"); }
        }

        internal static string Security_Code_Loading
        {
            get { return Keys_SR.GetString("Security_Code_Loading"); }
        }

        internal static string Security_Code_ServerError
        {
            get { return Keys_SR.GetString("Security_Code_ServerError"); }
        }

        internal static string Security_Code_Wrong
        {
            get { return Keys_SR.GetString("Security_Code_Wrong"); }
        }

        internal static string Security_Counter_Unit
        {
            get { return Keys_SR.GetString("Security_Counter_Unit"); }
        }

        internal static string Security_Error_Service
        {
            get { return Keys_SR.GetString("Security_Error_Service"); }
        }

        internal static string Security_Failed_To_Contact_Customer
        {
            get { return Keys_SR.GetString("Security_Failed_To_Contact_Customer"); }
        }

        internal static string Security_KR_Limit
        {
            get { return Keys_SR.GetString("Security_KR_Limit"); }
        }

        /// <summary>
        /// The Security_PP_* texts are separate keys per state: answer blank, cancel, caption,
        /// description, exceed limit, verify, wrong answer.
        /// </summary>
        internal static string Security_PP_AnswerIsBlank
        {
            get { return Keys_SR.GetString("Security_PP_AnswerIsBlank"); }
        }

        internal static string Security_PP_Cancel
        {
            get { return Keys_SR.GetString("Security_PP_Cancel"); }
        }

        internal static string Security_PP_Caption
        {
            get { return Keys_SR.GetString("Security_PP_Caption"); }
        }

        internal static string Security_PP_Description
        {
            get { return Keys_SR.GetString("Security_PP_Description"); }
        }

        internal static string Security_PP_ExceedLimit
        {
            get { return Keys_SR.GetString("Security_PP_ExceedLimit"); }
        }

        internal static string Security_PP_Verify
        {
            get { return Keys_SR.GetString("Security_PP_Verify"); }
        }

        internal static string Security_PP_WrongAnswer
        {
            get { return Keys_SR.GetString("Security_PP_WrongAnswer"); }
        }

        internal static string Security_ReSend
        {
            get { return Keys_SR.GetString("Security_ReSend"); }
        }

        internal static string Security_SEM_WrongNumber
        {
            get { return Keys_SR.GetString("Security_SEM_WrongNumber"); }
        }

        internal static string Security_SEM_WrongNumber_ExceedLimit
        {
            get { return Keys_SR.GetString("Security_SEM_WrongNumber_ExceedLimit"); }
        }

        internal static string Security_Send_Mobile_Verify_Code
        {
            get { return Keys_SR.GetString("Security_Send_Mobile_Verify_Code"); }
        }

        /// <summary>
        /// ServerSyncingMessage1 passes three values, while ServerSyncingMessage2 passes two.
        /// </summary>
        internal static string ServerSyncingMessage1(object arg0, object arg1, object arg2)
        {
            return Keys_SR.GetString("ServerSyncingMessage1", arg0, arg1, arg2);
        }

        internal static string ServerSyncingMessage2(object arg0, object arg1)
        {
            return Keys_SR.GetString("ServerSyncingMessage2", arg0, arg1);
        }

        /// <summary>
        /// The SettingDialog_* texts are parameterless.
        /// </summary>
        internal static string SettingDialog_Common
        {
            get { return Keys_SR.GetString("SettingDialog_Common"); }
        }

        internal static string SettingDialog_LocalReport
        {
            get { return Keys_SR.GetString("SettingDialog_LocalReport"); }
        }

        internal static string SettingDialog_NeedRestart
        {
            get { return Keys_SR.GetString("SettingDialog_NeedRestart"); }
        }

        internal static string SettingDialog_NotifyOnClose
        {
            get { return Keys_SR.GetString("SettingDialog_NotifyOnClose"); }
        }

        internal static string SettingDialog_Title
        {
            get { return Keys_SR.GetString("SettingDialog_Title"); }
        }

        /// <summary>
        /// StatisticsViewText passes one value.
        /// </summary>
        internal static string StatisticsViewText(object arg0)
        {
            return Keys_SR.GetString("StatisticsViewText", arg0);
        }

        internal static string Suggestions_UserType_Customer
        {
            get { return Keys_SR.GetString("Suggestions_UserType_Customer"); }
        }

        internal static string Suggestions_UserType_MC
        {
            get { return Keys_SR.GetString("Suggestions_UserType_MC"); }
        }

        /// <summary>
        /// Switch_Beidou_Platform and Switch_FC_Platform are separate keys.
        /// </summary>
        internal static string Switch_Beidou_Platform
        {
            get { return Keys_SR.GetString("Switch_Beidou_Platform"); }
        }

        internal static string Switch_FC_Platform
        {
            get { return Keys_SR.GetString("Switch_FC_Platform"); }
        }

        internal static string TabPage_AccountManagement
        {
            get { return Keys_SR.GetString("TabPage_AccountManagement"); }
        }

        internal static string TabPage_AccountOptimization
        {
            get { return Keys_SR.GetString("TabPage_AccountOptimization"); }
        }

        internal static string TaskRunner_MoveingObjects
        {
            get { return Keys_SR.GetString("TaskRunner_MoveingObjects"); }
        }

        internal static string Text_Document
        {
            get { return Keys_SR.GetString("Text_Document"); }
        }

        /// <summary>
        /// TitleError, TitleQuesion and TitleWarning are distinct from the MessageBox_Caption_*
        /// keys.
        /// </summary>
        internal static string TitleError
        {
            get { return Keys_SR.GetString("TitleError"); }
        }

        internal static string TitleQuesion
        {
            get { return Keys_SR.GetString("TitleQuesion"); }
        }

        internal static string TitleWarning
        {
            get { return Keys_SR.GetString("TitleWarning"); }
        }

        /// <summary>
        /// The TrayDialog_* texts are parameterless.
        /// </summary>
        internal static string TrayDialog_Exit
        {
            get { return Keys_SR.GetString("TrayDialog_Exit"); }
        }

        internal static string TrayDialog_Message
        {
            get { return Keys_SR.GetString("TrayDialog_Message"); }
        }

        internal static string TrayDialog_MinimizeToTray
        {
            get { return Keys_SR.GetString("TrayDialog_MinimizeToTray"); }
        }

        internal static string TrayDialog_NeverNotify
        {
            get { return Keys_SR.GetString("TrayDialog_NeverNotify"); }
        }

        internal static string TrayDialog_OK
        {
            get { return Keys_SR.GetString("TrayDialog_OK"); }
        }

        internal static string TrayDialog_Title
        {
            get { return Keys_SR.GetString("TrayDialog_Title"); }
        }

        /// <summary>
        /// The Tray_Editor_* texts are parameterless, one per tray entry plus the tooltip.
        /// </summary>
        internal static string Tray_Editor_Exit
        {
            get { return Keys_SR.GetString("Tray_Editor_Exit"); }
        }

        internal static string Tray_Editor_Home
        {
            get { return Keys_SR.GetString("Tray_Editor_Home"); }
        }

        internal static string Tray_Editor_OpenOrSwitchAccount
        {
            get { return Keys_SR.GetString("Tray_Editor_OpenOrSwitchAccount"); }
        }

        internal static string Tray_Editor_Setting
        {
            get { return Keys_SR.GetString("Tray_Editor_Setting"); }
        }

        internal static string Tray_Editor_ShowMain
        {
            get { return Keys_SR.GetString("Tray_Editor_ShowMain"); }
        }

        internal static string Tray_Editor_Support
        {
            get { return Keys_SR.GetString("Tray_Editor_Support"); }
        }

        internal static string Tray_Editor_ToolTip
        {
            get { return Keys_SR.GetString("Tray_Editor_ToolTip"); }
        }

        /// <summary>
        /// The Tt_d_* and Tt_t_* members form 28 pairs with matching suffixes, read through
        /// separate keys. SR does not check that both halves of a pair exist.
        /// </summary>
        internal static string Tt_d_AccountOptimization
        {
            get { return Keys_SR.GetString("Tt_d_AccountOptimization"); }
        }

        internal static string Tt_d_AddWords
        {
            get { return Keys_SR.GetString("Tt_d_AddWords"); }
        }

        internal static string Tt_d_AdvancedEdit
        {
            get { return Keys_SR.GetString("Tt_d_AdvancedEdit"); }
        }

        internal static string Tt_d_AdvancedSearch
        {
            get { return Keys_SR.GetString("Tt_d_AdvancedSearch"); }
        }

        internal static string Tt_d_DownLoadAccount
        {
            get { return Keys_SR.GetString("Tt_d_DownLoadAccount"); }
        }

        internal static string Tt_d_DuplicateKeywords
        {
            get { return Keys_SR.GetString("Tt_d_DuplicateKeywords"); }
        }

        internal static string Tt_d_EffectAnalysis
        {
            get { return Keys_SR.GetString("Tt_d_EffectAnalysis"); }
        }

        internal static string Tt_d_EstimateTool
        {
            get { return Keys_SR.GetString("Tt_d_EstimateTool"); }
        }

        internal static string Tt_d_Export
        {
            get { return Keys_SR.GetString("Tt_d_Export"); }
        }

        internal static string Tt_d_ExportStatisticsReport
        {
            get { return Keys_SR.GetString("Tt_d_ExportStatisticsReport"); }
        }

        internal static string Tt_d_FastAddCampaigns
        {
            get { return Keys_SR.GetString("Tt_d_FastAddCampaigns"); }
        }

        internal static string Tt_d_Feedbacks
        {
            get { return Keys_SR.GetString("Tt_d_Feedbacks"); }
        }

        internal static string Tt_d_Help
        {
            get { return Keys_SR.GetString("Tt_d_Help"); }
        }

        internal static string Tt_d_Import
        {
            get { return Keys_SR.GetString("Tt_d_Import"); }
        }

        internal static string Tt_d_KR
        {
            get { return Keys_SR.GetString("Tt_d_KR"); }
        }

        internal static string Tt_d_Lexicon
        {
            get { return Keys_SR.GetString("Tt_d_Lexicon"); }
        }

        internal static string Tt_d_MonitorFolder
        {
            get { return Keys_SR.GetString("Tt_d_MonitorFolder"); }
        }

        internal static string Tt_d_Open
        {
            get { return Keys_SR.GetString("Tt_d_Open"); }
        }

        internal static string Tt_d_OtherFilter
        {
            get { return Keys_SR.GetString("Tt_d_OtherFilter"); }
        }

        internal static string Tt_d_Plugin
        {
            get { return Keys_SR.GetString("Tt_d_Plugin"); }
        }

        internal static string Tt_d_SearchTermReport
        {
            get { return Keys_SR.GetString("Tt_d_SearchTermReport"); }
        }

        internal static string Tt_d_Settings
        {
            get { return Keys_SR.GetString("Tt_d_Settings"); }
        }

        internal static string Tt_d_UpdateUpdates
        {
            get { return Keys_SR.GetString("Tt_d_UpdateUpdates"); }
        }

        internal static string Tt_d_ViewStatisicsReport
        {
            get { return Keys_SR.GetString("Tt_d_ViewStatisicsReport"); }
        }

        internal static string Tt_d_coreWords
        {
            get { return Keys_SR.GetString("Tt_d_coreWords"); }
        }

        internal static string Tt_d_customerExpansion
        {
            get { return Keys_SR.GetString("Tt_d_customerExpansion"); }
        }

        internal static string Tt_d_effectRenew
        {
            get { return Keys_SR.GetString("Tt_d_effectRenew"); }
        }

        internal static string Tt_d_qualityOptimization
        {
            get { return Keys_SR.GetString("Tt_d_qualityOptimization"); }
        }

        /// <summary>
        /// These are the Tt_t_* halves, with the same suffixes in the same order as the Tt_d_* list
        /// above.
        /// </summary>
        internal static string Tt_t_AccountOptimization
        {
            get { return Keys_SR.GetString("Tt_t_AccountOptimization"); }
        }

        internal static string Tt_t_AddWords
        {
            get { return Keys_SR.GetString("Tt_t_AddWords"); }
        }

        internal static string Tt_t_AdvancedEdit
        {
            get { return Keys_SR.GetString("Tt_t_AdvancedEdit"); }
        }

        internal static string Tt_t_AdvancedSearch
        {
            get { return Keys_SR.GetString("Tt_t_AdvancedSearch"); }
        }

        internal static string Tt_t_DownLoadAccount
        {
            get { return Keys_SR.GetString("Tt_t_DownLoadAccount"); }
        }

        internal static string Tt_t_DuplicateKeywords
        {
            get { return Keys_SR.GetString("Tt_t_DuplicateKeywords"); }
        }

        internal static string Tt_t_EffectAnalysis
        {
            get { return Keys_SR.GetString("Tt_t_EffectAnalysis"); }
        }

        internal static string Tt_t_EstimateTool
        {
            get { return Keys_SR.GetString("Tt_t_EstimateTool"); }
        }

        internal static string Tt_t_Export
        {
            get { return Keys_SR.GetString("Tt_t_Export"); }
        }

        internal static string Tt_t_ExportStatisticsReport
        {
            get { return Keys_SR.GetString("Tt_t_ExportStatisticsReport"); }
        }

        internal static string Tt_t_FastAddCampaigns
        {
            get { return Keys_SR.GetString("Tt_t_FastAddCampaigns"); }
        }

        internal static string Tt_t_Feedbacks
        {
            get { return Keys_SR.GetString("Tt_t_Feedbacks"); }
        }

        internal static string Tt_t_Help
        {
            get { return Keys_SR.GetString("Tt_t_Help"); }
        }

        internal static string Tt_t_Import
        {
            get { return Keys_SR.GetString("Tt_t_Import"); }
        }

        internal static string Tt_t_KR
        {
            get { return Keys_SR.GetString("Tt_t_KR"); }
        }

        internal static string Tt_t_Lexicon
        {
            get { return Keys_SR.GetString("Tt_t_Lexicon"); }
        }

        internal static string Tt_t_MonitorFolder
        {
            get { return Keys_SR.GetString("Tt_t_MonitorFolder"); }
        }

        internal static string Tt_t_Open
        {
            get { return Keys_SR.GetString("Tt_t_Open"); }
        }

        internal static string Tt_t_OtherFilter
        {
            get { return Keys_SR.GetString("Tt_t_OtherFilter"); }
        }

        internal static string Tt_t_Plugin
        {
            get { return Keys_SR.GetString("Tt_t_Plugin"); }
        }

        internal static string Tt_t_SearchTermReport
        {
            get { return Keys_SR.GetString("Tt_t_SearchTermReport"); }
        }

        internal static string Tt_t_Settings
        {
            get { return Keys_SR.GetString("Tt_t_Settings"); }
        }

        internal static string Tt_t_UpdateUpdates
        {
            get { return Keys_SR.GetString("Tt_t_UpdateUpdates"); }
        }

        internal static string Tt_t_ViewStatisicsReport
        {
            get { return Keys_SR.GetString("Tt_t_ViewStatisicsReport"); }
        }

        internal static string Tt_t_coreWords
        {
            get { return Keys_SR.GetString("Tt_t_coreWords"); }
        }

        internal static string Tt_t_customerExpansion
        {
            get { return Keys_SR.GetString("Tt_t_customerExpansion"); }
        }

        internal static string Tt_t_effectRenew
        {
            get { return Keys_SR.GetString("Tt_t_effectRenew"); }
        }

        internal static string Tt_t_qualityOptimization
        {
            get { return Keys_SR.GetString("Tt_t_qualityOptimization"); }
        }

        internal static string Update
        {
            get { return Keys_SR.GetString("Update"); }
        }

        /// <summary>
        /// The three UpdateInfoDialog_* labels are separate keys.
        /// </summary>
        internal static string UpdateInfoDialog_Close
        {
            get { return Keys_SR.GetString("UpdateInfoDialog_Close"); }
        }

        internal static string UpdateInfoDialog_Later
        {
            get { return Keys_SR.GetString("UpdateInfoDialog_Later"); }
        }

        internal static string UpdateInfoDialog_UpdateNow
        {
            get { return Keys_SR.GetString("UpdateInfoDialog_UpdateNow"); }
        }

        internal static string Update_AlreadyRun
        {
            get { return Keys_SR.GetString("Update_AlreadyRun"); }
        }

        /// <summary>
        /// Update_CurrentVersion and Update_LatestVersion each pass one value.
        /// </summary>
        internal static string Update_CurrentVersion(object arg0)
        {
            return Keys_SR.GetString("Update_CurrentVersion", arg0);
        }

        internal static string Update_LatestVersion(object arg0)
        {
            return Keys_SR.GetString("Update_LatestVersion", arg0);
        }

        /// <summary>
        /// Update_NoNewUpdate passes two values in order.
        /// </summary>
        internal static string Update_NoNewUpdate(object arg0, object arg1)
        {
            return Keys_SR.GetString("Update_NoNewUpdate", arg0, arg1);
        }

        /// <summary>
        /// The plugin update title and content are separate parameterless keys.
        /// </summary>
        internal static string Update_Plugin_Content
        {
            get { return Keys_SR.GetString("Update_Plugin_Content"); }
        }

        internal static string Update_Plugin_Title
        {
            get { return Keys_SR.GetString("Update_Plugin_Title"); }
        }

        internal static string Update_ShowVersionDetail
        {
            get { return Keys_SR.GetString("Update_ShowVersionDetail"); }
        }

        internal static string Update_UpdateAvailable
        {
            get { return Keys_SR.GetString("Update_UpdateAvailable"); }
        }

        /// <summary>
        /// Update_UpdateSuccess passes one value.
        /// </summary>
        internal static string Update_UpdateSuccess(object arg0)
        {
            return Keys_SR.GetString("Update_UpdateSuccess", arg0);
        }

        internal static string Upload
        {
            get { return Keys_SR.GetString("Upload"); }
        }

        /// <summary>
        /// Upload_AccountIsNotReviewedServerSideChange and its Download_ counterpart are separate
        /// keys.
        /// </summary>
        internal static string Upload_AccountIsNotReviewedServerSideChange
        {
            get { return Keys_SR.GetString("Upload_AccountIsNotReviewedServerSideChange"); }
        }

        /// <summary>
        /// Each Upload_Beidou_* kind has a two-value PublishInfo method and a one-value
        /// ValidateInfo method. For example, Upload_Beidou_AdGroupPublishInfo(7, 9) calls GetString
        /// with the key, 7, 9.
        /// </summary>
        internal static string Upload_Beidou_AdGroupPublishInfo(object arg0, object arg1)
        {
            return Keys_SR.GetString("Upload_Beidou_AdGroupPublishInfo", arg0, arg1);
        }

        /// <summary>
        /// The ValidateInfo form passes a single value.
        /// </summary>
        internal static string Upload_Beidou_AdGroupValidateInfo(object arg0)
        {
            return Keys_SR.GetString("Upload_Beidou_AdGroupValidateInfo", arg0);
        }

        internal static string Upload_Beidou_CTPublishInfo(object arg0, object arg1)
        {
            return Keys_SR.GetString("Upload_Beidou_CTPublishInfo", arg0, arg1);
        }

        internal static string Upload_Beidou_CampaignPublishInfo(object arg0, object arg1)
        {
            return Keys_SR.GetString("Upload_Beidou_CampaignPublishInfo", arg0, arg1);
        }

        internal static string Upload_Beidou_CampaignValidateInfo(object arg0)
        {
            return Keys_SR.GetString("Upload_Beidou_CampaignValidateInfo", arg0);
        }

        internal static string Upload_Beidou_ExcludeInterestPublishInfo(object arg0, object arg1)
        {
            return Keys_SR.GetString("Upload_Beidou_ExcludeInterestPublishInfo", arg0, arg1);
        }

        internal static string Upload_Beidou_ExcludeInterestValidateInfo(object arg0)
        {
            return Keys_SR.GetString("Upload_Beidou_ExcludeInterestValidateInfo", arg0);
        }

        internal static string Upload_Beidou_ExcludeIpPublishInfo(object arg0, object arg1)
        {
            return Keys_SR.GetString("Upload_Beidou_ExcludeIpPublishInfo", arg0, arg1);
        }

        internal static string Upload_Beidou_ExcludeIpValidateInfo(object arg0)
        {
            return Keys_SR.GetString("Upload_Beidou_ExcludeIpValidateInfo", arg0);
        }

        internal static string Upload_Beidou_ExcludePeoplePublishInfo(object arg0, object arg1)
        {
            return Keys_SR.GetString("Upload_Beidou_ExcludePeoplePublishInfo", arg0, arg1);
        }

        internal static string Upload_Beidou_ExcludePeopleValidateInfo(object arg0)
        {
            return Keys_SR.GetString("Upload_Beidou_ExcludePeopleValidateInfo", arg0);
        }

        internal static string Upload_Beidou_ExcludeQTPublishInfo(object arg0, object arg1)
        {
            return Keys_SR.GetString("Upload_Beidou_ExcludeQTPublishInfo", arg0, arg1);
        }

        internal static string Upload_Beidou_ExcludeQTValidateInfo(object arg0)
        {
            return Keys_SR.GetString("Upload_Beidou_ExcludeQTValidateInfo", arg0);
        }

        internal static string Upload_Beidou_ExcludeSitePublishInfo(object arg0, object arg1)
        {
            return Keys_SR.GetString("Upload_Beidou_ExcludeSitePublishInfo", arg0, arg1);
        }

        internal static string Upload_Beidou_ExcludeSiteValidateInfo(object arg0)
        {
            return Keys_SR.GetString("Upload_Beidou_ExcludeSiteValidateInfo", arg0);
        }

        internal static string Upload_Beidou_ImageAdPublishInfo(object arg0, object arg1)
        {
            return Keys_SR.GetString("Upload_Beidou_ImageAdPublishInfo", arg0, arg1);
        }

        internal static string Upload_Beidou_ImageAdValidateInfo(object arg0)
        {
            return Keys_SR.GetString("Upload_Beidou_ImageAdValidateInfo", arg0);
        }

        internal static string Upload_Beidou_InterestPublishInfo(object arg0, object arg1)
        {
            return Keys_SR.GetString("Upload_Beidou_InterestPublishInfo", arg0, arg1);
        }

        internal static string Upload_Beidou_InterestValidateInfo(object arg0)
        {
            return Keys_SR.GetString("Upload_Beidou_InterestValidateInfo", arg0);
        }

        internal static string Upload_Beidou_QTPublishInfo(object arg0, object arg1)
        {
            return Keys_SR.GetString("Upload_Beidou_QTPublishInfo", arg0, arg1);
        }

        internal static string Upload_Beidou_QTValidateInfo(object arg0)
        {
            return Keys_SR.GetString("Upload_Beidou_QTValidateInfo", arg0);
        }

        internal static string Upload_Beidou_SitePublishInfo(object arg0, object arg1)
        {
            return Keys_SR.GetString("Upload_Beidou_SitePublishInfo", arg0, arg1);
        }

        internal static string Upload_Beidou_SiteValidateInfo(object arg0)
        {
            return Keys_SR.GetString("Upload_Beidou_SiteValidateInfo", arg0);
        }

        internal static string Upload_Beidou_TradePublishInfo(object arg0, object arg1)
        {
            return Keys_SR.GetString("Upload_Beidou_TradePublishInfo", arg0, arg1);
        }

        internal static string Upload_Beidou_TradeValidateInfo(object arg0)
        {
            return Keys_SR.GetString("Upload_Beidou_TradeValidateInfo", arg0);
        }

        internal static string Upload_Beidou_WordAdPublishInfo(object arg0, object arg1)
        {
            return Keys_SR.GetString("Upload_Beidou_WordAdPublishInfo", arg0, arg1);
        }

        internal static string Upload_Beidou_WordAdValidateInfo(object arg0)
        {
            return Keys_SR.GetString("Upload_Beidou_WordAdValidateInfo", arg0);
        }

        /// <summary>
        /// Upload_CancelButtonText and Upload_CancelMessage are separate keys.
        /// </summary>
        internal static string Upload_CancelButtonText
        {
            get { return Keys_SR.GetString("Upload_CancelButtonText"); }
        }

        internal static string Upload_CancelMessage
        {
            get { return Keys_SR.GetString("Upload_CancelMessage"); }
        }

        /// <summary>
        /// The Check and Publish outcome texts (Canceled, Complete) are four parameterless keys.
        /// </summary>
        internal static string Upload_CheckCanceled
        {
            get { return Keys_SR.GetString("Upload_CheckCanceled"); }
        }

        internal static string Upload_CheckComplete
        {
            get { return Keys_SR.GetString("Upload_CheckComplete"); }
        }

        /// <summary>
        /// Upload_CheckMessage passes two values.
        /// </summary>
        internal static string Upload_CheckMessage(object arg0, object arg1)
        {
            return Keys_SR.GetString("Upload_CheckMessage", arg0, arg1);
        }

        internal static string Upload_DialogPublishText
        {
            get { return Keys_SR.GetString("Upload_DialogPublishText"); }
        }

        internal static string Upload_ErrorInfoExportSuccess
        {
            get { return Keys_SR.GetString("Upload_ErrorInfoExportSuccess"); }
        }

        /// <summary>
        /// Upload_ErrorMessage passes three values, arg0 to arg2.
        /// </summary>
        internal static string Upload_ErrorMessage(object arg0, object arg1, object arg2)
        {
            return Keys_SR.GetString("Upload_ErrorMessage", arg0, arg1, arg2);
        }

        /// <summary>
        /// Upload_ParentValidateFailedInfo passes two values.
        /// </summary>
        internal static string Upload_ParentValidateFailedInfo(object arg0, object arg1)
        {
            return Keys_SR.GetString("Upload_ParentValidateFailedInfo", arg0, arg1);
        }

        internal static string Upload_PublishCanceled
        {
            get { return Keys_SR.GetString("Upload_PublishCanceled"); }
        }

        internal static string Upload_PublishComplete
        {
            get { return Keys_SR.GetString("Upload_PublishComplete"); }
        }

        /// <summary>
        /// Upload_PublishMessage and Upload_TotalPublishInfo each pass two values.
        /// </summary>
        internal static string Upload_PublishMessage(object arg0, object arg1)
        {
            return Keys_SR.GetString("Upload_PublishMessage", arg0, arg1);
        }

        internal static string Upload_TotalPublishInfo(object arg0, object arg1)
        {
            return Keys_SR.GetString("Upload_TotalPublishInfo", arg0, arg1);
        }

        /// <summary>
        /// Upload_ValidateFailedInfo passes three values in order.
        /// </summary>
        internal static string Upload_ValidateFailedInfo(object arg0, object arg1, object arg2)
        {
            return Keys_SR.GetString("Upload_ValidateFailedInfo", arg0, arg1, arg2);
        }

        internal static string Uploading
        {
            get { return Keys_SR.GetString("Uploading"); }
        }

        internal static string UserAgreementDialog_Text
        {
            get { return Keys_SR.GetString("UserAgreementDialog_Text"); }
        }

        /// <summary>
        /// Validation_Lenth passes one value.
        /// </summary>
        internal static string Validation_Lenth(object arg0)
        {
            return Keys_SR.GetString("Validation_Lenth", arg0);
        }

        /// <summary>
        /// Wizard_Instruction_1 and _2 are separate keys rather than one indexed list.
        /// </summary>
        internal static string Wizard_Instruction_1
        {
            get { return Keys_SR.GetString("Wizard_Instruction_1"); }
        }

        internal static string Wizard_Instruction_2
        {
            get { return Keys_SR.GetString("Wizard_Instruction_2"); }
        }

        internal static string BatchEstimateNotMegerMessage
        {
            get { return Keys_SR.GetString("BatchEstimateNotMegerMessage"); }
        }

        /// <summary>
        /// Unlike the one-value Download_*Info_All methods above, Download_AdGroupInfo,
        /// Download_FolderInfo and Download_PlanInfo pass two values, while IdeaInfo, KeywordInfo
        /// and MonitorInfo pass one.
        /// </summary>
        internal static string Download_AdGroupInfo(object arg0, object arg1)
        {
            return Keys_SR.GetString("Download_AdGroupInfo", arg0, arg1);
        }

        internal static string Download_FolderInfo(object arg0, object arg1)
        {
            return Keys_SR.GetString("Download_FolderInfo", arg0, arg1);
        }

        internal static string Download_IdeaInfo(object arg0)
        {
            return Keys_SR.GetString("Download_IdeaInfo", arg0);
        }

        internal static string Download_KeywordInfo(object arg0)
        {
            return Keys_SR.GetString("Download_KeywordInfo", arg0);
        }

        internal static string Download_MonitorInfo(object arg0)
        {
            return Keys_SR.GetString("Download_MonitorInfo", arg0);
        }

        internal static string Download_PlanInfo(object arg0, object arg1)
        {
            return Keys_SR.GetString("Download_PlanInfo", arg0, arg1);
        }

        internal static string EstimateSelectedKeyword
        {
            get { return Keys_SR.GetString("EstimateSelectedKeyword"); }
        }

        /// <summary>
        /// The three difficulty texts are ordered Easy, Hard, Medium by key; a caller ranking them
        /// must use its own order.
        /// </summary>
        internal static string ExportKeywordQualityOptDifficultyEasy
        {
            get { return Keys_SR.GetString("ExportKeywordQualityOptDifficultyEasy"); }
        }

        internal static string ExportKeywordQualityOptDifficultyHard
        {
            get { return Keys_SR.GetString("ExportKeywordQualityOptDifficultyHard"); }
        }

        internal static string ExportKeywordQualityOptDifficultyMedium
        {
            get { return Keys_SR.GetString("ExportKeywordQualityOptDifficultyMedium"); }
        }


        /// <summary>
        /// The KRG_EXPORT_COLUMN_NAME_* titles are parameterless and separate from the KR_EXPORT
        /// texts.
        /// </summary>
        internal static string KRG_EXPORT_COLUMN_NAME_ADGROUP
        {
            get { return Keys_SR.GetString("KRG_EXPORT_COLUMN_NAME_ADGROUP"); }
        }

        internal static string KRG_EXPORT_COLUMN_NAME_CAMPAIGN
        {
            get { return Keys_SR.GetString("KRG_EXPORT_COLUMN_NAME_CAMPAIGN"); }
        }

        internal static string KRG_EXPORT_COLUMN_NAME_KEYWORD_LITERAL
        {
            get { return Keys_SR.GetString("KRG_EXPORT_COLUMN_NAME_KEYWORD_LITERAL"); }
        }

        internal static string KRG_EXPORT_COLUMN_NAME_KEYWORD_MATCH_TYPE
        {
            get { return Keys_SR.GetString("KRG_EXPORT_COLUMN_NAME_KEYWORD_MATCH_TYPE"); }
        }

        /// <summary>
        /// The KT_* texts are parameterless, one key each.
        /// </summary>
        internal static string KT_Account_Online_Operation_Info
        {
            get { return Keys_SR.GetString("KT_Account_Online_Operation_Info"); }
        }

        internal static string KT_BulkRecommend_Info
        {
            get { return Keys_SR.GetString("KT_BulkRecommend_Info"); }
        }

        internal static string KT_ChooseOrAdd_Second_Category
        {
            get { return Keys_SR.GetString("KT_ChooseOrAdd_Second_Category"); }
        }

        internal static string KT_Lexicon_Destroyed
        {
            get { return Keys_SR.GetString("KT_Lexicon_Destroyed"); }
        }

        internal static string KT_Loading_Data
        {
            get { return Keys_SR.GetString("KT_Loading_Data"); }
        }

        internal static string KT_Local_Lexicon
        {
            get { return Keys_SR.GetString("KT_Local_Lexicon"); }
        }

        /// <summary>
        /// MergeKeywordMessage and MergeKeywordSucceed are separate keys.
        /// </summary>
        internal static string MergeKeywordMessage
        {
            get { return Keys_SR.GetString("MergeKeywordMessage"); }
        }

        internal static string MergeKeywordSucceed
        {
            get { return Keys_SR.GetString("MergeKeywordSucceed"); }
        }


        /// <summary>
        /// Prompt_Email_Copied takes no values.
        /// </summary>
        internal static string Prompt_Email_Copied
        {
            get { return Keys_SR.GetString("Prompt_Email_Copied"); }
        }


        /// <summary>
        /// Suggestions_Submit_Failed passes two values in order. The success text and the two
        /// titles take none.
        /// </summary>
        internal static string Suggestions_Submit_Failed(object arg0, object arg1)
        {
            return Keys_SR.GetString("Suggestions_Submit_Failed", arg0, arg1);
        }

        internal static string Suggestions_Submit_Failed_Title
        {
            get { return Keys_SR.GetString("Suggestions_Submit_Failed_Title"); }
        }

        internal static string Suggestions_Submit_Success
        {
            get { return Keys_SR.GetString("Suggestions_Submit_Success"); }
        }

        internal static string Suggestions_Submit_Success_Title
        {
            get { return Keys_SR.GetString("Suggestions_Submit_Success_Title"); }
        }
    }
}
