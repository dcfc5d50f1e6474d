using System.Globalization;
using System.Windows.Forms;
using GarveRel.Shared.ConfigManage;

namespace GarveRel.Shared.LanguageManage
{
    /// <summary>
    /// The editor's interface language: the appSettings key of the language the user starts in,
    /// and switching the running editor to another language.
    /// </summary>
    public static class LanguageUtil
    {
        /// <summary>
        /// appSettings key of the culture name (e.g. "zh-CN", "en-US") the editor starts in; with
        /// none, the system's culture decides.
        /// </summary>
        public const string EDITOR_USER_CULTURE = "EditorUserCulture";

        /// <summary>
        /// Switches the running editor to the culture: new threads and the open windows (through
        /// the culture changer's cultureChanged subscribers) take its texts. The choice is kept
        /// under EDITOR_USER_CULTURE in the user's settings, so the editor starts in it next time.
        /// </summary>
        public static void ApplyCulture(CultureInfo cultureInfo)
        {
            IFileConfig config = ConfigService.GetConfigService<IFileConfig>();
            config[EDITOR_USER_CULTURE] = cultureInfo.Name;
            config.Save(false);
            Application.CurrentCulture = cultureInfo;
            CultureChanger.CultureChanger.Instance.ApplyCulture(cultureInfo);
        }
    }
}
