/*
 * Holds the shared constants and helpers the editor's views use. These are a fixed set of command
 * ids built on one command-set Guid, a lazily filled table of 16 x 16 context-menu images, and
 * helpers for URLs, text byte length, dictionaries, tree levels, validation, property updates and
 * grid row styles. The parent helpers work as a chain: GetTreeLevel maps an object type to its
 * depth, NeedSelectParent subtracts depths, and the two TryExchangeParent overloads either climb
 * the tree or, for ad groups, ask the user through a dialog. Validation, validation lookup and
 * property updates all go through the single SEMObjectManagementManager.Manager instance. Apart
 * from the image table, the helpers keep no state of their own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// What the editor's views share: the ids of the menu and tool bar commands, the menu
    /// images, and small helpers on objects, URLs and grid rows.
    /// </summary>
    public static class SEMObjectDesignUtils
    {
        /// <summary>
        /// Command set of the editor's commands; each command has its own number in it.
        /// </summary>
        private static readonly Guid CommandSet = new Guid("6f3c2a51-0d7e-4b8a-9c41-5e2d8b7a1c06");

        /// <summary>
        /// Static readonly fields are set in the order they appear, so CommandSet must stay above
        /// this list; otherwise these ids would be built from Guid.Empty. A CommandID equals
        /// another when both its Guid and its number match. The list runs from 1 to 157 with no
        /// gaps, so a new command needs 158 or higher. Reusing a number would make two commands
        /// equal to anything that compares or looks up by CommandID.
        /// </summary>
        public static readonly CommandID ACCOUNT_BACKUP_COMMAND = new CommandID(CommandSet, 1);
        public static readonly CommandID ACCOUNT_EXPORTINFORMATION_COMMAND = new CommandID(CommandSet, 2);
        public static readonly CommandID ACCOUNT_EXPORTMONITOR_COMMAND = new CommandID(CommandSet, 3);
        public static readonly CommandID ACCOUNT_EXPORTPERFORMANCE_COMMAND = new CommandID(CommandSet, 4);
        public static readonly CommandID ACCOUNT_EXPORTSUMMARY_COMMAND = new CommandID(CommandSet, 5);
        public static readonly CommandID ACCOUNT_IMPORT_COMMAND = new CommandID(CommandSet, 6);
        public static readonly CommandID ACCOUNT_OPTIMIZE = new CommandID(CommandSet, 7);
        public static readonly CommandID ACTIVATE_MONITOR_COMMAND = new CommandID(CommandSet, 8);
        public static readonly CommandID ACTIVE_SEMOBJECT_COMMAND = new CommandID(CommandSet, 9);
        public static readonly CommandID ADD_ADGROUP_COMMAND = new CommandID(CommandSet, 10);
        public static readonly CommandID ADD_AD_COMMAND = new CommandID(CommandSet, 11);
        public static readonly CommandID ADD_CAMPAIGN_ADGROUP_COMMAND = new CommandID(CommandSet, 12);
        public static readonly CommandID ADD_FOLDER_COMMAND = new CommandID(CommandSet, 13);
        public static readonly CommandID ADD_KEYWORD_COMMAND = new CommandID(CommandSet, 14);
        public static readonly CommandID ADD_MONITOR_COMMAND = new CommandID(CommandSet, 15);
        public static readonly CommandID ADD_SUBLINK_AD_COMMAND = new CommandID(CommandSet, 16);
        public static readonly CommandID ADD_WORDS = new CommandID(CommandSet, 17);
        public static readonly CommandID ADGROUP_OPTIMIZE = new CommandID(CommandSet, 18);
        public static readonly CommandID ADVANCED_APPEND_TEXT_COMMAND = new CommandID(CommandSet, 19);
        public static readonly CommandID ADVANCED_BID_COMMAND = new CommandID(CommandSet, 20);
        public static readonly CommandID ADVANCED_REPLACE_TEXT_COMMAND = new CommandID(CommandSet, 21);
        public static readonly CommandID ADVANCED_SEARCH_COMMAND = new CommandID(CommandSet, 22);
        public static readonly CommandID ADVANCED_URL_COMMAND = new CommandID(CommandSet, 23);
        public static readonly CommandID BATCHESTIMATE_MONITOR_COMMAND = new CommandID(CommandSet, 24);
        public static readonly CommandID BATCH_ESTIMATE_COMMAND = new CommandID(CommandSet, 25);
        public static readonly CommandID BATCH_KR_COMMAND = new CommandID(CommandSet, 26);
        /// <summary>
        /// The BEIDOU_ ids form a parallel set beside the plain ones, for example
        /// BEIDOU_ADVANCED_SEARCH_COMMAND (47) beside ADVANCED_SEARCH_COMMAND (22). They share the
        /// command set but never a number, so they are distinct commands.
        /// </summary>
        public static readonly CommandID BEIDOU_ADDCHOOSE_EXCLUDEWORD_COMMAND = new CommandID(CommandSet, 27);
        public static readonly CommandID BEIDOU_ADDTOEXCLUDE_DISPLAYSITE_COMMAND = new CommandID(CommandSet, 28);
        public static readonly CommandID BEIDOU_ADDTOSELECT_DISPLAYSITE_COMMAND = new CommandID(CommandSet, 29);
        public static readonly CommandID BEIDOU_ADD_ADGROUP_COMMAND = new CommandID(CommandSet, 30);
        public static readonly CommandID BEIDOU_ADD_CAMPAIGN_COMMAND = new CommandID(CommandSet, 31);
        public static readonly CommandID BEIDOU_ADD_CTWORD_COMMAND = new CommandID(CommandSet, 32);
        public static readonly CommandID BEIDOU_ADD_EXCLUDEIP_COMMAND = new CommandID(CommandSet, 33);
        public static readonly CommandID BEIDOU_ADD_EXCLUDEPEOPLE_COMMAND = new CommandID(CommandSet, 34);
        public static readonly CommandID BEIDOU_ADD_EXCLUDEWORD_COMMAND = new CommandID(CommandSet, 35);
        public static readonly CommandID BEIDOU_ADD_IMGAD_COMMAND = new CommandID(CommandSet, 36);
        public static readonly CommandID BEIDOU_ADD_INTERESTDEL_COMMAND = new CommandID(CommandSet, 37);
        public static readonly CommandID BEIDOU_ADD_INTEREST_COMMAND = new CommandID(CommandSet, 38);
        public static readonly CommandID BEIDOU_ADD_QTWORD_COMMAND = new CommandID(CommandSet, 39);
        public static readonly CommandID BEIDOU_ADD_SITEADD_COMMAND = new CommandID(CommandSet, 40);
        public static readonly CommandID BEIDOU_ADD_SITEDEL_COMMAND = new CommandID(CommandSet, 41);
        public static readonly CommandID BEIDOU_ADD_TRADE_COMMAND = new CommandID(CommandSet, 42);
        public static readonly CommandID BEIDOU_ADD_WORD_COMMAND = new CommandID(CommandSet, 43);
        public static readonly CommandID BEIDOU_ADMAKER_SWITCH_COMMAND = new CommandID(CommandSet, 44);
        public static readonly CommandID BEIDOU_ADVANCED_APPEND_TEXT_COMMAND = new CommandID(CommandSet, 45);
        public static readonly CommandID BEIDOU_ADVANCED_REPLACE_TEXT_COMMAND = new CommandID(CommandSet, 46);
        public static readonly CommandID BEIDOU_ADVANCED_SEARCH_COMMAND = new CommandID(CommandSet, 47);
        public static readonly CommandID BEIDOU_ADVANCED_URL_COMMAND = new CommandID(CommandSet, 48);
        public static readonly CommandID BEIDOU_BATCH_ADDTRADE_COMMAND = new CommandID(CommandSet, 49);
        public static readonly CommandID BEIDOU_BATCH_ADGROUP_COMMAND = new CommandID(CommandSet, 50);
        public static readonly CommandID BEIDOU_BATCH_CTWORD_COMMAND = new CommandID(CommandSet, 51);
        public static readonly CommandID BEIDOU_BATCH_EXCLUDEIP_COMMAND = new CommandID(CommandSet, 52);
        public static readonly CommandID BEIDOU_BATCH_IMGAD_COMMAND = new CommandID(CommandSet, 53);
        public static readonly CommandID BEIDOU_BATCH_QTWORD_COMMAND = new CommandID(CommandSet, 54);
        public static readonly CommandID BEIDOU_BATCH_SITEADD_COMMAND = new CommandID(CommandSet, 55);
        public static readonly CommandID BEIDOU_BATCH_SITEDEL_COMMAND = new CommandID(CommandSet, 56);
        public static readonly CommandID BEIDOU_BATCH_WORD_COMMAND = new CommandID(CommandSet, 57);
        public static readonly CommandID BEIDOU_COPY_TOOL_COMMAND = new CommandID(CommandSet, 58);
        public static readonly CommandID BEIDOU_DELETE_ADGROUP_COMMAND = new CommandID(CommandSet, 59);
        public static readonly CommandID BEIDOU_DELETE_CAMPAIGN_COMMAND = new CommandID(CommandSet, 60);
        public static readonly CommandID BEIDOU_DELETE_CTWORD_COMMAND = new CommandID(CommandSet, 61);
        public static readonly CommandID BEIDOU_DELETE_EXCLUDEIP_COMMAND = new CommandID(CommandSet, 62);
        public static readonly CommandID BEIDOU_DELETE_EXCLUDEPEOPLE_COMMAND = new CommandID(CommandSet, 63);
        public static readonly CommandID BEIDOU_DELETE_EXCLUDEWORD_COMMAND = new CommandID(CommandSet, 64);
        public static readonly CommandID BEIDOU_DELETE_QTWORD_COMMAND = new CommandID(CommandSet, 65);
        public static readonly CommandID BEIDOU_DELETE_SEMOBJECT_COMMAND = new CommandID(CommandSet, 66);
        public static readonly CommandID BEIDOU_DELFROMEX_QTWORD_COMMAND = new CommandID(CommandSet, 67);
        public static readonly CommandID BEIDOU_DEL_IMGAD_COMMAND = new CommandID(CommandSet, 68);
        public static readonly CommandID BEIDOU_DEL_INTERESTDEL_COMMAND = new CommandID(CommandSet, 69);
        public static readonly CommandID BEIDOU_DEL_INTEREST_COMMAND = new CommandID(CommandSet, 70);
        public static readonly CommandID BEIDOU_DEL_SITEADD_COMMAND = new CommandID(CommandSet, 71);
        public static readonly CommandID BEIDOU_DEL_SITEDEL_COMMAND = new CommandID(CommandSet, 72);
        public static readonly CommandID BEIDOU_DEL_TRADE_COMMAND = new CommandID(CommandSet, 73);
        public static readonly CommandID BEIDOU_DEL_WORD_COMMAND = new CommandID(CommandSet, 74);
        public static readonly CommandID BEIDOU_DOWNLOAD_SEMOBJECT = new CommandID(CommandSet, 75);
        public static readonly CommandID BEIDOU_EXCLUDE_SETTINGS_COMMAND = new CommandID(CommandSet, 76);
        public static readonly CommandID BEIDOU_EXPORT_ACCOUNTINFO_COMMAND = new CommandID(CommandSet, 77);
        public static readonly CommandID BEIDOU_EXPORT_COMMAND = new CommandID(CommandSet, 78);
        public static readonly CommandID BEIDOU_EXPORT_IMAGE_COMMAND = new CommandID(CommandSet, 79);
        public static readonly CommandID BEIDOU_EXPORT_PERFORMANCE_COMMAND = new CommandID(CommandSet, 80);
        public static readonly CommandID BEIDOU_HELL_SITEADD_COMMAND = new CommandID(CommandSet, 81);
        public static readonly CommandID BEIDOU_IMPORT_COMMAND = new CommandID(CommandSet, 82);
        public static readonly CommandID BEIDOU_KEYWORD_TOOL_COMMAND = new CommandID(CommandSet, 83);
        public static readonly CommandID BEIDOU_MENU_COMMAND = new CommandID(CommandSet, 84);
        public static readonly CommandID BEIDOU_REVERT_ADGROUP_COMMAND = new CommandID(CommandSet, 85);
        public static readonly CommandID BEIDOU_REVERT_CAMPAIGN_COMMAND = new CommandID(CommandSet, 86);
        public static readonly CommandID BEIDOU_REVERT_CTWORD_COMMAND = new CommandID(CommandSet, 87);
        public static readonly CommandID BEIDOU_REVERT_EXCLUDEIP_COMMAND = new CommandID(CommandSet, 88);
        public static readonly CommandID BEIDOU_REVERT_EXCLUDEPEOPLE_COMMAND = new CommandID(CommandSet, 89);
        public static readonly CommandID BEIDOU_REVERT_EXCLUDEWORD_COMMAND = new CommandID(CommandSet, 90);
        public static readonly CommandID BEIDOU_REVERT_IMGAD_COMMAND = new CommandID(CommandSet, 91);
        public static readonly CommandID BEIDOU_REVERT_INTERESTDEL_COMMAND = new CommandID(CommandSet, 92);
        public static readonly CommandID BEIDOU_REVERT_INTEREST_COMMAND = new CommandID(CommandSet, 93);
        public static readonly CommandID BEIDOU_REVERT_QTWORD_COMMAND = new CommandID(CommandSet, 94);
        public static readonly CommandID BEIDOU_REVERT_SITEADD_COMMAND = new CommandID(CommandSet, 95);
        public static readonly CommandID BEIDOU_REVERT_SITEDEL_COMMAND = new CommandID(CommandSet, 96);
        public static readonly CommandID BEIDOU_REVERT_TRADE_COMMAND = new CommandID(CommandSet, 97);
        public static readonly CommandID BEIDOU_REVERT_WORD_COMMAND = new CommandID(CommandSet, 98);
        public static readonly CommandID BEIDOU_SHOW_PROGRESS_COMMAND = new CommandID(CommandSet, 99);
        public static readonly CommandID BEIDOU_UPLOAD_SEMOBJECT = new CommandID(CommandSet, 100);
        public static readonly CommandID BULK_ADD_ADGROUP_COMMAND = new CommandID(CommandSet, 101);
        public static readonly CommandID BULK_ADD_AD_COMMAND = new CommandID(CommandSet, 102);
        public static readonly CommandID BULK_ADD_KEYWORD_COMMAND = new CommandID(CommandSet, 103);
        public static readonly CommandID BULK_ADD_SUBLINK_AD_COMMAND = new CommandID(CommandSet, 104);
        public static readonly CommandID BULK_DELETE_KEYWORD_COMMAND = new CommandID(CommandSet, 105);
        public static readonly CommandID CAMPAIGN_OPTIMIZE = new CommandID(CommandSet, 106);
        public static readonly CommandID COREWORDS = new CommandID(CommandSet, 107);
        public static readonly CommandID CREATIVE_OPTIMIZE = new CommandID(CommandSet, 108);
        public static readonly CommandID CUSTOMER_EXPANSION = new CommandID(CommandSet, 109);
        public static readonly CommandID DATA_ANALYSIS_CLOSE_TAB = new CommandID(CommandSet, 110);
        public static readonly CommandID DATA_ANALYSIS_CONVERSION = new CommandID(CommandSet, 111);
        public static readonly CommandID DATA_ANALYSIS_EFFECT = new CommandID(CommandSet, 112);
        public static readonly CommandID DATA_ANALYSIS_EXPOSURE = new CommandID(CommandSet, 113);
        public static readonly CommandID DATA_ANALYSIS_GENERAL = new CommandID(CommandSet, 114);
        public static readonly CommandID DELETE_ADGROUP_COMMAND = new CommandID(CommandSet, 115);
        public static readonly CommandID DELETE_AD_COMMAND = new CommandID(CommandSet, 116);
        public static readonly CommandID DELETE_CAMPAIGN_COMMAND = new CommandID(CommandSet, 117);
        public static readonly CommandID DELETE_FOLDER_COMMAND = new CommandID(CommandSet, 118);
        public static readonly CommandID DELETE_KEYWORD_COMMAND = new CommandID(CommandSet, 119);
        public static readonly CommandID DELETE_MONITOR_COMMAND = new CommandID(CommandSet, 120);
        public static readonly CommandID DELETE_SEMOBJECT_COMMAND = new CommandID(CommandSet, 121);
        public static readonly CommandID DELETE_SUBLINK_AD_COMMAND = new CommandID(CommandSet, 122);
        public static readonly CommandID DOWNLOAD_SEMOBJECT = new CommandID(CommandSet, 123);
        public static readonly CommandID DOWNLOAD_SEMOBJECT_RECENT_CHANGED = new CommandID(CommandSet, 124);
        public static readonly CommandID EDITORSETTIONG_COMMAND = new CommandID(CommandSet, 125);
        public static readonly CommandID EFFECT_DUMP = new CommandID(CommandSet, 126);
        public static readonly CommandID ESTIMATE_KEYWORDS_COMMAND = new CommandID(CommandSet, 127);
        public static readonly CommandID FC_SEARCHTERMREPORT_MENU = new CommandID(CommandSet, 128);
        public static readonly CommandID FC_SEARCHTERMREPORT_TAB = new CommandID(CommandSet, 129);
        public static readonly CommandID FILTER_DUPLICATE_KEYWORD_COMMAND = new CommandID(CommandSet, 130);
        public static readonly CommandID FIND_DUPLICATE_KEYWORD_COMMAND = new CommandID(CommandSet, 131);
        public static readonly CommandID KEYWORDS_ASSEMBLE_COMMAND = new CommandID(CommandSet, 132);
        public static readonly CommandID KEYWORD_OPTIMIZE = new CommandID(CommandSet, 133);
        public static readonly CommandID KEYWORD_QUICK_DATA_ANALYSIS = new CommandID(CommandSet, 134);
        public static readonly CommandID KEYWORD_RECOMMEND_COMMAND = new CommandID(CommandSet, 135);
        /// <summary>
        /// MENU_COMMAND (136) and BEIDOU_MENU_COMMAND (84) are separate ids, and the same holds for
        /// the SHOW_PROGRESS, UPLOAD and DOWNLOAD pairs, so each must be handled on its own.
        /// </summary>
        public static readonly CommandID MENU_COMMAND = new CommandID(CommandSet, 136);
        public static readonly CommandID MONITORFOLDER_COMMAND = new CommandID(CommandSet, 137);
        public static readonly CommandID MONITOR_QUICK_DATA_ANALYSIS = new CommandID(CommandSet, 138);
        public static readonly CommandID QUALITY_OPTIMIZATION = new CommandID(CommandSet, 139);
        public static readonly CommandID QUICK_NEW_PLAN = new CommandID(CommandSet, 140);
        public static readonly CommandID REVERT_ACCOUNT_COMMAND = new CommandID(CommandSet, 141);
        public static readonly CommandID REVERT_ADGROUP_COMMAND = new CommandID(CommandSet, 142);
        public static readonly CommandID REVERT_AD_COMMAND = new CommandID(CommandSet, 143);
        public static readonly CommandID REVERT_CAMPAIGN_COMMAND = new CommandID(CommandSet, 144);
        public static readonly CommandID REVERT_KEYWORD_COMMAND = new CommandID(CommandSet, 145);
        public static readonly CommandID REVERT_MONITOR_COMMAND = new CommandID(CommandSet, 146);
        public static readonly CommandID REVERT_SEMOBJECT_COMMAND = new CommandID(CommandSet, 147);
        public static readonly CommandID REVERT_SUBLINK_AD_COMMAND = new CommandID(CommandSet, 148);
        public static readonly CommandID SETTING_COMMON_COMMAND = new CommandID(CommandSet, 149);
        public static readonly CommandID SETTING_LANGUAGE_COMMAND = new CommandID(CommandSet, 150);
        public static readonly CommandID SETTING_LOCAL_REPORT_COMMAND = new CommandID(CommandSet, 151);
        public static readonly CommandID SHOW_PROGRESS_COMMAND = new CommandID(CommandSet, 152);
        public static readonly CommandID SWITCH_PLATFORM = new CommandID(CommandSet, 153);
        public static readonly CommandID TOOL_STRIP_MENU_DOWNLOAD_COMMAND = new CommandID(CommandSet, 154);
        public static readonly CommandID UPDATE_KEYWORDADSTATUS_COMMAND = new CommandID(CommandSet, 155);
        public static readonly CommandID UPLOAD_SEMOBJECT = new CommandID(CommandSet, 156);
        public static readonly CommandID VIEW_NEW_FUNCTION_COMMAND = new CommandID(CommandSet, 157);

        private const string HttpPrefix = "http://";
        private const string HttpsPrefix = "https://";

        /// <summary>
        /// Backing field for DicContextMenuImages. It is null until the property is first read;
        /// after that, every caller gets the same dictionary instance, so a change one view makes
        /// to it is seen by all.
        /// </summary>
        private static Dictionary<ContextMenuImage, Image> dicContextMenuImages;

        /// <summary>
        /// One image for each menu image name (16 x 16; blank until the images are supplied).
        /// </summary>
        public static Dictionary<ContextMenuImage, Image> DicContextMenuImages
        {
            get
            {
                // The table is built only on first access. It is filled in a local variable and
                // assigned to the field only when complete, so the field never holds a partly
                // filled table.
                if (dicContextMenuImages == null)
                {
                    Dictionary<ContextMenuImage, Image> images = new Dictionary<ContextMenuImage, Image>();
                    // Enum.GetValues yields every member of ContextMenuImage, so each defined name
                    // gets a key and indexing the table with any of them finds an entry. Members
                    // that share an underlying value show up more than once; assigning through the
                    // indexer overwrites the entry, where Add would throw on the repeat.
                    foreach (ContextMenuImage name in Enum.GetValues(typeof(ContextMenuImage)))
                    {
                        // Each name gets its own bitmap instance, so disposing or drawing on one
                        // entry leaves the others untouched.
                        images[name] = new Bitmap(16, 16);
                    }
                    dicContextMenuImages = images;
                }
                // Every later call returns the stored instance without rebuilding it.
                return dicContextMenuImages;
            }
        }

        /// <summary>
        /// Whether the object is locked (its local state carries the Locked flag), so it may
        /// not be edited.
        /// </summary>
        public static bool IsLocked(this SEMObjectBase semObject)
        {
            // A null object counts as not locked. The mask test requires the Locked bits to be set
            // and ignores any other flags in LocalState, so Locked combined with any other state
            // still gives true.
            return semObject != null && (semObject.LocalState & SEMObjectStates.Locked) == SEMObjectStates.Locked;
        }

        /// <summary>
        /// Puts "http://" before a URL that has no http or https prefix; an empty URL stays empty.
        /// </summary>
        public static string AutoHttpPrefix(this string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }
            if (url.StartsWith(HttpPrefix, StringComparison.OrdinalIgnoreCase)
                || url.StartsWith(HttpsPrefix, StringComparison.OrdinalIgnoreCase))
            {
                return url;
            }
            return HttpPrefix + url;
        }

        /// <summary>
        /// AutoHttpPrefix for the URLs of Beidou objects.
        /// </summary>
        public static string BeidouAutoHttpPrefix(this string url)
        {
            // Delegates straight to AutoHttpPrefix, so Beidou URLs get exactly the same rules, and
            // a change to AutoHttpPrefix changes both.
            return AutoHttpPrefix(url);
        }

        /// <summary>
        /// Takes a leading "http://" or "https://" off a URL.
        /// </summary>
        public static string AutoRemoveHttpPrefix(this string url)
        {
            // Null and empty are returned unchanged.
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }
            if (url.StartsWith(HttpPrefix, StringComparison.OrdinalIgnoreCase))
            {
                return url.Substring(HttpPrefix.Length);
            }
            if (url.StartsWith(HttpsPrefix, StringComparison.OrdinalIgnoreCase))
            {
                return url.Substring(HttpsPrefix.Length);
            }
            return url;
        }

        /// <summary>
        /// Length of a text in GB2312 bytes, the measure of the platforms' length limits (a
        /// Chinese character counts 2); null counts 0.
        /// </summary>
        public static int GetByteCount(this string value)
        {
            // Null and empty count 0 without looking up the encoding at all.
            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }
            // The encoding is looked up by name on every call. Worked example: "ab" counts 2, a
            // two-character Chinese text counts 4, and the two joined count 6. A character GB2312
            // cannot encode is replaced by the encoding's fallback and counted at the fallback's
            // length.
            return Encoding.GetEncoding("GB2312").GetByteCount(value);
        }

        /// <summary>
        /// The first key whose value equals value; the key type's default when there is none.
        /// </summary>
        public static TKey FindKeyByValue<TKey, TValue>(IDictionary<TKey, TValue> dictionary, TValue value)
        {
            // A null dictionary returns the default, just as a missing value does, so callers
            // cannot tell the two apart. With int keys the default is 0, which may also be a real
            // key.
            if (dictionary != null)
            {
                // When several keys share the value, enumeration order decides which one is first.
                // A Dictionary does not guarantee that order, so any one of those keys may be
                // returned.
                foreach (KeyValuePair<TKey, TValue> pair in dictionary)
                {
                    // EqualityComparer<TValue>.Default treats two nulls as equal and uses
                    // IEquatable<TValue> when the type implements it, so a null value can be
                    // searched for.
                    if (EqualityComparer<TValue>.Default.Equals(pair.Value, value))
                    {
                        return pair.Key;
                    }
                }
            }
            return default(TKey);
        }

        /// <summary>
        /// Level of an object of the type in the account tree: 0 user, 1 account, 2 campaign or
        /// folder, 3 ad group or monitor, 4 the objects under an ad group.
        /// </summary>
        private static int GetTreeLevel(SEMObjectType type)
        {
            // Every type not named below falls to level 4. A new type that sits higher in the tree
            // needs its own case here, or NeedSelectParent will treat it as living under an ad
            // group.
            switch (type)
            {
                case SEMObjectType.User:
                    return 0;
                case SEMObjectType.Account:
                    return 1;
                case SEMObjectType.Campaign:
                case SEMObjectType.Folder:
                    return 2;
                case SEMObjectType.AdGroup:
                case SEMObjectType.Monitor:
                    return 3;
                default:
                    return 4;
            }
        }

        /// <summary>
        /// How many levels the parent of new targetChildrenType objects lies below currentParent:
        /// 0 when currentParent is that parent, -n when it is currentParent's n-th ancestor, and
        /// a positive count when it must be picked below currentParent (or there is no parent).
        /// </summary>
        public static int NeedSelectParent(SEMObjectBase currentParent, SEMObjectType targetChildrenType)
        {
            // The parent sits one level above the child: an AdGroup child (level 3) needs a
            // level-2 parent such as a campaign.
            int parentLevel = GetTreeLevel(targetChildrenType) - 1;
            // A null parent counts as level -1, one above User. For any child type other than User
            // the delta is then positive, so the caller is told to pick a parent.
            int currentLevel = currentParent == null ? -1 : GetTreeLevel(currentParent.ObjectType);
            // Worked examples: a level-4 child under a Campaign (2) gives 3 - 2 = 1, so the parent
            // must be picked below. A Campaign child (parent level 1) under an AdGroup (3) gives 1
            // - 3 = -2, so the code climbs two levels. An AdGroup child under a Campaign gives 2 -
            // 2 = 0, so the Campaign itself is the parent.
            return parentLevel - currentLevel;
        }

        /// <summary>
        /// The parent for targetChildrenType objects derived from currentParent by climbing up;
        /// needSelectParent is true (and dstParent is currentParent) when it lies below
        /// currentParent, so the user must pick it.
        /// </summary>
        public static void TryExchangeParent(SEMObjectBase currentParent, SEMObjectType targetChildrenType, out SEMObjectBase dstParent, out bool needSelectParent)
        {
            // Starting from currentParent means a delta of 0 returns it unchanged, and a positive
            // delta returns it as the point the user picks from.
            dstParent = currentParent;
            int deltaLevel = NeedSelectParent(currentParent, targetChildrenType);
            // The flag is set before climbing, because a positive delta skips the loop entirely.
            needSelectParent = deltaLevel > 0;
            // Each pass moves up one Parent and brings the delta one step closer to 0. The loop
            // stops early at a null Parent: a delta of -2 from an object whose Parent is null
            // leaves dstParent null.
            for (; deltaLevel < 0 && dstParent != null; deltaLevel++)
            {
                dstParent = dstParent.Parent;
            }
            // This covers both a null currentParent and a climb that ran out of parents, even when
            // the delta was 0 or negative. For example, a User child with a null parent gives a
            // delta of 0 but still needs a pick.
            if (dstParent == null)
            {
                needSelectParent = true;
            }
        }

        /// <summary>
        /// As TryExchangeParent, but when the parent must be picked below currentParent the user
        /// is asked: an ad group through the ad group selector. cancel is true when the user
        /// cancels or no such dialog serves the level. pageType is the page now shown; the parent
        /// does not depend on it.
        /// </summary>
        public static void TryExchangeParent(SEMObjectBase currentParent, SEMObjectType targetChildrenType, out SEMObjectBase dstParent, out bool cancel, SEMObjectType pageType)
        {
            bool needSelectParent;
            // The plain derivation is tried first. When it finds the parent, no dialog is shown
            // and cancel stays false.
            TryExchangeParent(currentParent, targetChildrenType, out dstParent, out needSelectParent);
            cancel = false;
            if (!needSelectParent)
            {
                return;
            }
            // From here on the answer starts out as cancelled: dstParent is null and cancel is
            // true unless the dialog yields an ad group. Every early return below therefore
            // reports a cancel.
            dstParent = null;
            cancel = true;
            // Only children whose parent level equals the ad group level (3), that is level-4
            // types, are served by the ad group selector. Any other level, such as an AdGroup
            // child that needs a campaign, returns as cancelled without a dialog.
            if (GetTreeLevel(targetChildrenType) - 1 != GetTreeLevel(SEMObjectType.AdGroup))
            {
                return;
            }
            // The dialog is built from currentParent, and the using block disposes it on every
            // path, including when ShowDialog throws.
            using (GarveRel.PhoenixManagementObjects.Design.AO.AdGroupSelectorDialog dialog = new GarveRel.PhoenixManagementObjects.Design.AO.AdGroupSelectorDialog(currentParent))
            {
                // OK alone is not enough: a null SelectedAdGroup also leaves the call cancelled.
                // Together with the null check in the other overload, this means dstParent is
                // never null whenever cancel is false.
                if (dialog.ShowDialog() == DialogResult.OK && dialog.SelectedAdGroup != null)
                {
                    dstParent = dialog.SelectedAdGroup;
                    cancel = false;
                }
            }
        }

        /// <summary>
        /// Validates the objects with all their properties and their children, and stores the
        /// resulting states.
        /// </summary>
        public static void FullValidateBatchObjects(IEnumerable<SEMObjectBase> semObjects)
        {
            // A null sequence is ignored instead of being passed to the manager.
            if (semObjects == null)
            {
                return;
            }
            // The sequence is enumerated at most once here: an IList is passed on as it is, and
            // anything else is copied with ToList. A lazy query is therefore evaluated once, and
            // the Count check below is cheap.
            IList<SEMObjectBase> objects = semObjects as IList<SEMObjectBase> ?? semObjects.ToList();
            // An empty list returns without calling the manager.
            if (objects.Count == 0)
            {
                return;
            }
            // All objects go to the manager together in a single call rather than one at a time.
            SEMObjectManagementManager.Manager.ValidateInMemoryObjects(objects, null, true);
        }

        /// <summary>
        /// The stored validation results of an object.
        /// </summary>
        public static IEnumerable<SEMObjectValidationResult> GetSEMObjectValidationResult(SEMObjectBase semObject)
        {
            // A null object yields an empty array, so callers can enumerate the result in that
            // case without a null check.
            if (semObject == null)
            {
                return new SEMObjectValidationResult[0];
            }
            return SEMObjectManagementManager.Manager.GetObjectValidationErrors(semObject);
        }

        /// <summary>
        /// Stores a property on the selected objects; false when nothing is selected.
        /// </summary>
        public static bool SetPropertyValue(SelectedObject selectedObject, string propertyName, object value)
        {
            // Returns false before any update when the selection is null, its object list is null
            // or empty, or the property name is null or empty. In those cases the manager is never
            // called.
            if (selectedObject == null || selectedObject.SEMObjects == null || selectedObject.SEMObjects.Count == 0
                || string.IsNullOrEmpty(propertyName))
            {
                return false;
            }
            // All selected objects receive the same value in one call. True is returned once that
            // call returns, whatever the manager did with each object.
            SEMObjectManagementManager.Manager.UpdateObjects(selectedObject.SEMObjects, propertyName, value);
            return true;
        }

        /// <summary>
        /// Shows a grid row of a deleted object struck through in grey; any other row gets the
        /// grid's default style.
        /// </summary>
        public static void SetRowStyle(DataGridViewRow row, DataGridViewCellStyle defaultStyle, SEMObjectStatus status)
        {
            // A null row is ignored.
            if (row == null)
            {
                return;
            }
            if (status == SEMObjectStatus.Deleted)
            {
                // Cloning leaves the caller's defaultStyle untouched, so the same default can
                // still be given to other rows; with no default, a fresh style is used.
                DataGridViewCellStyle style = defaultStyle != null ? defaultStyle.Clone() : new DataGridViewCellStyle();
                // The font to strike through comes from the style first, then the row's grid, then
                // Control.DefaultFont, so a row not yet added to a grid still gets a font.
                Font font = style.Font ?? (row.DataGridView != null ? row.DataGridView.Font : Control.DefaultFont);
                // The font's existing style bits are kept and Strikeout is added, so a bold font
                // becomes bold and struck through. A new Font object is created on every call for
                // a deleted row.
                style.Font = new Font(font, font.Style | FontStyle.Strikeout);
                style.ForeColor = SystemColors.GrayText;
                row.DefaultCellStyle = style;
            }
            else
            {
                // Other rows get defaultStyle itself, not a copy. This also removes an earlier
                // struck-through style when a row's status changes back from Deleted.
                row.DefaultCellStyle = defaultStyle;
            }
        }
    }
}
