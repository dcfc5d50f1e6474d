/*
 * Shows the words held by the shared WordsSelectionModel in a virtual-mode grid, with a check
 * column, the keyword and its daily PV, a tool strip above it and the save bar below it. The grid
 * stores no data of its own. CellValueNeeded reads every cell on demand from the model's word list
 * and its SelectedWords set, so every change to the model is followed by a grid invalidate and a
 * call to UpdateState. A choice is kept only as a keyword in the model's set: edits build a new
 * set and hand it back through AssignSelectedWords. UpdateState recomputes the count label, which
 * buttons are enabled and the select-all box. It sets that box while updatingCheckAll is on, so
 * its own CheckedChanged handler does not overwrite the choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.KeywordsAssemble
{
    /// <summary>
    /// Second step of the keyword assembly: the assembled words with their daily searches, each
    /// with a check box (WordsSelectionModel keeps the choice), and below them the save and
    /// export bar (SaveAndExportWordsControl), which reads the chosen words from here.
    /// </summary>
    public class SelectionPageControl : UserControl
    {
        /// <summary>
        /// These indexes must match the order in which the constructor adds the three columns,
        /// because CellValueNeeded and CellContentClick switch on them.
        /// </summary>
        private const int CheckColumnIndex = 0;
        private const int KeywordColumnIndex = 1;
        private const int PVColumnIndex = 2;

        private readonly FlowLayoutPanel toolPanel = new FlowLayoutPanel();
        private readonly Button btnBack = new Button();
        private readonly CheckBox checkAll = new CheckBox();
        private readonly Button btnQueryPV = new Button();
        private readonly Button btnRemove = new Button();
        private readonly Label lblCount = new Label();
        private readonly DataGridView gridView = new DataGridView();
        private readonly SaveAndExportWordsControl saveAndExportControl = new SaveAndExportWordsControl();
        /// <summary>
        /// True only while UpdateState sets checkAll.Checked from the model, so that
        /// checkAll_CheckedChanged ignores that change instead of assigning all or no words.
        /// </summary>
        private bool updatingCheckAll;

        public SelectionPageControl()
        {
            this.toolPanel.Dock = DockStyle.Top;
            this.toolPanel.Height = 32;
            this.toolPanel.WrapContents = false;
            this.btnBack.Text = SR.KeywordsAssemble_Back;
            this.btnBack.AutoSize = true;
            // Does nothing while KeywordsAssembleForm has not been set.
            this.btnBack.Click += (sender, e) =>
            {
                if (this.KeywordsAssembleForm != null)
                {
                    this.KeywordsAssembleForm.SwitchToAssemblyStep();
                }
            };
            this.checkAll.Text = SR.KeywordsAssemble_Select_All;
            this.checkAll.AutoSize = true;
            this.checkAll.Margin = new Padding(12, 6, 0, 0);
            this.checkAll.CheckedChanged += new EventHandler(this.checkAll_CheckedChanged);
            this.btnQueryPV.Text = SR.KeywordsAssemble_Query_PV;
            this.btnQueryPV.AutoSize = true;
            this.btnQueryPV.Click += new EventHandler(this.btnQueryPV_Click);
            this.btnRemove.Text = SR.KeywordsAssemble_Remove_Selected;
            this.btnRemove.AutoSize = true;
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            this.lblCount.AutoSize = true;
            this.lblCount.Margin = new Padding(12, 8, 0, 0);
            // A FlowLayoutPanel without wrapping lays these out left to right in the order they
            // are added here.
            this.toolPanel.Controls.AddRange(new Control[] { this.btnBack, this.checkAll, this.btnQueryPV, this.btnRemove, this.lblCount });

            this.gridView.Dock = DockStyle.Fill;
            // In virtual mode no row data is kept: RowCount sets how many rows exist and
            // gridView_CellValueNeeded supplies every value when a cell is painted.
            this.gridView.VirtualMode = true;
            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.AllowUserToResizeRows = false;
            this.gridView.RowHeadersVisible = false;
            this.gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // The check column is not read-only, so clicks on its boxes raise CellContentClick;
            // the ticked state shown still comes only from the model.
            DataGridViewCheckBoxColumn checkColumn = new DataGridViewCheckBoxColumn();
            checkColumn.Width = 30;
            // With AutoSizeMode None this column stays 30 pixels wide, while the two text columns
            // share the rest of the width 70:30 by FillWeight.
            checkColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.gridView.Columns.Add(checkColumn);
            DataGridViewTextBoxColumn keywordColumn = new DataGridViewTextBoxColumn();
            keywordColumn.HeaderText = SR.KeywordsAssemble_Column_Keyword;
            keywordColumn.ReadOnly = true;
            keywordColumn.FillWeight = 70;
            this.gridView.Columns.Add(keywordColumn);
            DataGridViewTextBoxColumn pvColumn = new DataGridViewTextBoxColumn();
            pvColumn.HeaderText = SR.KeywordsAssemble_Column_Daily_PV;
            pvColumn.ReadOnly = true;
            pvColumn.FillWeight = 30;
            this.gridView.Columns.Add(pvColumn);
            this.gridView.CellValueNeeded += new DataGridViewCellValueEventHandler(this.gridView_CellValueNeeded);
            this.gridView.CellContentClick += new DataGridViewCellEventHandler(this.gridView_CellContentClick);

            this.saveAndExportControl.Dock = DockStyle.Bottom;
            // The save bar gets a back-reference to this control before both are added to the
            // form.
            this.saveAndExportControl.SelectionPageControl = this;

            // The Fill grid is added before the Top and Bottom bars, so WinForms docks it last and
            // it takes only the space those bars leave.
            this.Controls.Add(this.gridView);
            this.Controls.Add(this.toolPanel);
            this.Controls.Add(this.saveAndExportControl);
        }

        /// <summary>
        /// The form whose assembly step the back button returns to.
        /// </summary>
        public KeywordsAssembleForm KeywordsAssembleForm { get; set; }

        /// <summary>
        /// True when more words are chosen than may be saved at once.
        /// </summary>
        public bool OverMaxSelectedCountLimit
        {
            // The comparison is strict, so a count equal to the limit is not over it.
            get { return this.SelectionModel.SelectedWords.Count > AssembleWordsUtility.MAX_SELECTED_WORDS_COUNT; }
        }

        private WordsSelectionModel SelectionModel
        {
            // The control keeps no copy of its own; each read goes to the singleton's current
            // model, so changes made elsewhere are seen on the next read.
            get { return AssembleModelsManager.Instance.WordsSelectionModel; }
        }

        private List<WordDataElement> Words
        {
            // A null list from the model becomes an empty list, so callers can count and index
            // without null checks. The model is asked again on every read.
            get { return this.SelectionModel.GetAssembleWordsData() ?? new List<WordDataElement>(); }
        }

        /// <summary>
        /// Gives the save bar the account and the parent the words are saved under.
        /// </summary>
        public void Init(SEMObjectBase account, SEMObjectBase sourceParent)
        {
            this.saveAndExportControl.Init(account, sourceParent);
        }

        /// <summary>
        /// Shows the words of the model again (after an assembly or a change of the choice).
        /// </summary>
        public void RefreshWords()
        {
            // Dropping to zero rows first makes the grid rebuild its rows even when the new list
            // has the same length as the old one.
            this.gridView.RowCount = 0;
            this.gridView.RowCount = this.Words.Count;
            this.gridView.Invalidate();
            this.UpdateState();
        }

        /// <summary>
        /// The chosen words, in the list's order.
        /// </summary>
        public IEnumerable<string> GetAllSelectedWords()
        {
            HashSet<string> selected = this.SelectionModel.SelectedWords;
            // The result follows the order of Words, not of the set. For words [a, b, c] and
            // selected {c, a} it is [a, c], and a selected keyword not in the list is left out.
            // ToList takes a snapshot, so later edits to the choice do not change it.
            return this.Words.Select(w => w.Keyword).Where(selected.Contains).ToList();
        }

        /// <summary>
        /// Unchecks every word.
        /// </summary>
        public void ClearSelectedWords()
        {
            // An empty sequence clears the choice; the whole grid is repainted because any row may
            // have been ticked.
            this.SelectionModel.AssignSelectedWords(new string[0]);
            this.gridView.Invalidate();
            this.UpdateState();
        }

        private void UpdateState()
        {
            int selectedCount = this.SelectionModel.SelectedWords.Count;
            // The label receives both the selected count and the total number of words.
            this.lblCount.Text = SR.KeywordsAssemble_Selected_Count(selectedCount, this.Words.Count);
            this.btnRemove.Enabled = selectedCount > 0;
            // PV can be queried only while the model reports at least one word without a PV.
            this.btnQueryPV.Enabled = this.SelectionModel.HasAnyNonPvWords();
            this.saveAndExportControl.SetSaveAndExportButtonEnabled(selectedCount > 0);

            // The flag is on only around the assignment below, so the CheckedChanged event raised
            // by it returns early.
            this.updatingCheckAll = true;
            // The box is ticked only when there are words and the model's HasNoSelectedWords
            // returns false for their keywords; an empty list always leaves it unticked.
            this.checkAll.Checked = this.Words.Count > 0 && !this.SelectionModel.HasNoSelectedWords(this.Words.Select(w => w.Keyword));
            this.updatingCheckAll = false;
        }

        private void gridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            List<WordDataElement> words = this.Words;
            // The grid can ask for a row beyond the current list, for instance after the model
            // shrank and before RowCount was reset; such requests leave the value unset.
            if (e.RowIndex < 0 || e.RowIndex >= words.Count)
            {
                return;
            }

            WordDataElement word = words[e.RowIndex];
            switch (e.ColumnIndex)
            {
                case CheckColumnIndex:
                    // The check cell's value is a bool worked out from membership in the model's
                    // set, never stored in the grid.
                    e.Value = this.SelectionModel.SelectedWords.Contains(word.Keyword);
                    break;
                case KeywordColumnIndex:
                    e.Value = word.Keyword;
                    break;
                case PVColumnIndex:
                    // A missing PV shows as an empty cell, while a PV of 0 shows as "0".
                    e.Value = word.PV.HasValue ? word.PV.Value.ToString() : string.Empty;
                    break;
            }
        }

        private void gridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            List<WordDataElement> words = this.Words;
            // Only clicks on a check box in an existing row change the choice; header clicks have
            // RowIndex -1.
            if (e.ColumnIndex != CheckColumnIndex || e.RowIndex < 0 || e.RowIndex >= words.Count)
            {
                return;
            }

            string keyword = words[e.RowIndex].Keyword;
            // A copy is edited so the model's own set is never changed in place; the new set is
            // handed back as a whole. Remove returns false when the keyword was not chosen, so the
            // next step adds it. With {a}, a click on a gives {} and a click on b gives {a, b}.
            HashSet<string> selected = new HashSet<string>(this.SelectionModel.SelectedWords);
            if (!selected.Remove(keyword))
            {
                selected.Add(keyword);
            }
            this.SelectionModel.AssignSelectedWords(selected);
            // Only this row needs repainting; UpdateState refreshes the count label, the buttons
            // and the select-all box.
            this.gridView.InvalidateRow(e.RowIndex);
            this.UpdateState();
        }

        private void checkAll_CheckedChanged(object sender, EventArgs e)
        {
            // Changes made by UpdateState only mirror the model and must not be written back to
            // it.
            if (this.updatingCheckAll)
            {
                return;
            }

            // Ticking chooses every keyword now in the list; unticking chooses none.
            this.SelectionModel.AssignSelectedWords(this.checkAll.Checked ? this.Words.Select(w => w.Keyword) : new string[0]);
            this.gridView.Invalidate();
            this.UpdateState();
        }

        private void btnQueryPV_Click(object sender, EventArgs e)
        {
            // The model manager fills in the PVs; afterwards the grid is repainted to show them,
            // and the query button is re-checked in case words without a PV remain.
            AssembleModelsManager.Instance.UpdateAssembleWordsPV();
            this.gridView.Invalidate();
            this.UpdateState();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Removing changes the number of rows, so the full RefreshWords is needed, not just a
            // repaint.
            this.SelectionModel.RemoveSelectedWords();
            this.RefreshWords();
        }
    }
}
