 /*
  * A search box that shows the comment as a gray italic hint while it is empty and unfocused, next
  * to a button that either runs or cancels the search. Pressing Enter, clicking the button or
  * leaving the control calls DoSearch, which raises QueryHandler only when QueryText differs from
  * the text last searched. After a search on non-empty text the button becomes a cancel button,
  * and clicking it clears the box and searches again with empty text. The focus, text and button
  * handlers share the flags isLeaved, isCanceled and isEnableButton, which choose between these
  * states.
  */
 using System;
 using System.Drawing;
 using System.Windows.Forms;
 using GarveRel.Search.Presentation.Controls;
 using GarveRel.SEMObjects.Design;

 namespace GarveRel.Search.AdManagement.Controls
{
    public partial class QuickSearchControl : SageUserControl
    {
        /// <summary>
        /// True while focus is outside the text box. InitialSearch shows the hint only when this is
        /// true and the box is not focused.
        /// </summary>
        private bool isLeaved = true;
        /// <summary>
        /// When true, the next button click clears the text before searching, so the click cancels
        /// the search instead of repeating it.
        /// </summary>
        private bool isCanceled = false;
        /// <summary>
        /// True after a search on non-empty text. While it is set, emptying the box keeps the
        /// cancel image instead of going back to the idle hint state.
        /// </summary>
        private bool isEnableButton = false;
        /// <summary>
        /// Text of the last search that raised QueryHandler. DoSearch compares the current query
        /// with it to skip repeats.
        /// </summary>
        private string previousSearchString = string.Empty;
        private string comment = SR.Search_Within_Selected_Material_Scope;

        public QuickSearchControl()
        {
            // InitializeComponent must run first because InitialSearch reads and sets txtSearch
            // and btnQuery.
            InitializeComponent();
            InitialSearch();
        }

        public event EventHandler QueryHandler;

        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        public void QueryAll()
        {
            // Does nothing while only the hint is shown. Clearing the text raises TextChanged
            // before the click runs DoSearch, so listeners get an empty QueryText.
            if (!this.txtSearch.Text.Equals(comment))
            {
                this.Focus();
                this.txtSearch.Text = string.Empty;
                this.btnQuery.PerformClick();
            }
        }

        public string QueryText
        {
            get 
            {
                // The hint is not a query, so when the box shows exactly the comment the result is
                // empty.
                if (!this.txtSearch.Text.Equals(comment))
                {
                    return this.txtSearch.Text;
                }
                else
                {
                    return string.Empty;
                }
            }
            set 
            {
                // Null or empty resets the control to the idle state instead of assigning empty
                // text, so the hint returns when the box is unfocused.
                if (string.IsNullOrEmpty(value))
                {
                    InitialSearch();
                }
                else
                {
                    this.txtSearch.Text = value;
                }
            }
        }

        public void Reste()
        {
            InitialSearch();
            // Because the last search is forgotten, the next non-empty query raises QueryHandler
            // even if it repeats the old text.
            this.previousSearchString = string.Empty;
        }

        /// <summary>
        /// Set during DoSearch so that OnLeave does not start a nested search if the handler moves
        /// focus out of this control.
        /// </summary>
        private bool isSearching = false;
     
        private void searchText_TextChanged(object sender, EventArgs e)
        {
            this.btnQuery.Enabled = true;
            // Non-empty text returns the button to search mode. Empty text arms cancel mode, but
            // with no search active there is nothing to cancel, so the control goes back to idle.
            if (this.txtSearch.Text.Length > 0)
            {
                this.btnQuery.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ClearQuery];
                this.isCanceled = false;
            }
            else
            {
                this.isCanceled = true;
                if (this.isEnableButton)
                {
                    this.btnQuery.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.CancelQuery];
                }
                else
                {
                    this.InitialSearch();
                }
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
            if (e.KeyCode == Keys.Enter)
            {
                DoSearch();
            }
        }

        private void InitialSearch()
        {
            // Assigning Text raises TextChanged, which enables the button for the hint text. The
            // button and flag settings below run after that and override it.
            if (isLeaved && (!this.txtSearch.Focused))
            {
                this.txtSearch.Text = comment;
                this.txtSearch.ForeColor = Color.Gray;
                this.txtSearch.Font = new Font(this.txtSearch.Font, FontStyle.Italic);
            }
            else
            {
                this.txtSearch.Text = string.Empty;
                this.txtSearch.ForeColor = Color.Black;
                this.txtSearch.Font = new Font(this.txtSearch.Font, FontStyle.Regular);
            }
            this.isEnableButton = false;
            this.btnQuery.Enabled = false;
            this.btnQuery.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ClearQuery];
            this.isCanceled = false;
        }

        private void ActiveSearch()
        {
            // Emptying the text raises TextChanged. With no search active it calls InitialSearch,
            // which sees isLeaved false and leaves the box empty in a black regular font with the
            // button disabled.
            if (this.txtSearch.Text == comment)
            {
                this.txtSearch.Text = string.Empty;
                this.txtSearch.ForeColor = Color.Black;
            }
        }

        private void searchText_Enter(object sender, EventArgs e)
        {
            // Must be cleared before ActiveSearch, so that the InitialSearch reached through
            // TextChanged keeps the box empty instead of putting the hint back.
            isLeaved = false;
            ActiveSearch();
        }

        private void searchText_Leave(object sender, EventArgs e)
        {
            isLeaved = true;
            // A box emptied while a search is active keeps its cancel state; otherwise the hint is
            // restored.
            if ((string.IsNullOrEmpty(txtSearch.Text))&&(!isEnableButton))
            {
                InitialSearch();
            }
        }

        private void searchText_LostFocus(object sender, EventArgs e)
        {
            isLeaved = true;
            if ((string.IsNullOrEmpty(txtSearch.Text)) && (!isEnableButton))
            {
                InitialSearch();
            }
        }

        private void UpdateUI()
        {
            // Called from DoSearch before listeners run. Example: after searching "abc", the
            // button shows cancel and isCanceled and isEnableButton are true. A click clears the
            // box, TextChanged keeps cancel mode, and this branch returns the control to idle
            // before the empty search is raised.
            if (this.isCanceled)
            {
                InitialSearch();
            }
            else
            {
                if (!string.IsNullOrEmpty(this.txtSearch.Text))
                {
                    this.btnQuery.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.CancelQuery];
                    this.isCanceled = true;
                    this.isEnableButton = true;
                }
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            // Leaving the control submits the search unless one is already running.
            if (!isSearching)
            {
                DoSearch();
            }
            base.OnLeave(e);
        }

        protected void DoSearch()
        {
            isSearching = true;
            // Example: with previous "abc", a box holding "abc" does nothing, while "abd" updates
            // the button, raises QueryHandler and records "abd". The button state is updated
            // before listeners run.
            if (previousSearchString != this.QueryText)
            {
                this.UpdateUI();
                this.OnQueryHandler();
                previousSearchString = this.QueryText;
            }
            isSearching = false;
        }

        private void OnQueryHandler()
        {
            if (this.QueryHandler != null)
            {
                this.QueryHandler(this, new EventArgs());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
