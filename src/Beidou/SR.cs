/*
 * Serves localized texts from one resource table: SR's static properties return fixed texts, and
 * its methods fill format texts with their arguments. Every member calls Keys_SR.GetString, which
 * reads the key through a single ResourceManager using one static culture. The single-key overload
 * returns the text as stored, and the overload with arguments passes the text through
 * string.Format. Because the culture is a static field, setting SR.Culture changes every later
 * lookup on every thread.
 */
namespace GarveRel.Beidou
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Localized text lookup for the Beidou objects. Each member reads one resource key from
    /// Keys_SR, so a renamed key must change in both places.
    /// </summary>
    internal class SR
    {
        /// <summary>
        /// This only passes through to Keys_SR.Culture, so a value set here is the same one every
        /// Keys_SR lookup reads.
        /// </summary>
        internal static CultureInfo Culture
        {
            get
            {
                return Keys_SR.Culture;
            }
            set
            {
                Keys_SR.Culture = value;
            }
        }

        internal static string AccountCampaignCountError
        {
            get
            {
                return Keys_SR.GetString("AccountCampaignCountError");
            }
        }

        internal static string AdGroupAdCountError
        {
            get
            {
                return Keys_SR.GetString("AdGroupAdCountError");
            }
        }

        /// <summary>
        /// The arguments go to string.Format in order, so the text's {0} receives min and {1}
        /// receives max; CampaignBudgetError1 and KeywordPriceError3 work the same way.
        /// </summary>
        internal static string AdGroupMaxPriceError1(object min, object max)
        {
            return Keys_SR.GetString("AdGroupMaxPriceError1", min, max);
        }

        internal static string CampaignAdgroupCountError
        {
            get
            {
                return Keys_SR.GetString("CampaignAdgroupCountError");
            }
        }

        internal static string CampaignBudgetError1(object min, object max)
        {
            return Keys_SR.GetString("CampaignBudgetError1", min, max);
        }

        internal static string DefaultKeyword
        {
            get
            {
                return Keys_SR.GetString("DefaultKeyword");
            }
        }

        internal static string Err_ImageTitleInvalid
        {
            get
            {
                return Keys_SR.GetString("Err_ImageTitleInvalid");
            }
        }

        internal static string GeoTargetingsList
        {
            get
            {
                return Keys_SR.GetString("GeoTargetingsList");
            }
        }

        internal static string KeywordPriceError3(object min, object max)
        {
            return Keys_SR.GetString("KeywordPriceError3", min, max);
        }

        internal static string PhoenixWorkgroupName
        {
            get
            {
                return Keys_SR.GetString("PhoenixWorkgroupName");
            }
        }

        internal static string Property_AdGroup_MaxPrice
        {
            get
            {
                return Keys_SR.GetString("Property_AdGroup_MaxPrice");
            }
        }

        internal static string Property_AdGroup_Name
        {
            get
            {
                return Keys_SR.GetString("Property_AdGroup_Name");
            }
        }

        internal static string Property_Ad_Description1
        {
            get
            {
                return Keys_SR.GetString("Property_Ad_Description1");
            }
        }

        internal static string Property_Ad_Description2
        {
            get
            {
                return Keys_SR.GetString("Property_Ad_Description2");
            }
        }

        internal static string Property_Ad_LinkUrl
        {
            get
            {
                return Keys_SR.GetString("Property_Ad_LinkUrl");
            }
        }

        internal static string Property_Ad_Name
        {
            get
            {
                return Keys_SR.GetString("Property_Ad_Name");
            }
        }

        internal static string Property_Ad_ShowUrl
        {
            get
            {
                return Keys_SR.GetString("Property_Ad_ShowUrl");
            }
        }

        internal static string Property_Ad_Title
        {
            get
            {
                return Keys_SR.GetString("Property_Ad_Title");
            }
        }

        internal static string Property_Campaign_Name
        {
            get
            {
                return Keys_SR.GetString("Property_Campaign_Name");
            }
        }

        internal static string Property_Common_Budget
        {
            get
            {
                return Keys_SR.GetString("Property_Common_Budget");
            }
        }

        internal static string Property_QTWord_Name
        {
            get
            {
                return Keys_SR.GetString("Property_QTWord_Name");
            }
        }

        /// <summary>
        /// property fills the text's {0}; an argument-free property such as Property_Ad_Title is a
        /// text that can be passed here.
        /// </summary>
        internal static string TextEmptyError(object property)
        {
            return Keys_SR.GetString("TextEmptyError", property);
        }

        /// <summary>
        /// maxlen fills {1}, and string.Format formats it with the thread's current culture, not
        /// with Keys_SR's culture.
        /// </summary>
        internal static string TextFieldLengthError(object property, object maxlen)
        {
            return Keys_SR.GetString("TextFieldLengthError", property, maxlen);
        }

        internal static string TextVaildError
        {
            get
            {
                return Keys_SR.GetString("TextVaildError");
            }
        }

        /// <summary>
        /// Called with or without arguments; the text itself has no placeholder.
        /// </summary>
        internal static string Upload_Error_Splitter(params object[] args)
        {
            // Even a call without arguments goes through the formatting overload, with an empty
            // args array. That only succeeds because the text has no {n} placeholder; a
            // placeholder added later would make string.Format throw FormatException for those
            // calls.
            return Keys_SR.GetString("Upload_Error_Splitter", args);
        }

        /// <summary>
        /// name, retrial and message fill {0}, {1} and {2} in that order, so the resource text must
        /// keep that order of meaning.
        /// </summary>
        internal static string WorkItemDownloadErrorErtry(object name, object retrial, object message)
        {
            return Keys_SR.GetString("WorkItemDownloadErrorErtry", name, retrial, message);
        }

        /// <summary>
        /// For example, a call with the arguments ("a", 3, 10) gives {0}="a", {1}=3 and {2}=10 in
        /// the stored text.
        /// </summary>
        internal static string WorkItemProgressDownloadFile(object name, object current, object total)
        {
            return Keys_SR.GetString("WorkItemProgressDownloadFile", name, current, total);
        }

        internal static string WorkItemSendReportRequest(object name)
        {
            return Keys_SR.GetString("WorkItemSendReportRequest", name);
        }

        internal static string WorkItemWaitReport(object name)
        {
            return Keys_SR.GetString("WorkItemWaitReport", name);
        }

        /// <summary>
        /// Holds the resource manager behind SR. Every lookup uses the same _culture.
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
            /// Calls that pass only a key bind to this overload, so the text is returned without
            /// formatting and its braces stay literal. ResourceManager returns null when the key is
            /// not found in any culture.
            /// </summary>
            internal static string GetString(string key)
            {
                return resourceManager.GetString(key, _culture);
            }

            internal static string GetString(string key, params object[] args)
            {
                // If the key is missing, format is null, and string.Format then throws
                // ArgumentNullException. A missing formatted text therefore fails here instead of
                // showing as empty.
                string format = resourceManager.GetString(key, _culture);
                // Because no format provider is passed, numbers and dates in args follow the
                // current thread's culture. This can differ from _culture, which chose the text
                // itself.
                return string.Format(format, args);
            }

            /// <summary>
            /// Null means follow the thread's UI culture until Culture is set.
            /// </summary>
            private static CultureInfo _culture = null;

            /// <summary>
            /// The base name matches the LogicalName of SR.srt.resx in GarveRel.csproj.
            /// </summary>
            internal static ResourceManager resourceManager = new ResourceManager("GarveRel.Beidou.SR.srt", typeof(SR).Assembly);
        }
    }
}
