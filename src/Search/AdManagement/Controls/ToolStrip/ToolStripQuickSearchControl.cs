/*
 * A fixed-size search box for a tool strip. It shows the comment as a gray italic hint when it
 * holds no query, and its button is enabled only when the trimmed query is non-empty. Enter, a
 * button click or leaving the control runs DoSearch, which raises QueryHandler every time without
 * comparing against earlier text. After a search isSearchFinished is true and the button shows a
 * cancel image; clicking it then clears the box and searches again with an empty query. Most
 * focus, text and mouse handlers go through SetSearchControl, which restyles the box and the
 * button from QueryText and the flags.
 */
using System;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;

namespace GarveRel.Search.AdManagement.Controls.ToolStrip
{
    public partial class ToolStripQuickSearchControl:SageUserControl
    {
        /// <summary>
        /// Taken in DoSearch together with isSearchFinished's partner flag isSearching. A lock can
        /// be re-entered by the thread that holds it, so the flag, not the lock, stops a search
        /// started from inside QueryHandler.
        /// </summary>
        private object instanceLock = new object();

        /// <summary>
        /// True from the end of a search until the text changes. It selects the cancel image and
        /// makes the next button click clear the box.
        /// </summary>
        private bool isSearchFinished = false;
        private bool isSearching = false;
        /// <summary>
        /// Follows btnQuery.Enabled; searchText_Leave reads it.
        /// </summary>
        private bool isEnableButton = false;

        private string previousSearchString = string.Empty;
        /// <summary>
        /// Empty by default, so no hint text shows until Comment is set.
        /// </summary>
        private string comment = string.Empty;

        public ToolStripQuickSearchControl()
        {
            InitializeComponent();
            InitControl();
            InitData();
        }

        private void InitControl()
        {
            // Text is assigned before the flags, so the settings below override whatever the
            // TextChanged handler does.
            this.txtSearch.Text = comment;
            this.txtSearch.ForeColor = System.Drawing.Color.Gray;
            
            this.txtSearch.Font = new System.Drawing.Font(txtSearch.Font, System.Drawing.FontStyle.Italic);

            this.isEnableButton = false;
            this.btnQuery.Enabled = false;
            this.btnQuery.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ClearQuery];
            this.isSearchFinished = false;
            this.isSearching = false;
        }

        private void InitData()
        {
        }


        public event EventHandler QueryHandler;

        public string Comment
        {
            get { return comment; }
            set
            {
                // The visible text is replaced only when no real query is typed, so a user's query
                // survives a new comment. QueryText here is still measured against the old
                // comment.
                if (string.IsNullOrEmpty(this.QueryText))
                {
                    this.txtSearch.Text = value;
                }
                comment = value;
                // Needed because TextChanged compared the new hint with the old comment and styled
                // it as a real query. Example: with hint "A" shown, setting "B" makes TextChanged
                // treat "B" as text and enable the button; this call then sees QueryText empty and
                // restores the gray italic hint and the disabled button.
                SetSearchControl(true);
            }
        }

        public string QueryText
        {
            get
            {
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
                if (string.IsNullOrEmpty(value))
                {
                    // Passing true shows the hint even while the box has focus.
                    this.txtSearch.Text = string.Empty;
                    SetSearchControl(true);
                }
                else
                {
                    this.txtSearch.Text = value;
                }
            }
        }

        public void Reset()
        {
            // Returns to the constructor state, with the hint shown and the finished flag cleared,
            // whatever the focus.
            InitControl();
        }

        #region SearchControl

        private void searchText_TextChanged(object sender, EventArgs e)
        {
            // Any edit ends the finished state, so the button goes back to the search image.
            // Assignments to Text inside SetTextControl also come back through here.
            this.isSearchFinished = false;
            this.SetSearchControl(false);
        }

        private void SetSearchControl(bool isLeaveTextBox)
        {
            SetTextControl(isLeaveTextBox);

            // Whitespace-only text counts as empty. Example: "abc" after a search gives an enabled
            // button with the cancel image, while "  " disables it.
            if (string.IsNullOrEmpty(this.QueryText.Trim()))
            {
                this.isEnableButton = false;
                this.btnQuery.Enabled = false;
                this.btnQuery.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ClearQuery];
            }
            else
            {
                this.isEnableButton = true;
                this.btnQuery.Enabled = true;
                if (this.isSearchFinished)
                {
                    this.btnQuery.Image = this.btnQuery.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.CancelQuery];
                }
                else
                {
                    this.btnQuery.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ClearQuery];
                }
            }
        }

        private void SetTextControl(bool isLeaveTextBox)
        {
            // The hint appears only when leaving or unfocused and the trimmed query is empty.
            // Otherwise any hint text is removed and the real text is drawn black and regular.
            if (isLeaveTextBox || !this.txtSearch.Focused)
            {
                if (string.IsNullOrEmpty(this.QueryText.Trim()))
                {
                    this.txtSearch.Text = comment;
                    this.txtSearch.ForeColor = System.Drawing.Color.Gray;
                    this.txtSearch.Font = new System.Drawing.Font(txtSearch.Font, System.Drawing.FontStyle.Italic);
                    return;
                }
            }

            if (this.txtSearch.Text == comment)
            {
                this.txtSearch.Text = string.Empty;
            }
            this.txtSearch.ForeColor = System.Drawing.Color.Black;
            this.txtSearch.Font = new System.Drawing.Font(txtSearch.Font, System.Drawing.FontStyle.Regular);
        }

        private void ActiveSearchTextControl()
        {
            // On entry, a box that is empty, whitespace-only or showing the hint is emptied for
            // typing.
            if (string.IsNullOrEmpty(this.QueryText.Trim()))
            {
                this.txtSearch.Text = string.Empty;
                this.txtSearch.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void searchText_Enter(object sender, EventArgs e)
        {
            this.ActiveSearchTextControl();
        }

        private void searchText_Leave(object sender, EventArgs e)
        {
            // isEnableButton is false whenever the trimmed query is empty, so this restores the
            // hint only for an empty box.
            if ((string.IsNullOrEmpty(txtSearch.Text)) && (!isEnableButton))
            {
                this.SetSearchControl(true);
            }
        }

    
        private void txtSearch_GotFocus(object sender, EventArgs e)
        {
            this.SetSearchControl(false);
        }

        private void searchText_LostFocus(object sender, EventArgs e)
        {
            // Unlike Leave, this runs without checking the text, but SetSearchControl still keeps
            // any real query.
            this.SetSearchControl(true);
        }

        #endregion

        #region Search

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // After a finished search a click acts as cancel: the box is emptied and the new
            // search raises QueryHandler with an empty QueryText.
            if (this.isSearchFinished)
            {
                this.txtSearch.Text = string.Empty;
            }
            this.DoSearch();
        }

        private void searchText_KeyDown(object sender, KeyEventArgs e)
        {
            // Every Enter press raises QueryHandler, even when the text is unchanged.
            if (e.KeyCode == Keys.Enter)//Return  
            {
                DoSearch();
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            try
            {
                // Leaving submits the current text. Exceptions are logged, and base.OnLeave runs
                // in finally so the Leave event is always raised.
                DoSearch();
            }
            catch (Exception ex)
            {
                LogUtil.Fatal(ex.ToString());
            }
            finally
            {
                base.OnLeave(e);
            }
        }

        protected void DoSearch()
        {
            //get the lock
            if (!isSearching)
            {
                // The flag is checked both outside and inside the lock. A search that arrives
                // while one is running is skipped, not queued.
                lock (instanceLock)
                {
                    //check again
                    if (!isSearching)
                    {
                        try
                        {
                            this.isSearching = true;
                            this.isSearchFinished = false;

                            // Exceptions from listeners are logged rather than passed on to the
                            // caller.
                            this.OnQueryHandler();
                        }
                        catch (Exception ex)
                        {
                            LogUtil.Fatal(ex.ToString());
                        }
                        finally
                        {
                            // Runs even when the handler fails. The flag is reset so later
                            // searches can run, and the button is redrawn in the finished state,
                            // which shows cancel when the box holds a query.
                            this.isSearching = false;
                            this.isSearchFinished = true;
                            this.SetSearchControl(false);
                        }
                    }
                }
            }
        }

        private void OnQueryHandler()
        {
            if (this.QueryHandler != null)
            {
                this.QueryHandler(this, new EventArgs());
            }
        }

        #endregion

        #region Cancel

        private void btnQuery_MouseHover(object sender, EventArgs e)
        {
            if (this.isSearchFinished)
            {
                // Hovering after a search shows a different image to signal that a click will
                // cancel.
                this.btnQuery.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.CicleClearQuery];
            }
            else
            {
                this.btnQuery.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ClearQuery];
            }
        }

        private void btnQuery_MouseLeave(object sender, EventArgs e)
        {
            // Restores the image chosen by SetSearchControl. Passing true also brings back the
            // hint for an empty box, even while it has focus.
            this.SetSearchControl(true);
        }
        #endregion
    }
}
