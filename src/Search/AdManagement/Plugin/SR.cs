/*
 * Exposes the plugin-management UI strings as static properties, each looking its key up in the
 * "GarveRel.Search.AdManagement.Plugin.SR.srt" resources of this assembly. The nested Keys_SR
 * holds the key names, the shared ResourceManager and the culture used for every lookup. Culture
 * starts as null, which makes ResourceManager use the current UI culture; setting SR.Culture
 * changes all later lookups across the process because it is static.
 */
using System.Globalization;
using System.Resources;

namespace GarveRel.Search.AdManagement.Plugin
{
    internal class SR
    {
        /// <summary>
        /// Forwards to Keys_SR so callers can switch the language of every string here at once.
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
        /// Each property looks its string up again on every read, so a culture change takes effect
        /// at once.
        /// </summary>
        internal static string Disable
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Disable);
            }
        }

        internal static string DisableInfo
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.DisableInfo);
            }
        }

        internal static string Enable
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Enable);
            }
        }

        internal static string InstallPlugin
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.InstallPlugin);
            }
        }

        internal static string InstallPluginFailed
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.InstallPluginFailed);
            }
        }

        internal static string PluginDesc
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.PluginDesc);
            }
        }

        internal static string PluginManagement
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.PluginManagement);
            }
        }

        internal static string ShutDownWindow
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.ShutDownWindow);
            }
        }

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
            /// Returns null when the key has no entry in the resources for the culture or its
            /// fallbacks.
            /// </summary>
            internal static string GetString(string key)
            {
                return resourceManager.GetString(key, _culture);
            }

            /// <summary>
            /// Fills placeholders such as {0} in the resource text from args; string.Format throws
            /// ArgumentNullException if the key's text is not found.
            /// </summary>
            internal static string GetString(string key, object[] args)
            {
                string format = resourceManager.GetString(key, _culture);
                format = string.Format(format, args);
                return format;
            }

            /// <summary>
            /// Key names equal the property names that use them and must match entries in the
            /// resource file.
            /// </summary>
            internal const string Disable = "Disable";

            internal const string DisableInfo = "DisableInfo";

            internal const string Enable = "Enable";

            internal const string InstallPlugin = "InstallPlugin";

            internal const string InstallPluginFailed = "InstallPluginFailed";

            internal const string PluginDesc = "PluginDesc";

            internal const string PluginManagement = "PluginManagement";

            internal const string ShutDownWindow = "ShutDownWindow";

            internal static ResourceManager resourceManager = new ResourceManager("GarveRel.Search.AdManagement.Plugin.SR.srt", typeof(SR).Assembly);

            /// <summary>
            /// Null means ResourceManager falls back to the thread's current UI culture.
            /// </summary>
            private static CultureInfo _culture = null;
        }
    }
}
