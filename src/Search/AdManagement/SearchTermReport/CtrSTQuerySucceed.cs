using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using GarveRel.SEMObjectManagement.SearchTermReport;

namespace GarveRel.Search.AdManagement.SearchTermReport
{
    /// <summary>
    /// The search-term report's result panel: a tool strip to add the checked search terms as keywords
    /// or negative words, and a grid of the report's rows. Terms already in the keyword or negative word
    /// box are shown in gray.
    /// </summary>
    public class CtrSTQuerySucceed : UserControl
    {
        private const string CheckColumn = "Check";

        private readonly STResultToolStrip toolStrip = new STResultToolStrip();
        private readonly DataGridView gridView = new DataGridView();
        private STResult[] results = new STResult[0];

        public Action<string[]> OnAddKeywordsHandle;
        public Action<string[]> OnAddNegativewordsHandle;

        public CtrSTQuerySucceed()
        {
            this.Size = new Size(600, 400);
            toolStrip.Dock = DockStyle.Top;
            toolStrip.OnAddKeywordClicked = () => { if (OnAddKeywordsHandle != null) OnAddKeywordsHandle(CheckedTerms()); };
            toolStrip.OnAddNegativewordClicked = () => { if (OnAddNegativewordsHandle != null) OnAddNegativewordsHandle(CheckedTerms()); };

            gridView.Dock = DockStyle.Fill;
            gridView.AllowUserToAddRows = false;
            gridView.AllowUserToDeleteRows = false;
            gridView.RowHeadersVisible = false;
            gridView.Columns.Add(new DataGridViewCheckBoxColumn { Name = CheckColumn, Width = 30 });
            AddColumn(STResultProperty.KeywordName, SR.ST_GridView_KeywordNameColumn);
            AddColumn(STResultProperty.SearchTerm, SR.ST_GridView_SearchTermColumn);
            AddColumn(STResultProperty.TermClick, SR.ST_GridView_TermClickColumn);
            AddColumn(STResultProperty.TermImpression, SR.ST_GridView_TermImpressionColumn);
            AddColumn(STResultProperty.TermDate, SR.ST_GridView_TermDateColumn);
            AddColumn(STResultProperty.AdgroupName, SR.ST_GridView_AdGroupNameColumn);
            AddColumn(STResultProperty.CampaignName, SR.ST_GridView_CampaignTermColumn);
            AddColumn(STResultProperty.CreativeTitle, SR.ST_GridView_CreativeTitleColumn);
            AddColumn(STResultProperty.CreativeDes1, SR.ST_GridView_CreativeDes1Column);
            AddColumn(STResultProperty.CreativeDes2, SR.ST_GridView_CreativeDes2Column);
            // A check box commits at once, so the tool strip follows each click.
            gridView.CurrentCellDirtyStateChanged += (s, e) => { if (gridView.IsCurrentCellDirty) gridView.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            gridView.CellValueChanged += (s, e) => RefreshToolStrpState();

            this.Controls.Add(gridView);
            this.Controls.Add(toolStrip);
        }

        private void AddColumn(STResultProperty property, string header)
        {
            gridView.Columns.Add(new DataGridViewTextBoxColumn { Name = property.ToString(), HeaderText = header, ReadOnly = true });
        }

        public void SetSTQueryResults(STResult[] queryResults)
        {
            results = queryResults ?? new STResult[0];
            gridView.Rows.Clear();
            foreach (STResult r in results)
            {
                gridView.Rows.Add(false, r.KeywordName, r.SearchTerm, r.TermClick, r.TermImpression, r.TermDate,
                    r.AdgroupName, r.CampaignName, r.CreativeTitle, r.CreativeDes1, r.CreativeDes2);
            }
            RefreshGridview();
            RefreshToolStrpState();
        }

        /// <summary>
        /// The search terms of the checked rows, each once.
        /// </summary>
        private string[] CheckedTerms()
        {
            return gridView.Rows.Cast<DataGridViewRow>().Where(IsChecked)
                .Select(row => (string)row.Cells[STResultProperty.SearchTerm.ToString()].Value).Distinct().ToArray();
        }

        private static bool IsChecked(DataGridViewRow row)
        {
            return Equals(row.Cells[CheckColumn].Value, true);
        }

        /// <summary>
        /// The add buttons are enabled while a row is checked.
        /// </summary>
        public void RefreshToolStrpState()
        {
            bool any = gridView.Rows.Cast<DataGridViewRow>().Any(IsChecked);
            toolStrip.SetAddButtonState(any, any);
        }

        /// <summary>
        /// Grays the rows whose search term is already in the keyword or negative word box.
        /// </summary>
        public void RefreshGridview()
        {
            HashSet<string> taken = new HashSet<string>(STController.Controller.Keywords.Concat(STController.Controller.NegativeWords));
            foreach (DataGridViewRow row in gridView.Rows)
            {
                string term = (string)row.Cells[STResultProperty.SearchTerm.ToString()].Value;
                row.DefaultCellStyle.ForeColor = term != null && taken.Contains(term) ? Color.Gray : gridView.DefaultCellStyle.ForeColor;
            }
        }
    }
}
