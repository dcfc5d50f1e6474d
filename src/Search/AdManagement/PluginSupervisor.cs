/*
 * Shows the installed plugins in a grid and installs a new plugin from a folder path typed by the
 * user. The grid is built after the designer controls and reads the shared plugin configuration.
 * Each install attempt goes through the plugin manager and then reloads the grid.
 */
using System;
using System.Windows.Forms;
using GarveRel.PluginManagement;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Search.AdManagement
{
    public partial class PluginSupervisor : Form
    {
        private PluginGridView pluginGridView;

        public PluginSupervisor()
        {
            InitializeComponent();
            // InitControl adds the grid into pnlPlugin, so it must run after InitializeComponent
            // has created that panel.
            InitControl();
        }

        private void InitControl()
        {
            pluginGridView = new PluginGridView();
            pluginGridView.Dock = DockStyle.Fill;
            pluginGridView.PluginInfos = PluginConfig.Instance.PluginInfos;
            pnlPlugin.Controls.Add(pluginGridView);
        }
        
        private void btnOpen_Click(object sender, EventArgs e)
        {
            string path = txtPluginPath.Text;
            if (!string.IsNullOrEmpty(path))
            {                
                // A folder without a readable config.xml is refused (InstallPluginFromFolder returns false).
                if (!PluginManager.Instance.InstallPluginFromFolder(path))
                {
                    SageMessageBox.Show(this, Plugin.SR.InstallPluginFailed, this.Text);
                }
                // Reloaded after every attempt, including failed ones, so the grid always shows
                // what the shared configuration now holds.
                pluginGridView.PluginInfos = PluginConfig.Instance.PluginInfos;
            }
        }
    }
}
