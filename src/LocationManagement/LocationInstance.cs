/*
 * Resolves every file and folder location the program uses from fixed names, computing each path
 * once when the class is first touched. Installed read-only data such as the shipped databases and
 * the version page sit under the application's data directory. Per-user working copies, temp
 * files, cache and plugins sit under a folder in the user's local application data. Static
 * readonly fields are initialized in textual order, so each path may build only on paths declared
 * above it, and the static constructor then creates the per-user root folder.
 */
using System;
using System.IO;
using System.Deployment.Application;

namespace GarveRel.LocationManagement
{
    public static class LocationInstance
    { 
        #region Directories' and Files' Name

        public const string ConfigFileName = "GarveRel.config";
        /// <summary>
        /// Contains a * wildcard, so it only works as a search pattern, matching any text between
        /// the parentheses of a backup name.
        /// </summary>
        public const string BackupFilePattern = "GarveRel.config(*).bak";
        public const string QuickEditSettings = "Settings.dat";
        public const string UserFilter = "UserFilter.dat";
        public const string BeidouUserFilter = "BeidouUserFilter.dat";

        public const string SqmDataWM = "SqmData.wm";
        public const string SqmDataFC = "SqmData.fc";

        /// <summary>
        /// ExtensionDB is appended when LocationUtils builds database file names, while FileTypeDB
        /// is the search pattern LocationUtils.GetFiles passes to Directory.GetFiles to list them.
        /// </summary>
        public const string ExtensionDB = ".s3db";
        public const string FileTypeDB = "*.s3db";
        public const string FileNameStandardDB = "BaiduSEM.s3db";
        public const string FileNameBeidouStandardDB = "BaiduBeidouSEM.s3db";
        public const string FileNameCommonDB = "EditorCommon.s3db";
        public const string FileNameKTDB = "BaiduKT.s3db";

        public const string FileUpdateModulesConfig = "update_info.txt";
        public const string FileUpdateXML = "autoupdate.xml";
        public const string FileUpdateHistoryConfig = "autoupdate.ini";
        public const string FileVersionHtml = "version.mht";

        public const string FolderNameDB = "DB";
        public const string FolderNameBaiduPrefix = "Baidu";
        public const string FolderNameGarveRel = "GarveRel";
        public const string FolderNameOnlineMessage = "OnlineMessage";
        public const string FolderNameCommonDB = "Common";
        public const string FolderNameKTDB = "KT";
        public const string FolderNameServiceWatch = "ServiceWatch";
        public const string FolderNameTemp = "Temp";
        public const string FolderNameAO = "AO";
        public const string FolderNameCache = "Cache";
        public const string FolderNamePlugin = "Plugin";
        public const string FolderNamePlugins = "Plugins";
        public const string FolderNameTempPlugins = "TempPlugins";
        public const string FolderNameAccountDownload = "AccountDownload";
        public const string FolderBeidouDB = "Beidou";
        public const string FolderBeidouAdImage = "Image";
        public const string FolderBeidouIconsLib = "IconsLib";
        public const string FolderBeidouRes = "Res"; //库存创意图片存放文件夹
        public const string PandoraConfigFileName = "Pandora.config";

        #endregion

        #region Paths could be used

        /// <summary>
        /// A network (ClickOnce) deployment uses the deployment's data directory, and otherwise the
        /// folder the application started from is used; trailing backslashes are trimmed so the
        /// value never ends in a separator, e.g. C:\App\ becomes C:\App.
        /// </summary>
        public static readonly string PathDataFile =
            ApplicationDeployment.IsNetworkDeployed
                ? ApplicationDeployment.CurrentDeployment.DataDirectory.TrimEnd('\\')
                : AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\');

        /// <summary>
        /// Must stay below PathDataFile: a field declared later would still be null here, and
        /// Path.Combine would throw during type initialization, leaving the whole class unusable.
        /// </summary>
        public static readonly string PathDB = Path.Combine(PathDataFile, FolderNameDB);

        /// <summary>
        /// Root of all per-user writable data. The static constructor creates it, but the folders
        /// combined from it below are not created here.
        /// </summary>
        public static readonly string PathCustomerSetting =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), FolderNameGarveRel);

        /// <summary>
        /// Per-user database folder, separate from PathDB, which holds the installed copies;
        /// LocationUtils lists and names the downloaded account databases here.
        /// </summary>
        public static readonly string PathUsedDB =
            Path.Combine(PathCustomerSetting, FolderNameDB);

        public static readonly string PathUsedCommonDB =
            Path.Combine(PathUsedDB, FolderNameCommonDB);

        public static readonly string PathUsedKTDB =
            Path.Combine(PathUsedDB, FolderNameKTDB);

        public static readonly string PathTemp =
            Path.Combine(PathCustomerSetting, FolderNameTemp);

        public static readonly string PathAO =
            Path.Combine(PathCustomerSetting, FolderNameAO);

        public static readonly string PathCache =
            Path.Combine(PathCustomerSetting, FolderNameCache);

        public static readonly string PathPlugin =
            Path.Combine(PathCustomerSetting, FolderNamePlugin);

        public static readonly string PathPluginPlugins =
            Path.Combine(PathPlugin, FolderNamePlugins);

        public static readonly string PathPluginTempPlugins =
            Path.Combine(PathPlugin, FolderNameTempPlugins);

        public static readonly string PathCommonBaiduData =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), FolderNameBaiduPrefix);

        public static readonly string PathUpdateConfig =
            Path.Combine(Path.Combine(PathCommonBaiduData, FolderNameGarveRel), "autoupdate");

        /// <summary>
        /// Unlike the other roots, this one comes from the TEMP environment variable, so update
        /// data lands in the user's temp area rather than in local application data.
        /// </summary>
        public static readonly string PathTempBaiduData =
            Path.Combine(Environment.GetEnvironmentVariable("TEMP"), FolderNameBaiduPrefix);

        public static readonly string PathUpdateData =
            Path.Combine(Path.Combine(PathTempBaiduData, FolderNameGarveRel), "autoupdate");

        public static readonly string PathTempAllDownload = 
            Path.Combine(PathTemp, FolderNameAccountDownload);
        public static readonly string PathAUNotifyFlag =
            Path.Combine(PathTemp, "editor_au_notify_flag");

        public static readonly string FullNameStandardDB =
            Path.Combine(PathDB, FileNameStandardDB);

        public static readonly string FullNameStandardBeidouDB =
            Path.Combine(PathDB, FileNameBeidouStandardDB);

        public static readonly string FullNameCommonDB =
            Path.Combine(Path.Combine(PathDB, FolderNameCommonDB), FileNameCommonDB);

        public static readonly string FullNameKTDB =
            Path.Combine(Path.Combine(PathDB, FolderNameKTDB), FileNameKTDB);

        public static readonly string FullNameUsedCommonDB =
            Path.Combine(PathUsedCommonDB, FileNameCommonDB);

        /// <summary>
        /// 工具版本说明页面
        /// </summary>
        public static readonly string FullNameVersionHtml =
            Path.Combine(PathDataFile, FileVersionHtml);        

        /// <summary>
        /// Windows file virtualization redirects writes here when the program cannot write to the
        /// installed path. The root is stripped and the rest is appended under VirtualStore, e.g.
        /// C:\Program Files\App\DB\x.s3db becomes ...\VirtualStore\Program Files\App\DB\x.s3db.
        /// </summary>
        public static readonly string VirtualStoreStandardDB = Path.Combine(
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VirtualStore"),
            FullNameStandardDB.Substring(Path.GetPathRoot(FullNameStandardDB).Length));

        public static readonly string VirtualStoreCommonDB = Path.Combine(
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VirtualStore"),
            FullNameCommonDB.Substring(Path.GetPathRoot(FullNameCommonDB).Length));

        /// <summary>
        /// 用于存放引导按钮的点击次数
        /// </summary>
        public static readonly string PathTraceCount =
            Path.Combine(PathCustomerSetting, "TraceCount.txt");

        /// <summary>
        /// Built from PathUsedDB directly because the equivalent database-folder field is declared
        /// after this one and would still be null at this point.
        /// </summary>
        public static readonly string PathBeidouImage =
            Path.Combine(Path.Combine(PathUsedDB, FolderBeidouDB), FolderBeidouAdImage);

        public static readonly string PathBeidouDB =
            Path.Combine(PathUsedDB, FolderBeidouDB);

        public static readonly string PathBeidouIconsLib =
            Path.Combine(PathBeidouDB, FolderBeidouIconsLib);

        public static readonly string PathBeidouRes =
           Path.Combine(PathBeidouDB, FolderBeidouRes);

        #endregion

        /// <summary>
        /// Runs after all the field initializers, so PathCustomerSetting is already computed. Only
        /// that root is created here; other folders are created on demand through
        /// LocationUtils.EnsureDirectory.
        /// </summary>
        static LocationInstance()
        {
            LocationUtils.EnsureDirectory(PathCustomerSetting);
        }
    }
}
