/*
 * Looks up display text by key through one ResourceManager over this assembly's embedded
 * resources. Callers can pin the lookup culture through SR.Culture, or leave it null so that each
 * thread's UI culture decides. Each SR member hands the Keys_SR constant of the same name to
 * Keys_SR.GetString. Properties return the stored text unchanged, while the methods with arguments
 * pass it through string.Format. The ad group and ad import managers use several of these texts as
 * sheet column headers, dictionary keys and row error messages, so changing a resource value
 * changes what an import sheet must contain.
 */
namespace GarveRel.PhoenixManagementObjects.Design
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Localized text lookup for the Phoenix editor views. Each member reads one resource key of
    /// GarveRel.PhoenixManagementObjects.Design.SR.srt; the members with arguments fill the text's
    /// placeholders {0}, {1}, ... in order.
    /// </summary>
    internal class SR
    {
        /// <summary>
        /// Reads and writes the same static field as Keys_SR.Culture, so the two properties can
        /// never disagree. The value is shared by the whole process rather than held per thread,
        /// and a set from any thread changes what every thread's next lookup returns.
        /// </summary>
        internal static CultureInfo Culture
        {
            get
            {
                return Keys_SR.Culture;
            }
            // The new value affects only lookups made after the set. Text that callers already
            // fetched and kept, such as the column dictionaries built by CreateNeedColumns, stays
            // in the culture it was read in until it is fetched again.
            set
            {
                // Assigning null makes lookups follow the calling thread again. A culture with no
                // resources of its own still works, because ResourceManager falls back through
                // parent cultures, for example from fr-FR to fr, and then to the neutral resources
                // in this assembly.
                Keys_SR.Culture = value;
            }
        }

        /// <summary>
        /// No SR getter caches its text: each read does a fresh lookup. A read made after Culture
        /// changes therefore returns the new culture's text, while a copy that a caller kept
        /// earlier stays in the old one.
        /// </summary>
        internal static string Account_ToolStrip_Revert
        {
            get
            {
                // The argument is the Keys_SR constant with this property's name, and its value is
                // that same name as a string. ResourceManager matches names case-sensitively by
                // default, so the resource entry must use exactly the same capitals.
                return Keys_SR.GetString(Keys_SR.Account_ToolStrip_Revert);
            }
        }

        /// <summary>
        /// This entry resolves independently of Account_ToolStrip_Revert. A culture's satellite
        /// resources may hold one of the two and not the other; the missing one then comes from the
        /// neutral resources.
        /// </summary>
        internal static string Account_ToolStrip_Validate
        {
            get
            {
                // Nothing here checks that the text is non-empty. An entry stored as an empty
                // string comes back empty, which differs from the null returned when the entry is
                // missing altogether.
                return Keys_SR.GetString(Keys_SR.Account_ToolStrip_Validate);
            }
        }

        /// <summary>
        /// If the key is absent from the resolved culture, its parents and the neutral resources,
        /// this returns null rather than the key or an empty string. A caller that concatenates the
        /// result then adds nothing in its place.
        /// </summary>
        internal static string AccOverView_CancelAlert
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AccOverView_CancelAlert);
            }
        }

        /// <summary>
        /// The Ad_ members run from here to Ad_ToolStrip_Validate. Of them, the shown import code
        /// reads only Ad_Column_ headers, in ReadAdManager; the Button, Editor, Preview and
        /// ToolStrip texts have no reader among the shown managers.
        /// </summary>
        internal static string Ad_Button_Active
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_Button_Active);
            }
        }

        /// <summary>
        /// Ad_Button_Add and Ad_ToolStrip_Add further down are separate keys. The text of one never
        /// stands in for the other when one is missing, because fallback only climbs the culture
        /// chain for the same name.
        /// </summary>
        internal static string Ad_Button_Add
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_Button_Add);
            }
        }

        internal static string Ad_Button_Delete
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_Button_Delete);
            }
        }

        internal static string Ad_Button_Revert
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_Button_Revert);
            }
        }

        /// <summary>
        /// ReadAdManager adds this text through AddAdColumn to both NeedColumns and
        /// NeedColumnExcludeParent, so the first description column exists with or without parent
        /// columns. Dictionary.Add throws ArgumentException when another header added there
        /// resolves to the same text, so in every culture this text must differ from each other ad
        /// header.
        /// </summary>
        internal static string Ad_Column_Description1
        {
            get
            {
                // When a Description1 value is too long, FindKeyByValue hands back this same text.
                // The header wording therefore appears unchanged as the first argument of the
                // Validation_Lenth message for that cell.
                return Keys_SR.GetString(Keys_SR.Ad_Column_Description1);
            }
        }

        /// <summary>
        /// This header is written third in FillUnRecognizedRow's ad block, after Title and
        /// Description1, which matches its place in CreateNeedColumns. Adding a column between them
        /// in one method and not in the other would shift every later cell of a rejected row by
        /// one.
        /// </summary>
        internal static string Ad_Column_Description2
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_Column_Description2);
            }
        }

        /// <summary>
        /// ReadAdManager adds this header, together with Ad_Column_ShowUrl, only when
        /// GetTargetCampaignDevice returns DeviceStatus.All. Otherwise neither header is in
        /// NeedColumns or NeedColumnExcludeParent, and FillUnRecognizedRow skips both cells, so the
        /// mobile columns move up by two.
        /// </summary>
        internal static string Ad_Column_LinkUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_Column_LinkUrl);
            }
        }

        /// <summary>
        /// Like every plain getter, this returns the resource text without formatting, so braces or
        /// {0}-style marks in the value arrive as literal characters. Only the methods that take
        /// arguments interpret them.
        /// </summary>
        internal static string Ad_Column_LocalState
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_Column_LocalState);
            }
        }

        /// <summary>
        /// Ad_Column_LocalStatus and Ad_Column_LocalState are separate entries, each resolved by
        /// its own name. Neither is read by the import managers shown, so changing them leaves
        /// import sheets unaffected.
        /// </summary>
        internal static string Ad_Column_LocalStatus
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_Column_LocalStatus);
            }
        }

        /// <summary>
        /// ReadAdManager adds this header whatever the campaign device, right after the optional PC
        /// pair. Convert passes the cell through AutoHttpPrefix before storing it as MobileLinkUrl.
        /// Update copies it onto an existing ad only when this column was present in the sheet.
        /// </summary>
        internal static string Ad_Column_MLinkUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_Column_MLinkUrl);
            }
        }

        /// <summary>
        /// The cell under this header is stored trimmed but with no prefix, unlike the mobile link.
        /// If a culture gave this the same text as Ad_Column_ShowUrl, CreateNeedColumns would throw
        /// on the duplicate key whenever the PC pair is added.
        /// </summary>
        internal static string Ad_Column_MShowUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_Column_MShowUrl);
            }
        }

        /// <summary>
        /// Convert keeps the trimmed cell under this header as it is, while the link column added
        /// just before it goes through AutoHttpPrefix. The two headers always come and go together,
        /// because the same DeviceStatus.All branch adds both.
        /// </summary>
        internal static string Ad_Column_ShowUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_Column_ShowUrl);
            }
        }

        /// <summary>
        /// A missing key causes no exception on this path. By contrast, a formatting member with a
        /// missing key passes null to string.Format and gets ArgumentNullException.
        /// </summary>
        internal static string Ad_Column_Status
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_Column_Status);
            }
        }

        /// <summary>
        /// ReadAdManager puts this text in NeedColumns, NeedColumnExcludeParent and
        /// IgnoreViewColumns, and lowercases it in GetRequiredColumns. The title header is
        /// therefore required with and without parent columns, and without them it is the only
        /// required ad column.
        /// </summary>
        internal static string Ad_Column_Title
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_Column_Title);
            }
        }

        /// <summary>
        /// Both arguments are packed in order into one params array, so arg0 fills {0} and arg1
        /// fills {1}. A text that refers to {2} throws FormatException because only two items
        /// exist, while a text without {1} drops arg1 without any error.
        /// </summary>
        internal static string Ad_Editor_Count_Text(object arg0, object arg1)
        {
            // Arguments are rendered with the thread's CurrentCulture, because string.Format gets
            // no format provider. A double 1234.5 therefore prints as 1234,5 under a comma-decimal
            // current culture, even when Culture is pinned to one that uses a point.
            return Keys_SR.GetString(Keys_SR.Ad_Editor_Count_Text, arg0, arg1);
        }

        /// <summary>
        /// Nothing on this path trims or checks the text, so any leading or trailing whitespace
        /// stored in the resource reaches the caller unchanged.
        /// </summary>
        internal static string Ad_Editor_LinkUrl_Default
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_Editor_LinkUrl_Default);
            }
        }

        /// <summary>
        /// Resource values may span several lines; they come back with their line breaks intact,
        /// because no step here normalizes or splits them.
        /// </summary>
        internal static string Ad_Editor_Public_Default
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_Editor_Public_Default);
            }
        }

        internal static string Ad_Editor_ShowUrl_Default
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_Editor_ShowUrl_Default);
            }
        }

        /// <summary>
        /// The key must match the resource entry letter for letter, spelling included. Changing
        /// this constant's string value without renaming the entry would make the getter return
        /// null.
        /// </summary>
        internal static string Ad_Preview_Modiefied_Creative
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_Preview_Modiefied_Creative);
            }
        }

        internal static string Ad_Preview_Online_Creative
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_Preview_Online_Creative);
            }
        }

        internal static string Ad_Preview_Preview
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_Preview_Preview);
            }
        }

        /// <summary>
        /// The ToolStrip members have keys of their own, separate from the Button members above, so
        /// editing one entry in a satellite resource changes only the member that reads it.
        /// </summary>
        internal static string Ad_ToolStrip_Active
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_ToolStrip_Active);
            }
        }

        /// <summary>
        /// The order of members in this class has no effect on lookup. Where a getter sits, here
        /// Add after Active, only affects reading order.
        /// </summary>
        internal static string Ad_ToolStrip_Add
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_ToolStrip_Add);
            }
        }

        internal static string Ad_ToolStrip_Delete
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_ToolStrip_Delete);
            }
        }

        internal static string Ad_ToolStrip_Revert
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_ToolStrip_Revert);
            }
        }

        internal static string Ad_ToolStrip_Validate
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Ad_ToolStrip_Validate);
            }
        }

        /// <summary>
        /// The AdGroup_ members run to AdGroup_ToolStrip_Validate. Of them, only
        /// AdGroup_Column_Name and AdGroup_Column_MaxPrice are read by the shown import managers.
        /// </summary>
        internal static string AdGroup_Button_Add
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdGroup_Button_Add);
            }
        }

        internal static string AdGroup_Button_Delete
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdGroup_Button_Delete);
            }
        }

        internal static string AdGroup_Button_Revert
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdGroup_Button_Revert);
            }
        }

        /// <summary>
        /// This header is not among ReadAdGroupManager's columns, so for ad groups a sheet column
        /// with this text is not part of NeedColumns or NeedColumnExcludeParent.
        /// </summary>
        internal static string AdGroup_Column_ExcludeWord
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdGroup_Column_ExcludeWord);
            }
        }

        /// <summary>
        /// ReadAdGroupManager uses this text as the price header and as the start of a rejected
        /// price's reason line: the text, a colon, a space and the cell. An input of -3 parses but
        /// fails the positive check, so it gives that line. If the entry were missing, the line
        /// would be just a colon followed by -3.
        /// </summary>
        internal static string AdGroup_Column_MaxPrice
        {
            get
            {
                // The text is looked up again for each rejected cell, so many bad prices in one
                // import mean as many lookups. Each lookup returns the same text unless Culture
                // changes during the import.
                return Keys_SR.GetString(Keys_SR.AdGroup_Column_MaxPrice);
            }
        }

        /// <summary>
        /// ReadAdGroupManager uses this text as the name header in both column maps and in
        /// IgnoreViewColumns, as a required column in lowercase, and on its own as the reason line
        /// when a row's trimmed name is empty. With IncludeParent off it is the only required ad
        /// group column.
        /// </summary>
        internal static string AdGroup_Column_Name
        {
            get
            {
                // ReadAdManager also reads this text, as the header of an ad's parent group name.
                // The ad and ad group sheets therefore share one group-name header, and a culture
                // change alters both at once.
                return Keys_SR.GetString(Keys_SR.AdGroup_Column_Name);
            }
        }

        /// <summary>
        /// No shown manager reads this status text; ReadAdGroupManager's columns stop at campaign,
        /// name, price and pause, so editing this entry leaves its sheets unchanged.
        /// </summary>
        internal static string AdGroup_Column_Status
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdGroup_Column_Status);
            }
        }

        /// <summary>
        /// The value is returned as text and nothing here parses it. A caller that needs it as a
        /// price must convert it, and the culture used for that conversion is the caller's choice,
        /// not this lookup's.
        /// </summary>
        internal static string AdGroup_Editor_MaxPrice_Default
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdGroup_Editor_MaxPrice_Default);
            }
        }

        internal static string AdGroup_Editor_UnitName_Default
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdGroup_Editor_UnitName_Default);
            }
        }

        internal static string AdGroup_Status_Local_Added
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdGroup_Status_Local_Added);
            }
        }

        internal static string AdGroup_ToolStrip_Add
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdGroup_ToolStrip_Add);
            }
        }

        internal static string AdGroup_ToolStrip_Delete
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdGroup_ToolStrip_Delete);
            }
        }

        internal static string AdGroup_ToolStrip_Revert
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdGroup_ToolStrip_Revert);
            }
        }

        internal static string AdGroup_ToolStrip_Validate
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdGroup_ToolStrip_Validate);
            }
        }

        /// <summary>
        /// One argument fills {0}. An object[] passed as arg0 is not spread into several items: its
        /// static type is object, so C# wraps it in a new one-element params array, {0} prints the
        /// array's type name, and a {1} in the text would throw.
        /// </summary>
        internal static string Advanced_Bid_Max_Limit_Message(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.Advanced_Bid_Max_Limit_Message, arg0);
        }

        /// <summary>
        /// This key is separate from the Max message, so the two texts may word or place {0}
        /// differently. Each receives a single argument, so neither text may use an index above 0.
        /// </summary>
        internal static string Advanced_Bid_Min_Limit_Message(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.Advanced_Bid_Min_Limit_Message, arg0);
        }

        /// <summary>
        /// The AdvancedAppendText_, AdvancedEdit_ and AdvancedReplaceText_ members from here to
        /// Alert_Msg are plain getters. None is read by the import managers shown, and none formats
        /// its text.
        /// </summary>
        internal static string AdvancedAppendText_Before
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdvancedAppendText_Before);
            }
        }

        internal static string AdvancedAppendText_Behind
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdvancedAppendText_Behind);
            }
        }

        internal static string AdvancedAppendText_Range
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdvancedAppendText_Range);
            }
        }

        internal static string AdvancedAppendText_Text
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdvancedAppendText_Text);
            }
        }

        internal static string AdvancedAppendText_Title
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdvancedAppendText_Title);
            }
        }

        internal static string AdvancedEdit_Cancel
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdvancedEdit_Cancel);
            }
        }

        internal static string AdvancedEdit_CopyObjects
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdvancedEdit_CopyObjects);
            }
        }

        internal static string AdvancedEdit_OK
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdvancedEdit_OK);
            }
        }

        internal static string AdvancedReplaceText_FindRange
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdvancedReplaceText_FindRange);
            }
        }

        internal static string AdvancedReplaceText_FindText
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdvancedReplaceText_FindText);
            }
        }

        internal static string AdvancedReplaceText_MatchCase
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdvancedReplaceText_MatchCase);
            }
        }

        internal static string AdvancedReplaceText_MatchWord
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdvancedReplaceText_MatchWord);
            }
        }

        internal static string AdvancedReplaceText_ReplaceWith
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdvancedReplaceText_ReplaceWith);
            }
        }

        internal static string AdvancedReplaceText_Title
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AdvancedReplaceText_Title);
            }
        }

        /// <summary>
        /// Alert_Msg is fetched like any other entry and gets no special fallback; if it is missing
        /// in every culture level, the result is null.
        /// </summary>
        internal static string Alert_Msg
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Alert_Msg);
            }
        }

        /// <summary>
        /// The AO_ members run from here to AO_ViewMore, the largest block in this class. Only
        /// three of them, the AO_MANAGE_COREWORD methods with arguments, format their text; the
        /// rest return it raw.
        /// </summary>
        internal static string AO_Account_Daily_Budget
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Account_Daily_Budget);
            }
        }

        /// <summary>
        /// This entry and AO_Add_CoreWords_Failed_By_Deleted share words in their names but are
        /// separate entries; nothing here shares or derives text between keys.
        /// </summary>
        internal static string AO_Add_CoreWords_Exceed_Limit
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Add_CoreWords_Exceed_Limit);
            }
        }

        internal static string AO_Add_CoreWords_Failed_By_Deleted
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Add_CoreWords_Failed_By_Deleted);
            }
        }

        internal static string AO_Add_Words_Package
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Add_Words_Package);
            }
        }

        internal static string AO_AddWords_Get_Suggestion
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_AddWords_Get_Suggestion);
            }
        }

        internal static string AO_AddWords_Get_Suggestion_Fail
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_AddWords_Get_Suggestion_Fail);
            }
        }

        internal static string AO_AddWords_HotSearch
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_AddWords_HotSearch);
            }
        }

        internal static string AO_AddWords_Patential
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_AddWords_Patential);
            }
        }

        internal static string AO_AddWords_Quality
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_AddWords_Quality);
            }
        }

        internal static string AO_AddWords_Search
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_AddWords_Search);
            }
        }

        internal static string AO_AddWords_Search_Cancel
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_AddWords_Search_Cancel);
            }
        }

        internal static string AO_AddWords_Search_Clear
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_AddWords_Search_Clear);
            }
        }

        internal static string AO_AddWords_SearchKeywords
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_AddWords_SearchKeywords);
            }
        }

        internal static string AO_AddWords_Trade
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_AddWords_Trade);
            }
        }

        internal static string AO_Apply_Selected_Suggestions
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Apply_Selected_Suggestions);
            }
        }

        internal static string AO_Click_DecrType
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Click_DecrType);
            }
        }

        /// <summary>
        /// Each AO_Columns_ getter returns one text for one key. No member here builds a list or an
        /// order from them, so any column layout that uses them is set by its caller.
        /// </summary>
        internal static string AO_Columns_Adgroup
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Adgroup);
            }
        }

        internal static string AO_Columns_Adgroup_Status
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Adgroup_Status);
            }
        }

        internal static string AO_Columns_Adgroup_Target
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Adgroup_Target);
            }
        }

        internal static string AO_Columns_Competition
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Competition);
            }
        }

        internal static string AO_Columns_Current_Bid
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Current_Bid);
            }
        }

        internal static string AO_Columns_Current_Match
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Current_Match);
            }
        }

        internal static string AO_Columns_Current_State
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Current_State);
            }
        }

        internal static string AO_Columns_DailyPV
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_DailyPV);
            }
        }

        internal static string AO_Columns_Decr
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Decr);
            }
        }

        internal static string AO_Columns_Decr_Date
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Decr_Date);
            }
        }

        internal static string AO_Columns_Deleted_Camp
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Deleted_Camp);
            }
        }

        internal static string AO_Columns_Deleted_Keywords
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Deleted_Keywords);
            }
        }

        internal static string AO_Columns_Deleted_Unit
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Deleted_Unit);
            }
        }

        internal static string AO_Columns_EnableMaterial
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_EnableMaterial);
            }
        }

        internal static string AO_Columns_Expanded_Keywords
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Expanded_Keywords);
            }
        }

        internal static string AO_Columns_Keyword
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Keyword);
            }
        }

        internal static string AO_Columns_LastDay_Click
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_LastDay_Click);
            }
        }

        internal static string AO_Columns_LastDay_Cost
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_LastDay_Cost);
            }
        }

        internal static string AO_Columns_New_Keyword
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_New_Keyword);
            }
        }

        internal static string AO_Columns_Plan
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Plan);
            }
        }

        internal static string AO_Columns_Plan_Status
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Plan_Status);
            }
        }

        internal static string AO_Columns_Plan_Target
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Plan_Target);
            }
        }

        internal static string AO_Columns_Postion_Shift
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Postion_Shift);
            }
        }

        internal static string AO_Columns_Reason
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Reason);
            }
        }

        internal static string AO_Columns_Recover_Keywords
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Recover_Keywords);
            }
        }

        internal static string AO_Columns_Search_Down_Keywords
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Search_Down_Keywords);
            }
        }

        internal static string AO_Columns_Seed_Keyword
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Seed_Keyword);
            }
        }

        internal static string AO_Columns_Show_Down_Ratio
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Show_Down_Ratio);
            }
        }

        internal static string AO_Columns_Show_Position
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Show_Position);
            }
        }

        internal static string AO_Columns_Suggested_Bid
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Suggested_Bid);
            }
        }

        internal static string AO_Columns_Suggested_Match
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Suggested_Match);
            }
        }

        internal static string AO_Columns_Suggested_State
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Suggested_State);
            }
        }

        internal static string AO_Columns_Suggestion_Operation
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Columns_Suggestion_Operation);
            }
        }

        internal static string AO_Confirm_Apply_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Confirm_Apply_All);
            }
        }

        internal static string AO_Core_Words_Package
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Core_Words_Package);
            }
        }

        internal static string AO_CoreWords_Analysis_Filter
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_CoreWords_Analysis_Filter);
            }
        }

        internal static string AO_CoreWords_Change_Region_Online_Info
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_CoreWords_Change_Region_Online_Info);
            }
        }

        internal static string AO_CoreWords_Diagnosis_Info
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_CoreWords_Diagnosis_Info);
            }
        }

        internal static string AO_CoreWords_Diff_Info
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_CoreWords_Diff_Info);
            }
        }

        internal static string AO_CoreWords_Filter_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_CoreWords_Filter_All);
            }
        }

        internal static string AO_CoreWords_Filter_NotEffective
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_CoreWords_Filter_NotEffective);
            }
        }

        internal static string AO_CoreWords_Filter_NotLeft
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_CoreWords_Filter_NotLeft);
            }
        }

        internal static string AO_CoreWords_Filter_NotLeftFirst
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_CoreWords_Filter_NotLeftFirst);
            }
        }

        internal static string AO_CoreWords_Filter_QualityDump
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_CoreWords_Filter_QualityDump);
            }
        }

        internal static string AO_CoreWords_Manage
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_CoreWords_Manage);
            }
        }

        internal static string AO_CoreWords_Postion_Left
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_CoreWords_Postion_Left);
            }
        }

        internal static string AO_CoreWords_Postion_NoEffectiveAd
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_CoreWords_Postion_NoEffectiveAd);
            }
        }

        internal static string AO_CoreWords_Postion_NoRanking
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_CoreWords_Postion_NoRanking);
            }
        }

        internal static string AO_CoreWords_Postion_NotPublish
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_CoreWords_Postion_NotPublish);
            }
        }

        internal static string AO_CoreWords_Postion_Right
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_CoreWords_Postion_Right);
            }
        }

        internal static string AO_CoreWords_Refresh_Failed
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_CoreWords_Refresh_Failed);
            }
        }

        internal static string AO_CoreWords_Submit_Online_Info
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_CoreWords_Submit_Online_Info);
            }
        }

        internal static string AO_Edit_Creative_Question
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Edit_Creative_Question);
            }
        }

        internal static string AO_Edit_Creative_Title
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Edit_Creative_Title);
            }
        }

        internal static string AO_Effect_Dump_Package
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Effect_Dump_Package);
            }
        }

        internal static string AO_Empty_Idea_For_New_Material
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Empty_Idea_For_New_Material);
            }
        }

        internal static string AO_Expand_Customer_Package
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Expand_Customer_Package);
            }
        }

        internal static string AO_Get_Search_Keywords_Empty
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Get_Search_Keywords_Empty);
            }
        }

        internal static string AO_Getting_Package_Cancel_Tip
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Getting_Package_Cancel_Tip);
            }
        }

        internal static string AO_Keywords_Optimize_MatchType
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Keywords_Optimize_MatchType);
            }
        }

        internal static string AO_Keywords_Search_Invalid
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Keywords_Search_Invalid);
            }
        }

        internal static string AO_Keywords_Up_Price
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Keywords_Up_Price);
            }
        }

        /// <summary>
        /// This method takes one argument, while its _2 sibling takes two. A text for _1 that
        /// refers to {1} throws FormatException at this call, because only one item is supplied.
        /// </summary>
        internal static string AO_MANAGE_COREWORD_ADD_COREWORDS_ERROR_LIMIT_1(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.AO_MANAGE_COREWORD_ADD_COREWORDS_ERROR_LIMIT_1, arg0);
        }

        /// <summary>
        /// arg0 fills {0} and arg1 fills {1}. They may appear in either order or more than once,
        /// because string.Format picks items by index, not by their position in the text.
        /// </summary>
        internal static string AO_MANAGE_COREWORD_ADD_COREWORDS_ERROR_LIMIT_2(object arg0, object arg1)
        {
            return Keys_SR.GetString(Keys_SR.AO_MANAGE_COREWORD_ADD_COREWORDS_ERROR_LIMIT_2, arg0, arg1);
        }

        internal static string AO_MANAGE_COREWORD_ADD_LINK_TEXT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_MANAGE_COREWORD_ADD_LINK_TEXT);
            }
        }

        internal static string AO_MANAGE_COREWORD_ADD_SELECTED
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_MANAGE_COREWORD_ADD_SELECTED);
            }
        }

        internal static string AO_MANAGE_COREWORD_SAVE_OR_NOT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_MANAGE_COREWORD_SAVE_OR_NOT);
            }
        }

        internal static string AO_MANAGE_COREWORD_SEARCH
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_MANAGE_COREWORD_SEARCH);
            }
        }

        /// <summary>
        /// A null argument renders as an empty string instead of throwing. Passing null and 5
        /// therefore yields the text with {0} blank and {1} shown as 5.
        /// </summary>
        internal static string AO_MANAGE_COREWORD_SELECTED_KEYWORDS(object arg0, object arg1)
        {
            return Keys_SR.GetString(Keys_SR.AO_MANAGE_COREWORD_SELECTED_KEYWORDS, arg0, arg1);
        }

        internal static string AO_MessageBox_Active_Failed
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_MessageBox_Active_Failed);
            }
        }

        internal static string AO_MoreWords
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_MoreWords);
            }
        }

        internal static string AO_New_Keywords_Idea
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_New_Keywords_Idea);
            }
        }

        internal static string AO_No_Idea_For_Current
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_No_Idea_For_Current);
            }
        }

        internal static string AO_NoAd_Unit_Idea
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_NoAd_Unit_Idea);
            }
        }

        internal static string AO_OneStar_Quality_Idea
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_OneStar_Quality_Idea);
            }
        }

        internal static string AO_Operation_Add_Creative
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Operation_Add_Creative);
            }
        }

        internal static string AO_Operation_Adopt_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Operation_Adopt_All);
            }
        }

        internal static string AO_Operation_Adopt_Selected
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Operation_Adopt_Selected);
            }
        }

        internal static string AO_Operation_Modify_Creative
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Operation_Modify_Creative);
            }
        }

        internal static string AO_Operaton_Accept_Bid
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Operaton_Accept_Bid);
            }
        }

        internal static string AO_Operaton_Accept_Bid_Tip
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Operaton_Accept_Bid_Tip);
            }
        }

        internal static string AO_Operaton_Accept_Match
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Operaton_Accept_Match);
            }
        }

        internal static string AO_Operaton_Accept_Match_Tip
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Operaton_Accept_Match_Tip);
            }
        }

        internal static string AO_Operaton_Accept_State
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Operaton_Accept_State);
            }
        }

        internal static string AO_Operaton_Accept_State_Tip
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Operaton_Accept_State_Tip);
            }
        }

        internal static string AO_Operaton_Back
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Operaton_Back);
            }
        }

        internal static string AO_Operaton_Ignore
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Operaton_Ignore);
            }
        }

        internal static string AO_Operaton_Keyword_Transfer
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Operaton_Keyword_Transfer);
            }
        }

        internal static string AO_Operaton_Revert
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Operaton_Revert);
            }
        }

        internal static string AO_Optimize
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Optimize);
            }
        }

        internal static string AO_Optimize_Tooltip
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Optimize_Tooltip);
            }
        }

        internal static string AO_Plan_Daily_Budget
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Plan_Daily_Budget);
            }
        }

        /// <summary>
        /// Keys in capitals are matched exactly as written. With ResourceManager's default
        /// case-sensitive lookup, an entry stored under a mixed-case name would not be found, and
        /// this would return null.
        /// </summary>
        internal static string AO_QUALITY_CHART_BUBBLE_QUALITY_1
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_QUALITY_CHART_BUBBLE_QUALITY_1);
            }
        }

        internal static string AO_QUALITY_CHART_BUBBLE_QUALITY_2
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_QUALITY_CHART_BUBBLE_QUALITY_2);
            }
        }

        internal static string AO_QUALITY_CHART_BUBBLE_QUALITY_3
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_QUALITY_CHART_BUBBLE_QUALITY_3);
            }
        }

        internal static string AO_QUALITY_CHART_CHANGE_DECREASE
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_QUALITY_CHART_CHANGE_DECREASE);
            }
        }

        internal static string AO_QUALITY_CHART_CHANGE_DES
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_QUALITY_CHART_CHANGE_DES);
            }
        }

        internal static string AO_QUALITY_CHART_CHANGE_EQUAL
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_QUALITY_CHART_CHANGE_EQUAL);
            }
        }

        internal static string AO_QUALITY_CHART_CHANGE_INCREASE
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_QUALITY_CHART_CHANGE_INCREASE);
            }
        }

        internal static string AO_QUALITY_CHART_CHANGE_NO_DATA
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_QUALITY_CHART_CHANGE_NO_DATA);
            }
        }

        internal static string AO_QUALITY_CHART_CHANGE_QUALITY_1
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_QUALITY_CHART_CHANGE_QUALITY_1);
            }
        }

        internal static string AO_QUALITY_CHART_CHANGE_QUALITY_2
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_QUALITY_CHART_CHANGE_QUALITY_2);
            }
        }

        internal static string AO_QUALITY_CHART_CHANGE_QUALITY_3
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_QUALITY_CHART_CHANGE_QUALITY_3);
            }
        }

        internal static string AO_QUALITY_CHART_HEADER_DES
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_QUALITY_CHART_HEADER_DES);
            }
        }

        internal static string AO_QUALITY_CHART_LEGEND_QUALITY_1
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_QUALITY_CHART_LEGEND_QUALITY_1);
            }
        }

        internal static string AO_QUALITY_CHART_LEGEND_QUALITY_2
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_QUALITY_CHART_LEGEND_QUALITY_2);
            }
        }

        internal static string AO_QUALITY_CHART_LEGEND_QUALITY_3
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_QUALITY_CHART_LEGEND_QUALITY_3);
            }
        }

        internal static string AO_Quality_Optimization_Package
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Quality_Optimization_Package);
            }
        }

        /// <summary>
        /// Each AO_Reason getter passes a fixed constant, and nothing here builds a key from a
        /// number. The suffixes present are the only reasons this class can return; a suffix not
        /// listed has no member.
        /// </summary>
        internal static string AO_Reason1
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Reason1);
            }
        }

        internal static string AO_Reason10
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Reason10);
            }
        }

        internal static string AO_Reason11
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Reason11);
            }
        }

        internal static string AO_Reason3
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Reason3);
            }
        }

        internal static string AO_Reason5
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Reason5);
            }
        }

        internal static string AO_Reason7
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Reason7);
            }
        }

        internal static string AO_Reason8
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Reason8);
            }
        }

        internal static string AO_Reason9
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Reason9);
            }
        }

        internal static string AO_Save_Complete
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Save_Complete);
            }
        }

        internal static string AO_SecondStar_Quality_Idea
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_SecondStar_Quality_Idea);
            }
        }

        internal static string AO_Show_DecrType
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Show_DecrType);
            }
        }

        internal static string AO_State_Start
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_State_Start);
            }
        }

        internal static string AO_Suggestion_Activate
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestion_Activate);
            }
        }

        internal static string AO_Suggestion_AddAd
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestion_AddAd);
            }
        }

        internal static string AO_Suggestion_Enable
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestion_Enable);
            }
        }

        internal static string AO_Suggestion_FirstPage_Price
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestion_FirstPage_Price);
            }
        }

        internal static string AO_Suggestion_Invalid_Search_Price
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestion_Invalid_Search_Price);
            }
        }

        internal static string AO_Suggestion_Opt_Account_Budget
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestion_Opt_Account_Budget);
            }
        }

        internal static string AO_Suggestion_Opt_Camp_Budget
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestion_Opt_Camp_Budget);
            }
        }

        internal static string AO_Suggestion_Opt_Price
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestion_Opt_Price);
            }
        }

        internal static string AO_Suggestion_Opt_Quality
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestion_Opt_Quality);
            }
        }

        internal static string AO_Suggestion_Optimized_Successful
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestion_Optimized_Successful);
            }
        }

        internal static string AO_Suggestion_Top_Price
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestion_Top_Price);
            }
        }

        internal static string AO_Suggestions_AccountBudgetOptimiztion
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestions_AccountBudgetOptimiztion);
            }
        }

        internal static string AO_Suggestions_BidOptimiztion
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestions_BidOptimiztion);
            }
        }

        internal static string AO_Suggestions_Display_NotLimit_Budget
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestions_Display_NotLimit_Budget);
            }
        }

        internal static string AO_Suggestions_Expand
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestions_Expand);
            }
        }

        internal static string AO_Suggestions_Get_Time
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestions_Get_Time);
            }
        }

        internal static string AO_Suggestions_KeywordsEnableOptimiztion
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestions_KeywordsEnableOptimiztion);
            }
        }

        internal static string AO_Suggestions_MatchTypeOptimiztion
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestions_MatchTypeOptimiztion);
            }
        }

        internal static string AO_Suggestions_NewKeywordsOptimiztion
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestions_NewKeywordsOptimiztion);
            }
        }

        internal static string AO_Suggestions_PlanBudgetOptimiztion
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestions_PlanBudgetOptimiztion);
            }
        }

        internal static string AO_Suggestions_PlanEnableOptimiztion
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestions_PlanEnableOptimiztion);
            }
        }

        internal static string AO_Suggestions_PlanScheduleOptimiztion
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestions_PlanScheduleOptimiztion);
            }
        }

        internal static string AO_Suggestions_Shrink
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestions_Shrink);
            }
        }

        internal static string AO_Suggestions_UnitEnableOptimiztion
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Suggestions_UnitEnableOptimiztion);
            }
        }

        internal static string AO_Summary_Add_Creative
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Summary_Add_Creative);
            }
        }

        internal static string AO_Summary_Keyword
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Summary_Keyword);
            }
        }

        internal static string AO_Summary_Opt_Creative
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Summary_Opt_Creative);
            }
        }

        internal static string AO_Summary_Opt_Left_Keywords
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Summary_Opt_Left_Keywords);
            }
        }

        internal static string AO_Summary_Price
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Summary_Price);
            }
        }

        internal static string AO_Summary_ShowTime
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Summary_ShowTime);
            }
        }

        internal static string AO_TaskRunner_Activing
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_TaskRunner_Activing);
            }
        }

        internal static string AO_Updated_Suggestion_Comments
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_Updated_Suggestion_Comments);
            }
        }

        internal static string AO_ViewDetail
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_ViewDetail);
            }
        }

        internal static string AO_ViewMore
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.AO_ViewMore);
            }
        }

        /// <summary>
        /// One argument goes into {0}. An object that does not implement IFormattable, an exception
        /// for example, is rendered through its ToString, so the whole of that string lands in the
        /// text.
        /// </summary>
        internal static string Browser_Error(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.Browser_Error, arg0);
        }

        /// <summary>
        /// Two arguments fill {0} and {1}. A number is formatted by the current culture, and a
        /// format item in the text shapes it: an int 7 under {0:F2} prints 7.00.
        /// </summary>
        internal static string Budget_OutOfRange(object arg0, object arg1)
        {
            return Keys_SR.GetString(Keys_SR.Budget_OutOfRange, arg0, arg1);
        }

        /// <summary>
        /// Three arguments fill {0}, {1} and {2}. This member sits among the Budget_ ones, but
        /// lookup uses only its own key, so its place in the file has no effect.
        /// </summary>
        internal static string NegativeKeyword_TooLong(object arg0, object arg1, object arg2)
        {
            return Keys_SR.GetString(Keys_SR.NegativeKeyword_TooLong, arg0, arg1, arg2);
        }

        /// <summary>
        /// Keys are not normalized in any way. Budget_account here and a hypothetical
        /// Budget_Account would name two different entries, and only the exact spelling in the
        /// constant is looked up.
        /// </summary>
        internal static string Budget_account
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Budget_account);
            }
        }

        internal static string Budget_Change
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Budget_Change);
            }
        }

        internal static string Budget_day
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Budget_day);
            }
        }

        internal static string Budget_DefautValue
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Budget_DefautValue);
            }
        }

        internal static string Budget_nolimit
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Budget_nolimit);
            }
        }

        internal static string Budget_week
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Budget_week);
            }
        }

        /// <summary>
        /// The Campaign_ members run to Campaign_ToolStrip_Validate; the shown import managers read
        /// only Campaign_Column_Name among them.
        /// </summary>
        internal static string Campaign_Button_Add
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Campaign_Button_Add);
            }
        }

        internal static string Campaign_Button_Delete
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Campaign_Button_Delete);
            }
        }

        internal static string Campaign_Button_Revert
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Campaign_Button_Revert);
            }
        }

        internal static string Campaign_Column_BudgetOfflineTime
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Campaign_Column_BudgetOfflineTime);
            }
        }

        internal static string Campaign_Column_DailyBudget
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Campaign_Column_DailyBudget);
            }
        }

        /// <summary>
        /// This text is not read by the shown managers, even though ReadAdManager's column set
        /// depends on the campaign device; that choice goes through GetTargetCampaignDevice, not
        /// through this text.
        /// </summary>
        internal static string Campaign_Column_Device
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Campaign_Column_Device);
            }
        }

        internal static string Campaign_Column_ExcludeIP
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Campaign_Column_ExcludeIP);
            }
        }

        internal static string Campaign_Column_ExcludeWord
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Campaign_Column_ExcludeWord);
            }
        }

        internal static string Campaign_Column_MobilePriceRatio
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Campaign_Column_MobilePriceRatio);
            }
        }

        /// <summary>
        /// Both import managers add this text as their first NeedColumns entry, and they require
        /// it, lowercased, only when TemplateParameter.IncludeParent is set. The trimmed cell under
        /// it becomes the campaign name passed to FindParent.
        /// </summary>
        internal static string Campaign_Column_Name
        {
            get
            {
                // It is also in both managers' IgnoreViewColumns. One text therefore serves as
                // input header, required name and ignored view column, and changing the resource
                // alters all three together.
                return Keys_SR.GetString(Keys_SR.Campaign_Column_Name);
            }
        }

        internal static string Campaign_Column_RegionTarget
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Campaign_Column_RegionTarget);
            }
        }

        internal static string Campaign_Column_Schedule
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Campaign_Column_Schedule);
            }
        }

        internal static string Campaign_Column_ShowProb
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Campaign_Column_ShowProb);
            }
        }

        internal static string Campaign_Column_Status
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Campaign_Column_Status);
            }
        }

        /// <summary>
        /// Campaign_Device_All and Campaign_Device_OnlyM are separate entries. No code here maps a
        /// DeviceStatus value to either of them, so that choice belongs to the caller.
        /// </summary>
        internal static string Campaign_Device_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Campaign_Device_All);
            }
        }

        internal static string Campaign_Device_OnlyM
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Campaign_Device_OnlyM);
            }
        }

        internal static string Campaign_Editor_PlanName_Default
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Campaign_Editor_PlanName_Default);
            }
        }

        internal static string Campaign_Status_Local_Added
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Campaign_Status_Local_Added);
            }
        }

        internal static string Campaign_ToolStrip_Add
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Campaign_ToolStrip_Add);
            }
        }

        internal static string Campaign_ToolStrip_Delete
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Campaign_ToolStrip_Delete);
            }
        }

        internal static string Campaign_ToolStrip_Revert
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Campaign_ToolStrip_Revert);
            }
        }

        internal static string Campaign_ToolStrip_Validate
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Campaign_ToolStrip_Validate);
            }
        }

        internal static string Chart_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Chart_All);
            }
        }

        /// <summary>
        /// The text comes back exactly as stored, with no trimming, so whatever spacing the entry
        /// holds is kept when a caller joins it to other text.
        /// </summary>
        internal static string Chart_Colon
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Chart_Colon);
            }
        }

        /// <summary>
        /// The value of this constant is the word itself, not a punctuation mark, and the returned
        /// text is whatever the entry holds. Nothing guarantees a single character, so code that
        /// splits or joins with it must not assume a fixed length.
        /// </summary>
        internal static string COMMA
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.COMMA);
            }
        }

        /// <summary>
        /// The DASHBOARD_ names mix capitalization styles. Each key is used exactly as spelled, so
        /// the resource file must repeat those capitals.
        /// </summary>
        internal static string DASHBOARD_Download_Cancel
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DASHBOARD_Download_Cancel);
            }
        }

        internal static string DASHBOARD_Download_SuccessInfo
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DASHBOARD_Download_SuccessInfo);
            }
        }

        internal static string DASHBOARD_DOWNLOADING_PROGERESS
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DASHBOARD_DOWNLOADING_PROGERESS);
            }
        }

        internal static string DASHBOARD_ERROR_FIX
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DASHBOARD_ERROR_FIX);
            }
        }

        internal static string DASHBOARD_GETING_THE_LATEST
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DASHBOARD_GETING_THE_LATEST);
            }
        }

        internal static string DASHBOARD_LASTDAY_COST_RATE
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DASHBOARD_LASTDAY_COST_RATE);
            }
        }

        /// <summary>
        /// One argument goes into {0}. A DateTime passed here is formatted by the thread's current
        /// culture, so the same call prints different date layouts on machines with different
        /// regional settings, even when Culture is fixed.
        /// </summary>
        internal static string DASHBOARD_REFRESH_AGAIN(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.DASHBOARD_REFRESH_AGAIN, arg0);
        }

        internal static string DASHBOARD_REFRESH_FAILED
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DASHBOARD_REFRESH_FAILED);
            }
        }

        internal static string DASHBOARD_REFRESH_INIT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DASHBOARD_REFRESH_INIT);
            }
        }

        /// <summary>
        /// Two arguments fill {0} and {1}. If the text uses neither, string.Format still processes
        /// it, collapsing any doubled braces into single ones.
        /// </summary>
        internal static string DASHBOARD_REFRESH_SUCCESSED(object arg0, object arg1)
        {
            return Keys_SR.GetString(Keys_SR.DASHBOARD_REFRESH_SUCCESSED, arg0, arg1);
        }

        internal static string DASHBOARD_RETRY_DOWNLOAD
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DASHBOARD_RETRY_DOWNLOAD);
            }
        }

        internal static string DASHBOARD_SET
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DASHBOARD_SET);
            }
        }

        internal static string DASHBOARD_YESTERDAY_COST
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DASHBOARD_YESTERDAY_COST);
            }
        }

        /// <summary>
        /// The DatePicker_ getters are plain and independent. No code here computes dates or
        /// ranges; that work belongs to whoever displays these texts.
        /// </summary>
        internal static string DatePicker_Cutomize
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DatePicker_Cutomize);
            }
        }

        internal static string DatePicker_Last7Days
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DatePicker_Last7Days);
            }
        }

        internal static string DatePicker_LastMonth
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DatePicker_LastMonth);
            }
        }

        internal static string DatePicker_LastWeek
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DatePicker_LastWeek);
            }
        }

        internal static string DatePicker_ThisMonth
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DatePicker_ThisMonth);
            }
        }

        internal static string DatePicker_ThisWeek
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DatePicker_ThisWeek);
            }
        }

        internal static string DatePicker_Yesterday
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DatePicker_Yesterday);
            }
        }

        internal static string DefaultLinkUrl_Online_Title
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DefaultLinkUrl_Online_Title);
            }
        }

        internal static string DefaultShowUrl_Online_Title
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DefaultShowUrl_Online_Title);
            }
        }

        /// <summary>
        /// Long key names like this one are fine, since keys are plain strings. The only rule is
        /// exact equality with the entry name.
        /// </summary>
        internal static string Dialog_AddCampaign_Campaign_Editor_Budget_Default
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Dialog_AddCampaign_Campaign_Editor_Budget_Default);
            }
        }

        internal static string Download_CancelWarning
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Download_CancelWarning);
            }
        }

        internal static string Editor_MultiSelected_Value
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Editor_MultiSelected_Value);
            }
        }

        internal static string Editor_NoneSelected_Value
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Editor_NoneSelected_Value);
            }
        }

        /// <summary>
        /// The EditTool_ members run to EditTool_NoMatchedObjects. Only EditTool_ConfirmEdit takes
        /// an argument; the rest return raw text.
        /// </summary>
        internal static string EditTool_AdvancedBidChanged_CurrencyType
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EditTool_AdvancedBidChanged_CurrencyType);
            }
        }

        internal static string EditTool_AdvancedBidChanged_Percent
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EditTool_AdvancedBidChanged_Percent);
            }
        }

        internal static string EditTool_AdvancedEdit_AdAllUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EditTool_AdvancedEdit_AdAllUrl);
            }
        }

        internal static string EditTool_AdvancedEdit_AdDecription1
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EditTool_AdvancedEdit_AdDecription1);
            }
        }

        internal static string EditTool_AdvancedEdit_AdDecription2
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EditTool_AdvancedEdit_AdDecription2);
            }
        }

        internal static string EditTool_AdvancedEdit_AdGroupName
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EditTool_AdvancedEdit_AdGroupName);
            }
        }

        internal static string EditTool_AdvancedEdit_AdLinkUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EditTool_AdvancedEdit_AdLinkUrl);
            }
        }

        internal static string EditTool_AdvancedEdit_AdLinkUrlAndShowUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EditTool_AdvancedEdit_AdLinkUrlAndShowUrl);
            }
        }

        internal static string EditTool_AdvancedEdit_AdMobileLinkUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EditTool_AdvancedEdit_AdMobileLinkUrl);
            }
        }

        internal static string EditTool_AdvancedEdit_AdMobileLinkUrlAndMobileShowUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EditTool_AdvancedEdit_AdMobileLinkUrlAndMobileShowUrl);
            }
        }

        internal static string EditTool_AdvancedEdit_AdMobileShowUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EditTool_AdvancedEdit_AdMobileShowUrl);
            }
        }

        internal static string EditTool_AdvancedEdit_AdName
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EditTool_AdvancedEdit_AdName);
            }
        }

        internal static string EditTool_AdvancedEdit_AdNameAndDescription
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EditTool_AdvancedEdit_AdNameAndDescription);
            }
        }

        internal static string EditTool_AdvancedEdit_AdShowUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EditTool_AdvancedEdit_AdShowUrl);
            }
        }

        internal static string EditTool_AdvancedEdit_CampaignName
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EditTool_AdvancedEdit_CampaignName);
            }
        }

        internal static string EditTool_AdvancedEdit_KeywordAllUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EditTool_AdvancedEdit_KeywordAllUrl);
            }
        }

        internal static string EditTool_AdvancedEdit_KeywordLinkUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EditTool_AdvancedEdit_KeywordLinkUrl);
            }
        }

        internal static string EditTool_AdvancedEdit_KeywordMobileLinkUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EditTool_AdvancedEdit_KeywordMobileLinkUrl);
            }
        }

        internal static string EditTool_AdvancedEdit_KeywordName
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EditTool_AdvancedEdit_KeywordName);
            }
        }

        internal static string EditTool_AdvancedEdit_SublinkAd_All_Names
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EditTool_AdvancedEdit_SublinkAd_All_Names);
            }
        }

        internal static string EditTool_AdvancedEdit_SublinkAd_All_URLs
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EditTool_AdvancedEdit_SublinkAd_All_URLs);
            }
        }

        internal static string EditTool_Caption
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EditTool_Caption);
            }
        }

        /// <summary>
        /// One argument fills {0}. A count passed as an int is printed as its plain digits, and any
        /// wording around it, plural forms included, must come from the resource text itself.
        /// </summary>
        internal static string EditTool_ConfirmEdit(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.EditTool_ConfirmEdit, arg0);
        }

        internal static string EditTool_NoMatchedObjects
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EditTool_NoMatchedObjects);
            }
        }

        /// <summary>
        /// The EOS_ members run to EOS_Web_Exception and are all plain getters, so their texts
        /// cannot receive values through this class.
        /// </summary>
        internal static string EOS_Columns_Competition
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EOS_Columns_Competition);
            }
        }

        internal static string EOS_Columns_Keywords
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EOS_Columns_Keywords);
            }
        }

        internal static string EOS_Columns_PV
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EOS_Columns_PV);
            }
        }

        internal static string EOS_Get_Fail
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EOS_Get_Fail);
            }
        }

        internal static string EOS_QUICK_NEW_PLAN
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EOS_QUICK_NEW_PLAN);
            }
        }

        internal static string EOS_QUICK_NEW_PLAN_MIN
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EOS_QUICK_NEW_PLAN_MIN);
            }
        }

        internal static string EOS_Schema_Created_Fail
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EOS_Schema_Created_Fail);
            }
        }

        internal static string EOS_Schema_Fetch_Fail
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EOS_Schema_Fetch_Fail);
            }
        }

        internal static string EOS_Schema_Fetch_State_Fail
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EOS_Schema_Fetch_State_Fail);
            }
        }

        internal static string EOS_Schema_Importing
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EOS_Schema_Importing);
            }
        }

        internal static string EOS_Schema_Ready_For_Download
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EOS_Schema_Ready_For_Download);
            }
        }

        internal static string EOS_Schema_Task_Exceeds_Limit
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EOS_Schema_Task_Exceeds_Limit);
            }
        }

        internal static string EOS_Schema_Title
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EOS_Schema_Title);
            }
        }

        internal static string EOS_Schema_Wait_Build
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EOS_Schema_Wait_Build);
            }
        }

        internal static string EOS_Web_Exception
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.EOS_Web_Exception);
            }
        }

        /// <summary>
        /// Two arguments fill {0} and {1}. The ExportTemplate_ methods that follow take one, one,
        /// one, then four, three and two arguments, so each text's highest index must stay below
        /// its own method's count.
        /// </summary>
        internal static string ExportTemplate_Account_PageTitle(object arg0, object arg1)
        {
            return Keys_SR.GetString(Keys_SR.ExportTemplate_Account_PageTitle, arg0, arg1);
        }

        internal static string ExportTemplate_Account_SubTitle(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.ExportTemplate_Account_SubTitle, arg0);
        }

        /// <summary>
        /// This method takes exactly one argument. A text copied from
        /// ExportTemplate_Account_PageTitle that still uses {1} would throw FormatException here.
        /// </summary>
        internal static string ExportTemplate_AdGroup_Title(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.ExportTemplate_AdGroup_Title, arg0);
        }

        internal static string ExportTemplate_Campaign_Title(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.ExportTemplate_Campaign_Title, arg0);
        }

        /// <summary>
        /// The ExportTemplate_PropertyName_ texts are plain. Unlike the Title members around them
        /// they take no argument, so a placeholder in them would appear literally.
        /// </summary>
        internal static string ExportTemplate_PropertyName_Keyword
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ExportTemplate_PropertyName_Keyword);
            }
        }

        internal static string ExportTemplate_PropertyName_Pause
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ExportTemplate_PropertyName_Pause);
            }
        }

        internal static string ExportTemplate_PropertyName_Price
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ExportTemplate_PropertyName_Price);
            }
        }

        /// <summary>
        /// Four arguments, the most of any member here, fill {0} to {3}. An alignment or format
        /// part such as {2,8} or {3:N2} is applied by string.Format using the current culture.
        /// </summary>
        internal static string ExportTemplate_SummaryChildren0(object arg0, object arg1, object arg2, object arg3)
        {
            return Keys_SR.GetString(Keys_SR.ExportTemplate_SummaryChildren0, arg0, arg1, arg2, arg3);
        }

        /// <summary>
        /// Three arguments fill {0}, {1} and {2}. A text written for SummaryChildren0 that also
        /// uses {3} throws FormatException here.
        /// </summary>
        internal static string ExportTemplate_SummaryChildren1(object arg0, object arg1, object arg2)
        {
            return Keys_SR.GetString(Keys_SR.ExportTemplate_SummaryChildren1, arg0, arg1, arg2);
        }

        /// <summary>
        /// Two arguments. Across the three SummaryChildren members the highest usable index is 3, 2
        /// and 1 respectively.
        /// </summary>
        internal static string ExportTemplate_SummaryChildren2(object arg0, object arg1)
        {
            return Keys_SR.GetString(Keys_SR.ExportTemplate_SummaryChildren2, arg0, arg1);
        }

        /// <summary>
        /// Each of the four Exproting_ methods takes two arguments. They share no text, so each
        /// resource entry needs its own layout of {0} and {1}.
        /// </summary>
        internal static string Exproting_Ad(object arg0, object arg1)
        {
            return Keys_SR.GetString(Keys_SR.Exproting_Ad, arg0, arg1);
        }

        internal static string Exproting_AdGroup(object arg0, object arg1)
        {
            return Keys_SR.GetString(Keys_SR.Exproting_AdGroup, arg0, arg1);
        }

        internal static string Exproting_Campaign(object arg0, object arg1)
        {
            return Keys_SR.GetString(Keys_SR.Exproting_Campaign, arg0, arg1);
        }

        internal static string Exproting_Keyword(object arg0, object arg1)
        {
            return Keys_SR.GetString(Keys_SR.Exproting_Keyword, arg0, arg1);
        }

        /// <summary>
        /// The Filter_FieldObject_ getters from here to Filter_FieldObject_ValidationStatus are
        /// plain, and none is read by the shown import managers.
        /// </summary>
        internal static string Filter_FieldObject_AdCountInCampaign
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_AdCountInCampaign);
            }
        }

        internal static string Filter_FieldObject_AdCountInGroup
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_AdCountInGroup);
            }
        }

        internal static string Filter_FieldObject_AdDescription1
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_AdDescription1);
            }
        }

        internal static string Filter_FieldObject_AdDescription2
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_AdDescription2);
            }
        }

        internal static string Filter_FieldObject_AdGroupMaxPrice
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_AdGroupMaxPrice);
            }
        }

        internal static string Filter_FieldObject_AdGroupName
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_AdGroupName);
            }
        }

        internal static string Filter_FieldObject_AdGroupStatus
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_AdGroupStatus);
            }
        }

        internal static string Filter_FieldObject_AdLinkUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_AdLinkUrl);
            }
        }

        internal static string Filter_FieldObject_AdMobileLinkUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_AdMobileLinkUrl);
            }
        }

        internal static string Filter_FieldObject_AdMobileShowUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_AdMobileShowUrl);
            }
        }

        internal static string Filter_FieldObject_AdShowUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_AdShowUrl);
            }
        }

        internal static string Filter_FieldObject_AdStatus
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_AdStatus);
            }
        }

        internal static string Filter_FieldObject_AdTitle
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_AdTitle);
            }
        }

        internal static string Filter_FieldObject_AnyTextField
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_AnyTextField);
            }
        }

        internal static string Filter_FieldObject_CampaignBudget
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_CampaignBudget);
            }
        }

        internal static string Filter_FieldObject_CampaignDevice
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_CampaignDevice);
            }
        }

        internal static string Filter_FieldObject_CampaignMobilePriceRatio
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_CampaignMobilePriceRatio);
            }
        }

        internal static string Filter_FieldObject_CampaignName
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_CampaignName);
            }
        }

        internal static string Filter_FieldObject_CampaignStatus
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_CampaignStatus);
            }
        }

        internal static string Filter_FieldObject_EditingStatus
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_EditingStatus);
            }
        }

        internal static string Filter_FieldObject_FolderName
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_FolderName);
            }
        }

        internal static string Filter_FieldObject_KeywordAdRateInCampaign
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_KeywordAdRateInCampaign);
            }
        }

        internal static string Filter_FieldObject_KeywordAdRateInGroup
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_KeywordAdRateInGroup);
            }
        }

        internal static string Filter_FieldObject_KeywordCountInCampaign
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_KeywordCountInCampaign);
            }
        }

        internal static string Filter_FieldObject_KeywordCountInGroup
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_KeywordCountInGroup);
            }
        }

        internal static string Filter_FieldObject_KeywordLinkUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_KeywordLinkUrl);
            }
        }

        internal static string Filter_FieldObject_KeywordMobileLinkUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_KeywordMobileLinkUrl);
            }
        }

        internal static string Filter_FieldObject_KeywordName
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_KeywordName);
            }
        }

        internal static string Filter_FieldObject_KeywordPrice
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_KeywordPrice);
            }
        }

        internal static string Filter_FieldObject_KeywordStatus
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_KeywordStatus);
            }
        }

        internal static string Filter_FieldObject_MatchType
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_MatchType);
            }
        }

        internal static string Filter_FieldObject_MobileQuality
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_MobileQuality);
            }
        }

        internal static string Filter_FieldObject_Paused
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_Paused);
            }
        }

        internal static string Filter_FieldObject_Quality
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_Quality);
            }
        }

        internal static string Filter_FieldObject_ShowProbType
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_ShowProbType);
            }
        }

        /// <summary>
        /// The numbered Sublink keys are separate fixed names, and no member builds one from a
        /// number. Adding another would need both a new constant and a new getter.
        /// </summary>
        internal static string Filter_FieldObject_Sublink
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_Sublink);
            }
        }

        internal static string Filter_FieldObject_Sublink1
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_Sublink1);
            }
        }

        internal static string Filter_FieldObject_Sublink1_URL
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_Sublink1_URL);
            }
        }

        internal static string Filter_FieldObject_Sublink2
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_Sublink2);
            }
        }

        internal static string Filter_FieldObject_Sublink2_URL
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_Sublink2_URL);
            }
        }

        internal static string Filter_FieldObject_Sublink3
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_Sublink3);
            }
        }

        internal static string Filter_FieldObject_Sublink3_URL
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_Sublink3_URL);
            }
        }

        internal static string Filter_FieldObject_Sublink4
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_Sublink4);
            }
        }

        internal static string Filter_FieldObject_Sublink4_URL
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_Sublink4_URL);
            }
        }

        internal static string Filter_FieldObject_Sublink5
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_Sublink5);
            }
        }

        internal static string Filter_FieldObject_Sublink5_URL
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_Sublink5_URL);
            }
        }

        internal static string Filter_FieldObject_Sublink_Status
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_Sublink_Status);
            }
        }

        internal static string Filter_FieldObject_Sublink_URL
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_Sublink_URL);
            }
        }

        internal static string Filter_FieldObject_ValidationStatus
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Filter_FieldObject_ValidationStatus);
            }
        }

        /// <summary>
        /// The Folder_ members are plain getters; Folders_Number below is the only one in this area
        /// that formats.
        /// </summary>
        internal static string Folder_Button_Add
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Folder_Button_Add);
            }
        }

        internal static string Folder_Button_Delete
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Folder_Button_Delete);
            }
        }

        internal static string Folder_Column_KeywordCount
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Folder_Column_KeywordCount);
            }
        }

        internal static string Folder_Column_LocalKeywordCount
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Folder_Column_LocalKeywordCount);
            }
        }

        internal static string Folder_Column_Name
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Folder_Column_Name);
            }
        }

        internal static string Folder_Editor_FolderName_Default
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Folder_Editor_FolderName_Default);
            }
        }

        internal static string Folder_ToolStrip_Add
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Folder_ToolStrip_Add);
            }
        }

        internal static string Folder_ToolStrip_Delete
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Folder_ToolStrip_Delete);
            }
        }

        internal static string Folder_ToolTip_KeywordCount
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Folder_ToolTip_KeywordCount);
            }
        }

        internal static string Folder_ToolTip_LocalKeywordCount
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Folder_ToolTip_LocalKeywordCount);
            }
        }

        /// <summary>
        /// An int passed here is boxed into the params array and printed by the current culture.
        /// With a plain {0}, 1234 prints as 1234 even under a culture with group separators,
        /// because integers get separators only through a format such as {0:N0}.
        /// </summary>
        internal static string Folders_Number(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.Folders_Number, arg0);
        }

        internal static string HTML_Report_Template_Name
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.HTML_Report_Template_Name);
            }
        }

        internal static string Image_Save_Suc
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Image_Save_Suc);
            }
        }

        internal static string Image_Save_Tip
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Image_Save_Tip);
            }
        }

        /// <summary>
        /// The Keyword_ members run to Keyword_ToolStrip_Validate, broken up by the GridView_
        /// getters. Keyword_Column_Paused is the one the shown import managers read.
        /// </summary>
        internal static string Keyword_Button_Active
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Button_Active);
            }
        }

        internal static string Keyword_Button_Add
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Button_Add);
            }
        }

        internal static string Keyword_Button_Adds
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Button_Adds);
            }
        }

        internal static string Keyword_Button_Analysis
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Button_Analysis);
            }
        }

        internal static string Keyword_Button_Delete
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Button_Delete);
            }
        }

        internal static string Keyword_Button_Deletes
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Button_Deletes);
            }
        }

        internal static string Keyword_Button_Estimate
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Button_Estimate);
            }
        }

        internal static string Keyword_Button_KR
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Button_KR);
            }
        }

        internal static string Keyword_Button_Monitor
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Button_Monitor);
            }
        }

        internal static string Keyword_Button_Revert
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Button_Revert);
            }
        }

        /// <summary>
        /// This is a different key from Ad_Column_LinkUrl. ReadAdManager takes its link header from
        /// the Ad_ entry, so changing this one leaves ad sheets unaffected.
        /// </summary>
        internal static string Keyword_Column_LinkUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Column_LinkUrl);
            }
        }

        internal static string Keyword_Column_MLinkUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Column_MLinkUrl);
            }
        }

        internal static string Keyword_Column_MobileQuality
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Column_MobileQuality);
            }
        }

        internal static string Keyword_Column_MonitorsCount
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Column_MonitorsCount);
            }
        }

        /// <summary>
        /// The ad and ad group managers shown do not read this text; they take their name headers
        /// from AdGroup_Column_Name and Ad_Column_Title, so editing it leaves those sheets
        /// unchanged.
        /// </summary>
        internal static string Keyword_Column_Name
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Column_Name);
            }
        }

        /// <summary>
        /// Although keyed as a keyword column, this text is the pause header for both
        /// ReadAdGroupManager and ReadAdManager. Their Convert writes the normalized GetPaused form
        /// back into the sheet cell under it.
        /// </summary>
        internal static string Keyword_Column_Paused
        {
            get
            {
                // Both managers add it to both column maps, so the pause column is read with or
                // without parent columns, but neither lists it as a required column.
                return Keys_SR.GetString(Keys_SR.Keyword_Column_Paused);
            }
        }

        /// <summary>
        /// This entry is separate from AdGroup_Column_MaxPrice, which ReadAdGroupManager uses as
        /// its price header and reason prefix, so the two may differ in any culture.
        /// </summary>
        internal static string Keyword_Column_Price
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Column_Price);
            }
        }

        internal static string Keyword_Column_Quality
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Column_Quality);
            }
        }

        /// <summary>
        /// These GridView_ getters sit among the Keyword_ ones here, while their constants head the
        /// Keys_SR list. Lookup goes by the constant's value, so neither position matters.
        /// </summary>
        internal static string GridView_ToolTip_Status_New
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.GridView_ToolTip_Status_New);
            }
        }

        internal static string GridView_ToolTip_Status_Changed
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.GridView_ToolTip_Status_Changed);
            }
        }

        internal static string GridView_ToolTip_Status_Deleted
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.GridView_ToolTip_Status_Deleted);
            }
        }

        internal static string GridView_ToolTip_State_DownloadError
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.GridView_ToolTip_State_DownloadError);
            }
        }

        internal static string GridView_ToolTip_State_UploadError
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.GridView_ToolTip_State_UploadError);
            }
        }

        internal static string GridView_ToolTip_State_ValidationError
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.GridView_ToolTip_State_ValidationError);
            }
        }

        internal static string GridView_ToolTip_State_ValidationWarning
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.GridView_ToolTip_State_ValidationWarning);
            }
        }

        internal static string GridView_ToolTip_State_Locked
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.GridView_ToolTip_State_Locked);
            }
        }

        internal static string Keyword_Column_SelectAll
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Column_SelectAll);
            }
        }

        internal static string Keyword_Column_Status
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Column_Status);
            }
        }

        internal static string Keyword_Column_Type
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Column_Type);
            }
        }

        internal static string Keyword_Editor_KeywordName_Default
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Editor_KeywordName_Default);
            }
        }

        internal static string Keyword_Editor_LinkUrl_Default
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_Editor_LinkUrl_Default);
            }
        }

        /// <summary>
        /// One argument fills {0}. A price passed as a double prints with the current culture's
        /// decimal separator, so the same price reads 1.5 or 1,5 depending on the thread.
        /// </summary>
        internal static string Keyword_Editor_MaxPrice_Default(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.Keyword_Editor_MaxPrice_Default, arg0);
        }

        internal static string Keyword_ToolStrip_Active
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_ToolStrip_Active);
            }
        }

        internal static string Keyword_ToolStrip_Add
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_ToolStrip_Add);
            }
        }

        internal static string Keyword_ToolStrip_Analysis
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_ToolStrip_Analysis);
            }
        }

        internal static string Keyword_ToolStrip_Delete
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_ToolStrip_Delete);
            }
        }

        internal static string Keyword_ToolStrip_Estimate
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_ToolStrip_Estimate);
            }
        }

        internal static string Keyword_ToolStrip_KR
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_ToolStrip_KR);
            }
        }

        internal static string Keyword_ToolStrip_Revert
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_ToolStrip_Revert);
            }
        }

        internal static string Keyword_ToolStrip_Validate
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Keyword_ToolStrip_Validate);
            }
        }

        internal static string KeywordQuality_OneStar
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KeywordQuality_OneStar);
            }
        }

        internal static string KeywordQuality_OneStarEasy
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KeywordQuality_OneStarEasy);
            }
        }

        internal static string KeywordQuality_OneStarHard
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KeywordQuality_OneStarHard);
            }
        }

        internal static string KeywordQuality_ThreeStar
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KeywordQuality_ThreeStar);
            }
        }

        internal static string KeywordQuality_TwoStar
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KeywordQuality_TwoStar);
            }
        }

        internal static string KeywordQuality_TwoStarEasy
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KeywordQuality_TwoStarEasy);
            }
        }

        /// <summary>
        /// One argument goes into {0}. A null prints as nothing, leaving only the text around the
        /// placeholder.
        /// </summary>
        internal static string KR_ADD_All_KEYWORD(object arg0)
        {
            return Keys_SR.GetString(Keys_SR.KR_ADD_All_KEYWORD, arg0);
        }

        internal static string KR_ADD_Select_KEYWORD
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_ADD_Select_KEYWORD);
            }
        }

        internal static string KR_CancleButton
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_CancleButton);
            }
        }

        internal static string KR_ConfirmButton
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_ConfirmButton);
            }
        }

        /// <summary>
        /// The numeric suffixes are part of the key names only. No code here combines or tests
        /// them, so each flag text is fetched like any other entry.
        /// </summary>
        internal static string KR_Flag1_16
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_Flag1_16);
            }
        }

        internal static string KR_Flag1_2
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_Flag1_2);
            }
        }

        internal static string KR_Flag1_32
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_Flag1_32);
            }
        }

        internal static string KR_Flag1_4
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_Flag1_4);
            }
        }

        internal static string KR_Flag1_64
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_Flag1_64);
            }
        }

        internal static string KR_Flag1_8
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_Flag1_8);
            }
        }

        internal static string KR_Flag2_1
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_Flag2_1);
            }
        }

        internal static string KR_Flag2_2
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_Flag2_2);
            }
        }

        internal static string KR_Flag2_4
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_Flag2_4);
            }
        }

        internal static string KR_KEYWORD_QUERY_TEXT_HINT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_KEYWORD_QUERY_TEXT_HINT);
            }
        }

        internal static string KR_KEYWORD_RECOMMEND
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_KEYWORD_RECOMMEND);
            }
        }

        internal static string KR_PARENT_NEW_ADGROUP
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_PARENT_NEW_ADGROUP);
            }
        }

        internal static string KR_PARENT_NEW_CAMPAIGN
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_PARENT_NEW_CAMPAIGN);
            }
        }

        internal static string KR_PARENT_SELECT_ADGROUP
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_PARENT_SELECT_ADGROUP);
            }
        }

        internal static string KR_PARENT_SELECT_CAMPAIGN
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_PARENT_SELECT_CAMPAIGN);
            }
        }

        internal static string KR_Reason_Text
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_Reason_Text);
            }
        }

        internal static string KR_ResetButton
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_ResetButton);
            }
        }

        internal static string KR_RESULT_ALL_GROUP_TEXT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_RESULT_ALL_GROUP_TEXT);
            }
        }

        internal static string KR_RESULT_COLUMN_HEAD_TEXT_DAILY_PV
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_RESULT_COLUMN_HEAD_TEXT_DAILY_PV);
            }
        }

        internal static string KR_RESULT_COLUMN_HEAD_TEXT_KEYWORD
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_RESULT_COLUMN_HEAD_TEXT_KEYWORD);
            }
        }

        internal static string KR_RESULT_Custom_GROUP_TEXT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_RESULT_Custom_GROUP_TEXT);
            }
        }

        internal static string KR_RESULT_OTHER_GROUP_TEXT
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_RESULT_OTHER_GROUP_TEXT);
            }
        }

        internal static string KR_RESULT_WORD_POS
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_RESULT_WORD_POS);
            }
        }

        /// <summary>
        /// The KR_Tooltips_ keys pair by suffix with the KR_Flag keys above, but only by naming.
        /// Nothing in code ties a flag to its tooltip, so each resolves on its own.
        /// </summary>
        internal static string KR_Tooltips_Flag1_16
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_Tooltips_Flag1_16);
            }
        }

        internal static string KR_Tooltips_Flag1_2
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_Tooltips_Flag1_2);
            }
        }

        internal static string KR_Tooltips_Flag1_32
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_Tooltips_Flag1_32);
            }
        }

        internal static string KR_Tooltips_Flag1_4
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_Tooltips_Flag1_4);
            }
        }

        internal static string KR_Tooltips_Flag1_64
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_Tooltips_Flag1_64);
            }
        }

        internal static string KR_Tooltips_Flag1_8
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_Tooltips_Flag1_8);
            }
        }

        internal static string KR_Tooltips_Flag2_1
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_Tooltips_Flag2_1);
            }
        }

        internal static string KR_Tooltips_Flag2_2
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_Tooltips_Flag2_2);
            }
        }

        internal static string KR_Tooltips_Flag2_4
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KR_Tooltips_Flag2_4);
            }
        }

        /// <summary>
        /// The KRG_ members here are all plain getters that return raw text.
        /// </summary>
        internal static string KRG_ADD
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KRG_ADD);
            }
        }

        internal static string KRG_ADD_ADGROUP
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KRG_ADD_ADGROUP);
            }
        }

        internal static string KRG_ADD_CAMPAIGN
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KRG_ADD_CAMPAIGN);
            }
        }

        internal static string KRG_BTN_ADD
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KRG_BTN_ADD);
            }
        }

        internal static string KRG_BTN_CANCLE
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KRG_BTN_CANCLE);
            }
        }

        internal static string KRG_BTN_TRANSFER
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KRG_BTN_TRANSFER);
            }
        }

        internal static string KRG_CREATE_ADGROUP_TIP
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KRG_CREATE_ADGROUP_TIP);
            }
        }

        internal static string KRG_DEL
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KRG_DEL);
            }
        }

        internal static string KRG_DEL_KEYWORD
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KRG_DEL_KEYWORD);
            }
        }

        internal static string KRG_PROPERTY_STATUS_NEW
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KRG_PROPERTY_STATUS_NEW);
            }
        }

        internal static string KRG_PROPERTY_STATUS_UNKOWN
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KRG_PROPERTY_STATUS_UNKOWN);
            }
        }

        internal static string KRG_RENAME
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KRG_RENAME);
            }
        }

        internal static string KRG_SELECT_ALREADY_EXIST
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KRG_SELECT_ALREADY_EXIST);
            }
        }

        internal static string KRG_SELECT_NEW
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KRG_SELECT_NEW);
            }
        }

        internal static string KRG_TRANSFER_KEYWORD
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KRG_TRANSFER_KEYWORD);
            }
        }

        internal static string KRG_TRANSFER_KEYWORDS
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KRG_TRANSFER_KEYWORDS);
            }
        }

        /// <summary>
        /// The KT_ members run to KT_Wait. Every one is a plain getter, so none of their texts can
        /// receive arguments through this class.
        /// </summary>
        internal static string KT_Account_Empty_Info
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Account_Empty_Info);
            }
        }

        internal static string KT_Account_LastUpdateTime
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Account_LastUpdateTime);
            }
        }

        internal static string KT_Account_Name
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Account_Name);
            }
        }

        internal static string KT_Add_Category
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Add_Category);
            }
        }

        internal static string KT_Add_Category_AtOnce
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Add_Category_AtOnce);
            }
        }

        internal static string KT_Add_Category_Tip
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Add_Category_Tip);
            }
        }

        internal static string KT_Add_Parent_Category
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Add_Parent_Category);
            }
        }

        internal static string KT_Add_Second_Category
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Add_Second_Category);
            }
        }

        internal static string KT_BadFile_Failed
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_BadFile_Failed);
            }
        }

        internal static string KT_CategoryName_Duplicated
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_CategoryName_Duplicated);
            }
        }

        internal static string KT_CategoryName_IsEmpty
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_CategoryName_IsEmpty);
            }
        }

        internal static string KT_Copy_Keywords
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Copy_Keywords);
            }
        }

        internal static string KT_Cut_Keywords
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Cut_Keywords);
            }
        }

        internal static string KT_Delete_All_Info
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Delete_All_Info);
            }
        }

        internal static string KT_Delete_Category
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Delete_Category);
            }
        }

        internal static string KT_Delete_Category_Info
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Delete_Category_Info);
            }
        }

        internal static string KT_Delete_Category_Tip
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Delete_Category_Tip);
            }
        }

        internal static string KT_Delete_Keywords
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Delete_Keywords);
            }
        }

        internal static string KT_Delete_Keywords_Info
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Delete_Keywords_Info);
            }
        }

        internal static string KT_Delete_SelectedKeywords
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Delete_SelectedKeywords);
            }
        }

        internal static string KT_Delete_SelectedKeywords_Tip
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Delete_SelectedKeywords_Tip);
            }
        }

        internal static string KT_Deleting_Keywords
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Deleting_Keywords);
            }
        }

        internal static string KT_Empty_Category
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Empty_Category);
            }
        }

        internal static string KT_Export_Error
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Export_Error);
            }
        }

        internal static string KT_Export_Keywords
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Export_Keywords);
            }
        }

        internal static string KT_Export_Keywords_Info
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Export_Keywords_Info);
            }
        }

        internal static string KT_Export_Keywords_To_File
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Export_Keywords_To_File);
            }
        }

        internal static string KT_Export_Succeed
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Export_Succeed);
            }
        }

        internal static string KT_Export_SyncCheck_Info
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Export_SyncCheck_Info);
            }
        }

        internal static string KT_Fetch_Data_Succeed
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Fetch_Data_Succeed);
            }
        }

        internal static string KT_Fetch_Keywords_Succeed
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Fetch_Keywords_Succeed);
            }
        }

        internal static string KT_File_Empty_Info
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_File_Empty_Info);
            }
        }

        internal static string KT_Getting_Account_Details
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Getting_Account_Details);
            }
        }

        internal static string KT_Getting_Accounts_Info
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Getting_Accounts_Info);
            }
        }

        internal static string KT_Import_Data_Succeed
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Import_Data_Succeed);
            }
        }

        internal static string KT_Import_From_Account
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Import_From_Account);
            }
        }

        internal static string KT_Import_From_File
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Import_From_File);
            }
        }

        internal static string KT_Import_Keywords
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Import_Keywords);
            }
        }

        internal static string KT_Import_Keywords_Tip
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Import_Keywords_Tip);
            }
        }

        internal static string KT_Import_Manually
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Import_Manually);
            }
        }

        internal static string KT_Import_Succeed_Info
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Import_Succeed_Info);
            }
        }

        internal static string KT_Import_SucceedAndFailed_Info
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Import_SucceedAndFailed_Info);
            }
        }

        internal static string KT_Import_To_Lexicon
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Import_To_Lexicon);
            }
        }

        internal static string KT_Keywords
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Keywords);
            }
        }

        internal static string KT_Keywords_Duplicated
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Keywords_Duplicated);
            }
        }

        internal static string KT_Keywords_Empty_Info
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Keywords_Empty_Info);
            }
        }

        internal static string KT_Keywords_POS
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Keywords_POS);
            }
        }

        internal static string KT_Keywords_POS_Tip
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Keywords_POS_Tip);
            }
        }

        internal static string KT_Keywords_PV
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Keywords_PV);
            }
        }

        internal static string KT_Keywords_PV_Tip
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Keywords_PV_Tip);
            }
        }

        internal static string KT_Keywords_Toolong
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Keywords_Toolong);
            }
        }

        internal static string KT_KR_AddSelected
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_KR_AddSelected);
            }
        }

        internal static string KT_KR_FetchKRWords_Info
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_KR_FetchKRWords_Info);
            }
        }

        internal static string KT_KR_Open_KeywordsTool
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_KR_Open_KeywordsTool);
            }
        }

        internal static string KT_KR_Shrink_KeywordsTool
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_KR_Shrink_KeywordsTool);
            }
        }

        internal static string KT_KWAttr_Query_Msg
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_KWAttr_Query_Msg);
            }
        }

        internal static string KT_KWAttr_Query_Title
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_KWAttr_Query_Title);
            }
        }

        internal static string KT_Local_Fetch
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Local_Fetch);
            }
        }

        internal static string KT_Max_Keyword_Attr_Query
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Max_Keyword_Attr_Query);
            }
        }

        internal static string KT_Max_Keywords_In_Category_Info
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Max_Keywords_In_Category_Info);
            }
        }

        internal static string KT_Modify_Category
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Modify_Category);
            }
        }

        internal static string KT_Modify_Category_Tip
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Modify_Category_Tip);
            }
        }

        internal static string KT_Modify_Keywords
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Modify_Keywords);
            }
        }

        internal static string KT_No_Category
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_No_Category);
            }
        }

        internal static string KT_No_Need_Query_KWAttr
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_No_Need_Query_KWAttr);
            }
        }

        internal static string KT_NoKeywords_In_Category
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_NoKeywords_In_Category);
            }
        }

        internal static string KT_NoKeywords_Info
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_NoKeywords_Info);
            }
        }

        internal static string KT_Parent_Category
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Parent_Category);
            }
        }

        internal static string KT_Parse_File
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Parse_File);
            }
        }

        internal static string KT_Parse_File_Succeed
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Parse_File_Succeed);
            }
        }

        internal static string KT_Paste_Keywords
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Paste_Keywords);
            }
        }

        internal static string KT_Pasting_keywords_Progress_Msg
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Pasting_keywords_Progress_Msg);
            }
        }

        internal static string KT_Recommend_Keywords
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Recommend_Keywords);
            }
        }

        internal static string KT_Recommend_Keywords_Tip
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Recommend_Keywords_Tip);
            }
        }

        internal static string KT_Refresh_Keywords
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Refresh_Keywords);
            }
        }

        internal static string KT_Refresh_Keywords_Tip
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Refresh_Keywords_Tip);
            }
        }

        internal static string KT_Reselect
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Reselect);
            }
        }

        internal static string KT_Search_Accounts
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Search_Accounts);
            }
        }

        internal static string KT_Search_Keywords
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Search_Keywords);
            }
        }

        internal static string KT_Second_Category
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Second_Category);
            }
        }

        internal static string KT_Select_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Select_All);
            }
        }

        internal static string KT_Select_Imported_File
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Select_Imported_File);
            }
        }

        internal static string KT_Selected_Account
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Selected_Account);
            }
        }

        internal static string KT_Selected_Directories_Info
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Selected_Directories_Info);
            }
        }

        internal static string KT_Server_Fetch
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Server_Fetch);
            }
        }

        internal static string KT_Should_Add_Category
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Should_Add_Category);
            }
        }

        internal static string KT_Start_Fetch_Campaign
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Start_Fetch_Campaign);
            }
        }

        internal static string KT_Start_Fetch_Data
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Start_Fetch_Data);
            }
        }

        internal static string KT_Start_Fetch_Keywords
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Start_Fetch_Keywords);
            }
        }

        internal static string KT_Start_Import_Data
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Start_Import_Data);
            }
        }

        internal static string KT_Wait
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.KT_Wait);
            }
        }

        /// <summary>
        /// The ListDisplay_ getters are plain; each entry is read per culture with the same
        /// fallback as the rest.
        /// </summary>
        internal static string ListDisplay_ExcludeWord_DefaultValue
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ListDisplay_ExcludeWord_DefaultValue);
            }
        }

        internal static string ListDisplay_RegionTarget_Account
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ListDisplay_RegionTarget_Account);
            }
        }

        internal static string ListDisplay_RegionTarget_All
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ListDisplay_RegionTarget_All);
            }
        }

        internal static string ListDisplay_Schedule_CustomValue
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ListDisplay_Schedule_CustomValue);
            }
        }

        internal static string ListDisplay_Schedule_DefaultValue
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ListDisplay_Schedule_DefaultValue);
            }
        }

        /// <summary>
        /// MenuItem_Copy, MenuItem_Cut and MenuItem_Paste are three separate entries; none falls
        /// back to another.
        /// </summary>
        internal static string MenuItem_Copy
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.MenuItem_Copy);
            }
        }

        internal static string MenuItem_Cut
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.MenuItem_Cut);
            }
        }

        internal static string MenuItem_Paste
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.MenuItem_Paste);
            }
        }

        /// <summary>
        /// The four MessageBox_Caption_ entries are separate keys, and no code here chooses among
        /// them.
        /// </summary>
        internal static string MessageBox_Caption_Error
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.MessageBox_Caption_Error);
            }
        }

        internal static string MessageBox_Caption_Information
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.MessageBox_Caption_Information);
            }
        }

        internal static string MessageBox_Caption_Question
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.MessageBox_Caption_Question);
            }
        }

        internal static string MessageBox_Caption_Warning
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.MessageBox_Caption_Warning);
            }
        }

        /// <summary>
        /// Three arguments fill {0}, {1} and {2}. A ratio passed as a double follows the current
        /// culture's decimal separator unless the text gives a format such as {0:0.00}.
        /// </summary>
        internal static string MobilePriceRatio_ValueOutOfRange(object arg0, object arg1, object arg2)
        {
            return Keys_SR.GetString(Keys_SR.MobilePriceRatio_ValueOutOfRange, arg0, arg1, arg2);
        }

        internal static string Monitor_Button_Delete
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Monitor_Button_Delete);
            }
        }

        internal static string Monitor_ToolStrip_Add
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Monitor_ToolStrip_Add);
            }
        }

        internal static string Monitor_ToolStrip_Delete
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Monitor_ToolStrip_Delete);
            }
        }

        internal static string MOnline_Title
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.MOnline_Title);
            }
        }

        internal static string MShowUrlOnline_Title
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.MShowUrlOnline_Title);
            }
        }

        /// <summary>
        /// If this entry were missing, the getter would return null rather than any fallback text,
        /// since no default is supplied here.
        /// </summary>
        internal static string No_Data
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.No_Data);
            }
        }

        internal static string Online_Title
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Online_Title);
            }
        }

        internal static string PageToolStrip_EditButton
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.PageToolStrip_EditButton);
            }
        }

        /// <summary>
        /// The Performance_ getters return only labels. No metric value is formatted here, so units
        /// or percentages in a display come from the caller.
        /// </summary>
        internal static string Performance_Column_AvgCPC
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Performance_Column_AvgCPC);
            }
        }

        internal static string Performance_Column_AvgCPM
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Performance_Column_AvgCPM);
            }
        }

        internal static string Performance_Column_AvgPosition
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Performance_Column_AvgPosition);
            }
        }

        internal static string Performance_Column_Clicks
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Performance_Column_Clicks);
            }
        }

        internal static string Performance_Column_Cost
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Performance_Column_Cost);
            }
        }

        internal static string Performance_Column_CTR
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Performance_Column_CTR);
            }
        }

        internal static string Performance_Column_Impressions
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Performance_Column_Impressions);
            }
        }

        internal static string Performance_Trans
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Performance_Trans);
            }
        }

        /// <summary>
        /// Returned raw: any { or } characters in this value are left alone here. If a caller later
        /// passes the result to string.Format, literal braces in it would then need doubling.
        /// </summary>
        internal static string Phoenix_PP_HTML_Template
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Phoenix_PP_HTML_Template);
            }
        }

        internal static string Phoenix_PPIM_HTML_Template
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Phoenix_PPIM_HTML_Template);
            }
        }

        internal static string Phoenix_Right_HTML_Template
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Phoenix_Right_HTML_Template);
            }
        }

        internal static string Property_ExcludeWord_Exact
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_ExcludeWord_Exact);
            }
        }

        internal static string Property_ExcludeWord_Phrase
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_ExcludeWord_Phrase);
            }
        }

        /// <summary>
        /// Property_Pause_Paused and Property_Pause_Running are separate entries. Nothing in this
        /// class compares a cell to them, so any mapping between these texts and a pause flag lives
        /// in the caller.
        /// </summary>
        internal static string Property_Pause_Paused
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Pause_Paused);
            }
        }

        internal static string Property_Pause_Running
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_Pause_Running);
            }
        }

        internal static string Property_ShowProb_Preferred
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_ShowProb_Preferred);
            }
        }

        internal static string Property_ShowProb_Rotate
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Property_ShowProb_Rotate);
            }
        }

        internal static string Question_DashBoard_Adjust_Download
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Question_DashBoard_Adjust_Download);
            }
        }

        /// <summary>
        /// The Rank_ members run to Rank_TotalRank. The numbers in the Top names belong to the key
        /// names only; nothing here uses them as values.
        /// </summary>
        internal static string Rank_Account
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Rank_Account);
            }
        }

        internal static string Rank_Ad
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Rank_Ad);
            }
        }

        internal static string Rank_Adgroup
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Rank_Adgroup);
            }
        }

        internal static string Rank_Campaign
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Rank_Campaign);
            }
        }

        internal static string Rank_GridView
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Rank_GridView);
            }
        }

        internal static string Rank_GridView_CPC
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Rank_GridView_CPC);
            }
        }

        internal static string Rank_GridView_CPM
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Rank_GridView_CPM);
            }
        }

        internal static string Rank_Keyword
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Rank_Keyword);
            }
        }

        internal static string Rank_Monitor
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Rank_Monitor);
            }
        }

        internal static string Rank_SortAsc
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Rank_SortAsc);
            }
        }

        internal static string Rank_SortDesc
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Rank_SortDesc);
            }
        }

        internal static string Rank_SortTip
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Rank_SortTip);
            }
        }

        /// <summary>
        /// Rank_Top10 and its siblings carry numbers only in their names and text; no member turns
        /// them into an int.
        /// </summary>
        internal static string Rank_Top10
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Rank_Top10);
            }
        }

        internal static string Rank_Top100
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Rank_Top100);
            }
        }

        internal static string Rank_Top30
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Rank_Top30);
            }
        }

        internal static string Rank_Top50
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Rank_Top50);
            }
        }

        internal static string Rank_TotalRank
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Rank_TotalRank);
            }
        }

        internal static string RemoveAllUrlMessage
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.RemoveAllUrlMessage);
            }
        }

        internal static string Search_Within_Selected_Material_Scope
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Search_Within_Selected_Material_Scope);
            }
        }

        /// <summary>
        /// The Security_Code_ texts are plain getters, each with its own fallback.
        /// </summary>
        internal static string Security_Code_BlankError
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Security_Code_BlankError);
            }
        }

        internal static string Security_Code_Loading
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Security_Code_Loading);
            }
        }

        internal static string Security_Code_ServerError
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Security_Code_ServerError);
            }
        }

        internal static string Security_Code_Wrong
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Security_Code_Wrong);
            }
        }

        /// <summary>
        /// The Sublink_Column_ keys, numbered or not, are separate entries; the numbered ones are
        /// not derived from the unnumbered ones.
        /// </summary>
        internal static string Sublink_Column_Name
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Sublink_Column_Name);
            }
        }

        internal static string Sublink_Column_Name1
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Sublink_Column_Name1);
            }
        }

        internal static string Sublink_Column_Name2
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Sublink_Column_Name2);
            }
        }

        internal static string Sublink_Column_Name3
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Sublink_Column_Name3);
            }
        }

        internal static string Sublink_Column_Name4
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Sublink_Column_Name4);
            }
        }

        internal static string Sublink_Column_Name5
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Sublink_Column_Name5);
            }
        }

        internal static string Sublink_Column_Url
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Sublink_Column_Url);
            }
        }

        /// <summary>
        /// This entry is separate from Keyword_Column_Paused, which the ad and ad group imports use
        /// as their pause header, so changing this one does not affect those sheets.
        /// </summary>
        internal static string Sublink_Column_Paused
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Sublink_Column_Paused);
            }
        }

        internal static string Sublink_Column_Status
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Sublink_Column_Status);
            }
        }

        internal static string Sublink_Column_Url1
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Sublink_Column_Url1);
            }
        }

        internal static string Sublink_Column_Url2
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Sublink_Column_Url2);
            }
        }

        internal static string Sublink_Column_Url3
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Sublink_Column_Url3);
            }
        }

        internal static string Sublink_Column_Url4
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Sublink_Column_Url4);
            }
        }

        internal static string Sublink_Column_Url5
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Sublink_Column_Url5);
            }
        }

        internal static string Sublink_ToolStrip_Add
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Sublink_ToolStrip_Add);
            }
        }

        internal static string Sublink_ToolStrip_Delete
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Sublink_ToolStrip_Delete);
            }
        }

        internal static string Sublink_ToolStrip_Revert
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Sublink_ToolStrip_Revert);
            }
        }

        internal static string Sublink_ToolStrip_Validate
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Sublink_ToolStrip_Validate);
            }
        }

        internal static string TaskRunner_BeginValidate
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.TaskRunner_BeginValidate);
            }
        }

        internal static string ToolBar_ToolStripButton_Multi_Operation
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ToolBar_ToolStripButton_Multi_Operation);
            }
        }

        internal static string ToolStrip_AdvancedBid
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ToolStrip_AdvancedBid);
            }
        }

        internal static string ToolStrip_AdvancedUrl
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ToolStrip_AdvancedUrl);
            }
        }

        internal static string ToolStrip_AppendText
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ToolStrip_AppendText);
            }
        }

        internal static string ToolStrip_ReplaceText
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ToolStrip_ReplaceText);
            }
        }

        internal static string ToolStripButton_SearchTerm
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ToolStripButton_SearchTerm);
            }
        }

        internal static string ToolStripButton_Tooltips_SearchTerm
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ToolStripButton_Tooltips_SearchTerm);
            }
        }

        /// <summary>
        /// Unit_Cny and Unit_Times return raw text with no amount or count inserted, so callers
        /// join them to numbers themselves.
        /// </summary>
        internal static string Unit_Cny
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Unit_Cny);
            }
        }

        internal static string Unit_Times
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Unit_Times);
            }
        }

        internal static string UploadedKeywordAppendWarning
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UploadedKeywordAppendWarning);
            }
        }

        internal static string UploadedKeywordReplaceWarning
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.UploadedKeywordReplaceWarning);
            }
        }

        /// <summary>
        /// Validation_Campaign_Schedule takes no argument, unlike the two Validation_ methods after
        /// it.
        /// </summary>
        internal static string Validation_Campaign_Schedule
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Validation_Campaign_Schedule);
            }
        }

        /// <summary>
        /// Two arguments fill {0} and {1}. string.Format adds nothing between them, so any spacing
        /// or units come from the text.
        /// </summary>
        internal static string Validation_Currency(object arg0, object arg1)
        {
            return Keys_SR.GetString(Keys_SR.Validation_Currency, arg0, arg1);
        }

        /// <summary>
        /// ReadAdManager calls this with the header text found by FindKeyByValue and
        /// maxLength.ToString(). For a limit of 30, the second argument already arrives as the
        /// string "30", so the culture used by string.Format no longer affects it.
        /// </summary>
        internal static string Validation_Lenth(object arg0, object arg1)
        {
            // Each too-long field in a row makes one call and adds one line to the row's reason.
            // If this entry were missing, the call would throw ArgumentNullException inside
            // Convert instead of recording a reason.
            return Keys_SR.GetString(Keys_SR.Validation_Lenth, arg0, arg1);
        }

        /// <summary>
        /// Holds the culture, the ResourceManager and the key constants behind SR. Because it is
        /// nested and internal, these are reachable from elsewhere in this assembly, not only
        /// through SR's members.
        /// </summary>
        internal class Keys_SR
        {
            /// <summary>
            /// This is the only backing for SR.Culture, and no other code in this class writes
            /// _culture.
            /// </summary>
            internal static CultureInfo Culture
            {
                get
                {
                    // Threads each have their own CurrentUICulture. While this returns null, text
                    // read on a worker thread can therefore differ from text read on the UI thread
                    // if their UI cultures differ.
                    return _culture;
                }
                set
                {
                    // A set is a plain assignment to a static field with no synchronization, so a
                    // lookup running at the same moment on another thread may use either the old
                    // or the new culture.
                    _culture = value;
                }
            }

            /// <summary>
            /// Passes _culture to ResourceManager.GetString. The manager starts from that culture,
            /// or from the calling thread's CurrentUICulture when it is null, climbs through parent
            /// cultures to the neutral resources, and returns null only if no level holds the key.
            /// </summary>
            internal static string GetString(string key)
            {
                // If no resource set exists even for the neutral culture, for example when the
                // base name does not match the embedded resource, ResourceManager throws
                // MissingManifestResourceException here instead of returning null.
                return resourceManager.GetString(key, _culture);
            }

            /// <summary>
            /// Every SR method with arguments lands here. A call with only a key binds to the
            /// overload above, because C# prefers the form without params, so plain properties
            /// never pass through string.Format.
            /// </summary>
            internal static string GetString(string key, params object[] args)
            {
                // format is null when the key is missing at every level, and string.Format then
                // throws ArgumentNullException. The plain overload has no such failure and simply
                // returns null.
                string format = resourceManager.GetString(key, _culture);
                // A { or } that is not part of a placeholder must be doubled in the resource text.
                // A single stray brace throws FormatException here, and so does an index at or
                // beyond args.Length.
                return string.Format(format, args);
            }

            /// <summary>
            /// Each constant's value is its own name, so the key sent to ResourceManager is
            /// identical to the identifier. Renaming a constant is harmless only while its string
            /// value still names the resource entry.
            /// </summary>
            internal const string GridView_ToolTip_Status_New = "GridView_ToolTip_Status_New";
            internal const string GridView_ToolTip_Status_Changed = "GridView_ToolTip_Status_Changed";
            internal const string GridView_ToolTip_Status_Deleted = "GridView_ToolTip_Status_Deleted";
            internal const string GridView_ToolTip_State_DownloadError = "GridView_ToolTip_State_DownloadError";
            internal const string GridView_ToolTip_State_UploadError = "GridView_ToolTip_State_UploadError";
            internal const string GridView_ToolTip_State_ValidationError = "GridView_ToolTip_State_ValidationError";
            internal const string GridView_ToolTip_State_ValidationWarning = "GridView_ToolTip_State_ValidationWarning";
            internal const string GridView_ToolTip_State_Locked = "GridView_ToolTip_State_Locked";
            /// <summary>
            /// The order of the constants plays no part: lookup is by value and SR refers to each
            /// by name, so listing the GridView_ block first changes nothing.
            /// </summary>
            internal const string Account_ToolStrip_Revert = "Account_ToolStrip_Revert";
            internal const string Account_ToolStrip_Validate = "Account_ToolStrip_Validate";
            internal const string AccOverView_CancelAlert = "AccOverView_CancelAlert";
            /// <summary>
            /// No two constants share a value, since each equals its own unique name. No two SR
            /// members therefore read the same entry, even where their texts look alike.
            /// </summary>
            internal const string Ad_Button_Active = "Ad_Button_Active";
            internal const string Ad_Button_Add = "Ad_Button_Add";
            internal const string Ad_Button_Delete = "Ad_Button_Delete";
            internal const string Ad_Button_Revert = "Ad_Button_Revert";
            internal const string Ad_Column_Description1 = "Ad_Column_Description1";
            internal const string Ad_Column_Description2 = "Ad_Column_Description2";
            internal const string Ad_Column_LinkUrl = "Ad_Column_LinkUrl";
            internal const string Ad_Column_LocalState = "Ad_Column_LocalState";
            internal const string Ad_Column_LocalStatus = "Ad_Column_LocalStatus";
            internal const string Ad_Column_MLinkUrl = "Ad_Column_MLinkUrl";
            internal const string Ad_Column_MShowUrl = "Ad_Column_MShowUrl";
            internal const string Ad_Column_ShowUrl = "Ad_Column_ShowUrl";
            internal const string Ad_Column_Status = "Ad_Column_Status";
            /// <summary>
            /// Ad_Column_Title is one of the header keys ReadAdManager depends on. A different
            /// value here would look up a different entry and change the required ad column.
            /// </summary>
            internal const string Ad_Column_Title = "Ad_Column_Title";
            internal const string Ad_Editor_Count_Text = "Ad_Editor_Count_Text";
            internal const string Ad_Editor_LinkUrl_Default = "Ad_Editor_LinkUrl_Default";
            internal const string Ad_Editor_Public_Default = "Ad_Editor_Public_Default";
            internal const string Ad_Editor_ShowUrl_Default = "Ad_Editor_ShowUrl_Default";
            internal const string Ad_Preview_Modiefied_Creative = "Ad_Preview_Modiefied_Creative";
            internal const string Ad_Preview_Online_Creative = "Ad_Preview_Online_Creative";
            internal const string Ad_Preview_Preview = "Ad_Preview_Preview";
            internal const string Ad_ToolStrip_Active = "Ad_ToolStrip_Active";
            internal const string Ad_ToolStrip_Add = "Ad_ToolStrip_Add";
            internal const string Ad_ToolStrip_Delete = "Ad_ToolStrip_Delete";
            internal const string Ad_ToolStrip_Revert = "Ad_ToolStrip_Revert";
            internal const string Ad_ToolStrip_Validate = "Ad_ToolStrip_Validate";
            internal const string AdGroup_Button_Add = "AdGroup_Button_Add";
            internal const string AdGroup_Button_Delete = "AdGroup_Button_Delete";
            internal const string AdGroup_Button_Revert = "AdGroup_Button_Revert";
            internal const string AdGroup_Column_ExcludeWord = "AdGroup_Column_ExcludeWord";
            /// <summary>
            /// AdGroup_Column_MaxPrice and AdGroup_Column_Name supply ReadAdGroupManager's headers,
            /// and their values must match the resource entry names exactly.
            /// </summary>
            internal const string AdGroup_Column_MaxPrice = "AdGroup_Column_MaxPrice";
            internal const string AdGroup_Column_Name = "AdGroup_Column_Name";
            internal const string AdGroup_Column_Status = "AdGroup_Column_Status";
            internal const string AdGroup_Editor_MaxPrice_Default = "AdGroup_Editor_MaxPrice_Default";
            internal const string AdGroup_Editor_UnitName_Default = "AdGroup_Editor_UnitName_Default";
            internal const string AdGroup_Status_Local_Added = "AdGroup_Status_Local_Added";
            internal const string AdGroup_ToolStrip_Add = "AdGroup_ToolStrip_Add";
            internal const string AdGroup_ToolStrip_Delete = "AdGroup_ToolStrip_Delete";
            internal const string AdGroup_ToolStrip_Revert = "AdGroup_ToolStrip_Revert";
            internal const string AdGroup_ToolStrip_Validate = "AdGroup_ToolStrip_Validate";
            internal const string Advanced_Bid_Max_Limit_Message = "Advanced_Bid_Max_Limit_Message";
            internal const string Advanced_Bid_Min_Limit_Message = "Advanced_Bid_Min_Limit_Message";
            internal const string AdvancedAppendText_Before = "AdvancedAppendText_Before";
            internal const string AdvancedAppendText_Behind = "AdvancedAppendText_Behind";
            internal const string AdvancedAppendText_Range = "AdvancedAppendText_Range";
            internal const string AdvancedAppendText_Text = "AdvancedAppendText_Text";
            internal const string AdvancedAppendText_Title = "AdvancedAppendText_Title";
            internal const string AdvancedEdit_Cancel = "AdvancedEdit_Cancel";
            internal const string AdvancedEdit_CopyObjects = "AdvancedEdit_CopyObjects";
            internal const string AdvancedEdit_OK = "AdvancedEdit_OK";
            internal const string AdvancedReplaceText_FindRange = "AdvancedReplaceText_FindRange";
            internal const string AdvancedReplaceText_FindText = "AdvancedReplaceText_FindText";
            internal const string AdvancedReplaceText_MatchCase = "AdvancedReplaceText_MatchCase";
            internal const string AdvancedReplaceText_MatchWord = "AdvancedReplaceText_MatchWord";
            internal const string AdvancedReplaceText_ReplaceWith = "AdvancedReplaceText_ReplaceWith";
            internal const string AdvancedReplaceText_Title = "AdvancedReplaceText_Title";
            internal const string Alert_Msg = "Alert_Msg";
            internal const string AO_Account_Daily_Budget = "AO_Account_Daily_Budget";
            internal const string AO_Add_CoreWords_Exceed_Limit = "AO_Add_CoreWords_Exceed_Limit";
            internal const string AO_Add_CoreWords_Failed_By_Deleted = "AO_Add_CoreWords_Failed_By_Deleted";
            internal const string AO_Add_Words_Package = "AO_Add_Words_Package";
            internal const string AO_AddWords_Get_Suggestion = "AO_AddWords_Get_Suggestion";
            internal const string AO_AddWords_Get_Suggestion_Fail = "AO_AddWords_Get_Suggestion_Fail";
            internal const string AO_AddWords_HotSearch = "AO_AddWords_HotSearch";
            internal const string AO_AddWords_Patential = "AO_AddWords_Patential";
            internal const string AO_AddWords_Quality = "AO_AddWords_Quality";
            internal const string AO_AddWords_Search = "AO_AddWords_Search";
            internal const string AO_AddWords_Search_Cancel = "AO_AddWords_Search_Cancel";
            internal const string AO_AddWords_Search_Clear = "AO_AddWords_Search_Clear";
            internal const string AO_AddWords_SearchKeywords = "AO_AddWords_SearchKeywords";
            internal const string AO_AddWords_Trade = "AO_AddWords_Trade";
            internal const string AO_Apply_Selected_Suggestions = "AO_Apply_Selected_Suggestions";
            internal const string AO_Click_DecrType = "AO_Click_DecrType";
            internal const string AO_Columns_Adgroup = "AO_Columns_Adgroup";
            internal const string AO_Columns_Adgroup_Status = "AO_Columns_Adgroup_Status";
            internal const string AO_Columns_Adgroup_Target = "AO_Columns_Adgroup_Target";
            internal const string AO_Columns_Competition = "AO_Columns_Competition";
            internal const string AO_Columns_Current_Bid = "AO_Columns_Current_Bid";
            internal const string AO_Columns_Current_Match = "AO_Columns_Current_Match";
            internal const string AO_Columns_Current_State = "AO_Columns_Current_State";
            internal const string AO_Columns_DailyPV = "AO_Columns_DailyPV";
            internal const string AO_Columns_Decr = "AO_Columns_Decr";
            internal const string AO_Columns_Decr_Date = "AO_Columns_Decr_Date";
            internal const string AO_Columns_Deleted_Camp = "AO_Columns_Deleted_Camp";
            internal const string AO_Columns_Deleted_Keywords = "AO_Columns_Deleted_Keywords";
            internal const string AO_Columns_Deleted_Unit = "AO_Columns_Deleted_Unit";
            internal const string AO_Columns_EnableMaterial = "AO_Columns_EnableMaterial";
            internal const string AO_Columns_Expanded_Keywords = "AO_Columns_Expanded_Keywords";
            internal const string AO_Columns_Keyword = "AO_Columns_Keyword";
            internal const string AO_Columns_LastDay_Click = "AO_Columns_LastDay_Click";
            internal const string AO_Columns_LastDay_Cost = "AO_Columns_LastDay_Cost";
            internal const string AO_Columns_New_Keyword = "AO_Columns_New_Keyword";
            internal const string AO_Columns_Plan = "AO_Columns_Plan";
            internal const string AO_Columns_Plan_Status = "AO_Columns_Plan_Status";
            internal const string AO_Columns_Plan_Target = "AO_Columns_Plan_Target";
            internal const string AO_Columns_Postion_Shift = "AO_Columns_Postion_Shift";
            internal const string AO_Columns_Reason = "AO_Columns_Reason";
            internal const string AO_Columns_Recover_Keywords = "AO_Columns_Recover_Keywords";
            internal const string AO_Columns_Search_Down_Keywords = "AO_Columns_Search_Down_Keywords";
            internal const string AO_Columns_Seed_Keyword = "AO_Columns_Seed_Keyword";
            internal const string AO_Columns_Show_Down_Ratio = "AO_Columns_Show_Down_Ratio";
            internal const string AO_Columns_Show_Position = "AO_Columns_Show_Position";
            internal const string AO_Columns_Suggested_Bid = "AO_Columns_Suggested_Bid";
            internal const string AO_Columns_Suggested_Match = "AO_Columns_Suggested_Match";
            internal const string AO_Columns_Suggested_State = "AO_Columns_Suggested_State";
            internal const string AO_Columns_Suggestion_Operation = "AO_Columns_Suggestion_Operation";
            internal const string AO_Confirm_Apply_All = "AO_Confirm_Apply_All";
            internal const string AO_Core_Words_Package = "AO_Core_Words_Package";
            internal const string AO_CoreWords_Analysis_Filter = "AO_CoreWords_Analysis_Filter";
            internal const string AO_CoreWords_Change_Region_Online_Info = "AO_CoreWords_Change_Region_Online_Info";
            internal const string AO_CoreWords_Diagnosis_Info = "AO_CoreWords_Diagnosis_Info";
            internal const string AO_CoreWords_Diff_Info = "AO_CoreWords_Diff_Info";
            internal const string AO_CoreWords_Filter_All = "AO_CoreWords_Filter_All";
            internal const string AO_CoreWords_Filter_NotEffective = "AO_CoreWords_Filter_NotEffective";
            internal const string AO_CoreWords_Filter_NotLeft = "AO_CoreWords_Filter_NotLeft";
            internal const string AO_CoreWords_Filter_NotLeftFirst = "AO_CoreWords_Filter_NotLeftFirst";
            internal const string AO_CoreWords_Filter_QualityDump = "AO_CoreWords_Filter_QualityDump";
            internal const string AO_CoreWords_Manage = "AO_CoreWords_Manage";
            internal const string AO_CoreWords_Postion_Left = "AO_CoreWords_Postion_Left";
            internal const string AO_CoreWords_Postion_NoEffectiveAd = "AO_CoreWords_Postion_NoEffectiveAd";
            internal const string AO_CoreWords_Postion_NoRanking = "AO_CoreWords_Postion_NoRanking";
            internal const string AO_CoreWords_Postion_NotPublish = "AO_CoreWords_Postion_NotPublish";
            internal const string AO_CoreWords_Postion_Right = "AO_CoreWords_Postion_Right";
            internal const string AO_CoreWords_Refresh_Failed = "AO_CoreWords_Refresh_Failed";
            internal const string AO_CoreWords_Submit_Online_Info = "AO_CoreWords_Submit_Online_Info";
            internal const string AO_Edit_Creative_Question = "AO_Edit_Creative_Question";
            internal const string AO_Edit_Creative_Title = "AO_Edit_Creative_Title";
            internal const string AO_Effect_Dump_Package = "AO_Effect_Dump_Package";
            internal const string AO_Empty_Idea_For_New_Material = "AO_Empty_Idea_For_New_Material";
            internal const string AO_Expand_Customer_Package = "AO_Expand_Customer_Package";
            internal const string AO_Get_Search_Keywords_Empty = "AO_Get_Search_Keywords_Empty";
            internal const string AO_Getting_Package_Cancel_Tip = "AO_Getting_Package_Cancel_Tip";
            internal const string AO_Keywords_Optimize_MatchType = "AO_Keywords_Optimize_MatchType";
            internal const string AO_Keywords_Search_Invalid = "AO_Keywords_Search_Invalid";
            internal const string AO_Keywords_Up_Price = "AO_Keywords_Up_Price";
            /// <summary>
            /// The _1 and _2 constants name separate entries, matching the two methods that take
            /// one and two arguments.
            /// </summary>
            internal const string AO_MANAGE_COREWORD_ADD_COREWORDS_ERROR_LIMIT_1 = "AO_MANAGE_COREWORD_ADD_COREWORDS_ERROR_LIMIT_1";
            internal const string AO_MANAGE_COREWORD_ADD_COREWORDS_ERROR_LIMIT_2 = "AO_MANAGE_COREWORD_ADD_COREWORDS_ERROR_LIMIT_2";
            internal const string AO_MANAGE_COREWORD_ADD_LINK_TEXT = "AO_MANAGE_COREWORD_ADD_LINK_TEXT";
            internal const string AO_MANAGE_COREWORD_ADD_SELECTED = "AO_MANAGE_COREWORD_ADD_SELECTED";
            internal const string AO_MANAGE_COREWORD_SAVE_OR_NOT = "AO_MANAGE_COREWORD_SAVE_OR_NOT";
            internal const string AO_MANAGE_COREWORD_SEARCH = "AO_MANAGE_COREWORD_SEARCH";
            internal const string AO_MANAGE_COREWORD_SELECTED_KEYWORDS = "AO_MANAGE_COREWORD_SELECTED_KEYWORDS";
            internal const string AO_MessageBox_Active_Failed = "AO_MessageBox_Active_Failed";
            internal const string AO_MoreWords = "AO_MoreWords";
            internal const string AO_New_Keywords_Idea = "AO_New_Keywords_Idea";
            internal const string AO_No_Idea_For_Current = "AO_No_Idea_For_Current";
            internal const string AO_NoAd_Unit_Idea = "AO_NoAd_Unit_Idea";
            internal const string AO_OneStar_Quality_Idea = "AO_OneStar_Quality_Idea";
            internal const string AO_Operation_Add_Creative = "AO_Operation_Add_Creative";
            internal const string AO_Operation_Adopt_All = "AO_Operation_Adopt_All";
            internal const string AO_Operation_Adopt_Selected = "AO_Operation_Adopt_Selected";
            internal const string AO_Operation_Modify_Creative = "AO_Operation_Modify_Creative";
            internal const string AO_Operaton_Accept_Bid = "AO_Operaton_Accept_Bid";
            internal const string AO_Operaton_Accept_Bid_Tip = "AO_Operaton_Accept_Bid_Tip";
            internal const string AO_Operaton_Accept_Match = "AO_Operaton_Accept_Match";
            internal const string AO_Operaton_Accept_Match_Tip = "AO_Operaton_Accept_Match_Tip";
            internal const string AO_Operaton_Accept_State = "AO_Operaton_Accept_State";
            internal const string AO_Operaton_Accept_State_Tip = "AO_Operaton_Accept_State_Tip";
            internal const string AO_Operaton_Back = "AO_Operaton_Back";
            internal const string AO_Operaton_Ignore = "AO_Operaton_Ignore";
            internal const string AO_Operaton_Keyword_Transfer = "AO_Operaton_Keyword_Transfer";
            internal const string AO_Operaton_Revert = "AO_Operaton_Revert";
            internal const string AO_Optimize = "AO_Optimize";
            internal const string AO_Optimize_Tooltip = "AO_Optimize_Tooltip";
            internal const string AO_Plan_Daily_Budget = "AO_Plan_Daily_Budget";
            internal const string AO_QUALITY_CHART_BUBBLE_QUALITY_1 = "AO_QUALITY_CHART_BUBBLE_QUALITY_1";
            internal const string AO_QUALITY_CHART_BUBBLE_QUALITY_2 = "AO_QUALITY_CHART_BUBBLE_QUALITY_2";
            internal const string AO_QUALITY_CHART_BUBBLE_QUALITY_3 = "AO_QUALITY_CHART_BUBBLE_QUALITY_3";
            internal const string AO_QUALITY_CHART_CHANGE_DECREASE = "AO_QUALITY_CHART_CHANGE_DECREASE";
            internal const string AO_QUALITY_CHART_CHANGE_DES = "AO_QUALITY_CHART_CHANGE_DES";
            internal const string AO_QUALITY_CHART_CHANGE_EQUAL = "AO_QUALITY_CHART_CHANGE_EQUAL";
            internal const string AO_QUALITY_CHART_CHANGE_INCREASE = "AO_QUALITY_CHART_CHANGE_INCREASE";
            internal const string AO_QUALITY_CHART_CHANGE_NO_DATA = "AO_QUALITY_CHART_CHANGE_NO_DATA";
            internal const string AO_QUALITY_CHART_CHANGE_QUALITY_1 = "AO_QUALITY_CHART_CHANGE_QUALITY_1";
            internal const string AO_QUALITY_CHART_CHANGE_QUALITY_2 = "AO_QUALITY_CHART_CHANGE_QUALITY_2";
            internal const string AO_QUALITY_CHART_CHANGE_QUALITY_3 = "AO_QUALITY_CHART_CHANGE_QUALITY_3";
            internal const string AO_QUALITY_CHART_HEADER_DES = "AO_QUALITY_CHART_HEADER_DES";
            internal const string AO_QUALITY_CHART_LEGEND_QUALITY_1 = "AO_QUALITY_CHART_LEGEND_QUALITY_1";
            internal const string AO_QUALITY_CHART_LEGEND_QUALITY_2 = "AO_QUALITY_CHART_LEGEND_QUALITY_2";
            internal const string AO_QUALITY_CHART_LEGEND_QUALITY_3 = "AO_QUALITY_CHART_LEGEND_QUALITY_3";
            internal const string AO_Quality_Optimization_Package = "AO_Quality_Optimization_Package";
            /// <summary>
            /// AO_Reason constants exist only for the suffixes listed here; any other suffix has no
            /// key and no getter.
            /// </summary>
            internal const string AO_Reason1 = "AO_Reason1";
            internal const string AO_Reason10 = "AO_Reason10";
            internal const string AO_Reason11 = "AO_Reason11";
            internal const string AO_Reason3 = "AO_Reason3";
            internal const string AO_Reason5 = "AO_Reason5";
            internal const string AO_Reason7 = "AO_Reason7";
            internal const string AO_Reason8 = "AO_Reason8";
            internal const string AO_Reason9 = "AO_Reason9";
            internal const string AO_Save_Complete = "AO_Save_Complete";
            internal const string AO_SecondStar_Quality_Idea = "AO_SecondStar_Quality_Idea";
            internal const string AO_Show_DecrType = "AO_Show_DecrType";
            internal const string AO_State_Start = "AO_State_Start";
            internal const string AO_Suggestion_Activate = "AO_Suggestion_Activate";
            internal const string AO_Suggestion_AddAd = "AO_Suggestion_AddAd";
            internal const string AO_Suggestion_Enable = "AO_Suggestion_Enable";
            internal const string AO_Suggestion_FirstPage_Price = "AO_Suggestion_FirstPage_Price";
            internal const string AO_Suggestion_Invalid_Search_Price = "AO_Suggestion_Invalid_Search_Price";
            internal const string AO_Suggestion_Opt_Account_Budget = "AO_Suggestion_Opt_Account_Budget";
            internal const string AO_Suggestion_Opt_Camp_Budget = "AO_Suggestion_Opt_Camp_Budget";
            internal const string AO_Suggestion_Opt_Price = "AO_Suggestion_Opt_Price";
            internal const string AO_Suggestion_Opt_Quality = "AO_Suggestion_Opt_Quality";
            internal const string AO_Suggestion_Optimized_Successful = "AO_Suggestion_Optimized_Successful";
            internal const string AO_Suggestion_Top_Price = "AO_Suggestion_Top_Price";
            internal const string AO_Suggestions_AccountBudgetOptimiztion = "AO_Suggestions_AccountBudgetOptimiztion";
            internal const string AO_Suggestions_BidOptimiztion = "AO_Suggestions_BidOptimiztion";
            internal const string AO_Suggestions_Display_NotLimit_Budget = "AO_Suggestions_Display_NotLimit_Budget";
            internal const string AO_Suggestions_Expand = "AO_Suggestions_Expand";
            internal const string AO_Suggestions_Get_Time = "AO_Suggestions_Get_Time";
            internal const string AO_Suggestions_KeywordsEnableOptimiztion = "AO_Suggestions_KeywordsEnableOptimiztion";
            internal const string AO_Suggestions_MatchTypeOptimiztion = "AO_Suggestions_MatchTypeOptimiztion";
            internal const string AO_Suggestions_NewKeywordsOptimiztion = "AO_Suggestions_NewKeywordsOptimiztion";
            internal const string AO_Suggestions_PlanBudgetOptimiztion = "AO_Suggestions_PlanBudgetOptimiztion";
            internal const string AO_Suggestions_PlanEnableOptimiztion = "AO_Suggestions_PlanEnableOptimiztion";
            internal const string AO_Suggestions_PlanScheduleOptimiztion = "AO_Suggestions_PlanScheduleOptimiztion";
            internal const string AO_Suggestions_Shrink = "AO_Suggestions_Shrink";
            internal const string AO_Suggestions_UnitEnableOptimiztion = "AO_Suggestions_UnitEnableOptimiztion";
            internal const string AO_Summary_Add_Creative = "AO_Summary_Add_Creative";
            internal const string AO_Summary_Keyword = "AO_Summary_Keyword";
            internal const string AO_Summary_Opt_Creative = "AO_Summary_Opt_Creative";
            internal const string AO_Summary_Opt_Left_Keywords = "AO_Summary_Opt_Left_Keywords";
            internal const string AO_Summary_Price = "AO_Summary_Price";
            internal const string AO_Summary_ShowTime = "AO_Summary_ShowTime";
            internal const string AO_TaskRunner_Activing = "AO_TaskRunner_Activing";
            internal const string AO_Updated_Suggestion_Comments = "AO_Updated_Suggestion_Comments";
            internal const string AO_ViewDetail = "AO_ViewDetail";
            internal const string AO_ViewMore = "AO_ViewMore";
            /// <summary>
            /// Browser_Error, Budget_OutOfRange and NegativeKeyword_TooLong are keys for formatting
            /// methods, so their entries may use placeholders only up to one, two and three
            /// arguments respectively.
            /// </summary>
            internal const string Browser_Error = "Browser_Error";
            internal const string Budget_OutOfRange = "Budget_OutOfRange";
            internal const string NegativeKeyword_TooLong = "NegativeKeyword_TooLong";
            internal const string Budget_account = "Budget_account";
            internal const string Budget_Change = "Budget_Change";
            internal const string Budget_day = "Budget_day";
            internal const string Budget_DefautValue = "Budget_DefautValue";
            internal const string Budget_nolimit = "Budget_nolimit";
            internal const string Budget_week = "Budget_week";
            internal const string Campaign_Button_Add = "Campaign_Button_Add";
            internal const string Campaign_Button_Delete = "Campaign_Button_Delete";
            internal const string Campaign_Button_Revert = "Campaign_Button_Revert";
            internal const string Campaign_Column_BudgetOfflineTime = "Campaign_Column_BudgetOfflineTime";
            internal const string Campaign_Column_DailyBudget = "Campaign_Column_DailyBudget";
            internal const string Campaign_Column_Device = "Campaign_Column_Device";
            internal const string Campaign_Column_ExcludeIP = "Campaign_Column_ExcludeIP";
            internal const string Campaign_Column_ExcludeWord = "Campaign_Column_ExcludeWord";
            internal const string Campaign_Column_MobilePriceRatio = "Campaign_Column_MobilePriceRatio";
            /// <summary>
            /// Campaign_Column_Name is read as a header by both import managers, and its value must
            /// name the resource entry exactly.
            /// </summary>
            internal const string Campaign_Column_Name = "Campaign_Column_Name";
            internal const string Campaign_Column_RegionTarget = "Campaign_Column_RegionTarget";
            internal const string Campaign_Column_Schedule = "Campaign_Column_Schedule";
            internal const string Campaign_Column_ShowProb = "Campaign_Column_ShowProb";
            internal const string Campaign_Column_Status = "Campaign_Column_Status";
            internal const string Campaign_Device_All = "Campaign_Device_All";
            internal const string Campaign_Device_OnlyM = "Campaign_Device_OnlyM";
            internal const string Campaign_Editor_PlanName_Default = "Campaign_Editor_PlanName_Default";
            internal const string Campaign_Status_Local_Added = "Campaign_Status_Local_Added";
            internal const string Campaign_ToolStrip_Add = "Campaign_ToolStrip_Add";
            internal const string Campaign_ToolStrip_Delete = "Campaign_ToolStrip_Delete";
            internal const string Campaign_ToolStrip_Revert = "Campaign_ToolStrip_Revert";
            internal const string Campaign_ToolStrip_Validate = "Campaign_ToolStrip_Validate";
            internal const string Chart_All = "Chart_All";
            internal const string Chart_Colon = "Chart_Colon";
            /// <summary>
            /// This value is the word itself, not a punctuation mark; any separator character comes
            /// from the resource entry it names.
            /// </summary>
            internal const string COMMA = "COMMA";
            internal const string DASHBOARD_Download_Cancel = "DASHBOARD_Download_Cancel";
            internal const string DASHBOARD_Download_SuccessInfo = "DASHBOARD_Download_SuccessInfo";
            internal const string DASHBOARD_DOWNLOADING_PROGERESS = "DASHBOARD_DOWNLOADING_PROGERESS";
            internal const string DASHBOARD_ERROR_FIX = "DASHBOARD_ERROR_FIX";
            internal const string DASHBOARD_GETING_THE_LATEST = "DASHBOARD_GETING_THE_LATEST";
            internal const string DASHBOARD_LASTDAY_COST_RATE = "DASHBOARD_LASTDAY_COST_RATE";
            /// <summary>
            /// DASHBOARD_REFRESH_AGAIN and DASHBOARD_REFRESH_SUCCESSED name entries that are read
            /// through the formatting overload, with one and two arguments.
            /// </summary>
            internal const string DASHBOARD_REFRESH_AGAIN = "DASHBOARD_REFRESH_AGAIN";
            internal const string DASHBOARD_REFRESH_FAILED = "DASHBOARD_REFRESH_FAILED";
            internal const string DASHBOARD_REFRESH_INIT = "DASHBOARD_REFRESH_INIT";
            internal const string DASHBOARD_REFRESH_SUCCESSED = "DASHBOARD_REFRESH_SUCCESSED";
            internal const string DASHBOARD_RETRY_DOWNLOAD = "DASHBOARD_RETRY_DOWNLOAD";
            internal const string DASHBOARD_SET = "DASHBOARD_SET";
            internal const string DASHBOARD_YESTERDAY_COST = "DASHBOARD_YESTERDAY_COST";
            internal const string DatePicker_Cutomize = "DatePicker_Cutomize";
            internal const string DatePicker_Last7Days = "DatePicker_Last7Days";
            internal const string DatePicker_LastMonth = "DatePicker_LastMonth";
            internal const string DatePicker_LastWeek = "DatePicker_LastWeek";
            internal const string DatePicker_ThisMonth = "DatePicker_ThisMonth";
            internal const string DatePicker_ThisWeek = "DatePicker_ThisWeek";
            internal const string DatePicker_Yesterday = "DatePicker_Yesterday";
            internal const string DefaultLinkUrl_Online_Title = "DefaultLinkUrl_Online_Title";
            internal const string DefaultShowUrl_Online_Title = "DefaultShowUrl_Online_Title";
            internal const string Dialog_AddCampaign_Campaign_Editor_Budget_Default = "Dialog_AddCampaign_Campaign_Editor_Budget_Default";
            internal const string Download_CancelWarning = "Download_CancelWarning";
            internal const string Editor_MultiSelected_Value = "Editor_MultiSelected_Value";
            internal const string Editor_NoneSelected_Value = "Editor_NoneSelected_Value";
            internal const string EditTool_AdvancedBidChanged_CurrencyType = "EditTool_AdvancedBidChanged_CurrencyType";
            internal const string EditTool_AdvancedBidChanged_Percent = "EditTool_AdvancedBidChanged_Percent";
            internal const string EditTool_AdvancedEdit_AdAllUrl = "EditTool_AdvancedEdit_AdAllUrl";
            internal const string EditTool_AdvancedEdit_AdDecription1 = "EditTool_AdvancedEdit_AdDecription1";
            internal const string EditTool_AdvancedEdit_AdDecription2 = "EditTool_AdvancedEdit_AdDecription2";
            internal const string EditTool_AdvancedEdit_AdGroupName = "EditTool_AdvancedEdit_AdGroupName";
            internal const string EditTool_AdvancedEdit_AdLinkUrl = "EditTool_AdvancedEdit_AdLinkUrl";
            internal const string EditTool_AdvancedEdit_AdLinkUrlAndShowUrl = "EditTool_AdvancedEdit_AdLinkUrlAndShowUrl";
            internal const string EditTool_AdvancedEdit_AdMobileLinkUrl = "EditTool_AdvancedEdit_AdMobileLinkUrl";
            internal const string EditTool_AdvancedEdit_AdMobileLinkUrlAndMobileShowUrl = "EditTool_AdvancedEdit_AdMobileLinkUrlAndMobileShowUrl";
            internal const string EditTool_AdvancedEdit_AdMobileShowUrl = "EditTool_AdvancedEdit_AdMobileShowUrl";
            internal const string EditTool_AdvancedEdit_AdName = "EditTool_AdvancedEdit_AdName";
            internal const string EditTool_AdvancedEdit_AdNameAndDescription = "EditTool_AdvancedEdit_AdNameAndDescription";
            internal const string EditTool_AdvancedEdit_AdShowUrl = "EditTool_AdvancedEdit_AdShowUrl";
            internal const string EditTool_AdvancedEdit_CampaignName = "EditTool_AdvancedEdit_CampaignName";
            internal const string EditTool_AdvancedEdit_KeywordAllUrl = "EditTool_AdvancedEdit_KeywordAllUrl";
            internal const string EditTool_AdvancedEdit_KeywordLinkUrl = "EditTool_AdvancedEdit_KeywordLinkUrl";
            internal const string EditTool_AdvancedEdit_KeywordMobileLinkUrl = "EditTool_AdvancedEdit_KeywordMobileLinkUrl";
            internal const string EditTool_AdvancedEdit_KeywordName = "EditTool_AdvancedEdit_KeywordName";
            internal const string EditTool_AdvancedEdit_SublinkAd_All_Names = "EditTool_AdvancedEdit_SublinkAd_All_Names";
            internal const string EditTool_AdvancedEdit_SublinkAd_All_URLs = "EditTool_AdvancedEdit_SublinkAd_All_URLs";
            internal const string EditTool_Caption = "EditTool_Caption";
            /// <summary>
            /// EditTool_ConfirmEdit is the only EditTool_ key read with an argument.
            /// </summary>
            internal const string EditTool_ConfirmEdit = "EditTool_ConfirmEdit";
            internal const string EditTool_NoMatchedObjects = "EditTool_NoMatchedObjects";
            internal const string EOS_Columns_Competition = "EOS_Columns_Competition";
            internal const string EOS_Columns_Keywords = "EOS_Columns_Keywords";
            internal const string EOS_Columns_PV = "EOS_Columns_PV";
            internal const string EOS_Get_Fail = "EOS_Get_Fail";
            internal const string EOS_QUICK_NEW_PLAN = "EOS_QUICK_NEW_PLAN";
            internal const string EOS_QUICK_NEW_PLAN_MIN = "EOS_QUICK_NEW_PLAN_MIN";
            internal const string EOS_Schema_Created_Fail = "EOS_Schema_Created_Fail";
            internal const string EOS_Schema_Fetch_Fail = "EOS_Schema_Fetch_Fail";
            internal const string EOS_Schema_Fetch_State_Fail = "EOS_Schema_Fetch_State_Fail";
            internal const string EOS_Schema_Importing = "EOS_Schema_Importing";
            internal const string EOS_Schema_Ready_For_Download = "EOS_Schema_Ready_For_Download";
            internal const string EOS_Schema_Task_Exceeds_Limit = "EOS_Schema_Task_Exceeds_Limit";
            internal const string EOS_Schema_Title = "EOS_Schema_Title";
            internal const string EOS_Schema_Wait_Build = "EOS_Schema_Wait_Build";
            internal const string EOS_Web_Exception = "EOS_Web_Exception";
            internal const string ExportTemplate_Account_PageTitle = "ExportTemplate_Account_PageTitle";
            internal const string ExportTemplate_Account_SubTitle = "ExportTemplate_Account_SubTitle";
            internal const string ExportTemplate_AdGroup_Title = "ExportTemplate_AdGroup_Title";
            internal const string ExportTemplate_Campaign_Title = "ExportTemplate_Campaign_Title";
            internal const string ExportTemplate_PropertyName_Keyword = "ExportTemplate_PropertyName_Keyword";
            internal const string ExportTemplate_PropertyName_Pause = "ExportTemplate_PropertyName_Pause";
            internal const string ExportTemplate_PropertyName_Price = "ExportTemplate_PropertyName_Price";
            /// <summary>
            /// The three SummaryChildren keys are read with four, three and two arguments
            /// respectively.
            /// </summary>
            internal const string ExportTemplate_SummaryChildren0 = "ExportTemplate_SummaryChildren0";
            internal const string ExportTemplate_SummaryChildren1 = "ExportTemplate_SummaryChildren1";
            internal const string ExportTemplate_SummaryChildren2 = "ExportTemplate_SummaryChildren2";
            internal const string Exproting_Ad = "Exproting_Ad";
            internal const string Exproting_AdGroup = "Exproting_AdGroup";
            internal const string Exproting_Campaign = "Exproting_Campaign";
            internal const string Exproting_Keyword = "Exproting_Keyword";
            /// <summary>
            /// The Filter_FieldObject_ constants end at ValidationStatus, and each is read by one
            /// plain getter.
            /// </summary>
            internal const string Filter_FieldObject_AdCountInCampaign = "Filter_FieldObject_AdCountInCampaign";
            internal const string Filter_FieldObject_AdCountInGroup = "Filter_FieldObject_AdCountInGroup";
            internal const string Filter_FieldObject_AdDescription1 = "Filter_FieldObject_AdDescription1";
            internal const string Filter_FieldObject_AdDescription2 = "Filter_FieldObject_AdDescription2";
            internal const string Filter_FieldObject_AdGroupMaxPrice = "Filter_FieldObject_AdGroupMaxPrice";
            internal const string Filter_FieldObject_AdGroupName = "Filter_FieldObject_AdGroupName";
            internal const string Filter_FieldObject_AdGroupStatus = "Filter_FieldObject_AdGroupStatus";
            internal const string Filter_FieldObject_AdLinkUrl = "Filter_FieldObject_AdLinkUrl";
            internal const string Filter_FieldObject_AdMobileLinkUrl = "Filter_FieldObject_AdMobileLinkUrl";
            internal const string Filter_FieldObject_AdMobileShowUrl = "Filter_FieldObject_AdMobileShowUrl";
            internal const string Filter_FieldObject_AdShowUrl = "Filter_FieldObject_AdShowUrl";
            internal const string Filter_FieldObject_AdStatus = "Filter_FieldObject_AdStatus";
            internal const string Filter_FieldObject_AdTitle = "Filter_FieldObject_AdTitle";
            internal const string Filter_FieldObject_AnyTextField = "Filter_FieldObject_AnyTextField";
            internal const string Filter_FieldObject_CampaignBudget = "Filter_FieldObject_CampaignBudget";
            internal const string Filter_FieldObject_CampaignDevice = "Filter_FieldObject_CampaignDevice";
            internal const string Filter_FieldObject_CampaignMobilePriceRatio = "Filter_FieldObject_CampaignMobilePriceRatio";
            internal const string Filter_FieldObject_CampaignName = "Filter_FieldObject_CampaignName";
            internal const string Filter_FieldObject_CampaignStatus = "Filter_FieldObject_CampaignStatus";
            internal const string Filter_FieldObject_EditingStatus = "Filter_FieldObject_EditingStatus";
            internal const string Filter_FieldObject_FolderName = "Filter_FieldObject_FolderName";
            internal const string Filter_FieldObject_KeywordAdRateInCampaign = "Filter_FieldObject_KeywordAdRateInCampaign";
            internal const string Filter_FieldObject_KeywordAdRateInGroup = "Filter_FieldObject_KeywordAdRateInGroup";
            internal const string Filter_FieldObject_KeywordCountInCampaign = "Filter_FieldObject_KeywordCountInCampaign";
            internal const string Filter_FieldObject_KeywordCountInGroup = "Filter_FieldObject_KeywordCountInGroup";
            internal const string Filter_FieldObject_KeywordLinkUrl = "Filter_FieldObject_KeywordLinkUrl";
            internal const string Filter_FieldObject_KeywordMobileLinkUrl = "Filter_FieldObject_KeywordMobileLinkUrl";
            internal const string Filter_FieldObject_KeywordName = "Filter_FieldObject_KeywordName";
            internal const string Filter_FieldObject_KeywordPrice = "Filter_FieldObject_KeywordPrice";
            internal const string Filter_FieldObject_KeywordStatus = "Filter_FieldObject_KeywordStatus";
            internal const string Filter_FieldObject_MatchType = "Filter_FieldObject_MatchType";
            internal const string Filter_FieldObject_MobileQuality = "Filter_FieldObject_MobileQuality";
            internal const string Filter_FieldObject_Paused = "Filter_FieldObject_Paused";
            internal const string Filter_FieldObject_Quality = "Filter_FieldObject_Quality";
            internal const string Filter_FieldObject_ShowProbType = "Filter_FieldObject_ShowProbType";
            internal const string Filter_FieldObject_Sublink = "Filter_FieldObject_Sublink";
            internal const string Filter_FieldObject_Sublink1 = "Filter_FieldObject_Sublink1";
            internal const string Filter_FieldObject_Sublink1_URL = "Filter_FieldObject_Sublink1_URL";
            internal const string Filter_FieldObject_Sublink2 = "Filter_FieldObject_Sublink2";
            internal const string Filter_FieldObject_Sublink2_URL = "Filter_FieldObject_Sublink2_URL";
            internal const string Filter_FieldObject_Sublink3 = "Filter_FieldObject_Sublink3";
            internal const string Filter_FieldObject_Sublink3_URL = "Filter_FieldObject_Sublink3_URL";
            internal const string Filter_FieldObject_Sublink4 = "Filter_FieldObject_Sublink4";
            internal const string Filter_FieldObject_Sublink4_URL = "Filter_FieldObject_Sublink4_URL";
            internal const string Filter_FieldObject_Sublink5 = "Filter_FieldObject_Sublink5";
            internal const string Filter_FieldObject_Sublink5_URL = "Filter_FieldObject_Sublink5_URL";
            internal const string Filter_FieldObject_Sublink_Status = "Filter_FieldObject_Sublink_Status";
            internal const string Filter_FieldObject_Sublink_URL = "Filter_FieldObject_Sublink_URL";
            internal const string Filter_FieldObject_ValidationStatus = "Filter_FieldObject_ValidationStatus";
            internal const string Folder_Button_Add = "Folder_Button_Add";
            internal const string Folder_Button_Delete = "Folder_Button_Delete";
            internal const string Folder_Column_KeywordCount = "Folder_Column_KeywordCount";
            internal const string Folder_Column_LocalKeywordCount = "Folder_Column_LocalKeywordCount";
            internal const string Folder_Column_Name = "Folder_Column_Name";
            internal const string Folder_Editor_FolderName_Default = "Folder_Editor_FolderName_Default";
            internal const string Folder_ToolStrip_Add = "Folder_ToolStrip_Add";
            internal const string Folder_ToolStrip_Delete = "Folder_ToolStrip_Delete";
            internal const string Folder_ToolTip_KeywordCount = "Folder_ToolTip_KeywordCount";
            internal const string Folder_ToolTip_LocalKeywordCount = "Folder_ToolTip_LocalKeywordCount";
            /// <summary>
            /// Folders_Number is read through the formatting overload with one argument.
            /// </summary>
            internal const string Folders_Number = "Folders_Number";
            internal const string HTML_Report_Template_Name = "HTML_Report_Template_Name";
            internal const string Image_Save_Suc = "Image_Save_Suc";
            internal const string Image_Save_Tip = "Image_Save_Tip";
            internal const string Keyword_Button_Active = "Keyword_Button_Active";
            internal const string Keyword_Button_Add = "Keyword_Button_Add";
            internal const string Keyword_Button_Adds = "Keyword_Button_Adds";
            internal const string Keyword_Button_Analysis = "Keyword_Button_Analysis";
            internal const string Keyword_Button_Delete = "Keyword_Button_Delete";
            internal const string Keyword_Button_Deletes = "Keyword_Button_Deletes";
            internal const string Keyword_Button_Estimate = "Keyword_Button_Estimate";
            internal const string Keyword_Button_KR = "Keyword_Button_KR";
            internal const string Keyword_Button_Monitor = "Keyword_Button_Monitor";
            internal const string Keyword_Button_Revert = "Keyword_Button_Revert";
            internal const string Keyword_Column_LinkUrl = "Keyword_Column_LinkUrl";
            internal const string Keyword_Column_MLinkUrl = "Keyword_Column_MLinkUrl";
            internal const string Keyword_Column_MobileQuality = "Keyword_Column_MobileQuality";
            internal const string Keyword_Column_MonitorsCount = "Keyword_Column_MonitorsCount";
            internal const string Keyword_Column_Name = "Keyword_Column_Name";
            /// <summary>
            /// Keyword_Column_Paused is shared by the ad group and ad import headers even though
            /// its name starts with Keyword_.
            /// </summary>
            internal const string Keyword_Column_Paused = "Keyword_Column_Paused";
            internal const string Keyword_Column_Price = "Keyword_Column_Price";
            internal const string Keyword_Column_Quality = "Keyword_Column_Quality";
            internal const string Keyword_Column_SelectAll = "Keyword_Column_SelectAll";
            internal const string Keyword_Column_Status = "Keyword_Column_Status";
            internal const string Keyword_Column_Type = "Keyword_Column_Type";
            internal const string Keyword_Editor_KeywordName_Default = "Keyword_Editor_KeywordName_Default";
            internal const string Keyword_Editor_LinkUrl_Default = "Keyword_Editor_LinkUrl_Default";
            /// <summary>
            /// Keyword_Editor_MaxPrice_Default keys a one-argument formatting method, unlike
            /// AdGroup_Editor_MaxPrice_Default, which is read raw.
            /// </summary>
            internal const string Keyword_Editor_MaxPrice_Default = "Keyword_Editor_MaxPrice_Default";
            internal const string Keyword_ToolStrip_Active = "Keyword_ToolStrip_Active";
            internal const string Keyword_ToolStrip_Add = "Keyword_ToolStrip_Add";
            internal const string Keyword_ToolStrip_Analysis = "Keyword_ToolStrip_Analysis";
            internal const string Keyword_ToolStrip_Delete = "Keyword_ToolStrip_Delete";
            internal const string Keyword_ToolStrip_Estimate = "Keyword_ToolStrip_Estimate";
            internal const string Keyword_ToolStrip_KR = "Keyword_ToolStrip_KR";
            internal const string Keyword_ToolStrip_Revert = "Keyword_ToolStrip_Revert";
            internal const string Keyword_ToolStrip_Validate = "Keyword_ToolStrip_Validate";
            internal const string KeywordQuality_OneStar = "KeywordQuality_OneStar";
            internal const string KeywordQuality_OneStarEasy = "KeywordQuality_OneStarEasy";
            internal const string KeywordQuality_OneStarHard = "KeywordQuality_OneStarHard";
            internal const string KeywordQuality_ThreeStar = "KeywordQuality_ThreeStar";
            internal const string KeywordQuality_TwoStar = "KeywordQuality_TwoStar";
            internal const string KeywordQuality_TwoStarEasy = "KeywordQuality_TwoStarEasy";
            internal const string KR_ADD_All_KEYWORD = "KR_ADD_All_KEYWORD";
            internal const string KR_ADD_Select_KEYWORD = "KR_ADD_Select_KEYWORD";
            internal const string KR_CancleButton = "KR_CancleButton";
            internal const string KR_ConfirmButton = "KR_ConfirmButton";
            /// <summary>
            /// The KR_Flag constants hold their numeric suffixes only as text inside the key name.
            /// </summary>
            internal const string KR_Flag1_16 = "KR_Flag1_16";
            internal const string KR_Flag1_2 = "KR_Flag1_2";
            internal const string KR_Flag1_32 = "KR_Flag1_32";
            internal const string KR_Flag1_4 = "KR_Flag1_4";
            internal const string KR_Flag1_64 = "KR_Flag1_64";
            internal const string KR_Flag1_8 = "KR_Flag1_8";
            internal const string KR_Flag2_1 = "KR_Flag2_1";
            internal const string KR_Flag2_2 = "KR_Flag2_2";
            internal const string KR_Flag2_4 = "KR_Flag2_4";
            internal const string KR_KEYWORD_QUERY_TEXT_HINT = "KR_KEYWORD_QUERY_TEXT_HINT";
            internal const string KR_KEYWORD_RECOMMEND = "KR_KEYWORD_RECOMMEND";
            internal const string KR_PARENT_NEW_ADGROUP = "KR_PARENT_NEW_ADGROUP";
            internal const string KR_PARENT_NEW_CAMPAIGN = "KR_PARENT_NEW_CAMPAIGN";
            internal const string KR_PARENT_SELECT_ADGROUP = "KR_PARENT_SELECT_ADGROUP";
            internal const string KR_PARENT_SELECT_CAMPAIGN = "KR_PARENT_SELECT_CAMPAIGN";
            internal const string KR_Reason_Text = "KR_Reason_Text";
            internal const string KR_ResetButton = "KR_ResetButton";
            internal const string KR_RESULT_ALL_GROUP_TEXT = "KR_RESULT_ALL_GROUP_TEXT";
            internal const string KR_RESULT_COLUMN_HEAD_TEXT_DAILY_PV = "KR_RESULT_COLUMN_HEAD_TEXT_DAILY_PV";
            internal const string KR_RESULT_COLUMN_HEAD_TEXT_KEYWORD = "KR_RESULT_COLUMN_HEAD_TEXT_KEYWORD";
            internal const string KR_RESULT_Custom_GROUP_TEXT = "KR_RESULT_Custom_GROUP_TEXT";
            internal const string KR_RESULT_OTHER_GROUP_TEXT = "KR_RESULT_OTHER_GROUP_TEXT";
            internal const string KR_RESULT_WORD_POS = "KR_RESULT_WORD_POS";
            internal const string KR_Tooltips_Flag1_16 = "KR_Tooltips_Flag1_16";
            internal const string KR_Tooltips_Flag1_2 = "KR_Tooltips_Flag1_2";
            internal const string KR_Tooltips_Flag1_32 = "KR_Tooltips_Flag1_32";
            internal const string KR_Tooltips_Flag1_4 = "KR_Tooltips_Flag1_4";
            internal const string KR_Tooltips_Flag1_64 = "KR_Tooltips_Flag1_64";
            internal const string KR_Tooltips_Flag1_8 = "KR_Tooltips_Flag1_8";
            internal const string KR_Tooltips_Flag2_1 = "KR_Tooltips_Flag2_1";
            internal const string KR_Tooltips_Flag2_2 = "KR_Tooltips_Flag2_2";
            internal const string KR_Tooltips_Flag2_4 = "KR_Tooltips_Flag2_4";
            internal const string KRG_ADD = "KRG_ADD";
            internal const string KRG_ADD_ADGROUP = "KRG_ADD_ADGROUP";
            internal const string KRG_ADD_CAMPAIGN = "KRG_ADD_CAMPAIGN";
            internal const string KRG_BTN_ADD = "KRG_BTN_ADD";
            internal const string KRG_BTN_CANCLE = "KRG_BTN_CANCLE";
            internal const string KRG_BTN_TRANSFER = "KRG_BTN_TRANSFER";
            internal const string KRG_CREATE_ADGROUP_TIP = "KRG_CREATE_ADGROUP_TIP";
            internal const string KRG_DEL = "KRG_DEL";
            internal const string KRG_DEL_KEYWORD = "KRG_DEL_KEYWORD";
            internal const string KRG_PROPERTY_STATUS_NEW = "KRG_PROPERTY_STATUS_NEW";
            internal const string KRG_PROPERTY_STATUS_UNKOWN = "KRG_PROPERTY_STATUS_UNKOWN";
            internal const string KRG_RENAME = "KRG_RENAME";
            internal const string KRG_SELECT_ALREADY_EXIST = "KRG_SELECT_ALREADY_EXIST";
            internal const string KRG_SELECT_NEW = "KRG_SELECT_NEW";
            internal const string KRG_TRANSFER_KEYWORD = "KRG_TRANSFER_KEYWORD";
            internal const string KRG_TRANSFER_KEYWORDS = "KRG_TRANSFER_KEYWORDS";
            /// <summary>
            /// The KT_ constants run to KT_Wait, and all are read through the plain overload.
            /// </summary>
            internal const string KT_Account_Empty_Info = "KT_Account_Empty_Info";
            internal const string KT_Account_LastUpdateTime = "KT_Account_LastUpdateTime";
            internal const string KT_Account_Name = "KT_Account_Name";
            internal const string KT_Add_Category = "KT_Add_Category";
            internal const string KT_Add_Category_AtOnce = "KT_Add_Category_AtOnce";
            internal const string KT_Add_Category_Tip = "KT_Add_Category_Tip";
            internal const string KT_Add_Parent_Category = "KT_Add_Parent_Category";
            internal const string KT_Add_Second_Category = "KT_Add_Second_Category";
            internal const string KT_BadFile_Failed = "KT_BadFile_Failed";
            internal const string KT_CategoryName_Duplicated = "KT_CategoryName_Duplicated";
            internal const string KT_CategoryName_IsEmpty = "KT_CategoryName_IsEmpty";
            internal const string KT_Copy_Keywords = "KT_Copy_Keywords";
            internal const string KT_Cut_Keywords = "KT_Cut_Keywords";
            internal const string KT_Delete_All_Info = "KT_Delete_All_Info";
            internal const string KT_Delete_Category = "KT_Delete_Category";
            internal const string KT_Delete_Category_Info = "KT_Delete_Category_Info";
            internal const string KT_Delete_Category_Tip = "KT_Delete_Category_Tip";
            internal const string KT_Delete_Keywords = "KT_Delete_Keywords";
            internal const string KT_Delete_Keywords_Info = "KT_Delete_Keywords_Info";
            internal const string KT_Delete_SelectedKeywords = "KT_Delete_SelectedKeywords";
            internal const string KT_Delete_SelectedKeywords_Tip = "KT_Delete_SelectedKeywords_Tip";
            internal const string KT_Deleting_Keywords = "KT_Deleting_Keywords";
            internal const string KT_Empty_Category = "KT_Empty_Category";
            internal const string KT_Export_Error = "KT_Export_Error";
            internal const string KT_Export_Keywords = "KT_Export_Keywords";
            internal const string KT_Export_Keywords_Info = "KT_Export_Keywords_Info";
            internal const string KT_Export_Keywords_To_File = "KT_Export_Keywords_To_File";
            internal const string KT_Export_Succeed = "KT_Export_Succeed";
            internal const string KT_Export_SyncCheck_Info = "KT_Export_SyncCheck_Info";
            internal const string KT_Fetch_Data_Succeed = "KT_Fetch_Data_Succeed";
            internal const string KT_Fetch_Keywords_Succeed = "KT_Fetch_Keywords_Succeed";
            internal const string KT_File_Empty_Info = "KT_File_Empty_Info";
            internal const string KT_Getting_Account_Details = "KT_Getting_Account_Details";
            internal const string KT_Getting_Accounts_Info = "KT_Getting_Accounts_Info";
            internal const string KT_Import_Data_Succeed = "KT_Import_Data_Succeed";
            internal const string KT_Import_From_Account = "KT_Import_From_Account";
            internal const string KT_Import_From_File = "KT_Import_From_File";
            internal const string KT_Import_Keywords = "KT_Import_Keywords";
            internal const string KT_Import_Keywords_Tip = "KT_Import_Keywords_Tip";
            internal const string KT_Import_Manually = "KT_Import_Manually";
            internal const string KT_Import_Succeed_Info = "KT_Import_Succeed_Info";
            internal const string KT_Import_SucceedAndFailed_Info = "KT_Import_SucceedAndFailed_Info";
            internal const string KT_Import_To_Lexicon = "KT_Import_To_Lexicon";
            internal const string KT_Keywords = "KT_Keywords";
            internal const string KT_Keywords_Duplicated = "KT_Keywords_Duplicated";
            internal const string KT_Keywords_Empty_Info = "KT_Keywords_Empty_Info";
            internal const string KT_Keywords_POS = "KT_Keywords_POS";
            internal const string KT_Keywords_POS_Tip = "KT_Keywords_POS_Tip";
            internal const string KT_Keywords_PV = "KT_Keywords_PV";
            internal const string KT_Keywords_PV_Tip = "KT_Keywords_PV_Tip";
            internal const string KT_Keywords_Toolong = "KT_Keywords_Toolong";
            internal const string KT_KR_AddSelected = "KT_KR_AddSelected";
            internal const string KT_KR_FetchKRWords_Info = "KT_KR_FetchKRWords_Info";
            internal const string KT_KR_Open_KeywordsTool = "KT_KR_Open_KeywordsTool";
            internal const string KT_KR_Shrink_KeywordsTool = "KT_KR_Shrink_KeywordsTool";
            internal const string KT_KWAttr_Query_Msg = "KT_KWAttr_Query_Msg";
            internal const string KT_KWAttr_Query_Title = "KT_KWAttr_Query_Title";
            internal const string KT_Local_Fetch = "KT_Local_Fetch";
            internal const string KT_Max_Keyword_Attr_Query = "KT_Max_Keyword_Attr_Query";
            internal const string KT_Max_Keywords_In_Category_Info = "KT_Max_Keywords_In_Category_Info";
            internal const string KT_Modify_Category = "KT_Modify_Category";
            internal const string KT_Modify_Category_Tip = "KT_Modify_Category_Tip";
            internal const string KT_Modify_Keywords = "KT_Modify_Keywords";
            internal const string KT_No_Category = "KT_No_Category";
            internal const string KT_No_Need_Query_KWAttr = "KT_No_Need_Query_KWAttr";
            internal const string KT_NoKeywords_In_Category = "KT_NoKeywords_In_Category";
            internal const string KT_NoKeywords_Info = "KT_NoKeywords_Info";
            internal const string KT_Parent_Category = "KT_Parent_Category";
            internal const string KT_Parse_File = "KT_Parse_File";
            internal const string KT_Parse_File_Succeed = "KT_Parse_File_Succeed";
            internal const string KT_Paste_Keywords = "KT_Paste_Keywords";
            internal const string KT_Pasting_keywords_Progress_Msg = "KT_Pasting_keywords_Progress_Msg";
            internal const string KT_Recommend_Keywords = "KT_Recommend_Keywords";
            internal const string KT_Recommend_Keywords_Tip = "KT_Recommend_Keywords_Tip";
            internal const string KT_Refresh_Keywords = "KT_Refresh_Keywords";
            internal const string KT_Refresh_Keywords_Tip = "KT_Refresh_Keywords_Tip";
            internal const string KT_Reselect = "KT_Reselect";
            internal const string KT_Search_Accounts = "KT_Search_Accounts";
            internal const string KT_Search_Keywords = "KT_Search_Keywords";
            internal const string KT_Second_Category = "KT_Second_Category";
            internal const string KT_Select_All = "KT_Select_All";
            internal const string KT_Select_Imported_File = "KT_Select_Imported_File";
            internal const string KT_Selected_Account = "KT_Selected_Account";
            internal const string KT_Selected_Directories_Info = "KT_Selected_Directories_Info";
            internal const string KT_Server_Fetch = "KT_Server_Fetch";
            internal const string KT_Should_Add_Category = "KT_Should_Add_Category";
            internal const string KT_Start_Fetch_Campaign = "KT_Start_Fetch_Campaign";
            internal const string KT_Start_Fetch_Data = "KT_Start_Fetch_Data";
            internal const string KT_Start_Fetch_Keywords = "KT_Start_Fetch_Keywords";
            internal const string KT_Start_Import_Data = "KT_Start_Import_Data";
            internal const string KT_Wait = "KT_Wait";
            internal const string ListDisplay_ExcludeWord_DefaultValue = "ListDisplay_ExcludeWord_DefaultValue";
            internal const string ListDisplay_RegionTarget_Account = "ListDisplay_RegionTarget_Account";
            internal const string ListDisplay_RegionTarget_All = "ListDisplay_RegionTarget_All";
            internal const string ListDisplay_Schedule_CustomValue = "ListDisplay_Schedule_CustomValue";
            internal const string ListDisplay_Schedule_DefaultValue = "ListDisplay_Schedule_DefaultValue";
            internal const string MenuItem_Copy = "MenuItem_Copy";
            internal const string MenuItem_Cut = "MenuItem_Cut";
            internal const string MenuItem_Paste = "MenuItem_Paste";
            internal const string MessageBox_Caption_Error = "MessageBox_Caption_Error";
            internal const string MessageBox_Caption_Information = "MessageBox_Caption_Information";
            internal const string MessageBox_Caption_Question = "MessageBox_Caption_Question";
            internal const string MessageBox_Caption_Warning = "MessageBox_Caption_Warning";
            /// <summary>
            /// MobilePriceRatio_ValueOutOfRange is read with three arguments, so its entry may use
            /// {0} to {2}.
            /// </summary>
            internal const string MobilePriceRatio_ValueOutOfRange = "MobilePriceRatio_ValueOutOfRange";
            internal const string Monitor_Button_Delete = "Monitor_Button_Delete";
            internal const string Monitor_ToolStrip_Add = "Monitor_ToolStrip_Add";
            internal const string Monitor_ToolStrip_Delete = "Monitor_ToolStrip_Delete";
            internal const string MOnline_Title = "MOnline_Title";
            internal const string MShowUrlOnline_Title = "MShowUrlOnline_Title";
            internal const string No_Data = "No_Data";
            internal const string Online_Title = "Online_Title";
            internal const string PageToolStrip_EditButton = "PageToolStrip_EditButton";
            internal const string Performance_Column_AvgCPC = "Performance_Column_AvgCPC";
            internal const string Performance_Column_AvgCPM = "Performance_Column_AvgCPM";
            internal const string Performance_Column_AvgPosition = "Performance_Column_AvgPosition";
            internal const string Performance_Column_Clicks = "Performance_Column_Clicks";
            internal const string Performance_Column_Cost = "Performance_Column_Cost";
            internal const string Performance_Column_CTR = "Performance_Column_CTR";
            internal const string Performance_Column_Impressions = "Performance_Column_Impressions";
            internal const string Performance_Trans = "Performance_Trans";
            /// <summary>
            /// The Phoenix_ keys are read through the plain overload, so their texts are returned
            /// without formatting.
            /// </summary>
            internal const string Phoenix_PP_HTML_Template = "Phoenix_PP_HTML_Template";
            internal const string Phoenix_PPIM_HTML_Template = "Phoenix_PPIM_HTML_Template";
            internal const string Phoenix_Right_HTML_Template = "Phoenix_Right_HTML_Template";
            internal const string Property_ExcludeWord_Exact = "Property_ExcludeWord_Exact";
            internal const string Property_ExcludeWord_Phrase = "Property_ExcludeWord_Phrase";
            internal const string Property_Pause_Paused = "Property_Pause_Paused";
            internal const string Property_Pause_Running = "Property_Pause_Running";
            internal const string Property_ShowProb_Preferred = "Property_ShowProb_Preferred";
            internal const string Property_ShowProb_Rotate = "Property_ShowProb_Rotate";
            internal const string Question_DashBoard_Adjust_Download = "Question_DashBoard_Adjust_Download";
            internal const string Rank_Account = "Rank_Account";
            internal const string Rank_Ad = "Rank_Ad";
            internal const string Rank_Adgroup = "Rank_Adgroup";
            internal const string Rank_Campaign = "Rank_Campaign";
            internal const string Rank_GridView = "Rank_GridView";
            internal const string Rank_GridView_CPC = "Rank_GridView_CPC";
            internal const string Rank_GridView_CPM = "Rank_GridView_CPM";
            internal const string Rank_Keyword = "Rank_Keyword";
            internal const string Rank_Monitor = "Rank_Monitor";
            internal const string Rank_SortAsc = "Rank_SortAsc";
            internal const string Rank_SortDesc = "Rank_SortDesc";
            internal const string Rank_SortTip = "Rank_SortTip";
            internal const string Rank_Top10 = "Rank_Top10";
            internal const string Rank_Top100 = "Rank_Top100";
            internal const string Rank_Top30 = "Rank_Top30";
            internal const string Rank_Top50 = "Rank_Top50";
            internal const string Rank_TotalRank = "Rank_TotalRank";
            internal const string RemoveAllUrlMessage = "RemoveAllUrlMessage";
            internal const string Search_Within_Selected_Material_Scope = "Search_Within_Selected_Material_Scope";
            internal const string Security_Code_BlankError = "Security_Code_BlankError";
            internal const string Security_Code_Loading = "Security_Code_Loading";
            internal const string Security_Code_ServerError = "Security_Code_ServerError";
            internal const string Security_Code_Wrong = "Security_Code_Wrong";
            /// <summary>
            /// Each numbered Sublink_Column_ constant names its own entry.
            /// </summary>
            internal const string Sublink_Column_Name = "Sublink_Column_Name";
            internal const string Sublink_Column_Name1 = "Sublink_Column_Name1";
            internal const string Sublink_Column_Name2 = "Sublink_Column_Name2";
            internal const string Sublink_Column_Name3 = "Sublink_Column_Name3";
            internal const string Sublink_Column_Name4 = "Sublink_Column_Name4";
            internal const string Sublink_Column_Name5 = "Sublink_Column_Name5";
            internal const string Sublink_Column_Url = "Sublink_Column_Url";
            internal const string Sublink_Column_Paused = "Sublink_Column_Paused";
            internal const string Sublink_Column_Status = "Sublink_Column_Status";
            internal const string Sublink_Column_Url1 = "Sublink_Column_Url1";
            internal const string Sublink_Column_Url2 = "Sublink_Column_Url2";
            internal const string Sublink_Column_Url3 = "Sublink_Column_Url3";
            internal const string Sublink_Column_Url4 = "Sublink_Column_Url4";
            internal const string Sublink_Column_Url5 = "Sublink_Column_Url5";
            internal const string Sublink_ToolStrip_Add = "Sublink_ToolStrip_Add";
            internal const string Sublink_ToolStrip_Delete = "Sublink_ToolStrip_Delete";
            internal const string Sublink_ToolStrip_Revert = "Sublink_ToolStrip_Revert";
            internal const string Sublink_ToolStrip_Validate = "Sublink_ToolStrip_Validate";
            internal const string TaskRunner_BeginValidate = "TaskRunner_BeginValidate";
            internal const string ToolBar_ToolStripButton_Multi_Operation = "ToolBar_ToolStripButton_Multi_Operation";
            internal const string ToolStrip_AdvancedBid = "ToolStrip_AdvancedBid";
            internal const string ToolStrip_AdvancedUrl = "ToolStrip_AdvancedUrl";
            internal const string ToolStrip_AppendText = "ToolStrip_AppendText";
            internal const string ToolStrip_ReplaceText = "ToolStrip_ReplaceText";
            internal const string ToolStripButton_SearchTerm = "ToolStripButton_SearchTerm";
            internal const string ToolStripButton_Tooltips_SearchTerm = "ToolStripButton_Tooltips_SearchTerm";
            /// <summary>
            /// The Unit_ keys are read raw, with no value inserted.
            /// </summary>
            internal const string Unit_Cny = "Unit_Cny";
            internal const string Unit_Times = "Unit_Times";
            internal const string UploadedKeywordAppendWarning = "UploadedKeywordAppendWarning";
            internal const string UploadedKeywordReplaceWarning = "UploadedKeywordReplaceWarning";
            internal const string Validation_Campaign_Schedule = "Validation_Campaign_Schedule";
            /// <summary>
            /// Validation_Currency and Validation_Lenth are both read with two arguments.
            /// Validation_Lenth is the one ReadAdManager calls for over-long fields.
            /// </summary>
            internal const string Validation_Currency = "Validation_Currency";
            internal const string Validation_Lenth = "Validation_Lenth";

            /// <summary>
            /// Null means follow the thread's UI culture until Culture is set.
            /// </summary>
            private static CultureInfo _culture = null;

            /// <summary>
            /// Created once when Keys_SR is initialized, from the base name and the assembly that
            /// contains SR. Neutral text is read from that assembly's manifest resource named after
            /// the base name, and culture-specific text from satellite assemblies beside it.
            /// </summary>
            internal static ResourceManager resourceManager = new ResourceManager("GarveRel.PhoenixManagementObjects.Design.SR.srt", typeof(SR).Assembly);
        }
    }
}
