/*
 * Exposes an export split button and an exit button as callbacks: each export click passes a match
 * type to OnExportClicked, and exit calls OnExitClicked. Reset and SetControlStatus toggle which
 * export choices are enabled.
 */
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;
using System;
using System.Windows.Forms;
using com.phoenix.v2;
namespace GarveRel.PhoenixManagementObjects.Design.KT.Export
{
    public partial class SaveCtrl : UserControl
    {
        public SaveCtrl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the controls these handlers attach
            // to.
            InitEventHandler();
        }
        private void InitEventHandler()
        {
            this.exportButton.ButtonClick += (sender, e) =>
            {
                // Clicking the button's main face exports as broad match, like broadExportItem.
                if (OnExportClicked != null) { OnExportClicked(KeywordTypeMatchType.AbroadMatch); }
            };
            this.broadExportItem.Click += (sender, e) =>
            {
                if (OnExportClicked != null) { OnExportClicked(KeywordTypeMatchType.AbroadMatch); }
            };
            this.exactExportItem.Click += (sender, e) =>
            {
                if (OnExportClicked != null) { OnExportClicked(KeywordTypeMatchType.ExactMatch); }
            };
            this.phraseExportItem.Click += (sender, e) =>
            {
                if (OnExportClicked != null) { OnExportClicked(KeywordTypeMatchType.PhraseMatch); }
            };
            this.exitBtn.Click += (sender, e) =>
            {
                if (OnExitClicked != null) { OnExitClicked(); }
            };
        }
        public void Reset()
        {
            this.exportButton.Enabled = false;
        }
        public void SetControlStatus(bool isExportByAccount)
        {
            this.exportButton.Enabled = true;
            // When false, the main face stays clickable and still exports broad match, though all
            // three items are disabled.
            this.exactExportItem.Enabled = isExportByAccount;
            this.phraseExportItem.Enabled = isExportByAccount;
            this.broadExportItem.Enabled = isExportByAccount;
        }
        /// <summary>
        /// Plain delegate fields: assigning one replaces any earlier handler, and an unassigned one
        /// makes the click do nothing.
        /// </summary>
        public Action OnExitClicked;
        public Action<KeywordTypeMatchType> OnExportClicked;
    }
}
