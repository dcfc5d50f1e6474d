/*
 * Typed access to localized strings for the SEM objects. Each SR member asks the nested Keys_SR
 * for one resource key, and the members that take arguments also fill that text's format
 * placeholders. Keys_SR owns one static ResourceManager and one static culture that every lookup
 * shares; SR.Culture only forwards to that culture.
 */
namespace GarveRel.SEMObjects
{
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// All members are static and only route reads to Keys_SR, so no instance or state is involved.
    /// </summary>
    internal class SR
    {
        /// <summary>
        /// Reads and writes the single culture in Keys_SR. Because that field is static, setting it
        /// here changes the language of every later string on all threads.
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

        /// <summary>
        /// Property getters like this one call the one-argument GetString, so the text is returned
        /// as stored and any braces in it are not read as format placeholders.
        /// </summary>
        internal static string AllMarketingMethod
        {
            get
            {
                return Keys_SR.GetString("AllMarketingMethod");
            }
        }

        internal static string BeidouAdGroup_defaultName
        {
            get
            {
                return Keys_SR.GetString("BeidouAdGroup_defaultName");
            }
        }

        /// <summary>
        /// from fills format argument 0 and to fills argument 1; string.Format uses each one's
        /// ToString, and a null argument becomes an empty string.
        /// </summary>
        internal static string CopyNotSupportedError(object from, object to)
        {
            return Keys_SR.GetString("CopyNotSupportedError", from, to);
        }

        internal static string DateTimeDifferenceUnit
        {
            get
            {
                return Keys_SR.GetString("DateTimeDifferenceUnit");
            }
        }

        internal static string GeneralObjectValidationError
        {
            get
            {
                return Keys_SR.GetString("GeneralObjectValidationError");
            }
        }

        /// <summary>
        /// A method rather than a property because the text takes one argument, the property name,
        /// as placeholder 0.
        /// </summary>
        internal static string GeneralPropertyValidationError(object propertyName)
        {
            return Keys_SR.GetString("GeneralPropertyValidationError", propertyName);
        }

        /// <summary>
        /// name is argument 0 and value is argument 1; if the resource text names an index above 1,
        /// string.Format throws FormatException.
        /// </summary>
        internal static string InvalidCharError(object name, object value)
        {
            return Keys_SR.GetString("InvalidCharError", name, value);
        }

        internal static string InvalidSpaceError(object propertyName)
        {
            return Keys_SR.GetString("InvalidSpaceError", propertyName);
        }

        /// <summary>
        /// MoreKeywordsError and TextFieldLengthError share this shape: the property goes in as
        /// argument 0 and the maximum as argument 1, so ("Title", 50) builds the argument array
        /// {"Title", 50}.
        /// </summary>
        internal static string MoreKeywordsError(object property, object maxlen)
        {
            return Keys_SR.GetString("MoreKeywordsError", property, maxlen);
        }

        internal static string NetworkMarketing
        {
            get
            {
                return Keys_SR.GetString("NetworkMarketing");
            }
        }

        /// <summary>
        /// The ObjectType_ strings give a display name per object kind. Each is looked up again on
        /// every read, so a culture change shows on the next access.
        /// </summary>
        internal static string ObjectType_Account
        {
            get
            {
                return Keys_SR.GetString("ObjectType_Account");
            }
        }

        internal static string ObjectType_Folder
        {
            get
            {
                return Keys_SR.GetString("ObjectType_Folder");
            }
        }

        internal static string ObjectType_Monitor
        {
            get
            {
                return Keys_SR.GetString("ObjectType_Monitor");
            }
        }

        internal static string ObjectType_PhoenixAd
        {
            get
            {
                return Keys_SR.GetString("ObjectType_PhoenixAd");
            }
        }

        internal static string ObjectType_PhoenixAdGroup
        {
            get
            {
                return Keys_SR.GetString("ObjectType_PhoenixAdGroup");
            }
        }

        internal static string ObjectType_PhoenixCampaign
        {
            get
            {
                return Keys_SR.GetString("ObjectType_PhoenixCampaign");
            }
        }

        internal static string ObjectType_PhoenixKeyword
        {
            get
            {
                return Keys_SR.GetString("ObjectType_PhoenixKeyword");
            }
        }

        internal static string ObjectType_PhoenixSublinkAd
        {
            get
            {
                return Keys_SR.GetString("ObjectType_PhoenixSublinkAd");
            }
        }

        internal static string ObjectType_User
        {
            get
            {
                return Keys_SR.GetString("ObjectType_User");
            }
        }

        /// <summary>
        /// Default names for new objects also come from resources, so they follow the chosen
        /// culture.
        /// </summary>
        internal static string PhoenixAd_defaultName
        {
            get
            {
                return Keys_SR.GetString("PhoenixAd_defaultName");
            }
        }

        internal static string PhoenixAdGroup_defaultName
        {
            get
            {
                return Keys_SR.GetString("PhoenixAdGroup_defaultName");
            }
        }

        internal static string PhoenixCampaign_defaultName
        {
            get
            {
                return Keys_SR.GetString("PhoenixCampaign_defaultName");
            }
        }

        internal static string PhoenixKeyword_defaultName
        {
            get
            {
                return Keys_SR.GetString("PhoenixKeyword_defaultName");
            }
        }

        /// <summary>
        /// Each Report* helper below puts a name as argument 0; the work group helpers add the work
        /// item names as argument 1.
        /// </summary>
        internal static string ReportDetailWorkFailed(object name)
        {
            return Keys_SR.GetString("ReportDetailWorkFailed", name);
        }

        internal static string ReportDetailWorkImpossible1(object name)
        {
            return Keys_SR.GetString("ReportDetailWorkImpossible1", name);
        }

        internal static string ReportDetailWorkImpossible2(object name)
        {
            return Keys_SR.GetString("ReportDetailWorkImpossible2", name);
        }

        internal static string ReportStepChanged(object name)
        {
            return Keys_SR.GetString("ReportStepChanged", name);
        }

        internal static string ReportStepEnded(object name)
        {
            return Keys_SR.GetString("ReportStepEnded", name);
        }

        internal static string ReportStepFailed(object name)
        {
            return Keys_SR.GetString("ReportStepFailed", name);
        }

        /// <summary>
        /// failMessage goes in as argument 1, after the step name, so one resource text carries
        /// both.
        /// </summary>
        internal static string ReportStepFailedCanceled(object name, object failMessage)
        {
            return Keys_SR.GetString("ReportStepFailedCanceled", name, failMessage);
        }

        internal static string ReportStepFailedUserCanceled(object name)
        {
            return Keys_SR.GetString("ReportStepFailedUserCanceled", name);
        }

        internal static string ReportStepStarted(object name)
        {
            return Keys_SR.GetString("ReportStepStarted", name);
        }

        /// <summary>
        /// workItemNames is a single object. If a collection is passed, string.Format prints its
        /// ToString rather than its items, so the names must be joined into one string first.
        /// </summary>
        internal static string ReportWorkGroupFailed(object name, object workItemNames)
        {
            return Keys_SR.GetString("ReportWorkGroupFailed", name, workItemNames);
        }

        internal static string ReportWorkGroupImpossible(object name, object workItemNames)
        {
            return Keys_SR.GetString("ReportWorkGroupImpossible", name, workItemNames);
        }

        internal static string ReportWorkItemEnded(object workItemName)
        {
            return Keys_SR.GetString("ReportWorkItemEnded", workItemName);
        }

        /// <summary>
        /// The two ints are boxed into the argument array after the name: current 3 of maximum 10
        /// gives {workItemName, 3, 10}.
        /// </summary>
        internal static string ReportWorkItemProgressChanged(object workItemName, int current, int maximum)
        {
            return Keys_SR.GetString("ReportWorkItemProgressChanged", workItemName, current, maximum);
        }

        internal static string SearchEngine_Phoenix
        {
            get
            {
                return Keys_SR.GetString("SearchEngine_Phoenix");
            }
        }

        internal static string SearchMarketing
        {
            get
            {
                return Keys_SR.GetString("SearchMarketing");
            }
        }

        /// <summary>
        /// The SEMObjectStatus_ strings cover five states (Changed, Deleted, New, Original,
        /// Unknown); Submitted and the higher values have no string here.
        /// </summary>
        internal static string SEMObjectStatus_Changed
        {
            get
            {
                return Keys_SR.GetString("SEMObjectStatus_Changed");
            }
        }

        internal static string SEMObjectStatus_Deleted
        {
            get
            {
                return Keys_SR.GetString("SEMObjectStatus_Deleted");
            }
        }

        internal static string SEMObjectStatus_New
        {
            get
            {
                return Keys_SR.GetString("SEMObjectStatus_New");
            }
        }

        internal static string SEMObjectStatus_Original
        {
            get
            {
                return Keys_SR.GetString("SEMObjectStatus_Original");
            }
        }

        internal static string SEMObjectStatus_Unknown
        {
            get
            {
                return Keys_SR.GetString("SEMObjectStatus_Unknown");
            }
        }

        /// <summary>
        /// TextEmptyError and UrlError each take only the property, as argument 0.
        /// </summary>
        internal static string TextEmptyError(object property)
        {
            return Keys_SR.GetString("TextEmptyError", property);
        }

        internal static string TextFieldLengthError(object property, object maxlen)
        {
            return Keys_SR.GetString("TextFieldLengthError", property, maxlen);
        }

        internal static string UrlError(object property)
        {
            return Keys_SR.GetString("UrlError", property);
        }

        /// <summary>
        /// WebTaskBase stores this text as its error message when it catches a WebException.
        /// </summary>
        internal static string Web_Error
        {
            get
            {
                return Keys_SR.GetString("Web_Error");
            }
        }

        /// <summary>
        /// Holds the shared ResourceManager and culture and performs every lookup; SR itself never
        /// reads the resources.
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
            /// Returns the raw text for key in _culture. An absent key gives null, and if no
            /// resources can be found at all the ResourceManager throws
            /// MissingManifestResourceException.
            /// </summary>
            internal static string GetString(string key)
            {
                return resourceManager.GetString(key, _culture);
            }

            /// <summary>
            /// Looks up the text and fills it with args. A missing key gives a null format, which
            /// makes string.Format throw ArgumentNullException rather than return null.
            /// </summary>
            internal static string GetString(string key, params object[] args)
            {
                string format = resourceManager.GetString(key, _culture);
                // Numbers and dates in args are formatted by the thread's current culture, not by
                // the _culture used for the lookup.
                return string.Format(format, args);
            }

            /// <summary>
            /// Each constant equals the literal key SR passes for its member of the same name, so
            /// renaming a resource means changing both places.
            /// </summary>
            internal const string AllMarketingMethod = "AllMarketingMethod";
            internal const string BeidouAdGroup_defaultName = "BeidouAdGroup_defaultName";
            internal const string CopyNotSupportedError = "CopyNotSupportedError";
            internal const string DateTimeDifferenceUnit = "DateTimeDifferenceUnit";
            internal const string GeneralObjectValidationError = "GeneralObjectValidationError";
            internal const string GeneralPropertyValidationError = "GeneralPropertyValidationError";
            internal const string InvalidCharError = "InvalidCharError";
            internal const string InvalidSpaceError = "InvalidSpaceError";
            internal const string MoreKeywordsError = "MoreKeywordsError";
            internal const string NetworkMarketing = "NetworkMarketing";
            internal const string ObjectType_Account = "ObjectType_Account";
            internal const string ObjectType_Folder = "ObjectType_Folder";
            internal const string ObjectType_Monitor = "ObjectType_Monitor";
            internal const string ObjectType_PhoenixAd = "ObjectType_PhoenixAd";
            internal const string ObjectType_PhoenixAdGroup = "ObjectType_PhoenixAdGroup";
            internal const string ObjectType_PhoenixCampaign = "ObjectType_PhoenixCampaign";
            internal const string ObjectType_PhoenixKeyword = "ObjectType_PhoenixKeyword";
            internal const string ObjectType_PhoenixSublinkAd = "ObjectType_PhoenixSublinkAd";
            internal const string ObjectType_User = "ObjectType_User";
            internal const string PhoenixAd_defaultName = "PhoenixAd_defaultName";
            internal const string PhoenixAdGroup_defaultName = "PhoenixAdGroup_defaultName";
            internal const string PhoenixCampaign_defaultName = "PhoenixCampaign_defaultName";
            internal const string PhoenixKeyword_defaultName = "PhoenixKeyword_defaultName";
            internal const string ReportDetailWorkFailed = "ReportDetailWorkFailed";
            internal const string ReportDetailWorkImpossible1 = "ReportDetailWorkImpossible1";
            internal const string ReportDetailWorkImpossible2 = "ReportDetailWorkImpossible2";
            internal const string ReportStepChanged = "ReportStepChanged";
            internal const string ReportStepEnded = "ReportStepEnded";
            internal const string ReportStepFailed = "ReportStepFailed";
            internal const string ReportStepFailedCanceled = "ReportStepFailedCanceled";
            internal const string ReportStepFailedUserCanceled = "ReportStepFailedUserCanceled";
            internal const string ReportStepStarted = "ReportStepStarted";
            internal const string ReportWorkGroupFailed = "ReportWorkGroupFailed";
            internal const string ReportWorkGroupImpossible = "ReportWorkGroupImpossible";
            internal const string ReportWorkItemEnded = "ReportWorkItemEnded";
            internal const string ReportWorkItemProgressChanged = "ReportWorkItemProgressChanged";
            internal const string SearchEngine_Phoenix = "SearchEngine_Phoenix";
            internal const string SearchMarketing = "SearchMarketing";
            internal const string SEMObjectStatus_Changed = "SEMObjectStatus_Changed";
            internal const string SEMObjectStatus_Deleted = "SEMObjectStatus_Deleted";
            internal const string SEMObjectStatus_New = "SEMObjectStatus_New";
            internal const string SEMObjectStatus_Original = "SEMObjectStatus_Original";
            internal const string SEMObjectStatus_Unknown = "SEMObjectStatus_Unknown";
            internal const string TextEmptyError = "TextEmptyError";
            internal const string TextFieldLengthError = "TextFieldLengthError";
            internal const string UrlError = "UrlError";
            internal const string Web_Error = "Web_Error";
            /// <summary>
            /// Starts as null until set through Culture; a null culture makes each lookup use the
            /// calling thread's CurrentUICulture.
            /// </summary>
            private static CultureInfo _culture = null;
            /// <summary>
            /// Created once, when Keys_SR is first used. It reads resources under this base name
            /// from the assembly that contains SR, falling back from culture-specific satellite
            /// resources to the neutral ones.
            /// </summary>
            internal static ResourceManager resourceManager = new ResourceManager("GarveRel.SEMObjects.SR.srt", typeof(SR).Assembly);
        }
    }
}
