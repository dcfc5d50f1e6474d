/*
 * Uninstalls a per-user ClickOnce-deployed editor by deleting its app-cache files, its start-menu
 * and desktop shortcuts, leftover data folders, and its HKCU deployment and uninstall registry
 * keys. Remove first scans the Uninstall registry for the editor's public key tokens. It then
 * reads the ClickOnce store path and the Marks component names tied to those tokens, and uses both
 * to delete cache files and registry keys. Discovery results pass between methods through static
 * lists and a store-path string, so the Init methods must run before RemoveEditorAppCacheFiles and
 * RemoveEditorRegistry. RemoveVista64 and Remove64 skip discovery and instead delete every
 * subfolder of an Apps\2.0 cache folder, and most steps log exceptions through Helper and carry
 * on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using System.IO;

namespace GarveRel.InstallerHelper
{
    /// <summary>
    /// Holds only static members and state, and the static lists persist across calls within one
    /// process; each Init method clears its own lists before filling them.
    /// </summary>
    public class RemoveGarveRel
    {
        /// <summary>
        /// Private so the class is used only through its static methods.
        /// </summary>
        private RemoveGarveRel() { }

        /// <summary>
        /// Deletes every subfolder of LocalApplicationData\Apps\2.0, which clears the user's whole
        /// ClickOnce store rather than only this editor's entries, then runs the shared folder,
        /// shortcut and registry cleanup. It runs no token discovery, so RemoveEditorRegistry works
        /// from whatever the static lists already hold, which is empty unless Remove ran earlier in
        /// this process. Returns 0, or the nonzero code from RemoveEditorRegistry.
        /// </summary>
        public static int RemoveVista64()
        {
            int nRet = 0;
            try
            {
                string sDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // Throws if the Apps\2.0 folder is missing; the outer catch logs that and the
                // cleanup below still runs.
                string[] arrSubDirs = Directory.GetDirectories(Path.Combine(sDataFolder, @"Apps", @"2.0"));
                foreach (string sDir in arrSubDirs)
                {
                    // Each folder has its own try, so a locked or in-use folder is logged and the
                    // remaining folders are still deleted.
                    try
                    {
                        Directory.Delete(sDir, true);
                    }
                    catch (Exception ex)
                    {
                        Helper.WriteExceptionLog(@"deleting dir:" + sDir + ex.ToString());
                        //ignore.
                    }
                }
            }
            catch (Exception exCache)
            {
                Helper.WriteExceptionLog(@"deleting clickonce app cache: " + exCache.ToString());
            }

            RemoveVeldaBexLegacyDirs(new string[] { "SetupFiles", "Uninstall" });
            RemoveEditorLegacyDirs(new string[] { "Uninstaller" });
            // Both names are passed, but RemoveShortCut picks desktop files by their link URL;
            // only RemoveStartMenu uses the names, as start-menu folder names.
            RemoveShortCut(new string[] { "GarveRel", "百度推广助手" });
            RemoveStartMenu(new string[] { "GarveRel", "百度推广助手" });
            
            // The registry step runs after the file steps; on a nonzero code the uninstall-key
            // removal below is skipped.
            if ((nRet = RemoveEditorRegistry()) != 0)
            {
                Helper.WriteExceptionLog(@"RemoveEditorRegistry");
                return nRet;
            }

            // Deletes at most one Uninstall entry: the first whose uninstall string names
            // GarveRel.
            RemoveEditorUninstallRegistry();

            return 0;
        }

        /// <summary>
        /// Same sequence as RemoveVista64, except that the cache folder is resolved one level above
        /// LocalApplicationData. RemoveEditorAppCacheFiles uses that same base when the OS major
        /// version is 5.
        /// </summary>
        public static int Remove64()
        {
            int nRet = 0;
            try
            {
                string sDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // Path.Combine keeps the ".." segment, so a LocalApplicationData of C:\U\Local
                // Settings\Application Data lists C:\U\Local Settings\Application
                // Data\..\Apps\2.0, which the file system resolves to C:\U\Local
                // Settings\Apps\2.0.
                string[] arrSubDirs = Directory.GetDirectories(Path.Combine(sDataFolder, @"..", @"Apps", @"2.0"));
                foreach (string sDir in arrSubDirs)
                {
                    try
                    {
                        Directory.Delete(sDir, true);
                    }
                    catch (Exception ex)
                    {
                        Helper.WriteExceptionLog(@"deleting dir:" + sDir + ex.ToString());
                        //ignore.
                    }
                }
            }
            catch (Exception exCache)
            {
                Helper.WriteExceptionLog(@"deleting clickonce app cache: " + exCache.ToString());
            }

            RemoveVeldaBexLegacyDirs(new string[] { "SetupFiles", "Uninstall" });
            RemoveEditorLegacyDirs(new string[] { "Uninstaller" });
            RemoveShortCut(new string[] { "GarveRel", "百度推广助手" });
            RemoveStartMenu(new string[] { "GarveRel", "百度推广助手" });
            
            if ((nRet = RemoveEditorRegistry()) != 0)
            {
                Helper.WriteExceptionLog(@"RemoveEditorRegistry");
                return nRet;
            }

            RemoveEditorUninstallRegistry();

            return 0;
        }

        /// <summary>
        /// Targeted uninstall: discovers the editor's public key tokens, derives the ClickOnce
        /// store path and the matching component names from them, deletes those cache files, then
        /// runs the shared folder, shortcut and registry cleanup. Returns 0 on success, -3 when
        /// token discovery throws, -1, -6 or -7 from InitEditorDeployPath, -3 when cache-file
        /// deletion fails, or the code from RemoveEditorRegistry.
        /// </summary>
        public static int Remove()
        {
            int nRet = 0;
                
            // Must run first: it clears and refills installedEditorPubToken, which
            // InitEditorDeployPath and RemoveEditorRegistry match against.
            if ((nRet = InitInstalledEditorPubToken()) != 0)
            {
                Helper.WriteExceptionLog(@"InitInstalledEditorPubToken");
                return nRet;
            }

            // With no tokens found, store discovery is skipped, and editorAppCacheFiles and
            // programRandomString keep the values from any earlier run; in a fresh process those
            // are empty and null.
            if ((null != installedEditorPubToken) && (0 < installedEditorPubToken.Count))
            {
                foreach (string sToken in installedEditorPubToken)
                {
                    Helper.WriteStepLog(@"token:" + sToken);
                }

                if ((nRet = InitEditorDeployPath()) != 0)
                {
                    Helper.WriteExceptionLog(@"InitEditorDeployPath");
                    return nRet;
                }
            }

            // Runs only when discovery named at least one Marks component.
            // RemoveEditorAppCacheFiles reports -2 on failure, but this method returns -3 for that
            // case.
            if ((null != editorAppCacheFiles) && (0 < editorAppCacheFiles.Count))   
            {
                if (RemoveEditorAppCacheFiles() != 0)
                {
                    Helper.WriteExceptionLog(@"RemoveEditorAppCacheFiles");
                    return nRet = -3;
                }
            }

            // The folder and shortcut steps match by folder names and shortcut contents rather
            // than by token, so they run even when discovery found nothing.
            RemoveVeldaBexLegacyDirs(new string[] { "SetupFiles", "Uninstall" });
            RemoveEditorLegacyDirs(new string[] { "Uninstaller" });
            RemoveShortCut(new string[] { "GarveRel", "百度推广助手" });
            RemoveStartMenu(new string[] { "GarveRel", "百度推广助手" });

            if ((nRet = RemoveEditorRegistry()) != 0)
            {
                Helper.WriteExceptionLog(@"RemoveEditorRegistry");
                return nRet;
            }

            RemoveEditorUninstallRegistry();

            return 0;
        }

        /// <summary>
        /// Deletes the named folders under the user's Programs start-menu folder. It then deletes
        /// any other Programs subfolder holding a .appref-ms file whose first line starts with the
        /// editor's deployment URL prefix. Each named folder, each link file and each folder delete
        /// has its own try.
        /// </summary>
        private static void RemoveStartMenu(string[] startMenuFolderNames)
        {
            if ((null == startMenuFolderNames) || (0 >= startMenuFolderNames.Length))
                return;

            foreach ( string sFName in startMenuFolderNames)
            {
                // SpecialFolder.Programs is the per-user start menu, so all-users start-menu
                // entries are not touched here.
                string sUserStartMenu = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Programs), sFName);
				try
                {
                    if (Directory.Exists(sUserStartMenu))
                    {
                        Directory.Delete(sUserStartMenu, true);
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one named folder is logged and the next name is still tried.
                    Helper.WriteExceptionLog(ex.ToString());
                    //ignore
                }
            }

            try
            {
                //delete sub-folders of the Programs folder that hold editor program links
                string sUserProgramsMenu = Environment.GetFolderPath(Environment.SpecialFolder.Programs);
                // Only the top level of Programs is scanned, and within each subfolder only its
                // own files, not nested ones.
                string[] arrSubDirs = Directory.GetDirectories(sUserProgramsMenu);
                if (null != arrSubDirs)
                {
                    foreach (string sDir in arrSubDirs)
                    {
                        bool bIsEditorApp = false;
                        // GetFiles sits outside the per-file try, so an error listing one
                        // subfolder lands in the outer catch and ends the scan for the subfolders
                        // after it.
                        string[] arrFiles = Directory.GetFiles(sDir, @"*.appref-ms");
                        if (null != arrFiles)
                        {
                            foreach (string file in arrFiles)
                            {
                                try
                                {
                                    using (StreamReader sr = new StreamReader(file))
                                    {
                                        if (null != sr)
                                        {
                                            // Only the first line is read, and the test is a
                                            // case-sensitive prefix match, so a URL that differs
                                            // in case or sits on a later line does not mark the
                                            // folder.
                                            string line = sr.ReadLine();
                                            if (null != line && line.StartsWith(@"https://api.baidu.com/editor"))
                                            {
                                                bIsEditorApp = true;
                                                // One matching link is enough to mark the whole
                                                // folder, and the recursive delete below also
                                                // removes any unrelated files in it.
                                                break;
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Helper.WriteExceptionLog(ex.ToString());
                                    //ignore
                                }
                            }

                            try
                            {
                                if (bIsEditorApp)
                                {
                                    Directory.Delete(sDir, true);
                                }
                            }
                            catch (Exception ex)
                            {
                                Helper.WriteExceptionLog(ex.ToString());
                                //ignore.
                            }
                        }
                    }
                }
            }
            catch (Exception exAll)
            {
                Helper.WriteExceptionLog(exAll.ToString());
                //ignore.
            }
        }

        /// <summary>
        /// Deletes .appref-ms files on the user's desktop whose first line starts with the editor's
        /// deployment URL prefix. editorNames only decides whether the scan runs at all: a null or
        /// empty array returns early, and the file choice never looks at the names.
        /// </summary>
        public static void RemoveShortCut(string[] editorNames)
        {
            try
            {                //delete editor desktop shortcuts
                if ((null == editorNames) || (0 >= editorNames.Length))
                    return;

                string sUserDesktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                // Only the desktop folder itself is searched, not its subfolders.
                string[] arrFiles = Directory.GetFiles(sUserDesktop, @"*.appref-ms");
                foreach (string file in arrFiles)
                {
                    bool bIsEditorShortcut = false;
                    try
                    {
                        using (StreamReader sr = new StreamReader(file))
                        {
                            if (null != sr)
                            {
                                string line = sr.ReadLine();
                                if (null != line && line.StartsWith(@"https://api.baidu.com/editor"))
                                {
                                    bIsEditorShortcut = true;
                                }
                            }
                        }
                        // The check sits after the using block, so the reader has released the
                        // file before File.Delete runs; deleting while the file is still open
                        // would fail with an IOException.
                        if (bIsEditorShortcut)
                        {
                            File.Delete(file);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one file is logged and the loop moves to the next file.
                        Helper.WriteExceptionLog(@"RemoveShortCut" + ex.ToString());
                        //ignore.
                    }
                }
            }
            catch (Exception exAll)
            {
                Helper.WriteExceptionLog(exAll.ToString());
                //ignore.
            }
        }
        /// <summary>
        /// Removes the given subfolders and the ini file under the local GarveRel data folder. The
        /// first error ends the whole method, so later folders and the ini file can be left behind.
        /// </summary>
        private static void RemoveEditorLegacyDirs(string[] removeDirs)
        {
            try
            {
                string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                appDataFolder = Path.Combine(appDataFolder, @"GarveRel");

                string sAdsfolder;

                // A null removeDirs throws here and is caught below, so the ini file is then kept
                // as well.
                foreach (string sDir in removeDirs)
                {
                    sAdsfolder = Path.Combine(appDataFolder, sDir);
                    if (Directory.Exists(sAdsfolder))
                    {
                        Directory.Delete(sAdsfolder, true);
                    }
                }

                //remove "GarveRel.ini" under folder GarveRel
                if (File.Exists(Path.Combine(appDataFolder, "GarveRel.ini")))
                {
                    File.Delete(Path.Combine(appDataFolder, "GarveRel.ini"));
                }
            }
            catch (Exception ex)
            {
                Helper.WriteExceptionLog(ex.ToString());
                //ignore.
            }
        }

        /// <summary>
        /// Deletes the named subfolders of LocalApplicationData\GarveRel, the same base folder
        /// RemoveEditorLegacyDirs uses, but leaves the ini file alone. Callers pass SetupFiles and
        /// Uninstall here and Uninstaller to the other method. The first failure skips the
        /// remaining folders.
        /// </summary>
        private static void RemoveVeldaBexLegacyDirs(string[] removeDirs)
        {
            try
            {
                string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                appDataFolder = Path.Combine(appDataFolder, @"GarveRel");

                string sAdsfolder;

                foreach (string sDir in removeDirs)
                {
                    sAdsfolder = Path.Combine(appDataFolder, sDir);
                    if (Directory.Exists(sAdsfolder))
                    {
                        Directory.Delete(sAdsfolder, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Helper.WriteExceptionLog(ex.ToString());
                //ignore.
            }
        }

        /// <summary>
        /// Searches the per-user Uninstall registry key for the first program whose
        /// UninstallStringOrig, or failing that UninstallString, contains GarveRel, and deletes
        /// that program's key tree. Only one entry is removed per call. This match is
        /// case-sensitive, unlike the lower-cased search in InitInstalledEditorPubToken.
        /// </summary>
        private static void RemoveEditorUninstallRegistry()
        {
            try 
	        {	        
                string UninstallkeyRoot = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";

                // Opened writable because DeleteSubKeyTree below needs write access; a missing key
                // returns null and nothing is done.
                using (RegistryKey uninstallKey = Registry.CurrentUser.OpenSubKey(UninstallkeyRoot, true))
                {
                    if (null != uninstallKey)
                    {
                        string[] arrProgs = uninstallKey.GetSubKeyNames();
                        if (null != arrProgs && arrProgs.Length > 0)
                        {
                            object objValue;
                            string sProgKey = null;
                            foreach (string sKey in arrProgs)
                            {
                                RegistryKey progKey = uninstallKey.OpenSubKey(sKey, true);

                                objValue = progKey.GetValue(@"UninstallStringOrig");
                                // A key is skipped only when neither value mentions GarveRel. For
                                // example, a key with no UninstallStringOrig and an
                                // UninstallString containing GarveRel is selected.
                                if (null == objValue || !(objValue.ToString().Contains(@"GarveRel")))
                                {
                                    objValue = progKey.GetValue(@"UninstallString");
                                    if (null == objValue || !(objValue.ToString().Contains(@"GarveRel")))
                                    {
                                        progKey.Close();
                                        progKey = null;
                                        continue;
                                    }
                                }

                                sProgKey = sKey;

                                progKey.Close();
                                break;
                            }

                            if (null != sProgKey)
                            {
                                // The loop only records the name; the single delete happens here,
                                // after progKey is closed.
                                uninstallKey.DeleteSubKeyTree(sProgKey);
                            }
                        }
                    }
                }
	        }
	        catch (Exception ex)
	        {
		        // Any registry error, such as missing write access, is logged and the uninstall
		        // entry stays in place.
		        Helper.WriteExceptionLog(ex.ToString());
	        }
        }

        /// <summary>
        /// Deletes the editor's ClickOnce entries under HKCU SideBySide\2.0 in five passes.
        /// Components and Marks subkeys are deleted when their names exactly equal an entry of
        /// editorAppCacheFiles; PackageMetadata, StateManager and Visibility subkeys are deleted
        /// when their names contain one of installedEditorPubToken. Both lists must be filled
        /// beforehand by the Init methods. Returns 0 in every path.
        /// </summary>
        private static int RemoveEditorRegistry()
        {
            // The path is relative to HKEY_CURRENT_USER; Path.Combine adds the backslash
            // separators that Windows registry paths use.
            string deployKeyRoot = @"Software\Classes\Software\Microsoft\Windows\CurrentVersion\Deployment\SideBySide\2.0";
            string sSubRoot;

            // The passes sit in separate try blocks, so a failure in one is logged and the
            // following passes still run.
            try
            {
                if (editorAppCacheFiles != null && 0 < editorAppCacheFiles.Count)
                {
                    sSubRoot = Path.Combine(deployKeyRoot, @"Components");
                    using (RegistryKey componentsKey = Registry.CurrentUser.OpenSubKey(sSubRoot, true))
                    {
                        if (null != componentsKey)
                        {
                            if (null != editorAppCacheFiles)
                            {
                                string[] arrComps = componentsKey.GetSubKeyNames();
                                foreach (string sComp in arrComps)
                                {
                                    // List.Contains is an exact, case-sensitive comparison, so a
                                    // component is deleted only when its key name equals a Marks
                                    // name found during discovery.
                                    if (editorAppCacheFiles.Contains(sComp))
                                    {
                                        componentsKey.DeleteSubKeyTree(sComp);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Helper.WriteExceptionLog(ex.ToString());
            }

            try
            {
                // With an empty token list the loops below match nothing, so no key is deleted.
                if ((null != installedEditorPubToken) && (0 <= installedEditorPubToken.Count))
                {
                    sSubRoot = Path.Combine(deployKeyRoot, @"PackageMetadata");
                    using (RegistryKey pagmetaKeyRoot = Registry.CurrentUser.OpenSubKey(sSubRoot, true))
                    {
                        if (null != pagmetaKeyRoot)
                        {
                            string[] arrPagMetaSubs = pagmetaKeyRoot.GetSubKeyNames();
                            if (null != arrPagMetaSubs)
                            {
                                foreach (string sPagMetaSub in arrPagMetaSubs)
                                {
                                    using (RegistryKey metaKey = pagmetaKeyRoot.OpenSubKey(sPagMetaSub, true))
                                    {
                                        // Matching happens one level below each PackageMetadata
                                        // child: the child itself is kept, and only its subkeys
                                        // whose names contain a token are deleted.
                                        string[] arrSubCompNames = metaKey.GetSubKeyNames();
                                        foreach (string sCompName in arrSubCompNames)
                                        {
                                            foreach (string sToken in installedEditorPubToken)
                                            {
                                                // This is a substring test, so a token ab12 also
                                                // matches a key named xab12y. The break stops after
                                                // one delete, so the same key is not deleted twice.
                                                if (sCompName.Contains(sToken))
                                                {
                                                    metaKey.DeleteSubKeyTree(sCompName);
                                                    break;
                                                }
                                            }
                                        }
                                    }

                                    
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Helper.WriteExceptionLog(ex.ToString());
            }

            try
            {
                if ((null != installedEditorPubToken) && (0 <= installedEditorPubToken.Count))
                {
                    // Applications and Families share one try, so an error in the Applications
                    // pass also skips the Families pass.
                    string sStateRoot = Path.Combine(deployKeyRoot, @"StateManager");

                    string sAppRoot = Path.Combine(sStateRoot, @"Applications");
                    using (RegistryKey appsKey = Registry.CurrentUser.OpenSubKey(sAppRoot, true))
                    {
                        if (null != appsKey)
                        {
                            string[] arrApps = appsKey.GetSubKeyNames();
                            if ((null != arrApps) && (0 <= arrApps.Length))
                            {
                                foreach(string sAppInstalled in arrApps)
                                {
                                    foreach (string sToken in installedEditorPubToken)
                                    {
                                        if (sAppInstalled.Contains(sToken))
                                        {
                                            appsKey.DeleteSubKeyTree(sAppInstalled);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    
                    string sAppFamilies = Path.Combine(sStateRoot, @"Families");
                    using (RegistryKey familyKey = Registry.CurrentUser.OpenSubKey(sAppFamilies, true))
                    {
                        if (null != familyKey)
                        {
                            string[] arrFamilies = familyKey.GetSubKeyNames();
                            if ((null != arrFamilies) && (0 <= arrFamilies.Length))
                            {
                                foreach (string sFamily in arrFamilies)
                                {
                                    // A family is selected when its name contains a token or,
                                    // failing that, when its LastRunVersion binary value, read as
                                    // text, contains one.
                                    bool bSubFamily = false;
                                    foreach (string sToken in installedEditorPubToken)
                                    {
                                        if (sFamily.Contains(sToken))
                                        {
                                            bSubFamily = true;
                                            break;
                                        }
                                    }

                                    if (!bSubFamily)
                                    {
                                        //GetLastRunVersion
                                        using (RegistryKey subFamilyKey = familyKey.OpenSubKey(sFamily, true))
                                        {
                                            if (null != subFamilyKey)
                                            {
                                               object objVer = subFamilyKey.GetValue(@"LastRunVersion");
                                               if (null != objVer && objVer is Byte[])
                                               {
                                                   // Bytes are decoded one per character as ASCII, so a
                                                   // match needs the token's characters stored as
                                                   // consecutive single bytes.
                                                   string sVer = Encoding.ASCII.GetString(objVer as Byte[]);
                                                   foreach (string sToken in installedEditorPubToken)
                                                   {
                                                       if (sVer.Contains(sToken))
                                                       {
                                                           bSubFamily = true;
                                                           break;
                                                       }
                                                   }
                                               }
                                            }
                                        }
                                    }

                                    // Deletion happens after both checks, so a family is deleted
                                    // at most once.
                                    if (bSubFamily)
                                    {
                                        familyKey.DeleteSubKeyTree(sFamily);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Helper.WriteExceptionLog(ex.ToString());
            }
            
            try
            {
                if ((null != installedEditorPubToken) && (0 <= installedEditorPubToken.Count))
                {
                    sSubRoot = Path.Combine(deployKeyRoot, @"Visibility");
                    using (RegistryKey visibilityKey = Registry.CurrentUser.OpenSubKey(sSubRoot, true))
                    {
                        if (null != visibilityKey)
                        {
                            string[] arrVisibilityKeys = visibilityKey.GetSubKeyNames();
                            if (null != arrVisibilityKeys)
                            {
                                foreach (string sVis in arrVisibilityKeys)
                                {
                                    foreach (string sToken in installedEditorPubToken)
                                    {
                                        // Same substring rule as the other token passes: at most
                                        // one delete per Visibility key, then the loop moves to
                                        // the next key.
                                        if (sVis.Contains(sToken))
                                        {
                                            visibilityKey.DeleteSubKeyTree(sVis);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }   
                }
            }
            catch (Exception ex)
            {
                Helper.WriteExceptionLog(ex.ToString());
            }
            
            try
            {
                if (null != editorAppCacheFiles && (0 <= editorAppCacheFiles.Count))
                {
                    // Marks, like Components, is matched by exact name against
                    // editorAppCacheFiles, which InitEditorDeployPath filled from this same Marks
                    // key.
                    sSubRoot = Path.Combine(deployKeyRoot, @"Marks");
                    using (RegistryKey marksKey = Registry.CurrentUser.OpenSubKey(sSubRoot, true))
                    {
                        if (null != marksKey)
                        {
                            string[] arrMarks = marksKey.GetSubKeyNames();
                            if (null != arrMarks)
                            {
                                foreach (string sMarkKey in arrMarks)
                                {
                                    if (editorAppCacheFiles.Contains(sMarkKey))
                                    {
                                        marksKey.DeleteSubKeyTree(sMarkKey);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Helper.WriteExceptionLog(ex.ToString());
            }
            
            return 0;
        }


        /// <summary>
        /// For each discovered component name, deletes its .cdf-ms and .manifest files from the
        /// store's manifests folder, then its folder under the store root. Returns 0 on success or
        /// when editorAppCacheFiles or programRandomString is null, and -2 if any delete throws.
        /// The first error stops all remaining deletions.
        /// </summary>
        private static int RemoveEditorAppCacheFiles()
        {
            int nRet = 0;
           
            try 
	        {
                if (editorAppCacheFiles == null || programRandomString == null)
                {
                    Helper.WriteStepLog(@"null == editorAppCacheFiles, null == programRandomString");
                    // programRandomString stays null until InitEditorDeployPath has read the store
                    // string, so calling this first deletes nothing and still reports 0.
                    return nRet = 0;
                }

                Version curOSVer = Environment.OSVersion.Version;
		        string sAppCacheFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // Major version 5 covers Windows XP and Server 2003, where the Apps folder sits
                // one level above LocalApplicationData; later versions use LocalApplicationData
                // itself.
                if (curOSVer.Major == 5)
                {
                    sAppCacheFolder = Path.Combine(sAppCacheFolder, @"..");
                }

                Helper.WriteStepLog(sAppCacheFolder);
                // With a store string of abcdefgh.ijk\lmnopqrs.tuv, this is
                // <base>\Apps\2.0\abcdefgh.ijk\lmnopqrs.tuv\manifests.
                string sManifestsPath = Path.Combine(sAppCacheFolder, @"Apps", @"2.0", programRandomString, @"manifests");
                Helper.WriteStepLog(sManifestsPath);
                                
                foreach (String sAppCacheFile in editorAppCacheFiles)
                {
                    // Example: for a component name x, x.cdf-ms and x.manifest are removed from
                    // manifests, and then the folder x under the store root.
                    if (File.Exists(Path.Combine(sManifestsPath, sAppCacheFile + @".cdf-ms")))
                    {
                        File.Delete(Path.Combine(sManifestsPath, sAppCacheFile + @".cdf-ms"));
                    }
                    
                    if (File.Exists(Path.Combine(sManifestsPath, sAppCacheFile + @".manifest")))
                    {
                        File.Delete(Path.Combine(sManifestsPath, sAppCacheFile + @".manifest"));
                    }
                }
                
                // Manifests are removed before the component folders, and the folder pass runs
                // only if every file delete succeeded.
                string sDeployRoot = Path.Combine(sAppCacheFolder, @"Apps", @"2.0", programRandomString);
                foreach (string sAppCacheFile in editorAppCacheFiles)
                {
                    if (Directory.Exists(Path.Combine(sDeployRoot, sAppCacheFile)))
                    {
                        Directory.Delete(Path.Combine(sDeployRoot, sAppCacheFile), true);
                    }
                }
	        }
	        catch (Exception ex)
	        {
		        Helper.WriteExceptionLog(ex.ToString());
                nRet = -2;
	        }

            return nRet;
        }

        /// <summary>
        /// Reads the per-user ClickOnce store string and fills editorAppCacheFiles with the Marks
        /// component names tied to the editor. A component matches by the text GarveRel in
        /// identity, or by a public key token in identity, appid or any other binary value. Returns
        /// 0 when a key is missing, -6 without ComponentStore_RandomString, -7 on any exception,
        /// and -1 if a list is null.
        /// </summary>
        private static int InitEditorDeployPath()
        {
            int nRet = 0;

            if (null == editorDataPath || null == editorAppCacheFiles || null == installedEditorPubToken)
            {
                Helper.WriteExceptionLog(@"at least one of editorDataPath, editorAppCacheFiles, installedEditorPubToken is null");
                return nRet = -1;
            }

            // Results are rebuilt from scratch, so a run that returns early leaves the lists empty
            // and programRandomString null.
            editorDataPath.Clear();
            editorAppCacheFiles.Clear();
            programRandomString = null;

            //HKCU\Software\Classes\Software\Microsoft\Windows\CurrentVersion\Deployment\SideBySide\2.0
            string deployKeyRoot = @"Software\Classes\Software\Microsoft\Windows\CurrentVersion\Deployment";

            try
            {
                Helper.WriteStepLog(@"open" + deployKeyRoot);
                using (RegistryKey deployKey = Registry.CurrentUser.OpenSubKey(deployKeyRoot, true))	//need key write permission.
                {
                    if (null == deployKey)
                    {
                        Helper.WriteStepLog(@"can not find" + deployKeyRoot);
                        return nRet = 0;	//nothing wrong, just no need to clear related registry and cache files.
                    }

                    Helper.WriteStepLog(@"open SideBySide");
                    using (RegistryKey appSbsRoot = deployKey.OpenSubKey(@"SideBySide", true))	//must exists. need key write permission.
                    {
                        if (null == appSbsRoot)
                        {
                            Helper.WriteStepLog(@"can not find" + Path.Combine(deployKeyRoot, @"SideBySide"));
                            return nRet = 0;	//alse nothing wrong.
                        } 

                        string[] arrAppSbsSubs;
                        // The subkey and value names are only written to the step log; nothing
                        // below depends on them.
                        arrAppSbsSubs = appSbsRoot.GetSubKeyNames();
                        if (null != arrAppSbsSubs)
                        {
                            foreach (string sub in arrAppSbsSubs)
                            {
                                Helper.WriteStepLog(sub);
                            }
                        }

                        string[] arrAppSbsValue;
                        arrAppSbsValue = appSbsRoot.GetValueNames();
                        if (null != arrAppSbsValue)
                        {
                            foreach (string value in arrAppSbsValue)
                            {
                                Helper.WriteStepLog(value);
                            }
                        }

                        Helper.WriteStepLog(@"open2.0");
                        using (RegistryKey sideBySide20Key = appSbsRoot.OpenSubKey(@"2.0", true))	//must exists. need key write permission.
                        {
                            if (null == sideBySide20Key)
                            {
                                Helper.WriteStepLog(@"can not find 2.0");
                                return nRet = 0;	//alse nothing wrong.
                            }
                            Helper.WriteStepLog(@"find deployRoot" + deployKeyRoot);

                            // Unlike the missing keys above, this case returns a nonzero code,
                            // which makes Remove stop before any deletion.
                            object appcacheRandomObj = sideBySide20Key.GetValue(@"ComponentStore_RandomString");
                            if (null == appcacheRandomObj)
                            {
                                Helper.WriteStepLog(@"no ComponentStore_RandomString");
                                return nRet = -6;	//no ClickOnce component store.
                            }
                            programRandomString = appcacheRandomObj.ToString();
                            // Splits the 22-char store string into two dotted 8.3 folder names:
                            // chars 0-7 "." 8-10 "\" 11-18 "." 19-21, so an input of
                            // "abcdefghijklmnopqrstuv" gives "abcdefgh.ijk\lmnopqrs.tuv" ("/" on Unix). Shorter
                            // values throw here and are caught below as -7.
                            programRandomString = programRandomString.Substring(0,8) + @"." + programRandomString.Substring(8, 3) + Path.DirectorySeparatorChar + programRandomString.Substring(11, 8) + @"." + programRandomString.Substring(19, 3);

                            Helper.WriteStepLog(@"Marks");
                            // A missing Marks key is not an error: the method returns 0 with
                            // editorAppCacheFiles empty.
                            using (RegistryKey marksKey = sideBySide20Key.OpenSubKey(@"Marks", true))	//must exists. need key write permission.
                            {
                                if (null != marksKey)
                                {

                                    string[] arrMarkSubName = marksKey.GetSubKeyNames();
                                    if (null != arrMarkSubName)
                                    {
                                        foreach (string sMarkSubName in arrMarkSubName)
                                        {
                                            Helper.WriteStepLog(@"compName:" + sMarkSubName);
                                            using (RegistryKey subMarkKey = marksKey.OpenSubKey(sMarkSubName, true))
                                            {
                                                if (null == subMarkKey)
                                                {
                                                    continue;
                                                }

                                                // Three checks run in turn: identity, then appid,
                                                // then every other value. Each ends in continue once
                                                // the component is added, so a mark name is added at
                                                // most once.
                                                bool bAddApp = false;
                                                string sMarkValue = string.Empty;
                                                object markvalue = subMarkKey.GetValue(@"identity");
                                                if (null != markvalue)
                                                {
                                                    if (markvalue is byte[])
                                                    {
                                                        // Only byte-array (REG_BINARY) values are decoded;
                                                        // other value kinds are left as empty text.
                                                        sMarkValue = Encoding.ASCII.GetString(markvalue as byte[]);
                                                    }

                                                    if (null != sMarkValue)
                                                    {
                                                        // GarveRel is matched here in the identity value
                                                        // only; appid and the other values are matched by
                                                        // token alone.
                                                        if (sMarkValue.Contains(@"GarveRel"))
                                                        {
                                                            bAddApp = true;
                                                        }
                                                        else
                                                        {
                                                            foreach (string sPubToken in installedEditorPubToken)
                                                            {
                                                                if (sMarkValue.Contains(sPubToken))
                                                                {
                                                                    bAddApp = true;
                                                                    break;
                                                                }
                                                            }
                                                        }


                                                        if (bAddApp)
                                                        {
                                                            editorAppCacheFiles.Add(sMarkSubName);
                                                            continue;
                                                        }
                                                    }
                                                }

                                                // Reached when identity is missing or did not match,
                                                // so bAddApp is still false here.
                                                markvalue = subMarkKey.GetValue(@"appid");
                                                if (null != markvalue)
                                                {
                                                    sMarkValue = string.Empty;
                                                    if (markvalue is byte[])
                                                    {
                                                        sMarkValue = Encoding.ASCII.GetString(markvalue as byte[]);
                                                    }
                                                    if (null != sMarkValue)
                                                    {
                                                        foreach (string sPubToken in installedEditorPubToken)
                                                        {
                                                            if (sMarkValue.Contains(sPubToken))
                                                            {
                                                                bAddApp = true;
                                                                break;
                                                            }
                                                        }
                                                        if (bAddApp)
                                                        {
                                                            editorAppCacheFiles.Add(sMarkSubName);
                                                            continue;
                                                        }
                                                    }
                                                }

                                                string[] arrMarkValue = subMarkKey.GetValueNames();
                                                if (null == arrMarkValue)
                                                {
                                                    continue;
                                                }
                                                foreach (string sMarkNameValue in arrMarkValue)
                                                {
                                                    // identity and appid were already tested above and
                                                    // are skipped; string == is an ordinal,
                                                    // case-sensitive comparison.
                                                    if (@"appid" == sMarkNameValue || @"identity" == sMarkNameValue)
                                                    {
                                                        continue;
                                                    }
                                                    markvalue = subMarkKey.GetValue(sMarkNameValue);
                                                    if (null != markvalue)
                                                    {
                                                        sMarkValue = string.Empty;
                                                        if (markvalue is byte[])
                                                        {
                                                            sMarkValue = Encoding.ASCII.GetString(markvalue as byte[]);
                                                        }
                                                        if (null != sMarkValue)
                                                        {
                                                            foreach (string sPubToken in installedEditorPubToken)
                                                            {
                                                                if (sMarkValue.Contains(sPubToken))
                                                                {
                                                                    bAddApp = true;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                        if (bAddApp)
                                                        {
                                                            // The break leaves the value loop, and the single
                                                            // add happens below.
                                                            break;
                                                        }
                                                    }
                                                }

                                                if (bAddApp)
                                                {
                                                    editorAppCacheFiles.Add(sMarkSubName);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This also catches the Substring failure for a store string shorter than 22
                // characters. editorAppCacheFiles may then hold a partial set, but Remove stops on
                // -7.
                Helper.WriteExceptionLog(ex.ToString() + ex.Message);
                nRet = -7;
            }


            return nRet;
        }

        /// <summary>
        /// Scans each program key under HKCU Uninstall for the first of seven text fields whose
        /// value contains an editor name, compared case-insensitively. A matching key's name is
        /// recorded in editorUninstallRegistryFolder, and the first PublicKeyToken found in
        /// UninstallString, ShortcutAppId or UninstallStringOrig goes into installedEditorPubToken.
        /// Returns 0, including when the Uninstall key or its subkeys are absent, and -3 if
        /// anything throws.
        /// </summary>
        private static int InitInstalledEditorPubToken()
        {
            int nRet = 0;
            string UninstallkeyRoot = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";
            string[] sEditorNames = { @"GarveRel", @"百度推广助手", @"GarveRel" };
            string[] sUninstallFields = { @"DisplayName", @"Publisher", @"ShortcutFolderName", @"SupportShortcutFileName", @"UninstallString", @"ShortcutAppId", @"UninstallStringOrig" };
            string[] sUninstallValues = { @"UninstallString", @"ShortcutAppId", @"UninstallStringOrig" };

            // Both lists are cleared before scanning, so repeated Remove calls do not accumulate
            // tokens from earlier runs.
            if (null != installedEditorPubToken)
            {
                installedEditorPubToken.Clear();
            }
            if (null != editorUninstallRegistryFolder)
            {
                editorUninstallRegistryFolder.Clear();
            }

            try
            {
                // Opened read-only, since this method only reads values.
                using (RegistryKey uninstallKey = Registry.CurrentUser.OpenSubKey(UninstallkeyRoot))
                {
                    if (null == uninstallKey)
                    {
                        Helper.WriteStepLog(@"InitInstalledEditorPubToken, no uninstallKeyRoot:" + UninstallkeyRoot);
                        return nRet = 0;
                    }

                    string[] arrProgs = uninstallKey.GetSubKeyNames();
                    if (null == arrProgs || 0 >= arrProgs.Length)
                    {
                        Helper.WriteStepLog(@"No programs in " + UninstallkeyRoot);
                        return nRet = 0;
                    }

                    object objval;
                    foreach (string sKey in arrProgs)
                    {
                        using (RegistryKey progKey = uninstallKey.OpenSubKey(sKey))
                        {
                            bool bIsEditor = false;

                            foreach (string sFieldName in sUninstallFields)
                            {
                                objval = progKey.GetValue(sFieldName);

                                if (objval != null)
                                {
                                    foreach (string sEditor in sEditorNames)
                                    {
                                        // Both sides are lower-cased, so a DisplayName reading
                                        // garverel editor matches GarveRel.
                                        if (objval.ToString().ToLower().Contains(sEditor.ToLower()))
                                        {
                                            // The key is added only once, because the breaks below
                                            // end both the name loop and the field loop.
                                            editorUninstallRegistryFolder.Add(sKey);
                                            
                                            foreach (string sValueName in sUninstallValues)
                                            {
                                                objval = progKey.GetValue(sValueName);
                                                if (null != objval)
                                                {
                                                    // Example: text containing
                                                    // PublicKeyToken=0a1b2c3d4e5f6789,
                                                    // processorArchitecture yields the token
                                                    // 0a1b2c3d4e5f6789. The comma after the token is
                                                    // required, so a token at the very end of the text
                                                    // does not match.
                                                    System.Text.RegularExpressions.Regex regx = new System.Text.RegularExpressions.Regex(@"PublicKeyToken=(\w+),", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                                    System.Text.RegularExpressions.Match match = regx.Match(objval.ToString());
                                                    if (match.Success)
                                                    {
                                                        if (match.Groups.Count < 2)
	                                                    {
		                                                    break;	
	                                                    }
                                                        // At most one token per program key: the first value
                                                        // containing a match supplies it, and the later
                                                        // values are not checked.
                                                        installedEditorPubToken.Add(match.Groups[1].ToString());
                                                        break;
                                                    }
                                                }
                                            }

                                            // The key counts as the editor's even when no token
                                            // was found, so editorUninstallRegistryFolder can list
                                            // keys that add nothing to installedEditorPubToken.
                                            bIsEditor = true;
                                            break;
                                        }
                                    }

                                    if (bIsEditor)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On -3, Remove stops before any deletion, although the lists may already hold
                // partial results.
                Helper.WriteExceptionLog(ex.ToString() + ex.Message);
                nRet = -3;
            }

            return nRet;
        }


        /// <summary>
        /// Public key tokens of the installed editor, filled by InitInstalledEditorPubToken. The
        /// discovery and registry passes match names and values that contain any of them.
        /// </summary>
        private static List<string> installedEditorPubToken = new List<string>();
        /// <summary>
        /// ClickOnce store subpath that InitEditorDeployPath builds from
        /// ComponentStore_RandomString, for example abcdefgh.ijk\lmnopqrs.tuv. It is null until
        /// then, which makes RemoveEditorAppCacheFiles delete nothing.
        /// </summary>
        private static string programRandomString = null;
        private static List<string> editorUninstallRegistryFolder = new List<string>();      //save uninstall keys of the editor in "HKCU\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall"
        private static List<string> editorAppCacheFiles = new List<string>();                  //save cache file names of the editor.            
        private static List<string> editorDataPath = new List<string>();                       //save deploy path of the editor.
    }
}
