/*
 * Culture-aware lookups from SEM object types, search engines and statuses to display text, plus
 * array cloning, date parsing, a stable string hash and reflection-based property access. The
 * static constructor records the thread's culture and builds three lookup dictionaries.
 * GetObjectTypeText rebuilds them whenever the calling thread's culture differs from the recorded
 * one, so resource-based text follows the current culture. The other lookups read whichever
 * dictionaries were built last.
 */
namespace GarveRel.SEMObjects
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Threading;

    public static class SEMObjectUtils
    {
        /// <summary>
        /// zh-CN and en-US cultures are created once and used as the two parse attempts in
        /// ParseDateTimeWithChinese.
        /// </summary>
        private static CultureInfo chineseCulture = CultureInfo.CreateSpecificCulture("zh-cn");
        /// <summary>
        /// Holds the culture in effect when the dictionaries were last built. GetObjectTypeText
        /// compares against it to decide on a rebuild.
        /// </summary>
        private static CultureInfo currentCulture;
        private static CultureInfo enusCulture = CultureInfo.CreateSpecificCulture("en-us");
        /// <summary>
        /// The Phoenix and Beidou object-type maps overlap on User, Account, Campaign, AdGroup and
        /// Ad.
        /// </summary>
        private static Dictionary<SEMObjectType, string> phoenixObjectTypes;
        private static Dictionary<SEMObjectType, string> beidouObjectTypes;
        private static Dictionary<SearchEngineType, string> searchEngines;

        static SEMObjectUtils()
        {
            // The culture is captured before the build, so the first GetObjectTypeText call
            // rebuilds only if its thread runs under a different culture.
            currentCulture = Thread.CurrentThread.CurrentCulture;
            BuildObjectTypeMapping();
        }

        /// <summary>
        /// Shallow copy: a new array holding the same string references. Null stays null.
        /// </summary>
        public static string[] CloneStringArray(string[] original)
        {
            if (original != null)
            {
                return (string[])original.Clone();
            }
            return null;
        }

        public static int[] CloneIntArray(int[] original)
        {
            if (original != null)
            {
                return (int[])original.Clone();
            }
            return null;
        }

        /// <summary>
        /// The SR values are read at build time, so any culture-dependent resource text is fixed
        /// until the next rebuild. Literal entries never change. All three dictionaries are
        /// replaced with new instances rather than edited in place.
        /// </summary>
        private static void BuildObjectTypeMapping()
        {
            phoenixObjectTypes = new Dictionary<SEMObjectType, string>
            {
                { 
                    SEMObjectType.User, 
                    SR.ObjectType_User
                },
                { 
                    SEMObjectType.Account, 
                    SR.ObjectType_Account
                },
                { 
                    SEMObjectType.Campaign, 
                    SR.ObjectType_PhoenixCampaign
                },
                { 
                    SEMObjectType.AdGroup, 
                    SR.ObjectType_PhoenixAdGroup
                },
                { 
                    SEMObjectType.Ad, 
                    SR.ObjectType_PhoenixAd
                },
                { 
                    SEMObjectType.SublinkAd, 
                    SR.ObjectType_PhoenixSublinkAd
                },
                { 
                    SEMObjectType.OrderItem, 
                    SR.ObjectType_PhoenixKeyword
                },
                { 
                    SEMObjectType.Folder, 
                    SR.ObjectType_Folder
                },
                { 
                    SEMObjectType.Monitor, 
                    SR.ObjectType_Monitor
                }
            };
            // For keys also present in phoenixObjectTypes, GetObjectTypeText returns the Phoenix
            // text. The Beidou text for those keys is reached only through
            // GetBeidouObjectTypeText.
            beidouObjectTypes = new Dictionary<SEMObjectType, string>
            {
                { 
                    SEMObjectType.User, 
                    SR.ObjectType_User
                },
                { 
                    SEMObjectType.Account, 
                    SR.ObjectType_Account
                },
                { 
                    SEMObjectType.Campaign, 
                    "推广计划"
                },
                { 
                    SEMObjectType.AdGroup, 
                    "推广组"
                },
                { 
                    SEMObjectType.ImageAd, 
                    "图片创意"
                },
                { 
                    SEMObjectType.WordAd, 
                    "文字创意"
                },
                { 
                    SEMObjectType.QTWord, 
                    "关键词"
                },
                { 
                    SEMObjectType.Interest, 
                    "兴趣"
                },
                { 
                    SEMObjectType.ExcludeInterest, 
                    "已排除兴趣/组合"
                },
                { 
                    SEMObjectType.SiteAdd, 
                    "自选网站"
                },
                { 
                    SEMObjectType.SiteDel, 
                    "过滤网站"
                },
                { 
                    SEMObjectType.Trade, 
                    "自选行业"
                },
                { 
                    SEMObjectType.DisplaySite, 
                    "有展现网站"
                },
                { 
                    SEMObjectType.Ad, 
                    "创意"
                },
                { 
                    SEMObjectType.GroupMarket, 
                    "投放网络"
                },
                { 
                    SEMObjectType.ExcludeIp, 
                    "IP地址"
                },
                { 
                    SEMObjectType.ExcludePeople, 
                    "到访人群"
                },
                { 
                    SEMObjectType.QtWordDel, 
                    "已排除关键词"
                }
            };
            // Beidou's display text is just the enum member name, so GetSearchEngineByText matches
            // "beidou" in any letter case.
            searchEngines = new Dictionary<SearchEngineType, string>
            {
                { 
                    SearchEngineType.Phoenix, 
                    SR.SearchEngine_Phoenix
                },
                { 
                    SearchEngineType.Beidou, 
                    SearchEngineType.Beidou.ToString()
                }
            };
        }

        /// <summary>
        /// The zh-CN parse is tried first, so text that both cultures accept is read the Chinese
        /// way. If both attempts fail, the method returns false and date holds DateTime.MinValue
        /// from the last TryParse.
        /// </summary>
        public static bool ParseDateTimeWithChinese(string partValue, out DateTime date)
        {
            if (!(DateTime.TryParse(partValue, chineseCulture, DateTimeStyles.None, out date) || DateTime.TryParse(partValue, enusCulture, DateTimeStyles.None, out date)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A string hash that does not depend on the runtime, so stored values stay valid between
        /// runs. Even positions feed evenHash and odd positions feed oddHash, and the loop stops at a NUL
        /// character. A null value throws.
        /// </summary>
        public static int GetConstantHashCode(string value)
        {
            int index = 0;
            // Both halves start from 0x1505. An empty string skips the loop and returns 0x1505 +
            // 0x1505 * 0x5d588b65, with int wrap-around.
            int evenHash = 0x1505;
            int oddHash = evenHash;
            while (index < value.Length)
            {
                char ch = value[index];
                // The shift binds before the plus, and the plus before the XOR, so this is
                // (evenHash*33) XOR ch; arithmetic wraps on overflow.
                evenHash = (evenHash << 5) + evenHash ^ ch;
                // Stops before feeding oddHash when this is the last character or the next is NUL.
                // An odd-length string such as "abc" therefore mixes 'a' and 'c' into evenHash but
                // only 'b' into oddHash.
                if ((index == (value.Length - 1)) || (value[index + 1] == '\0'))
                {
                    break;
                }
                oddHash = ((oddHash << 5) + oddHash) ^ value[index + 1];
                index += 2;
            }
            // Blends the halves with a fixed multiplier. The multiply and add wrap silently in the
            // default unchecked context.
            return (evenHash + (oddHash * 0x5d588b65));
        }

        public static long GetLargeLongHashCode(string value)
        {
            long hash = GetConstantHashCode(value);
            // The int hash ranges from -2147483648 to 2147483647. Adding 4294967294 maps it to
            // 2147483646 through 6442450941, so the result is always positive and never fits in an
            // int.
            return (0xfffffffeL + hash);
        }

        /// <summary>
        /// Looks up a public property by name on obj's runtime type rather than on O. A null obj
        /// throws, and an unknown name yields null.
        /// </summary>
        public static PropertyInfo GetPropertyInfo<O>(O obj, string propertyName)
        {
            return obj.GetType().GetProperty(propertyName);
        }

        public static T GetPropertyValue<O, T>(O obj, string propertyName)
        {
            // An unknown property name makes GetPropertyInfo return null, which throws here. A
            // value that is not a T throws InvalidCastException.
            return (T)GetPropertyInfo(obj, propertyName).GetValue(obj, null);
        }

        public static void SetPropertyValue<O, T>(O obj, string propertyName, T value)
        {
            GetPropertyInfo(obj, propertyName).SetValue(obj, value, null);
        }

        public static void SetPropertyValue<O, T>(List<O> objs, string propertyName, T value)
        {
            // The property is resolved once from the first item's runtime type and reused for all.
            // An empty list throws at objs[0], and every item must be an instance that
            // PropertyInfo accepts as a target.
            PropertyInfo info = GetPropertyInfo(objs[0], propertyName);
            foreach (O item in objs)
            {
                info.SetValue(item, value, null);
            }
        }

        public static string GetObjectTypeText(this SEMObjectType objectType)
        {
            // Rebuilds the maps when this thread's culture differs from the one recorded at the
            // last build, then records the new culture.
            if (!Thread.CurrentThread.CurrentCulture.Equals(currentCulture))
            {
                BuildObjectTypeMapping();
                currentCulture = Thread.CurrentThread.CurrentCulture;
            }
            if (phoenixObjectTypes.ContainsKey(objectType))
            {
                return phoenixObjectTypes[objectType];
            }
            if (beidouObjectTypes.ContainsKey(objectType))
            {
                return beidouObjectTypes[objectType];
            }
            // Types absent from both maps fall back to the enum member name.
            return objectType.ToString();
        }

        /// <summary>
        /// Does no culture check, so it returns text from whatever build ran last.
        /// </summary>
        public static string GetBeidouObjectTypeText(SEMObjectType objectType)
        {
            if (beidouObjectTypes.ContainsKey(objectType))
            {
                return beidouObjectTypes[objectType];
            }
            return objectType.ToString();
        }

        /// <summary>
        /// For the five exclusion types it returns the same text that the Beidou map holds for
        /// GroupMarket, Interest, ExcludeIp, ExcludePeople and QTWord, instead of the exclusion's
        /// own entry. All other types defer to GetBeidouObjectTypeText.
        /// </summary>
        public static string GetBeidouExcludeObjectTypeText(SEMObjectType objectType)
        {
            switch (objectType)
            {
                case SEMObjectType.SiteDel:
                    return "投放网络";

                case SEMObjectType.ExcludeInterest:
                    return "兴趣";

                case SEMObjectType.ExcludeIp:
                    return "IP地址";

                case SEMObjectType.ExcludePeople:
                    return "到访人群";

                case SEMObjectType.QtWordDel:
                    return "关键词";
            }
            return GetBeidouObjectTypeText(objectType);
        }

        public static string GetSearchEngineText(SearchEngineType engineType)
        {
            if (searchEngines.ContainsKey(engineType))
            {
                return searchEngines[engineType];
            }
            return engineType.ToString();
        }

        /// <summary>
        /// Any status outside the four listed values maps to the SR unknown-status text.
        /// </summary>
        public static string GetLocalStatusText(SEMObjectStatus status)
        {
            switch (status)
            {
                case SEMObjectStatus.Original:
                    return SR.SEMObjectStatus_Original;

                case SEMObjectStatus.New:
                    return SR.SEMObjectStatus_New;

                case SEMObjectStatus.Changed:
                    return SR.SEMObjectStatus_Changed;

                case SEMObjectStatus.Deleted:
                    return SR.SEMObjectStatus_Deleted;
            }
            return SR.SEMObjectStatus_Unknown;
        }

        /// <summary>
        /// Compares lower-cased display text against each engine's text, so the match ignores
        /// letter case. A null text throws, and no match defaults to Phoenix.
        /// </summary>
        public static SearchEngineType GetSearchEngineByText(string text)
        {
            foreach (SearchEngineType type in searchEngines.Keys)
            {
                if (searchEngines[type].ToLower() == text.ToLower())
                {
                    return type;
                }
            }
            return SearchEngineType.Phoenix;
        }

        /// <summary>
        /// Static, so one value is shared process-wide by every caller.
        /// </summary>
        public static string DBSaltKey
        {
            get;
            set;
        }
    }
}
