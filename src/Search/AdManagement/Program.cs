using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using GarveRel.OptionConfig;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.Search.AdManagement.Startup;
using GarveRel.Shared.ConfigManage;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.LanguageManage;

namespace GarveRel.Search.AdManagement
{
    static class Program
    {
        /// <summary>
        /// Starts the editor on the platform the option configuration names first (Phoenix, or
        /// else Beidou), in its culture, behind the loading screen. The first argument, when
        /// given, is the version the program was updated from: the main window then shows what
        /// changed.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            List<SearchEngineType> engines = OptionUtils.GetCurrentSearchEngines();
            bool phoenixEditor = engines[0] != SearchEngineType.Beidou;
            SEMObjectServicesContainer.IsPhoenixEditor = phoenixEditor;

            // The same rule as SwitchService: Beidou always runs in zh-CN; Phoenix in the user's
            // language (or the system's), zh-CN or else en-US.
            CultureInfo culture = phoenixEditor ? GetPhoenixCulture() : new CultureInfo("zh-CN");
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            Application.CurrentCulture = culture;
            CultureChanger.Instance.ApplyCulture(culture);

            string changeLogVersion = args.Length > 0 ? args[0] : null;

            // The online services' timeouts and batch sizes from the option configuration.
            LoginManager.RegisterOnlineService();

            // This thread's Windows Forms context is made before the loading screen's thread makes
            // any control: under Mono the context that work posts back to belongs to the first
            // thread that makes one, and the loading screen's thread ends after loading.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());

            // The main window closes the loading screen at the end of its OnLoad.
            LoadingManager.Manager.BeginLoading();
            Application.Run(new BaiduQuickEditor(changeLogVersion, phoenixEditor));
        }

        private static CultureInfo GetPhoenixCulture()
        {
            CultureInfo culture = null;
            string strUserCulture = ConfigService.GetConfigService<IFileConfig>().GetAppSetting(LanguageUtil.EDITOR_USER_CULTURE);
            if (!string.IsNullOrEmpty(strUserCulture))
            {
                culture = new CultureInfo(strUserCulture);
            }
            if (culture == null)
            {
                culture = Thread.CurrentThread.CurrentCulture;
            }
            if (!culture.Equals(new CultureInfo("zh-CN")))
            {
                culture = new CultureInfo("en-US");
            }
            return culture;
        }
    }
}
