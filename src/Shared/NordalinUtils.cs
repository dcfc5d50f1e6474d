/*
 * Exposes entry points of a native auto-update library through P/Invoke and keeps three
 * window-message IDs that InitMessageID fills from it. Each import binds by its exact exported
 * symbol, so the EntryPoint strings must match the library's exports; some imports declare Cdecl
 * while the others use the platform default. The string-returning calls write into a
 * caller-supplied StringBuilder. InitMessageID has to run before the ID fields are compared
 * against incoming window messages, since they start at 0.
 */
namespace GarveRel.Shared
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    public class NordalinUtils
    {
        /// <summary>
        /// These stay 0 until InitMessageID runs, and also if that call throws before reaching
        /// them.
        /// </summary>
        public static int WM_AUTOUPDATE_AVALIBLE_ID = 0;
        public static int WM_AUTOUPDATE_COMPLETE_ID = 0;
        public static int WM_PRODUCT_QUIT_ID = 0;

        [DllImport("bdaucommon.dll", CharSet=CharSet.Auto, EntryPoint="?DisplayUpdateNotify@AU@@YAJXZ")]
        public static extern uint DisplayUpdateNotify();

        [DllImport("bdaucommon.dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.Cdecl, EntryPoint="?GetAutoUpdateMessageID@AU@@YAIW4AuNotifyType@1@@Z")]
        public static extern uint GetAutoUpdateMessageID(int type);
        [DllImport("bdaucommon.dll", CharSet=CharSet.Auto, EntryPoint="?GetAutoUpdatePolicy@AU@@YA?AW4AuClientPolicy@1@XZ")]
        public static extern int GetAutoUpdatePolicy();
        [DllImport("bdaucommon.dll", CharSet=CharSet.Auto, EntryPoint="?GetNextPreferedCheckInterval@AU@@YAHXZ")]
        public static extern int GetNextPreferedCheckInterval();
        /// <summary>
        /// buflen is handed to the native side as the buffer size, so it should not exceed the
        /// StringBuilder's capacity; the other StringBuilder imports below follow the same pattern.
        /// </summary>
        [DllImport("bdaucommon.dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.Cdecl, EntryPoint="?GetProductName@AU@@YAJPA_WK@Z")]
        public static extern uint GetProductName([MarshalAs(UnmanagedType.LPWStr)] StringBuilder buf, uint buflen);
        /// <summary>
        /// pBuf and wndcount are passed by reference, so the native side can write both back to the
        /// caller.
        /// </summary>
        [DllImport("bdaucommon.dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.Cdecl, EntryPoint="?GetProductWnds@AU@@YAJPAPAUHWND__@@KPAK@Z")]
        public static extern uint GetProductWnds(ref IntPtr pBuf, uint len, ref uint wndcount);
        [DllImport("bdaucommon.dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.Cdecl, EntryPoint="?GetUpdateCommonDataFolder@AU@@YAJPA_WK@Z")]
        public static extern uint GetUpdateCommonDataFolder([MarshalAs(UnmanagedType.LPWStr)] StringBuilder buf, uint buflen);
        [DllImport("bdaucommon.dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.Cdecl, EntryPoint="?GetUpdateDataFolder@AU@@YAJPA_WK@Z")]
        public static extern uint GetUpdateDataFolder([MarshalAs(UnmanagedType.LPWStr)] StringBuilder buf, uint buflen);
        [DllImport("bdaucommon.dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.Cdecl, EntryPoint="?GetUpdateInfoFileName@AU@@YAJPA_WK@Z")]
        public static extern uint GetUpdateInfoFileName([MarshalAs(UnmanagedType.LPWStr)] StringBuilder buf, uint buflen);
        /// <summary>
        /// Takes the owning window handle plus component, component-version and extra-info strings,
        /// marshaled per CharSet.Auto, which is Unicode on current Windows.
        /// </summary>
        [DllImport("bdaucommon.dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.Cdecl, EntryPoint="?InitAutoUpdate@AU@@YAJPAUHWND__@@PB_W11@Z")]
        public static extern uint InitAutoUpdate(IntPtr hwnd, string pszComponents, string pszComponentsVer, string pszExtraInfo);
        [DllImport("bdaucommon.dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.Cdecl, EntryPoint="?InstallPendingUpdate@AU@@YAJPB_W@Z")]
        public static extern uint InstallPendingUpdate(string pszLanguage);
        [DllImport("bdaucommon.dll", CharSet=CharSet.Auto, EntryPoint="?InstallUpdate@AU@@YAJXZ")]
        public static extern uint InstallUpdate();
        /// <summary>
        /// The bool is marshaled with the default four-byte Win32 BOOL layout.
        /// </summary>
        [DllImport("bdaucommon.dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.Cdecl, EntryPoint="?MarkUpdateAvalible@AU@@YAJH@Z")]
        public static extern uint MarkUpdateAvalible(bool bAvalible);
        [DllImport("bdaucommon.dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.Cdecl, EntryPoint="?SetAutoUpdatePolicy@AU@@YAXW4AuClientPolicy@1@@Z")]
        public static extern uint SetAutoUpdatePolicy(AuClientPolicy policy);
        [DllImport("bdaucommon.dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.Cdecl, EntryPoint="?StartAutoUpdate@AU@@YAJHPB_W@Z")]
        public static extern uint StartAutoUpdate(bool bManual, string pszLanguage);
        [DllImport("bdaucommon.dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.Cdecl, EntryPoint="?StartManualInstall@AU@@YAJ_NPB_W@Z")]
        public static extern uint StartManualInstall(bool bShowUpdateInfo, string pszLanguage);
        [DllImport("bdaucommon.dll", CharSet=CharSet.Auto, EntryPoint="?UnInitAutoUpdate@AU@@YAJXZ")]
        public static extern uint UnInitAutoUpdate();
        /// <summary>
        /// Both strings are forced to LPWStr regardless of CharSet.
        /// </summary>
        [DllImport("bdaucommon.dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.Cdecl, EntryPoint="?UpdateComponentsVersion@AU@@YAJPB_W0@Z")]
        public static extern uint UpdateComponentsVersion([MarshalAs(UnmanagedType.LPWStr)] string szComponents, [MarshalAs(UnmanagedType.LPWStr)] string szComponentsVer);

        /// <summary>
        /// 初始化message ID
        /// </summary>
        public static void InitMessageID()
        {
            // Requests the IDs for types 0, 1 and 2 in turn and stores them as int; a missing DLL
            // or entry point throws here, is logged, and leaves that field and any later ones at
            // 0.
            try
            {
                WM_AUTOUPDATE_AVALIBLE_ID = (int)GetAutoUpdateMessageID(0);
                WM_AUTOUPDATE_COMPLETE_ID = (int)GetAutoUpdateMessageID(1);
                WM_PRODUCT_QUIT_ID = (int)GetAutoUpdateMessageID(2);
            }
            catch (Exception exception)
            {
                ExceptionHandler.LogError(exception);
            }
        }
    }
}
