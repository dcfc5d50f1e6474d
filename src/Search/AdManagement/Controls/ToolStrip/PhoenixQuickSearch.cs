/*
 * Shows a text box, a search button and an exact-match check box. Clicking the button or pressing
 * Enter in the box trims the text and hands it, with the check box state, to
 * FilterManager.Instance.SetQuickQueryFilter. The constructor builds the controls, then
 * InitControl sets the resource texts and places the button and check box to the right of the text
 * box, then the control subscribes to the culture-changed singleton event. Dispose removes that
 * subscription.
 */
using System;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.Filter;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.Search.AdManagement.Controls.ToolStrip
{
    /// <summary>
    /// Quick-search box that trims the typed text and passes it, together with the exact-match
    /// flag, to the shared list filter.
    /// </summary>
    public class PhoenixQuickSearch : UserControl
    {

        #region Fields

        private System.ComponentModel.IContainer components = null;

        private Button SearchButton;

        private CheckBox isEqualCheckBox;

        private TextBox QuickSearchTextBox;

        private string previousSearchString = string.Empty;

        /// <summary>
        /// Holds the last trimmed text sent to the filter. SearchButton_Click sets it.
        /// </summary>
        private string searchText = string.Empty;

        private string comment = string.Empty;

        private object instanceLock = new object();
        #endregion


        #region Function

        public PhoenixQuickSearch()
        {
            InitializeComponent();

            InitControl();

            SubscribeCultureChangedEvent();
        }

        /// <summary>
        /// 外部重置quicksearch
        /// </summary>
        public void clearSearch()
        {
            // Only the controls are cleared. SetQuickQueryFilter is not called here, so no new
            // search runs.
            this.QuickSearchTextBox.Text = string.Empty;
            this.isEqualCheckBox.Checked = false;
        }

        private void InitControl()
        {
            this.SearchButton.Text = SR.QUICKSEARCH_BUTTON;
            this.QuickSearchTextBox.Text = string.Empty;
            this.isEqualCheckBox.Text = SR.QUICKSEARCH_ISEQUAL;
            this.isEqualCheckBox.Checked = false;
            
            // Relocate controls
            this.SearchButton.Location = new System.Drawing.Point(QuickSearchTextBox.Location.X + QuickSearchTextBox.Width + 5, QuickSearchTextBox.Location.Y - 1);
            // Each position is built from the one before it, so the button must be placed first.
            // Example with the designer values: a box at (3, 0) and 185 wide puts the button at
            // (193, -1). A 45-wide button then puts the check box at (243, 2).
            this.isEqualCheckBox.Location = new System.Drawing.Point(SearchButton.Location.X + SearchButton.Width + 5, SearchButton.Location.Y + 3);
        }

        #endregion

        #region Culture Change
        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            // The culture is applied to the form first, and the strings and positions set below
            // then replace whatever it produced.
            CultureChanger.Instance.ApplyCultureToForm(this);
            this.SearchButton.Text = SR.QUICKSEARCH_BUTTON;
            this.isEqualCheckBox.Text = SR.QUICKSEARCH_ISEQUAL;

            // Relocate controls
            this.SearchButton.Location = new System.Drawing.Point(QuickSearchTextBox.Location.X + QuickSearchTextBox.Width + 5, QuickSearchTextBox.Location.Y - 1);
            // Same layout as InitControl. It runs after the new texts are set, so the button width
            // for the new text is the one used.
            this.isEqualCheckBox.Location = new System.Drawing.Point(SearchButton.Location.X + SearchButton.Width + 5, SearchButton.Location.Y + 3);
        }
        #endregion

        #region Event

        /// <summary>
        /// Same as InitControl: it reloads the resource texts, clears the box, unchecks exact match
        /// and places the controls again.
        /// </summary>
        public void Reset()
        {
            InitControl();
        }

        private void SearchButton_Click(object sender, EventArgs e)
        {
            // The trimmed text is written back into the box, so the user sees exactly what was
            // searched. An empty or all-space entry is passed on as an empty string.
            this.QuickSearchTextBox.Text = this.searchText = this.QuickSearchTextBox.Text.Trim();
            // The check box is read only here, so changing it has no effect until the next search.
            FilterManager.Instance.SetQuickQueryFilter(searchText, isEqualCheckBox.Checked);
        }
        #endregion

        private void QuickSearchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter runs the same path as clicking the button. The sender and arguments are
                // null, and the click handler does not read them.
                SearchButton_Click(null, null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches from the singleton event, so it no longer keeps this control alive or
                // calls into it after disposal.
                UnsubscribeCultureChangedEvent();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SearchButton = new System.Windows.Forms.Button();
            this.isEqualCheckBox = new System.Windows.Forms.CheckBox();
            this.QuickSearchTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // SearchButton
            // 
            this.SearchButton.AutoSize = true;
            this.SearchButton.BackColor = System.Drawing.Color.Transparent;
            this.SearchButton.ForeColor = System.Drawing.Color.Black;
            this.SearchButton.Location = new System.Drawing.Point(192, 0);
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.Size = new System.Drawing.Size(45, 23);
            this.SearchButton.TabIndex = 2;
            this.SearchButton.Text = "搜索";
            this.SearchButton.UseVisualStyleBackColor = false;
            this.SearchButton.Click += new System.EventHandler(this.SearchButton_Click);
            // 
            // isEqualCheckBox
            // 
            this.isEqualCheckBox.AutoSize = true;
            this.isEqualCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.isEqualCheckBox.ForeColor = System.Drawing.Color.Black;
            this.isEqualCheckBox.Location = new System.Drawing.Point(243, 3);
            this.isEqualCheckBox.Name = "isEqualCheckBox";
            this.isEqualCheckBox.Size = new System.Drawing.Size(74, 17);
            this.isEqualCheckBox.TabIndex = 3;
            this.isEqualCheckBox.Text = "精确搜索";
            this.isEqualCheckBox.UseVisualStyleBackColor = false;
            // 
            // QuickSearchTextBox
            // 
            this.QuickSearchTextBox.Location = new System.Drawing.Point(3, 0);
            this.QuickSearchTextBox.Name = "QuickSearchTextBox";
            this.QuickSearchTextBox.Size = new System.Drawing.Size(185, 20);
            this.QuickSearchTextBox.TabIndex = 4;
            this.QuickSearchTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.QuickSearchTextBox_KeyDown);
            // 
            // PhoenixQuickSearch
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.QuickSearchTextBox);
            this.Controls.Add(this.isEqualCheckBox);
            this.Controls.Add(this.SearchButton);
            this.ForeColor = System.Drawing.Color.Transparent;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PhoenixQuickSearch";
            this.Size = new System.Drawing.Size(320, 26);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
