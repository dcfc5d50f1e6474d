/*
 * Checks the uninstall clean-up by running UninstallCleanup.exe in a child process against a
 * scratch HOME. It then inspects which files, folders and registry-key folders remain. The checked
 * paths cover the local application store and its manifests, the program's own folder under
 * .local/share, desktop shortcuts, and the per-user registry's uninstall and side-by-side keys.
 * Every entry of the editor must be gone. The other application's entries and the program's
 * DB/common.db must survive.
 */
using System;
using System.IO;
using Xunit;

namespace GarveRel.Tests
{
    public class InstallerHelperTests
    {
        /// <summary>
        /// The uninstall clean-up runs in a child process whose HOME is a temporary folder (Mono
        /// reads HOME once at start; its per-user registry lives under HOME/.mono/registry, one
        /// lower-case folder a key). The layout is the example's: the editor and one other
        /// ClickOnce application installed side by side.
        /// </summary>
        [Fact]
        public void RemoveDeletesOnlyTheEditorsCacheShortcutsAndKeys()
        {
            // Each run gets a new temporary HOME, which finally deletes whatever the outcome.
            string home = Path.Combine(Path.GetTempPath(), "uninstall-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            try
            {
                string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UninstallCleanup.exe");
                // The executable is looked up beside the test assembly. RunChild's result must be
                // 0 before any path is checked.
                Assert.Equal(0, UninstallCleanup.Program.RunChild(exe, home));

                string local = Path.Combine(home, ".local", "share");
                string store = Path.Combine(local, "Apps", "2.0", "ABCDEFGH.IJK", "LMNOPQRS.TUV");
                string editor = "garv..tion_4e2a8f1c9b3d7e65_0001.0000_1a2b3c4d5e6f7a8b";
                string other = "othe..tion_a1b2c3d4e5f60718_0002.0000_8b7a6f5e4d3c2b1a";
                // Registry keys are folders under HOME, so each key path is built with
                // Path.Combine down from CurrentUser/software.
                string reg = Path.Combine(home, ".mono", "registry", "CurrentUser", "software");
                string sbs = Path.Combine(reg, "classes", "software", "microsoft", "windows", "currentversion", "deployment", "sidebyside", "2.0");
                string uninstall = Path.Combine(reg, "microsoft", "windows", "currentversion", "uninstall");

                // Everything of the editor is gone: its store folder, both manifest files, the
                // SetupFiles and Uninstaller folders, the ini file, the desktop shortcut, its
                // uninstall key, and its marks, components, state manager family and visibility
                // keys.
                Assert.False(Directory.Exists(Path.Combine(store, editor)));
                Assert.False(File.Exists(Path.Combine(store, "manifests", editor + ".manifest")));
                Assert.False(File.Exists(Path.Combine(store, "manifests", editor + ".cdf-ms")));
                Assert.False(Directory.Exists(Path.Combine(local, "GarveRel", "SetupFiles")));
                Assert.False(Directory.Exists(Path.Combine(local, "GarveRel", "Uninstaller")));
                Assert.False(File.Exists(Path.Combine(local, "GarveRel", "GarveRel.ini")));
                Assert.False(File.Exists(Path.Combine(home, "Desktop", "GarveRel.appref-ms")));
                Assert.False(Directory.Exists(Path.Combine(uninstall, "b7d2c9e04f1a3e68")));
                Assert.False(Directory.Exists(Path.Combine(sbs, "marks", editor)));
                Assert.False(Directory.Exists(Path.Combine(sbs, "components", editor)));
                Assert.False(Directory.Exists(Path.Combine(sbs, "statemanager", "families", "garv..tion_4e2a8f1c9b3d7e65_msil")));
                Assert.False(Directory.Exists(Path.Combine(sbs, "visibility", "garv..tion_4e2a8f1c9b3d7e65_0001.0000_msil")));

                // The other application's files and keys survive, as does DB/common.db inside the
                // same GarveRel folder whose other entries were removed.
                Assert.True(File.Exists(Path.Combine(store, other, "Other.exe")));
                Assert.True(File.Exists(Path.Combine(store, "manifests", other + ".manifest")));
                Assert.True(File.Exists(Path.Combine(local, "GarveRel", "DB", "common.db")));
                Assert.True(File.Exists(Path.Combine(home, "Desktop", "Other.appref-ms")));
                Assert.True(Directory.Exists(Path.Combine(uninstall, "0c4f6a2e9d8b1735")));
                Assert.True(Directory.Exists(Path.Combine(sbs, "marks", other)));
                Assert.True(Directory.Exists(Path.Combine(sbs, "components", other)));
                Assert.True(Directory.Exists(Path.Combine(sbs, "statemanager", "families", "othe..tion_a1b2c3d4e5f60718_msil")));
            }
            finally
            {
                Directory.Delete(home, true);
            }
        }
    }
}
