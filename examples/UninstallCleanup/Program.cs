/*
 * Builds a throwaway per-user install of the editor beside one other application, runs
 * RemoveGarveRel.Remove over it and reports whether each file and registry key it laid is still
 * there. Run without arguments, Main makes a fresh folder under the temp path, starts a child mono
 * process with HOME set to that folder, and deletes the folder once the child ends. The child
 * (RunInHome) stops unless its personal folder really is that folder, then calls Lay, Remove and
 * the checks in that order. The child's exit code, which is Remove's result or 2, becomes the
 * parent's exit code.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using GarveRel.InstallerHelper;
using Microsoft.Win32;

namespace UninstallCleanup
{
    /// <summary>
    /// Runs the uninstall clean-up (RemoveGarveRel.Remove) on a per-user layout made up under a
    /// temporary home folder, and prints what it removed and what it left.
    ///
    /// Mono reads HOME once at start (the desktop folder and its per-user registry under
    /// ~/.mono/registry follow it), so without arguments the program makes the temporary home and
    /// runs itself again with HOME set to it; "--home DIR" is that second run.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Token runs through every name, path and identity string laid for the editor, and
        /// OtherToken through those of the other application.
        /// </summary>
        private const string Token = "4e2a8f1c9b3d7e65";
        private const string OtherToken = "a1b2c3d4e5f60718";
        private const string StoreString = "ABCDEFGHIJKLMNOPQRSTUV";       // folders ABCDEFGH.IJK/LMNOPQRS.TUV
        /// <summary>
        /// Side-by-side component names, used both as folder names in the application store and as
        /// key names under Marks, Components and PackageMetadata.
        /// </summary>
        private const string Component = "garv..tion_4e2a8f1c9b3d7e65_0001.0000_1a2b3c4d5e6f7a8b";
        private const string OtherComponent = "othe..tion_a1b2c3d4e5f60718_0002.0000_8b7a6f5e4d3c2b1a";
        private const string UninstallRoot = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";
        private const string SideBySide = @"Software\Classes\Software\Microsoft\Windows\CurrentVersion\Deployment\SideBySide\2.0";

        public static int Main(string[] args)
        {
            // Only exactly two arguments of the form "--home DIR" select the child run; anything
            // else, including a bare "--home", starts a new parent run.
            if (args.Length == 2 && args[0] == "--home")
            {
                return RunInHome(args[1]);
            }

            // The GUID in "N" form (32 hex digits, no dashes) gives each run its own home.
            string home = Path.Combine(Path.GetTempPath(), "UninstallCleanup-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            try
            {
                return RunChild(typeof(Program).Assembly.Location, home);
            }
            finally
            {
                // Runs whether the child succeeds, fails or RunChild throws, so the laid files and
                // the per-user registry kept under the temporary home go with the folder.
                Directory.Delete(home, true);
            }
        }

        /// <summary>Runs this program under mono with HOME set to home; returns its exit code.</summary>
        public static int RunChild(string exePath, string home)
        {
            // The exe path and home are wrapped in double quotes so that paths with spaces reach
            // the child as single arguments.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exePath + "\" --home \"" + home + "\"");
            // UseShellExecute must be false for EnvironmentVariables to reach the started process.
            psi.UseShellExecute = false;
            psi.WorkingDirectory = home;
            psi.EnvironmentVariables["HOME"] = home;
            // Clearing the XDG variables makes the special folders the child asks for fall back to
            // their defaults under HOME instead of to directories named by the parent's
            // environment.
            psi.EnvironmentVariables.Remove("XDG_DATA_HOME");
            psi.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            using (Process p = Process.Start(psi))
            {
                // Blocks until the child exits; nothing is redirected, so the child's output
                // appears on this console.
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        private static int RunInHome(string home)
        {
            string personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Keeps the real profile untouched: if HOME did not take effect, the personal folder
            // is elsewhere and the run stops with exit code 2 before anything is laid or removed.
            // Trailing slashes are trimmed so "/tmp/x/" and "/tmp/x" compare equal.
            if (Path.GetFullPath(personal).TrimEnd('/') != Path.GetFullPath(home).TrimEnd('/'))
            {
                Console.Error.WriteLine("HOME is " + personal + ", not " + home + "; nothing done.");
                return 2;
            }

            // Everything is laid before Remove runs; the returned checks are evaluated only
            // afterwards, in the order the items were laid.
            List<KeyValuePair<string, Func<bool>>> items = Lay();
            int result = RemoveGarveRel.Remove();
            Console.WriteLine("RemoveGarveRel.Remove() returned " + result);
            foreach (KeyValuePair<string, Func<bool>> item in items)
            {
                // A check returning true means the item still exists; home is printed as "~" so
                // the output does not depend on the random folder name.
                Console.WriteLine((item.Value() ? "kept     " : "removed  ") + item.Key.Replace(home, "~"));
            }
            return result;
        }

        /// <summary>
        /// Lays out an installed editor and one other per-user application; returns each item with
        /// a check that it is still there.
        /// </summary>
        private static List<KeyValuePair<string, Func<bool>>> Lay()
        {
            List<KeyValuePair<string, Func<bool>>> items = new List<KeyValuePair<string, Func<bool>>>();
            // Resolved in the child, so both folders lie under the temporary HOME.
            string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            // The two lowest folders use the same store name that is written below as
            // ComponentStore_RandomString, so the path and the registry value name one folder.
            string store = Path.Combine(local, "Apps", "2.0", "ABCDEFGH.IJK", "LMNOPQRS.TUV");
            string editorData = Path.Combine(local, "GarveRel");

            // files: application cache, the editor's set-up folders, desktop shortcuts
            AddFile(items, Path.Combine(store, Component, "GarveRel.exe"), "");
            AddFile(items, Path.Combine(store, "manifests", Component + ".manifest"), "");
            AddFile(items, Path.Combine(store, "manifests", Component + ".cdf-ms"), "");
            AddFile(items, Path.Combine(store, OtherComponent, "Other.exe"), "");
            AddFile(items, Path.Combine(store, "manifests", OtherComponent + ".manifest"), "");
            AddFile(items, Path.Combine(editorData, "SetupFiles", "setup.log"), "");
            AddFile(items, Path.Combine(editorData, "Uninstall", "uninstall.log"), "");
            AddFile(items, Path.Combine(editorData, "Uninstaller", "Uninstaller.exe"), "");
            AddFile(items, Path.Combine(editorData, "GarveRel.ini"), "");
            AddFile(items, Path.Combine(editorData, "DB", "common.db"), "");
            // Each desktop shortcut holds one line: its deployment location and the identity with
            // its application's public key token; AddFile appends the line break.
            AddFile(items, Path.Combine(desktop, "GarveRel.appref-ms"),
                "https://api.baidu.com/editor/GarveRel.application#GarveRel.application, Culture=neutral, PublicKeyToken=" + Token + ", processorArchitecture=msil");
            AddFile(items, Path.Combine(desktop, "Other.appref-ms"),
                "http://127.0.0.1/other/Other.application#Other.application, Culture=neutral, PublicKeyToken=" + OtherToken + ", processorArchitecture=msil");

            // registry: uninstall entries and the ClickOnce deployment keys
            AddKey(items, UninstallRoot + @"\" + "b7d2c9e04f1a3e68",
                "DisplayName", "GarveRel",
                "UninstallString", "rundll32.exe dfshim.dll,ShArpMaintain GarveRel.application, Culture=neutral, PublicKeyToken=" + Token + ", processorArchitecture=msil");
            // Both uninstall entries carry a DisplayName and an UninstallString naming the
            // application's identity with its own token.
            AddKey(items, UninstallRoot + @"\" + "0c4f6a2e9d8b1735",
                "DisplayName", "Other",
                "UninstallString", "rundll32.exe dfshim.dll,ShArpMaintain Other.application, Culture=neutral, PublicKeyToken=" + OtherToken + ", processorArchitecture=msil");
            // The store name is written directly instead of through AddKey, so neither this value
            // nor the SideBySide key itself is among the reported items.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SideBySide))
            {
                key.SetValue("ComponentStore_RandomString", StoreString);
            }
            // The identity is passed as bytes, so SetValue stores it as a binary value, not a
            // string.
            AddKey(items, SideBySide + @"\Marks\" + Component,
                "identity", Encoding.ASCII.GetBytes("GarveRel.exe, Version=1.0.0.0, Culture=neutral, PublicKeyToken=" + Token + ", processorArchitecture=msil, type=win32"));
            AddKey(items, SideBySide + @"\Marks\" + OtherComponent,
                "identity", Encoding.ASCII.GetBytes("Other.exe, Version=2.0.0.0, Culture=neutral, PublicKeyToken=" + OtherToken + ", processorArchitecture=msil, type=win32"));
            // Keys from here on are created empty; only whether they exist is checked.
            AddKey(items, SideBySide + @"\Components\" + Component);
            AddKey(items, SideBySide + @"\Components\" + OtherComponent);
            AddKey(items, SideBySide + @"\PackageMetadata\{2ec93463-b0c3-45e1-8364-327e96aea856}_{3f471841-eef2-47d6-89c0-d028f03a4ad5}\" + Component);
            AddKey(items, SideBySide + @"\PackageMetadata\{2ec93463-b0c3-45e1-8364-327e96aea856}_{3f471841-eef2-47d6-89c0-d028f03a4ad5}\" + OtherComponent);
            AddKey(items, SideBySide + @"\StateManager\Applications\garv..tion_" + Token + "_0001.0000_msil");
            AddKey(items, SideBySide + @"\StateManager\Applications\othe..tion_" + OtherToken + "_0002.0000_msil");
            AddKey(items, SideBySide + @"\StateManager\Families\garv..tion_" + Token + "_msil");
            AddKey(items, SideBySide + @"\StateManager\Families\othe..tion_" + OtherToken + "_msil");
            AddKey(items, SideBySide + @"\Visibility\garv..tion_" + Token + "_0001.0000_msil");
            AddKey(items, SideBySide + @"\Visibility\othe..tion_" + OtherToken + "_0002.0000_msil");
            return items;
        }

        /// <summary>
        /// Creates any missing folders and writes firstLine plus a line break, so an empty
        /// firstLine gives a file holding one line break. The recorded check calls File.Exists only
        /// when it is run.
        /// </summary>
        private static void AddFile(List<KeyValuePair<string, Func<bool>>> items, string path, string firstLine)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, firstLine + Environment.NewLine);
            // The lambda captures path, so each check tests its own file when it runs after
            // Remove.
            items.Add(new KeyValuePair<string, Func<bool>>(path, () => File.Exists(path)));
        }

        /// <summary>
        /// namesAndValues alternates value name and value; the i + 1 bound ignores an odd trailing
        /// element, and no arguments give an empty key. Names must be strings, or the cast throws.
        /// </summary>
        private static void AddKey(List<KeyValuePair<string, Func<bool>>> items, string path, params object[] namesAndValues)
        {
            // CreateSubKey opens the key if it already exists and creates any missing parent keys
            // on the way.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
            {
                for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
                {
                    key.SetValue((string)namesAndValues[i], namesAndValues[i + 1]);
                }
            }
            // Listed with an "HKCU\" prefix. The check opens the key read-only and counts a null
            // result as removed; a using block on a null reference disposes nothing.
            items.Add(new KeyValuePair<string, Func<bool>>(@"HKCU\" + path, () =>
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path))
                {
                    return key != null;
                }
            }));
        }
    }
}
