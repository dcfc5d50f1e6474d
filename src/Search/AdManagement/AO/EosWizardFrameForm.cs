using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design.AO;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Search.AdManagement.AO
{
    /// <summary>
    /// The frame of the quick account set-up wizard: it shows one EosWizardPage at a time, goes
    /// from a page to its Next page and back, and keeps what the pages hand on to each other in
    /// Inputs. A page may stop a move in OnLeaveWizardPage and stop the closing in
    /// OnWizardClosing. The step bar at the top marks the current step (SetCurrentPageInfo).
    /// Next and Finish follow the current page's NextCanBeEnabled and FinishCanBeEnabled, which
    /// the pages answer as their input changes: they are asked again whenever the wizard's
    /// thread is idle.
    /// </summary>
    public class EosWizardFrameForm : SageForm
    {
        private static readonly string[] StepNames = { "1", "2" };
        private static readonly Color CurrentStepColor = Color.FromArgb(0, 105, 191);
        private static readonly Color OtherStepColor = Color.FromArgb(153, 153, 153);

        private readonly Hashtable inputs = new Hashtable();
        private readonly Stack<EosWizardPage> history = new Stack<EosWizardPage>();
        private EosWizardPage currentPage;
        private EosWizardPage startPage;
        private bool finishing;

        private Panel panelSteps;
        private Panel panelPage;
        private Panel panelButtons;
        private Button buttonBack;
        private Button buttonNext;
        private Button buttonFinish;
        private Button buttonCancel;
        private Label[] stepLabels;

        public EosWizardFrameForm()
        {
            InitializeComponent();
            // Pages read the user type before they first set it; it starts unknown.
            inputs[EOSWizardConstants.EosUserTypeKey] = EosUSerType.Unknown;
        }

        /// <summary>
        /// What the pages hand on, by the EOSWizardConstants keys.
        /// </summary>
        public Hashtable Inputs
        {
            get { return inputs; }
        }

        /// <summary>
        /// The first page; the others follow through EosWizardPage.Next. Shown when the form loads.
        /// </summary>
        public EosWizardPage StartPage
        {
            get { return startPage; }
            set { startPage = value; }
        }

        public EosWizardPage CurrentPage
        {
            get { return currentPage; }
        }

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
        /// Marks the step of the given index as the current one in the step bar.
        /// </summary>
        public void SetCurrentPageInfo(int index)
        {
            for (int i = 0; i < stepLabels.Length; i++)
            {
                stepLabels[i].ForeColor = i == index ? CurrentStepColor : OtherStepColor;
                stepLabels[i].Font = new Font(Font, i == index ? FontStyle.Bold : FontStyle.Regular);
            }
        }

        /// <summary>
        /// Lays out the buttons for the step of the given index: the first step goes only
        /// forward, the last one finishes.
        /// </summary>
        public void LayoutButton(int index)
        {
            bool isFirst = index <= 0;
            bool isLast = index >= StepNames.Length - 1;
            buttonBack.Visible = !isFirst;
            buttonNext.Visible = !isLast;
            buttonFinish.Visible = isLast;

            int right = panelButtons.ClientSize.Width - 12;
            foreach (Button button in new[] { buttonCancel, buttonFinish, buttonNext, buttonBack })
            {
                if (button.Visible)
                {
                    button.Location = new Point(right - button.Width, (panelButtons.ClientSize.Height - button.Height) / 2);
                    right = button.Left - 8;
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Application.Idle += OnIdle;
            if (startPage != null)
            {
                ShowPage(startPage);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Application.Idle -= OnIdle;
            base.OnFormClosed(e);
        }

        private void OnIdle(object sender, EventArgs e)
        {
            // Mono raises Application.Idle for every thread's message loop; only the wizard's own counts.
            if (InvokeRequired || currentPage == null)
            {
                return;
            }
            NextEnabled = currentPage.NextCanBeEnabled();
            FinishEnabled = currentPage.FinishCanBeEnabled();
        }

        private void ShowPage(EosWizardPage page)
        {
            if (!panelPage.Controls.Contains(page))
            {
                page.Dock = DockStyle.Fill;
                page.Visible = false;
                panelPage.Controls.Add(page);
                page.OnInitializeWizardPage();
            }
            if (currentPage != null)
            {
                currentPage.Visible = false;
            }
            currentPage = page;
            page.Visible = true;
            if (!string.IsNullOrEmpty(page.PageTitle))
            {
                Text = page.PageTitle;
            }
            LayoutButton(history.Count);
            NextEnabled = page.NextCanBeEnabled();
            FinishEnabled = page.FinishCanBeEnabled();
            page.OnEnterWizardPage();
        }

        private bool LeaveCurrentPage(bool isForward)
        {
            CancelEventArgs e = new CancelEventArgs();
            currentPage.OnLeaveWizardPage(e, isForward);
            return !e.Cancel;
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            if (currentPage == null || currentPage.Next == null || !LeaveCurrentPage(true))
            {
                return;
            }
            history.Push(currentPage);
            ShowPage(currentPage.Next);
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            if (currentPage == null || history.Count == 0 || !LeaveCurrentPage(false))
            {
                return;
            }
            ShowPage(history.Pop());
        }

        private void buttonFinish_Click(object sender, EventArgs e)
        {
            if (currentPage == null || !LeaveCurrentPage(true))
            {
                return;
            }
            finishing = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing other than by Finish asks the current page, which may keep the wizard open.
            if (!finishing && currentPage != null)
            {
                CancelEventArgs args = new CancelEventArgs();
                currentPage.OnWizardClosing(args);
                e.Cancel = args.Cancel;
            }
            base.OnFormClosing(e);
        }

        private void InitializeComponent()
        {
            panelSteps = new Panel();
            panelPage = new Panel();
            panelButtons = new Panel();
            buttonBack = new Button();
            buttonNext = new Button();
            buttonFinish = new Button();
            buttonCancel = new Button();
            SuspendLayout();

            panelSteps.Dock = DockStyle.Top;
            panelSteps.Height = 36;
            stepLabels = new Label[StepNames.Length];
            for (int i = 0; i < StepNames.Length; i++)
            {
                stepLabels[i] = new Label();
                stepLabels[i].AutoSize = true;
                stepLabels[i].Text = StepNames[i];
                stepLabels[i].Location = new Point(16 + i * 40, 10);
                stepLabels[i].ForeColor = OtherStepColor;
                panelSteps.Controls.Add(stepLabels[i]);
            }

            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Height = 44;
            foreach (Button button in new[] { buttonBack, buttonNext, buttonFinish, buttonCancel })
            {
                button.Size = new Size(80, 25);
                panelButtons.Controls.Add(button);
            }
            buttonBack.Text = "< Back";
            buttonBack.Click += new EventHandler(buttonBack_Click);
            buttonNext.Text = "Next >";
            buttonNext.Click += new EventHandler(buttonNext_Click);
            buttonFinish.Text = "Finish";
            buttonFinish.Click += new EventHandler(buttonFinish_Click);
            buttonCancel.Text = SR.Security_PP_Cancel;
            buttonCancel.DialogResult = DialogResult.Cancel;

            panelPage.Dock = DockStyle.Fill;

            ClientSize = new Size(887, 472 + panelSteps.Height + panelButtons.Height);
            Controls.Add(panelPage);
            Controls.Add(panelButtons);
            Controls.Add(panelSteps);
            CancelButton = buttonCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
            LayoutButton(0);
        }
    }
}
