/*
 * Looks up localized text for the Beidou editor views: each SR property or method passes one fixed
 * resource key to the nested Keys_SR class. Keys_SR holds the single ResourceManager and the
 * culture override that every lookup shares, so one assignment to Culture changes the text
 * returned by every later read in the process. Properties return the stored text unchanged.
 * Methods that take arguments go through string.Format, so only their texts have placeholders
 * filled, and only those texts must write literal braces as {{ and }}.
 */
namespace GarveRel.Beidou.Design
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Localized text lookup for the Beidou editor views. Each member reads one resource key of
    /// GarveRel.Beidou.Design.SR.srt; the members with arguments fill the text's placeholders
    /// {0}, {1}, ... in order.
    /// </summary>
    internal class SR
    {
        /// <summary>
        /// Forwards to Keys_SR.Culture, so SR and Keys_SR read and write the same static field.
        /// There is no per-instance or per-thread copy: a value set from one thread applies to
        /// lookups made from every thread afterwards.
        /// </summary>
        internal static CultureInfo Culture
        {
            get
            {
                return Keys_SR.Culture;
            }
            // The setter only stores the value, with no validation and no notification. Text that
            // was already read and shown keeps its old language; only property reads made after
            // the assignment pick up the new culture.
            set
            {
                Keys_SR.Culture = value;
            }
        }

        /// <summary>
        /// Each property fetches the resource again on every access instead of caching it in SR.
        /// That is what lets a Culture change take effect on the next read. A caller that keeps the
        /// returned string in a field or control keeps the old text.
        /// </summary>
        internal static string AdGroup_Button_Add
        {
            get
            {
                // Uses the single-argument GetString, which returns the resource text exactly as
                // stored. No placeholder processing happens, so braces in the texts of these
                // properties come back literally.
                return Keys_SR.GetString("AdGroup_Button_Add");
            }
        }

        internal static string AdGroup_Button_Delete
        {
            get
            {
                return Keys_SR.GetString("AdGroup_Button_Delete");
            }
        }

        internal static string AdGroup_Button_Revert
        {
            get
            {
                return Keys_SR.GetString("AdGroup_Button_Revert");
            }
        }

        internal static string AdGroup_Column_Behavior
        {
            get
            {
                return Keys_SR.GetString("AdGroup_Column_Behavior");
            }
        }

        internal static string AdGroup_Column_Display
        {
            get
            {
                return Keys_SR.GetString("AdGroup_Column_Display");
            }
        }

        internal static string AdGroup_Column_MaxPrice
        {
            get
            {
                return Keys_SR.GetString("AdGroup_Column_MaxPrice");
            }
        }

        internal static string AdGroup_Column_Name
        {
            get
            {
                return Keys_SR.GetString("AdGroup_Column_Name");
            }
        }

        internal static string AdGroup_Column_Range
        {
            get
            {
                return Keys_SR.GetString("AdGroup_Column_Range");
            }
        }

        internal static string AdGroup_Column_Region
        {
            get
            {
                return Keys_SR.GetString("AdGroup_Column_Region");
            }
        }

        internal static string AdGroup_Column_Status
        {
            get
            {
                return Keys_SR.GetString("AdGroup_Column_Status");
            }
        }

        /// <summary>
        /// Key strings must match the resource names character for character, spelling included.
        /// ResourceManager compares names case-sensitively by default, so changing only the key
        /// here or only the name in the resource file makes this lookup return null.
        /// </summary>
        internal static string AdGroup_Colunm_Interest
        {
            get
            {
                return Keys_SR.GetString("AdGroup_Colunm_Interest");
            }
        }

        internal static string AdGroup_GridViewValue_RegionTarget_All
        {
            get
            {
                return Keys_SR.GetString("AdGroup_GridViewValue_RegionTarget_All");
            }
        }

        internal static string AdGroup_GridViewValue_RegionTarget_Custom
        {
            get
            {
                return Keys_SR.GetString("AdGroup_GridViewValue_RegionTarget_Custom");
            }
        }

        /// <summary>
        /// AdGroup_ToolStrip_* and AdGroup_Button_* read separate keys, so the same action can show
        /// different text on a tool strip item and on a button.
        /// </summary>
        internal static string AdGroup_ToolStrip_Add
        {
            get
            {
                return Keys_SR.GetString("AdGroup_ToolStrip_Add");
            }
        }

        internal static string AdGroup_ToolStrip_Delete
        {
            get
            {
                return Keys_SR.GetString("AdGroup_ToolStrip_Delete");
            }
        }

        internal static string AdGroup_ToolStrip_Revert
        {
            get
            {
                return Keys_SR.GetString("AdGroup_ToolStrip_Revert");
            }
        }

        internal static string Ad_Column_LocalState
        {
            get
            {
                return Keys_SR.GetString("Ad_Column_LocalState");
            }
        }

        internal static string Ad_Column_LocalStatus
        {
            get
            {
                return Keys_SR.GetString("Ad_Column_LocalStatus");
            }
        }

        internal static string All
        {
            get
            {
                return Keys_SR.GetString("All");
            }
        }

        internal static string Beidou_AlreadyExclude
        {
            get
            {
                return Keys_SR.GetString("Beidou_AlreadyExclude");
            }
        }

        internal static string Beidou_AlreadySelect
        {
            get
            {
                return Keys_SR.GetString("Beidou_AlreadySelect");
            }
        }

        /// <summary>
        /// Beidou_MultiSelected_Value and Editor_MultiSelected_Value are distinct keys and can hold
        /// different texts, so pick the one that belongs to the view being edited.
        /// </summary>
        internal static string Beidou_MultiSelected_Value
        {
            get
            {
                return Keys_SR.GetString("Beidou_MultiSelected_Value");
            }
        }

        internal static string Button_Add
        {
            get
            {
                return Keys_SR.GetString("Button_Add");
            }
        }

        internal static string Button_AddAndEdit
        {
            get
            {
                return Keys_SR.GetString("Button_AddAndEdit");
            }
        }

        internal static string Button_Batch
        {
            get
            {
                return Keys_SR.GetString("Button_Batch");
            }
        }

        internal static string Button_Delete
        {
            get
            {
                return Keys_SR.GetString("Button_Delete");
            }
        }

        internal static string Button_Revert
        {
            get
            {
                return Keys_SR.GetString("Button_Revert");
            }
        }

        internal static string Button_StopTrade
        {
            get
            {
                return Keys_SR.GetString("Button_StopTrade");
            }
        }

        internal static string CTWord_Button_Add
        {
            get
            {
                return Keys_SR.GetString("CTWord_Button_Add");
            }
        }

        internal static string CTWord_Button_Batch
        {
            get
            {
                return Keys_SR.GetString("CTWord_Button_Batch");
            }
        }

        internal static string CTWord_Button_Delete
        {
            get
            {
                return Keys_SR.GetString("CTWord_Button_Delete");
            }
        }

        internal static string CTWord_Button_Revert
        {
            get
            {
                return Keys_SR.GetString("CTWord_Button_Revert");
            }
        }

        internal static string CTWord_ToolStrip_Add
        {
            get
            {
                return Keys_SR.GetString("CTWord_ToolStrip_Add");
            }
        }

        internal static string CTWord_ToolStrip_Batch
        {
            get
            {
                return Keys_SR.GetString("CTWord_ToolStrip_Batch");
            }
        }

        internal static string CTWord_ToolStrip_Delete
        {
            get
            {
                return Keys_SR.GetString("CTWord_ToolStrip_Delete");
            }
        }

        internal static string CTWord_ToolStrip_Revert
        {
            get
            {
                return Keys_SR.GetString("CTWord_ToolStrip_Revert");
            }
        }

        internal static string Campaign_Button_Add
        {
            get
            {
                return Keys_SR.GetString("Campaign_Button_Add");
            }
        }

        internal static string Campaign_Button_Delete
        {
            get
            {
                return Keys_SR.GetString("Campaign_Button_Delete");
            }
        }

        internal static string Campaign_Button_Revert
        {
            get
            {
                return Keys_SR.GetString("Campaign_Button_Revert");
            }
        }

        internal static string Campaign_Column_DailyBudget
        {
            get
            {
                return Keys_SR.GetString("Campaign_Column_DailyBudget");
            }
        }

        internal static string Campaign_Column_EndTime
        {
            get
            {
                return Keys_SR.GetString("Campaign_Column_EndTime");
            }
        }

        internal static string Campaign_Column_Pause
        {
            get
            {
                return Keys_SR.GetString("Campaign_Column_Pause");
            }
        }

        internal static string Campaign_Column_Schedule
        {
            get
            {
                return Keys_SR.GetString("Campaign_Column_Schedule");
            }
        }

        internal static string Campaign_Column_Status
        {
            get
            {
                return Keys_SR.GetString("Campaign_Column_Status");
            }
        }

        internal static string Campaign_Colunm_Name
        {
            get
            {
                return Keys_SR.GetString("Campaign_Colunm_Name");
            }
        }

        internal static string Campaign_Colunm_StartTime
        {
            get
            {
                return Keys_SR.GetString("Campaign_Colunm_StartTime");
            }
        }

        internal static string Campaign_Editor_Budget_Default
        {
            get
            {
                return Keys_SR.GetString("Campaign_Editor_Budget_Default");
            }
        }

        internal static string Campaign_Editor_Date_None
        {
            get
            {
                return Keys_SR.GetString("Campaign_Editor_Date_None");
            }
        }

        internal static string Campaign_MobilePriceRatio
        {
            get
            {
                return Keys_SR.GetString("Campaign_MobilePriceRatio");
            }
        }

        /// <summary>
        /// Because this error text is a property, it passes through no formatting and is shown
        /// exactly as stored, braces included. It cannot carry a value the way
        /// ErrorInfoView_Validation carries its count.
        /// </summary>
        internal static string Campaign_MobilePriceRatio_Error
        {
            get
            {
                return Keys_SR.GetString("Campaign_MobilePriceRatio_Error");
            }
        }

        internal static string Campaign_ToolStrip_Add
        {
            get
            {
                return Keys_SR.GetString("Campaign_ToolStrip_Add");
            }
        }

        internal static string Campaign_ToolStrip_Delete
        {
            get
            {
                return Keys_SR.GetString("Campaign_ToolStrip_Delete");
            }
        }

        internal static string Campaign_ToolStrip_Revert
        {
            get
            {
                return Keys_SR.GetString("Campaign_ToolStrip_Revert");
            }
        }

        internal static string Campaign_Type
        {
            get
            {
                return Keys_SR.GetString("Campaign_Type");
            }
        }

        internal static string Campaign_Type_All
        {
            get
            {
                return Keys_SR.GetString("Campaign_Type_All");
            }
        }

        internal static string Campaign_Type_OnlyM
        {
            get
            {
                return Keys_SR.GetString("Campaign_Type_OnlyM");
            }
        }

        internal static string Custom
        {
            get
            {
                return Keys_SR.GetString("Custom");
            }
        }

        internal static string DefaultKeyword
        {
            get
            {
                return Keys_SR.GetString("DefaultKeyword");
            }
        }

        internal static string DisplaySite_AddToExclude
        {
            get
            {
                return Keys_SR.GetString("DisplaySite_AddToExclude");
            }
        }

        internal static string DisplaySite_AddToSelect
        {
            get
            {
                return Keys_SR.GetString("DisplaySite_AddToSelect");
            }
        }

        internal static string Editor_MultiSelected_Value
        {
            get
            {
                return Keys_SR.GetString("Editor_MultiSelected_Value");
            }
        }

        internal static string Editor_NoneSelected_Value
        {
            get
            {
                return Keys_SR.GetString("Editor_NoneSelected_Value");
            }
        }

        /// <summary>
        /// The count is passed through the params overload as a one-element array and fills {0}.
        /// For a text shaped like "{0} errors", a count of 3 gives "3 errors". A null count still
        /// forms a one-element array, so {0} becomes empty text rather than raising an error.
        /// </summary>
        internal static string ErrorInfoView_CaptionMultiple(object count)
        {
            return Keys_SR.GetString("ErrorInfoView_CaptionMultiple", count);
        }

        /// <summary>
        /// Follows the same formatting path as ErrorInfoView_CaptionMultiple with only one
        /// argument. If the resource text used {1} or any higher index, string.Format would throw
        /// FormatException here.
        /// </summary>
        internal static string ErrorInfoView_Validation(object count)
        {
            return Keys_SR.GetString("ErrorInfoView_Validation", count);
        }

        internal static string ExcludeIp_ToolStrip_Add
        {
            get
            {
                return Keys_SR.GetString("ExcludeIp_ToolStrip_Add");
            }
        }

        internal static string ExcludeIp_ToolStrip_Delete
        {
            get
            {
                return Keys_SR.GetString("ExcludeIp_ToolStrip_Delete");
            }
        }

        internal static string ExcludeIp_ToolStrip_Revert
        {
            get
            {
                return Keys_SR.GetString("ExcludeIp_ToolStrip_Revert");
            }
        }

        internal static string ExcludePeople_ToolStrip_Add
        {
            get
            {
                return Keys_SR.GetString("ExcludePeople_ToolStrip_Add");
            }
        }

        internal static string ExcludePeople_ToolStrip_Delete
        {
            get
            {
                return Keys_SR.GetString("ExcludePeople_ToolStrip_Delete");
            }
        }

        internal static string ExcludePeople_ToolStrip_Revert
        {
            get
            {
                return Keys_SR.GetString("ExcludePeople_ToolStrip_Revert");
            }
        }

        internal static string ExcludeVTPeople
        {
            get
            {
                return Keys_SR.GetString("ExcludeVTPeople");
            }
        }

        internal static string GridView_AdGroup
        {
            get
            {
                return Keys_SR.GetString("GridView_AdGroup");
            }
        }

        internal static string GridView_AddIcon
        {
            get
            {
                return Keys_SR.GetString("GridView_AddIcon");
            }
        }

        internal static string GridView_Campaign
        {
            get
            {
                return Keys_SR.GetString("GridView_Campaign");
            }
        }

        internal static string GridView_ClickLink
        {
            get
            {
                return Keys_SR.GetString("GridView_ClickLink");
            }
        }

        internal static string GridView_Des1
        {
            get
            {
                return Keys_SR.GetString("GridView_Des1");
            }
        }

        internal static string GridView_Des2
        {
            get
            {
                return Keys_SR.GetString("GridView_Des2");
            }
        }

        internal static string GridView_DisplayLink
        {
            get
            {
                return Keys_SR.GetString("GridView_DisplayLink");
            }
        }

        internal static string GridView_MobileClickLink
        {
            get
            {
                return Keys_SR.GetString("GridView_MobileClickLink");
            }
        }

        internal static string GridView_MobileDisplayLink
        {
            get
            {
                return Keys_SR.GetString("GridView_MobileDisplayLink");
            }
        }

        internal static string GridView_OnOff
        {
            get
            {
                return Keys_SR.GetString("GridView_OnOff");
            }
        }

        internal static string GridView_ParentTrade
        {
            get
            {
                return Keys_SR.GetString("GridView_ParentTrade");
            }
        }

        internal static string GridView_Pic
        {
            get
            {
                return Keys_SR.GetString("GridView_Pic");
            }
        }

        internal static string GridView_Price
        {
            get
            {
                return Keys_SR.GetString("GridView_Price");
            }
        }

        internal static string GridView_Site
        {
            get
            {
                return Keys_SR.GetString("GridView_Site");
            }
        }

        internal static string GridView_Size
        {
            get
            {
                return Keys_SR.GetString("GridView_Size");
            }
        }

        internal static string GridView_State
        {
            get
            {
                return Keys_SR.GetString("GridView_State");
            }
        }

        internal static string GridView_Title
        {
            get
            {
                return Keys_SR.GetString("GridView_Title");
            }
        }

        internal static string GridView_ToolTip_State_DownloadError
        {
            get
            {
                return Keys_SR.GetString("GridView_ToolTip_State_DownloadError");
            }
        }

        internal static string GridView_ToolTip_State_Locked
        {
            get
            {
                return Keys_SR.GetString("GridView_ToolTip_State_Locked");
            }
        }

        internal static string GridView_ToolTip_State_UploadError
        {
            get
            {
                return Keys_SR.GetString("GridView_ToolTip_State_UploadError");
            }
        }

        internal static string GridView_ToolTip_State_ValidationError
        {
            get
            {
                return Keys_SR.GetString("GridView_ToolTip_State_ValidationError");
            }
        }

        internal static string GridView_ToolTip_State_ValidationWarning
        {
            get
            {
                return Keys_SR.GetString("GridView_ToolTip_State_ValidationWarning");
            }
        }

        internal static string GridView_Trade
        {
            get
            {
                return Keys_SR.GetString("GridView_Trade");
            }
        }

        internal static string Gridview_ImgName
        {
            get
            {
                return Keys_SR.GetString("Gridview_ImgName");
            }
        }

        internal static string ImageCreativeDefaultTitle
        {
            get
            {
                return Keys_SR.GetString("ImageCreativeDefaultTitle");
            }
        }

        /// <summary>
        /// The price is formatted with the thread's CurrentCulture, not with Keys_SR.Culture. For
        /// example, a price of 12.5 comes out as "12,5" when the thread culture uses a comma
        /// decimal separator, even if Culture selects text in another language.
        /// </summary>
        internal static string Keyword_Editor_MaxPrice_Default(object price)
        {
            return Keys_SR.GetString("Keyword_Editor_MaxPrice_Default", price);
        }

        internal static string ListDisplay_Schedule_CustomValue
        {
            get
            {
                return Keys_SR.GetString("ListDisplay_Schedule_CustomValue");
            }
        }

        internal static string ListDisplay_Schedule_DefaultValue
        {
            get
            {
                return Keys_SR.GetString("ListDisplay_Schedule_DefaultValue");
            }
        }

        internal static string MenuItem_Copy
        {
            get
            {
                return Keys_SR.GetString("MenuItem_Copy");
            }
        }

        internal static string MenuItem_CopyTool
        {
            get
            {
                return Keys_SR.GetString("MenuItem_CopyTool");
            }
        }

        internal static string MenuItem_KeywordTool
        {
            get
            {
                return Keys_SR.GetString("MenuItem_KeywordTool");
            }
        }

        internal static string MenuItem_Paste
        {
            get
            {
                return Keys_SR.GetString("MenuItem_Paste");
            }
        }

        internal static string MenuItem_SelectAll
        {
            get
            {
                return Keys_SR.GetString("MenuItem_SelectAll");
            }
        }

        internal static string MessageBox_Caption_Error
        {
            get
            {
                return Keys_SR.GetString("MessageBox_Caption_Error");
            }
        }

        internal static string MobileDevice
        {
            get
            {
                return Keys_SR.GetString("MobileDevice");
            }
        }

        /// <summary>
        /// Property_Pause_False and Property_Pause_True are separate keys, one per state, so the
        /// text for either state can change without affecting the other.
        /// </summary>
        internal static string Property_Pause_False
        {
            get
            {
                return Keys_SR.GetString("Property_Pause_False");
            }
        }

        internal static string Property_Pause_True
        {
            get
            {
                return Keys_SR.GetString("Property_Pause_True");
            }
        }

        internal static string QTWord_Button_Add
        {
            get
            {
                return Keys_SR.GetString("QTWord_Button_Add");
            }
        }

        internal static string QTWord_Button_Batch
        {
            get
            {
                return Keys_SR.GetString("QTWord_Button_Batch");
            }
        }

        internal static string QTWord_Button_Delete
        {
            get
            {
                return Keys_SR.GetString("QTWord_Button_Delete");
            }
        }

        internal static string QTWord_Button_Revert
        {
            get
            {
                return Keys_SR.GetString("QTWord_Button_Revert");
            }
        }

        internal static string QTWord_Column_AdgroupName
        {
            get
            {
                return Keys_SR.GetString("QTWord_Column_AdgroupName");
            }
        }

        internal static string QTWord_Column_CampaignName
        {
            get
            {
                return Keys_SR.GetString("QTWord_Column_CampaignName");
            }
        }

        internal static string QTWord_Colunm_Name
        {
            get
            {
                return Keys_SR.GetString("QTWord_Colunm_Name");
            }
        }

        internal static string QTWord_Colunm_Qualification
        {
            get
            {
                return Keys_SR.GetString("QTWord_Colunm_Qualification");
            }
        }

        internal static string QTWord_MatchModel_Advanced
        {
            get
            {
                return Keys_SR.GetString("QTWord_MatchModel_Advanced");
            }
        }

        internal static string QTWord_MatchModel_Standard
        {
            get
            {
                return Keys_SR.GetString("QTWord_MatchModel_Standard");
            }
        }

        internal static string QTWord_ToolStrip_Add
        {
            get
            {
                return Keys_SR.GetString("QTWord_ToolStrip_Add");
            }
        }

        internal static string QTWord_ToolStrip_Delete
        {
            get
            {
                return Keys_SR.GetString("QTWord_ToolStrip_Delete");
            }
        }

        internal static string QTWord_ToolStrip_Revert
        {
            get
            {
                return Keys_SR.GetString("QTWord_ToolStrip_Revert");
            }
        }

        internal static string RemoveAllUrlMessage
        {
            get
            {
                return Keys_SR.GetString("RemoveAllUrlMessage");
            }
        }

        /// <summary>
        /// Like the other property members, this reads its key on every access and returns the text
        /// unformatted.
        /// </summary>
        internal static string ToolBar_ToolStripButton_Multi_Operation
        {
            get
            {
                return Keys_SR.GetString("ToolBar_ToolStripButton_Multi_Operation");
            }
        }

        internal static string VTPeople
        {
            get
            {
                return Keys_SR.GetString("VTPeople");
            }
        }

        /// <summary>
        /// Argument order is fixed: name fills {0} and value fills {1}. The resource text may place
        /// {1} before {0} without any change to callers. Each argument is formatted by
        /// string.Format using the thread's CurrentCulture.
        /// </summary>
        internal static string Validation_Currency(object name, object value)
        {
            return Keys_SR.GetString("Validation_Currency", name, value);
        }

        /// <summary>
        /// Holds the shared lookup state for SR: the ResourceManager and the culture override. Its
        /// members are internal, so any code in the assembly can call GetString with any key, not
        /// only the keys SR lists.
        /// </summary>
        internal class Keys_SR
        {
            internal static CultureInfo Culture
            {
                get
                {
                    // Returns null when no override has been set. Callers that read SR.Culture
                    // must therefore handle null, because in that case it does not report the
                    // culture actually used for lookups.
                    return _culture;
                }
                set
                {
                    _culture = value;
                }
            }

            /// <summary>
            /// Passes _culture directly to ResourceManager.GetString. If the key is absent for that
            /// culture, the manager falls back through parent cultures to the neutral resources. It
            /// returns null only when no resource set holds the key. It throws
            /// MissingManifestResourceException when the neutral resources named by the base name
            /// cannot be found in the assembly.
            /// </summary>
            internal static string GetString(string key)
            {
                return resourceManager.GetString(key, _culture);
            }

            /// <summary>
            /// SR's members that take arguments select this overload, because their object
            /// arguments can bind only through params. The text is fetched with the same culture
            /// and fallback as the single-argument overload and is then formatted.
            /// </summary>
            internal static string GetString(string key, params object[] args)
            {
                // If the key is missing from every resource set, the format is null, and
                // string.Format then throws ArgumentNullException instead of returning text.
                string format = resourceManager.GetString(key, _culture);
                // Placeholders are matched to args by index: extra args are ignored, and an index
                // at or beyond args.Length throws FormatException. Formatting uses the thread's
                // CurrentCulture, so numbers and dates can follow a different culture than the
                // text chosen by _culture.
                return string.Format(format, args);
            }

            /// <summary>
            /// Null means follow the thread's UI culture until Culture is set.
            /// </summary>
            private static CultureInfo _culture = null;

            /// <summary>
            /// The base name matches the LogicalName of SR.srt.resx in GarveRel.csproj.
            /// </summary>
            internal static ResourceManager resourceManager = new ResourceManager("GarveRel.Beidou.Design.SR.srt", typeof(SR).Assembly);
        }
    }
}
