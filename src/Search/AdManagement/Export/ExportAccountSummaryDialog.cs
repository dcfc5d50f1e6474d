/*
 * Sets up an account export dialog whose only content is a summary object tree, created when the
 * form loads and docked to fill the tree panel.
 */
using System;
using System.Windows.Forms;

using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.AdManagement.Export.Beidou;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using static GarveRel.Shared.TaskRunner;

namespace GarveRel.Search.AdManagement.Export
{
    public partial class ExportAccountSummaryDialog : ExportAccountBasicDialog
    {

        public ExportAccountSummaryDialog()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Uses the summary tree view and adds no option panel, so the tree alone fills
            // panelTreeView.
            treeView = new ExportSummarySEMObjectTreeView();
            treeView.Dock = DockStyle.Fill;

            // The tree is created and added only here, after base.OnLoad, so treeView stays null
            // until the form has loaded.
            panelTreeView.Controls.Add(treeView);
        }
    }
}
