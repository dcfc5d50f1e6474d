/*
 * Runs a wizard whose pages are linked through Next, starting at FirstPage. OnLoad shows the first
 * page. Next pushes the current page on a history stack and shows its successor, and Back pops
 * that stack, so Back returns to the page actually visited. A page's initialize hook runs only the
 * first time it is shown, its enter hook runs every time, and its leave hook may cancel a move.
 * Closing the form asks the current page whether it may close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Shared.WizardFramework
{
    /// <summary>
    /// Frame of a wizard: a header with the current page's title and step, the page area and the
    /// Back / Next / Finish / Cancel buttons. Pages are chained through WizardPage.Next starting at
    /// FirstPage; the frame calls their hooks as the user moves and passes values between them in
    /// Inputs.
    /// </summary>
    public class WizardFrameForm : Form
    {
        private readonly WizardInputs inputs = new WizardInputs();
        /// <summary>
        /// Pages left by Next, most recent on top. It is empty on the first page.
        /// </summary>
        private readonly Stack<WizardPage> history = new Stack<WizardPage>();
        /// <summary>
        /// Keeps OnInitializeWizardPage to one call per page, even when a page is shown again
        /// through Back.
        /// </summary>
        private readonly List<WizardPage> initializedPages = new List<WizardPage>();
        private WizardPage firstPage;
        private WizardPage currentPage;

        private Panel panelHeader;
        private Label labelTitle;
        private Label labelStep;
        private Panel panelPage;
        private Button buttonBack;
        private Button buttonNext;
        private Button buttonFinish;
        private Button buttonCancel;

        public WizardFrameForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Values the pages hand to one another.
        /// </summary>
        public WizardInputs Inputs
        {
            get { return inputs; }
        }

        /// <summary>
        /// The page shown when the wizard opens.
        /// </summary>
        public WizardPage FirstPage
        {
            get { return firstPage; }
            set { firstPage = value; }
        }

        /// <summary>
        /// Pages can change these after entering, for example once their input is valid.
        /// </summary>
        public bool NextEnabled
        {
            get { return buttonNext.Enabled; }
            set { buttonNext.Enabled = value; }
        }

        public bool FinishEnabled
        {
            get { return buttonFinish.Enabled; }
            set { buttonFinish.Enabled = value; }
        }

        /// <summary>
        /// Shows the current page's title and its step number (index counts from 0) in the header.
        /// </summary>
        public void SetCurrentPageInfo(int index)
        {
            int count = 0;
            // Counts the pages in the chain, stopping at 100 so that a chain that loops back on
            // itself cannot hang the form.
            for (WizardPage page = firstPage; page != null && count < 100; page = page.Next)
            {
                count++;
            }
            labelTitle.Text = currentPage != null ? currentPage.PageTitle : string.Empty;
            // With a 3-page chain, index 1 shows "2 / 3". Math.Max keeps the total from being
            // smaller than the step, so index 4 shows "5 / 5". With no FirstPage the step is
            // blank.
            labelStep.Text = count > 0 ? string.Format("{0} / {1}", index + 1, Math.Max(count, index + 1)) : string.Empty;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Shows the first page only while no page is shown, so a page already shown is not
            // replaced.
            if (firstPage != null && currentPage == null)
            {
                ShowPage(firstPage);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (currentPage != null)
            {
                // The page receives the current Cancel value and may veto the close. This runs for
                // Finish, Cancel and the window's close box alike.
                CancelEventArgs args = new CancelEventArgs(e.Cancel);
                currentPage.OnWizardClosing(args);
                e.Cancel = args.Cancel;
            }
            base.OnFormClosing(e);
        }

        private void ShowPage(WizardPage page)
        {
            if (!initializedPages.Contains(page))
            {
                initializedPages.Add(page);
                page.OnInitializeWizardPage();
            }
            // Controls.Clear removes the previous page without disposing it, so a page keeps its
            // state when it is shown again.
            panelPage.Controls.Clear();
            page.Dock = DockStyle.Fill;
            panelPage.Controls.Add(page);
            currentPage = page;
            labelTitle.Text = page.PageTitle;

            buttonBack.Enabled = history.Count > 0;
            // Next needs both a following page and the page's consent.
            buttonNext.Enabled = page.Next != null && page.NextCanBeEnabled();
            buttonFinish.Enabled = page.FinishCanBeEnabled();
            // Entered after the buttons are set, so the page can still change them through
            // NextEnabled and FinishEnabled.
            page.OnEnterWizardPage();
        }

        private bool LeaveCurrentPage(bool isForward)
        {
            if (currentPage == null)
                return true;
            CancelEventArgs args = new CancelEventArgs();
            currentPage.OnLeaveWizardPage(args, isForward);
            return !args.Cancel;
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            if (currentPage == null || currentPage.Next == null || !LeaveCurrentPage(true))
                return;
            // Pushed before showing the next page, so the new page finds Back enabled.
            history.Push(currentPage);
            ShowPage(currentPage.Next);
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            if (history.Count == 0 || !LeaveCurrentPage(false))
                return;
            // The popped page is entered again but not initialized again.
            ShowPage(history.Pop());
        }

        private void buttonFinish_Click(object sender, EventArgs e)
        {
            if (!LeaveCurrentPage(true))
                return;
            // DialogResult is set before Close, so ShowDialog returns OK, unless the page vetoes
            // in OnWizardClosing.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Cancel skips the leave hook, but the closing hook can still keep the form open.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.panelHeader = new Panel();
            this.labelTitle = new Label();
            this.labelStep = new Label();
            this.panelPage = new Panel();
            this.buttonBack = new Button();
            this.buttonNext = new Button();
            this.buttonFinish = new Button();
            this.buttonCancel = new Button();
            this.panelHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = Color.White;
            this.panelHeader.Controls.Add(this.labelTitle);
            this.panelHeader.Controls.Add(this.labelStep);
            this.panelHeader.Location = new Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new Size(730, 40);
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new Point(12, 12);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(600, 18);
            // 
            // labelStep
            // 
            this.labelStep.Location = new Point(618, 12);
            this.labelStep.Name = "labelStep";
            this.labelStep.Size = new Size(100, 18);
            this.labelStep.TextAlign = ContentAlignment.TopRight;
            // 
            // panelPage
            // 
            this.panelPage.Location = new Point(0, 40);
            this.panelPage.Name = "panelPage";
            this.panelPage.Size = new Size(730, 472);
            // 
            // buttonBack
            // 
            this.buttonBack.Location = new Point(400, 520);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new Size(75, 23);
            this.buttonBack.Text = "< Back";
            this.buttonBack.Click += new EventHandler(this.buttonBack_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new Point(481, 520);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new Size(75, 23);
            this.buttonNext.Text = "Next >";
            this.buttonNext.Click += new EventHandler(this.buttonNext_Click);
            // 
            // buttonFinish
            // 
            this.buttonFinish.Location = new Point(562, 520);
            this.buttonFinish.Name = "buttonFinish";
            this.buttonFinish.Size = new Size(75, 23);
            this.buttonFinish.Text = "Finish";
            this.buttonFinish.Click += new EventHandler(this.buttonFinish_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new Point(643, 520);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // WizardFrameForm
            // 
            this.ClientSize = new Size(730, 555);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.panelPage);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonFinish);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardFrameForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.panelHeader.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
