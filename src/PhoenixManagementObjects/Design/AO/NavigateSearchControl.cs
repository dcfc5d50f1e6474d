/*
 * A search box with a grey italic placeholder and a button that switches between search and clear.
 * The placeholder text doubles as a sentinel: wherever the box equals it, the query counts as
 * empty. DoSearch runs on Return, on a button click, or when focus leaves the control. It raises
 * QueryHandler only when the query differs from the previous one. isSearching stops OnLeave from
 * starting a second search while one is running. isCanceled and isEnableButton decide whether the
 * next click clears the box and whether the placeholder may come back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public partial class NavigateSearchControl : SageUserControl
    {
        /// <summary>
        /// True once focus has left the text box; InitialSearch shows the placeholder only while
        /// this holds.
        /// </summary>
        private bool isLeaved = true;
        /// <summary>
        /// When true, the next button click empties the box before searching.
        /// </summary>
        private bool isCanceled = false;
        /// <summary>
        /// Set after a non-blank search ran; it keeps the cancel image and stops Leave or LostFocus
        /// from restoring the placeholder.
        /// </summary>
        private bool isEnableButton = false;
        /// <summary>
        /// The last query sent, with the placeholder mapped to empty.
        /// </summary>
        private string previousSearchString = string.Empty;

        public event EventHandler QueryHandler;

        /// <summary>
        /// Placeholder text, and also the value that QueryText, QueryAll and DoSearch treat as "no
        /// query".
        /// </summary>
        private string comment = SR.Search_Within_Selected_Material_Scope;
        public string Comment
        {
            get { return this.comment; }
            set { this.comment = value; }
        }

        public NavigateSearchControl()
        {
            InitializeComponent();
            this.InitialSearch();
            this.txtSearch.GotFocus += new EventHandler(this.txtSearch_GotFocus);
        }

        /// <summary>
        /// Does nothing while the placeholder is showing. Clearing the text fires TextChanged
        /// before the click is performed.
        /// </summary>
        public void QueryAll()
        {
            if (this.txtSearch.Text != this.comment)
            {
                this.Focus();
                this.txtSearch.Text = string.Empty;
                this.btnQuery.PerformClick();
            }
        }

        /// <summary>
        /// Reading maps the placeholder to empty and trims the result. Writing null or empty
        /// restores the initial state instead of assigning the text.
        /// </summary>
        public string QueryText
        {
            get
            {
                string text = this.txtSearch.Text == this.comment ? string.Empty : this.txtSearch.Text;
                return text.Trim();
            }
            set
            {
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
        /// Forgetting the previous query means the next non-empty search fires even if it repeats
        /// the last one.
        /// </summary>
        public void Reset()
        {
            this.InitialSearch();
            this.previousSearchString = string.Empty;
        }

        /// <summary>
        /// Any edit enables the button. Non-empty text shows the clear image. Empty text arms
        /// cancel and either shows the cancel image after an active search or falls back to the
        /// initial state.
        /// </summary>
        private void searchText_TextChanged(object sender, EventArgs e)
        {
            this.btnQuery.Enabled = true;

            if (this.txtSearch.Text.Length > 0)
            {
                this.btnQuery.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ClearSearch];
                this.isCanceled = false;
            }
            else
            {
                this.isCanceled = true;
                if (isEnableButton)
                {
                    this.btnQuery.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Cancel];
                }
                else
                {
                    this.InitialSearch();
                }
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Clearing fires TextChanged, so the search below runs with an empty query.
            if (this.isCanceled)
            {
                this.txtSearch.Clear();
            }
            this.DoSearch();
        }

        private void searchText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.DoSearch();
            }
        }

        /// <summary>
        /// Shows the placeholder only when focus has left and the box is not focused; otherwise it
        /// leaves an empty, black, regular box.
        /// </summary>
        private void InitialSearch()
        {
            if (this.isLeaved && !this.txtSearch.Focused)
            {
                this.txtSearch.Text = this.comment;
                this.txtSearch.ForeColor = Color.Gray;
                this.txtSearch.Font = new Font(this.txtSearch.Font, FontStyle.Italic);
            }
            else
            {
                this.txtSearch.Text = string.Empty;
                this.txtSearch.ForeColor = Color.Black;
                this.txtSearch.Font = new Font(this.txtSearch.Font, FontStyle.Regular);
            }
            // These resets come after the text assignment because that assignment fires
            // TextChanged, which re-enables the button and changes isCanceled.
            this.isEnableButton = false;
            this.btnQuery.Enabled = false;
            this.btnQuery.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ClearSearch];
            this.isCanceled = false;
        }

        /// <summary>
        /// Removes the placeholder when the user enters the box; real text is kept.
        /// </summary>
        private void ActiveSearch()
        {
            if (this.txtSearch.Text == this.comment)
            {
                this.txtSearch.Text = string.Empty;
                this.txtSearch.ForeColor = Color.Black;
            }
        }

        private void searchText_Enter(object sender, EventArgs e)
        {
            this.isLeaved = false;
            this.ActiveSearch();
        }

        /// <summary>
        /// GotFocus reuses the Enter logic, so either event clears the placeholder.
        /// </summary>
        private void txtSearch_GotFocus(object sender, EventArgs e)
        {
            this.searchText_Enter(sender, e);
        }

        /// <summary>
        /// The placeholder returns on leaving only if the box is empty and no search is active.
        /// </summary>
        private void searchText_Leave(object sender, EventArgs e)
        {
            this.isLeaved = true;
            if (string.IsNullOrEmpty(this.txtSearch.Text) && !this.isEnableButton)
            {
                this.InitialSearch();
            }
        }

        /// <summary>
        /// Mirrors searchText_Leave, so either focus event restores the placeholder.
        /// </summary>
        private void searchText_LostFocus(object sender, EventArgs e)
        {
            this.isLeaved = true;
            if (string.IsNullOrEmpty(this.txtSearch.Text) && !this.isEnableButton)
            {
                this.InitialSearch();
            }
        }

        /// <summary>
        /// After a non-blank search, the button becomes a cancel button. Example: search "abc",
        /// then click: the click clears the box, DoSearch sees "" versus "abc", and this method
        /// resets to the initial state.
        /// </summary>
        private void UpdateUI()
        {
            if (this.isCanceled)
            {
                this.InitialSearch();
            }
            else
            {
                if (!string.IsNullOrEmpty(this.txtSearch.Text) && !string.IsNullOrEmpty(this.txtSearch.Text.Trim()))
                {
                    this.btnQuery.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Cancel];
                    this.isCanceled = true;
                    this.isEnableButton = true;
                }
            }
        }

        /// <summary>
        /// Leaving the whole control commits the current text as a search, unless DoSearch is
        /// already running.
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
        /// doSearch可能在textbox的leave也可能直接被click，
        /// 里面用到search/filter的时候，为了防止firedd两次Event，纳入到filter中，
        /// isSearching用来进行这两个Event的Filter。
        /// </summary>
        protected void DoSearch()
        {
            // Set before any event is raised, so a focus change caused by a QueryHandler
            // subscriber skips the OnLeave search.
            this.isSearching = true;

            string text = this.txtSearch.Text == this.comment ? string.Empty : this.txtSearch.Text;

            // The comparison is untrimmed, so "abc " and "abc" count as different queries.
            if (this.previousSearchString != text )
            {
                this.UpdateUI();
                this.OnQueryHandler();
                // Recomputed rather than reusing text, because UpdateUI may have reset the box to
                // the placeholder or to empty.
                this.previousSearchString = this.txtSearch.Text == this.comment ? string.Empty : this.txtSearch.Text;
            }

            this.isSearching = false;
        }

        private void OnQueryHandler()
        {
            if (this.QueryHandler != null)
            {
                // Subscribers receive this control as the sender and read the query through
                // QueryText.
                this.QueryHandler(this, new EventArgs());
            }
        }
        private bool isSearching;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
