/*
 * Provides a search box built from a text box and a button, which are created in code and placed
 * only when SetSize is called. While empty and unfocused, the box shows the Comment text as a grey
 * italic placeholder, and QueryText hides that placeholder from callers. Pressing Enter, clicking
 * the button or leaving the control runs DoSearch. DoSearch raises QueryHandler only when the text
 * differs from the last value sent. Outside KR use, a search turns the button into a clear button,
 * and the next click empties the box and searches with empty text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.PhoenixManagementObjects.Design.KT
{
    public partial class QuickSearch : SageUserControl
    {
        public event Action<string> QueryHandler;
        private SageButton btnQuery;
        private TextBox txtSearch;
        /// <summary>
        /// True while the text box lacks focus, as tracked by Enter, Leave and LostFocus.
        /// InitialSearch shows the placeholder only in that state.
        /// </summary>
        private bool isLeaved = true;
        /// <summary>
        /// Last text passed to QueryHandler. DoSearch compares against it, so repeating the same
        /// search raises nothing.
        /// </summary>
        private string previousSearchString = string.Empty;

        /// <summary>
        /// True after a non-KR search has turned the button into a clear button; the next click
        /// then empties the box first.
        /// </summary>
        private bool isCanceled = false;
        /// <summary>
        /// Set together with isCanceled. While it is true, leaving an empty box does not restore
        /// the placeholder.
        /// </summary>
        private bool isEnableButton = false;

        /// <summary>
        /// Placeholder text. KRToolCtrl replaces it through Comment before SetSize shows it.
        /// </summary>
        private string comment = "aaaaa";
        /// <summary>
        /// When true, a search keeps the search icon instead of switching to the clear button.
        /// InitializeControl resets it to false, so callers set it after construction.
        /// </summary>
        public bool UsedForKR { get; set; }

        public string Comment
        {
            get
            {
                return comment;
            }
            set
            {
                comment = value;
            }
        }

        public QuickSearch()
        {
            InitializeComponent();
            InitializeControl();
        }

        /// <summary>
        /// Creates the button and text box and wires their events, but does not add them to
        /// Controls; SetSize does that.
        /// </summary>
        private void InitializeControl()
        {
            this.UsedForKR = false;

            this.btnQuery = new SageButton();
            this.btnQuery.DescriptionFont = new Font("Tahoma", 9f);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.StyleName = "QueryButton";
            this.btnQuery.TextFont = new Font("Tahoma", 9f);

            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);

            this.txtSearch = new TextBox();
            this.txtSearch.BorderStyle = BorderStyle.None;
            this.txtSearch.MaxLength = 100;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.WordWrap = false;
            this.txtSearch.TextChanged += new EventHandler(this.searchText_TextChanged);
            this.txtSearch.KeyDown += new KeyEventHandler(this.searchText_KeyDown);
            this.txtSearch.Leave += new EventHandler(this.searchText_Leave);
            this.txtSearch.Enter += new EventHandler(this.searchText_Enter);
            this.txtSearch.LostFocus += new EventHandler(this.searchText_LostFocus);
        }

        /// <summary>
        /// The button is 21 pixels wide on the right, and the text box starts at x=4 with the width
        /// minus 29. For example, 180x20 gives a 21x20 button and a 151-pixel text box, after which
        /// InitialSearch shows the placeholder.
        /// </summary>
        public void SetSize(Size size)
        {
            this.SuspendLayout();

            this.Width = size.Width;
            this.Height = size.Height;

            this.btnQuery.Dock = DockStyle.Right;
            this.btnQuery.Size = new Size(21, this.Height);

            this.btnQuery.Location = new Point(this.Width - 21, 0);
            this.Controls.Add(this.btnQuery);

            this.txtSearch.Location = new Point(4, 4);
            this.txtSearch.Width = this.Width - 29;
            this.txtSearch.Height = 14;
            this.Controls.Add(this.txtSearch);
            this.InitialSearch();

            this.ResumeLayout();
            this.PerformLayout();
        }

        /// <summary>
        /// Acts only when the box holds real text. It empties the box and searches, which sends an
        /// empty string unless the last search was already empty.
        /// </summary>
        public void QueryAll()
        {
            if (this.txtSearch.Text != this.comment)
            {
                this.Focus();
                this.txtSearch.Text = string.Empty;
                this.DoSearch();
            }
        }

        public string QueryText
        {
            get
            {
                // Returns empty while the placeholder is shown, so the Comment text is never
                // reported as a query.
                return this.txtSearch.Text == this.comment ? string.Empty : this.txtSearch.Text;
            }
            set
            {
                // Null or empty does not leave a blank box; it restores the initial state through
                // InitialSearch.
                if (string.IsNullOrEmpty(value))
                {
                    this.InitialSearch();
                }
                else
                {
                    this.txtSearch.Text = value;
                }
            }
        }

        /// <summary>
        /// Also forgets the previous search, so the next DoSearch raises QueryHandler even for the
        /// same text.
        /// </summary>
        public void Reste()
        {
            this.InitialSearch();
            this.previousSearchString = string.Empty;
        }

        #region private
        /// <summary>
        /// Any edit re-enables the button and, with text present, leaves clear mode. Emptying the
        /// box disables the button and calls InitialSearch.
        /// </summary>
        private void searchText_TextChanged(object sender, EventArgs e)
        {
            this.btnQuery.Enabled = true;

            if (this.txtSearch.Text.Length > 0)
            {
                this.btnQuery.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.SearchGo];
                this.isCanceled = false;
            }
            else
            {
                this.btnQuery.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.SearchGo];
                this.btnQuery.Enabled = false;
                this.InitialSearch();
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            if (this.isCanceled)
            {
                this.txtSearch.Clear();
            }
            this.DoSearch();
        }

        private void searchText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                this.DoSearch();
            }
        }

        /// <summary>
        /// When the box is unfocused and has been left, it shows the grey italic Comment; otherwise
        /// it shows empty black regular text. Setting Text fires TextChanged, which re-enables the
        /// button, so the button state is set afterwards to override that.
        /// </summary>
        private void InitialSearch()
        {
            if (this.isLeaved && !this.txtSearch.Focused)
            {
                this.txtSearch.Text = comment;
                this.txtSearch.ForeColor = Color.Gray;
                this.txtSearch.Font = new Font(
                    this.txtSearch.Font, FontStyle.Italic);
            }
            else
            {
                this.txtSearch.Text = string.Empty;
                this.txtSearch.ForeColor = Color.Black;
                this.txtSearch.Font = new Font(
                    this.txtSearch.Font, FontStyle.Regular);
            }

            this.isEnableButton = false;
            this.btnQuery.Enabled = false;
            this.btnQuery.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.SearchGo];
            this.isCanceled = false;
        }

        private void ActiveSearch()
        {
            // Clearing the text fires TextChanged. Because isLeaved is already false,
            // InitialSearch then takes the branch that sets black regular text.
            if (this.txtSearch.Text == comment)
            {
                this.txtSearch.Text = string.Empty;
                this.txtSearch.ForeColor = Color.Black;
            }
        }

        private void searchText_Enter(object sender, EventArgs e)
        {
            // Cleared before ActiveSearch so that the InitialSearch triggered by clearing the text
            // takes the blank branch.
            this.isLeaved = false;
            this.ActiveSearch();
        }

        /// <summary>
        /// Leave and LostFocus both restore the placeholder for an empty box, unless clear mode is
        /// on.
        /// </summary>
        private void searchText_Leave(object sender, EventArgs e)
        {
            this.isLeaved = true;
            if (string.IsNullOrEmpty(this.txtSearch.Text) &&
                !this.isEnableButton)
            {
                this.InitialSearch();
            }
        }

        private void searchText_LostFocus(object sender, EventArgs e)
        {
            this.isLeaved = true;
            if (string.IsNullOrEmpty(this.txtSearch.Text) &&
                !this.isEnableButton)
            {
                this.InitialSearch();
            }
        }

        /// <summary>
        /// Runs before QueryHandler on each changed search. In clear mode it resets the box;
        /// otherwise, outside KR use and with text present, it switches to the clear icon and
        /// enters clear mode.
        /// </summary>
        private void UpdateUI()
        {
            if (this.isCanceled)
            {
                this.InitialSearch();
            }
            else
            {
                if (!string.IsNullOrEmpty(this.txtSearch.Text) && !this.UsedForKR)
                {
                    this.btnQuery.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.SearchDelete];
                    this.isCanceled = true;
                    this.isEnableButton = true;
                }
            }
        }

        /// <summary>
        /// Leaving the whole control searches the current text, unless a search is already under
        /// way.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            if (!this.isSearching)
            {
                this.DoSearch();
            }
            base.OnLeave(e);
        }

        /// <summary>
        /// For example, typing "shoe" and pressing Enter sends "shoe", and leaving the control
        /// afterwards sends nothing because the text is unchanged.
        /// </summary>
        protected void DoSearch()
        {
            isSearching = true;
            if (this.previousSearchString != this.QueryText)
            {
                this.UpdateUI();
                this.OnQueryHandler(this.QueryText);
                this.previousSearchString = this.QueryText;
            }
            isSearching = false;
        }

        private void OnQueryHandler(string strQuery)
        {
            if (this.QueryHandler != null)
            {
                this.QueryHandler(strQuery);
            }
        }
        #endregion

        /// <summary>
        /// Set for the duration of DoSearch so that OnLeave, if focus leaves during a search, does
        /// not start a nested one.
        /// </summary>
        private bool isSearching = false;
    }
}
