using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.AdManagement;
using GarveRel.Search.AdManagement.Startup;
using GarveRel.SEMObjectManagement;
using GarveRel.Shared.CultureChanger;
using Xunit;

namespace GarveRel.Tests
{
    /// <summary>
    /// The program's start as Program.Main joins it: the loading screen through LoadingManager, the
    /// mode on the services container, then the main window, whose OnLoad builds its panel and
    /// closes the loading screen; the panel's Exit closes the window and its panels stop listening
    /// for culture changes.
    /// </summary>
    public class StartupTests
    {
        [Fact]
        public void MainWindowOpensWithItsEditorPanelAndExitClosesIt()
        {
            SEMObjectServicesContainer.IsPhoenixEditor = true;
            LoadingManager.Manager.BeginLoading();
            BaiduQuickEditor form = new BaiduQuickEditor(null, true);
            form.Show();
            Assert.False(LoadingManager.Manager.IsLoading);
            MainEditorPanel panel = Descendants(form).OfType<MainEditorPanel>().First();
            Assert.IsType<PhoenixMainTabPanel>(panel);

            panel.ExitApp(panel, EventArgs.Empty);
            Assert.True(form.IsDisposed);
            // The closed window's panels no longer hear culture changes.
            CultureChanger.Instance.ApplyCulture(CultureChanger.CurrentCultureInfo);
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                {
                    yield return grandChild;
                }
            }
        }
    }
}
