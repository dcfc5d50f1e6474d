using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.AO.Corewords.Utils
{
    /// <summary>
    /// Search box with a search button: the button or Enter hands the trimmed text (empty to show
    /// everything again) to onSearch. While the box is empty and not focused it shows Comment in
    /// grey.
    /// </summary>
    public class QuickSearchCtrl : UserControl
    {
        private readonly TextBox textInput;
        private readonly Button buttonSearch;
        private string comment;
        private bool showingComment;
        private readonly bool searchEmptyText = true;

        /// <summary>
        /// Receives the trimmed text of each search.
        /// </summary>
        public Action<string> onSearch;

        public QuickSearchCtrl()
        {
            this.textInput = new TextBox();
            this.buttonSearch = new Button();

            this.buttonSearch.Dock = DockStyle.Right;
            this.buttonSearch.Width = 60;
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += delegate { this.DoSearch(); };

            this.textInput.Dock = DockStyle.Fill;
            this.textInput.KeyDown += this.TextInput_KeyDown;
            this.textInput.Enter += delegate { this.HideComment(); };
            this.textInput.Leave += delegate { this.ShowComment(); };

            this.Controls.Add(this.textInput);
            this.Controls.Add(this.buttonSearch);
            this.Height = this.textInput.PreferredHeight;
        }

        /// <summary>
        /// searchEmptyText false: a search with an empty box is not handed to onSearch.
        /// </summary>
        public QuickSearchCtrl(bool searchEmptyText)
            : this()
        {
            this.searchEmptyText = searchEmptyText;
        }

        /// <summary>
        /// Sets the width of the whole control; the box takes what the button leaves.
        /// </summary>
        public void SetWidth(int width)
        {
            this.Width = width;
        }

        /// <summary>
        /// Empties the box and shows the hint again, as on a new visit.
        /// </summary>
        public void Init()
        {
            this.showingComment = false;
            this.textInput.Text = string.Empty;
            this.textInput.ForeColor = SystemColors.WindowText;
            this.ShowComment();
        }

        /// <summary>Hint shown in the empty box.</summary>
        public string Comment
        {
            get { return this.comment; }
            set
            {
                this.comment = value;
                this.ShowComment();
            }
        }

        /// <summary>Most characters the box takes.</summary>
        public int MaxInputLength
        {
            get { return this.textInput.MaxLength; }
            set { this.textInput.MaxLength = value; }
        }

        /// <summary>Caption of the search button.</summary>
        public string SearchButtonText
        {
            get { return this.buttonSearch.Text; }
            set { this.buttonSearch.Text = value; }
        }

        /// <summary>The trimmed text typed (empty while the hint shows).</summary>
        public string SearchText
        {
            get { return this.showingComment ? string.Empty : this.textInput.Text.Trim(); }
        }

        private void DoSearch()
        {
            Action<string> handler = this.onSearch;
            if (handler != null && (this.searchEmptyText || this.SearchText.Length > 0))
            {
                handler(this.SearchText);
            }
        }

        private void TextInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                this.DoSearch();
            }
        }

        private void ShowComment()
        {
            if (this.textInput.Focused || string.IsNullOrEmpty(this.comment)
                || (!this.showingComment && this.textInput.Text.Length > 0))
            {
                return;
            }

            this.showingComment = true;
            this.textInput.ForeColor = SystemColors.GrayText;
            this.textInput.Text = this.comment;
        }

        private void HideComment()
        {
            if (!this.showingComment)
            {
                return;
            }

            this.showingComment = false;
            this.textInput.Text = string.Empty;
            this.textInput.ForeColor = SystemColors.WindowText;
        }
    }
}
