/*
 * Keeps a keyword-assembly panel and a shared price-words model in step: lines typed into the
 * base-words box and the price-words box are pushed into
 * AssembleModelsManager.Instance.PriceWordsModel, and the assembled-word count label is refreshed
 * after each push. A checked list of fixed price words mirrors the price-words text both ways.
 * Checking or unchecking items rewrites the text through ContentTextProcessor, and any text change
 * re-derives every check mark from the model's price-word set. The _ignoreEvent flag stops these
 * two directions from re-entering each other.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.Search.AdManagement.Properties;

namespace GarveRel.Search.AdManagement.KeywordsAssemble
{
    public partial class PriceWordsAssemblyControl : AssemblyControlBase
    {
        /// <summary>
        /// The call order matters: InitControlsEvent loops over _allListTextBoxes, which
        /// InitControls creates.
        /// </summary>
        public PriceWordsAssemblyControl()
        {
            InitializeComponent();
            InitControls();
            InitControlsEvent();
        }

        #region Private Fields

        private ListTextBox[] _allListTextBoxes;
        /// <summary>
        /// Holds the price words in the same order they were added to checkedListBoxPriceWords, so
        /// an item index there is also an index here.
        /// </summary>
        private string[] _priceWordsArray;
        /// <summary>
        /// Re-entrancy guard. SetItemChecked raises ItemCheck, so handlers that change check marks
        /// in code set this first to keep checkedListBoxPriceWords_ItemCheck from editing the text
        /// again.
        /// </summary>
        private bool _ignoreEvent;

        #endregion

        #region Initialize Data

        private void InitControls()
        {
            _allListTextBoxes = new ListTextBox[]
            {
                this.listTextBoxBaseWords,
                this.listTextBoxPriceWords
            };

            this._priceWordsArray = AssembleWordsUtility.GetPriceWordsArray();
            this.checkedListBoxPriceWords.Items.AddRange(_priceWordsArray);

        }

        private void InitControlsEvent()
        {
            foreach (var textbox in _allListTextBoxes)
            {
                textbox.TextFocusChanged += listTextBox_TextFocusChanged;
            }

            this.listTextBoxBaseWords.TextFocusChanged += listTextBoxBaseWords_TextFocusChanged;
            this.listTextBoxBaseWords.InnerTextChanged += listTextBoxBaseWords_InnerTextChanged;
            this.listTextBoxPriceWords.InnerTextChanged += listTextBoxPriceWords_InnerTextChanged;
        }

        /// <summary>
        /// Read from the model on every access, so each processor call sees the set as it is at
        /// that moment.
        /// </summary>
        private HashSet<string> ExistentPriceWords
        {
            get { return AssembleModelsManager.Instance.PriceWordsModel.PriceWrods; }
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Takes the count from the model and hands it, with the two count labels, to the
        /// base-class helper for display.
        /// </summary>
        public override void UpdateWords()
        {
            int wordsCount = AssembleModelsManager.Instance.PriceWordsModel.GetAssembledWordsCount();
            UpdateAssembleWordsCount(wordsCount, this.labelAssembleWordsCount, this.labelCountDes);
        }
        #endregion

        #region UI Event

        /// <summary>
        /// Shared by both list boxes; the utility gets the whole array plus the box that raised the
        /// event.
        /// </summary>
        private void listTextBox_TextFocusChanged(object sender, EventArgs e)
        {
            AssembleWordsUtility.SwitchListTextBoxFocus(this._allListTextBoxes, sender as ListTextBox);
        }

        /// <summary>
        /// The base-words box has this handler as well as the shared one, so the import button is
        /// enabled only while that box has text focus.
        /// </summary>
        private void listTextBoxBaseWords_TextFocusChanged(object sender, EventArgs e)
        {
            buttonImport.Enabled = listTextBoxBaseWords.IsTextFocused;
        }

        private void listTextBoxBaseWords_InnerTextChanged(object sender, EventArgs e)
        {
            var allLines = GetInnerTextLines(sender as ListTextBox);
            AssembleModelsManager.Instance.PriceWordsModel.AssignBaseWords(allLines);
            this.UpdateWords();
        }

        /// <summary>
        /// The model and count are updated before the guard check, so text changes made by the
        /// checkbox handlers still reach the model.
        /// </summary>
        private void listTextBoxPriceWords_InnerTextChanged(object sender, EventArgs e)
        {
            var allLines = GetInnerTextLines(sender as ListTextBox);

            AssembleModelsManager.Instance.PriceWordsModel.AssignPriceWords(allLines);
            this.UpdateWords();

            if (this._ignoreEvent)
                return;

            try
            {
                _ignoreEvent = true;

                var existentPriceWords = AssembleModelsManager.Instance.PriceWordsModel.PriceWrods;

                // Each item ends up checked exactly when its word is in the model's set;
                // SetItemChecked is called only when the state actually differs.
                for (int index = 0; index < _priceWordsArray.Length; index++)
                {
                    var priceWord = _priceWordsArray[index];

                    if (existentPriceWords.Contains(priceWord))
                    {
                        if(!this.checkedListBoxPriceWords.GetItemChecked(index))
                            checkedListBoxPriceWords.SetItemChecked(index, true);
                    }
                    else
                    {
                        if(this.checkedListBoxPriceWords.GetItemChecked(index))
                            checkedListBoxPriceWords.SetItemChecked(index, false);
                    }
                }
            }
            finally
            {
                this._ignoreEvent = false;
            }
        }

        /// <summary>
        /// ItemCheck fires before the change is applied, so e.NewValue is the pending state and the
        /// item still shows its old state. Only Checked and Unchecked are handled; Indeterminate
        /// leaves the text as it is.
        /// </summary>
        private void checkedListBoxPriceWords_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (this._ignoreEvent)
                return;

            try
            {
                _ignoreEvent = true;
                var priceWord = _priceWordsArray[e.Index];

                if (e.NewValue == CheckState.Checked)
                {
                    string needAppendText;
                    bool succeed = ContentTextProcessor.QueryNeededTextWhenAddingMultiWords(
                        new string[] { priceWord }, this.ExistentPriceWords, listTextBoxPriceWords.InnerText,
                        out needAppendText);

                    // The text is changed only when the processor reports success; otherwise the
                    // box keeps its current text.
                    if (succeed)
                        listTextBoxPriceWords.InnerText += needAppendText;
                }
                else
                    if (e.NewValue == CheckState.Unchecked)
                    {
                        string resultText;
                        bool succeed = ContentTextProcessor.QueryResultTextWhenRemovingMultiWords(
                            new string[] { priceWord }, this.ExistentPriceWords, listTextBoxPriceWords.InnerText, out resultText);

                        if (succeed)
                            listTextBoxPriceWords.InnerText = resultText;
                    }
            }
            finally
            {
                this._ignoreEvent = false;
            }
        }

        /// <summary>
        /// All items are checked while the guard is set, so the per-item handler does not run. The
        /// text is then extended once, for the whole array, in a single processor call.
        /// </summary>
        private void linkLabelCheckAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this._ignoreEvent)
                return;

            try
            {
                this._ignoreEvent = true;
                for (int index = 0; index < _priceWordsArray.Length; index++)
                {
                    this.checkedListBoxPriceWords.SetItemChecked(index, true);
                }

                string needAppendText;
                bool succeed = ContentTextProcessor.QueryNeededTextWhenAddingMultiWords(this._priceWordsArray,
                    this.ExistentPriceWords, listTextBoxPriceWords.InnerText, out needAppendText);

                if (succeed)
                    listTextBoxPriceWords.InnerText += needAppendText;
            }
            finally
            {
                this._ignoreEvent = false;
            }
        }

        /// <summary>
        /// Inverts every check mark. For example, with items a, b and c where only a is checked, a
        /// goes into checkedWords, and b and c go into nonCheckedWords.
        /// </summary>
        private void linkLabelRevertCheck_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this._ignoreEvent)
                return;

            try
            {
                this._ignoreEvent = true;

                List<string> checkedWords = new List<string>();
                List<string> nonCheckedWords = new List<string>();

                for (int index = 0; index < _priceWordsArray.Length; index++)
                {
                    var priceWord = _priceWordsArray[index];

                    if (checkedListBoxPriceWords.GetItemChecked(index))
                    {
                        checkedWords.Add(priceWord);
                        checkedListBoxPriceWords.SetItemChecked(index, false);
                    }
                    else
                    {
                        nonCheckedWords.Add(priceWord);
                        checkedListBoxPriceWords.SetItemChecked(index, true);
                    }
                }

                // Removal runs first, so the add query below reads InnerText after the removal has
                // been applied.
                string resultText;
                bool succeedRemove =
                    ContentTextProcessor.QueryResultTextWhenRemovingMultiWords(checkedWords, this.ExistentPriceWords,
                                                                               listTextBoxPriceWords.InnerText,
                                                                               out resultText);

                if(succeedRemove)
                    listTextBoxPriceWords.InnerText  = resultText;

                string needAppendText;

                // Appends text for the words that were unchecked before the inversion, in the
                // example b and c.
                bool succeedAdd =
                    ContentTextProcessor.QueryNeededTextWhenAddingMultiWords(nonCheckedWords, this.ExistentPriceWords,
                                                                             listTextBoxPriceWords.InnerText,
                                                                             out needAppendText);

                if (succeedAdd)
                    listTextBoxPriceWords.InnerText += needAppendText;
            }
            finally
            {
                this._ignoreEvent = false;
            }
        }
        /// <summary>
        /// Redraws the border over the toolbar's client area on every paint.
        /// </summary>
        private void panelCheckToolBar_Paint(object sender, PaintEventArgs e)
        {
            AssemblyUIUtility.DrawBorder(e.Graphics, this.panelCheckToolBar.ClientRectangle);
        }

        /// <summary>
        /// Passes the model's current base words, the box text and false to the import utility, and
        /// appends the returned text only on success.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            var lexiconWords = AssembleModelsManager.Instance.PriceWordsModel.BaseWords;

            string addText;
            bool succeed = ImportWordsUtility.TryImportWords(lexiconWords, listTextBoxBaseWords.InnerText, out addText, false);

            if(succeed)
                this.listTextBoxBaseWords.InnerText += addText;
        }

        #endregion

        /// <summary>
        /// Resetting to -1 clears the selection highlight, while CheckOnClick still toggles the
        /// item. The second SelectedIndexChanged raised by this assignment sets -1 again and
        /// changes nothing.
        /// </summary>
        private void checkedListBoxPriceWords_SelectedIndexChanged(object sender, EventArgs e)
        {
            checkedListBoxPriceWords.SelectedIndex = -1;
        }
    }
}
