/*
 * Runs keyword validation on a background worker and shows its progress and results. BeginValidate
 * hides the result tabs and starts the worker, which resets the shared BeidouKRValidationManager
 * singleton and validates with the selections already stored on it. The manager's ProcessChanged
 * event drives the count label and progress bar, marshalled onto the UI thread. When the worker
 * finishes, the page either shows the error or builds one tab per non-empty result list, and
 * raises ValidationComplete in both cases. The tab pages read their rows from the same singleton,
 * so its lists must hold the results until the pages are gone.
 */
using System;
using System.Windows.Forms;
using GarveRel.Shared;
using GarveRel.Search.Presentation;
using System.ComponentModel;
using GarveRel.Search.Presentation.Controls;

using GarveRel.SEMObjectManagement.Beidou.KR;

namespace GarveRel.Beidou.Design.EditTool.KR
{
    public class BeidouKRValidationPage : UserControl
    {
        private IContainer components;
        private Panel paneValidationResult;
        /// <summary>
        /// Raised once per run, on the UI thread, after both a successful and a failed validation,
        /// so subscribers cannot tell the two apart from this call alone.
        /// </summary>
        public Action ValidationComplete;
        private BackgroundWorker worker = new BackgroundWorker();
        private Panel paneProgress;
        private Label lblProgressText;
        private CustomProgressBar progressBar;
        private Label lblCount;
        private SageTabControl tabControl;
        private TabPage tabPage1;
        private TabPage tabPage2;

        public BeidouKRValidationPage()
        {
            InitializeComponent();
            InitControl();
        }

        private void InitControl()
        {
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

            // The manager is a singleton that outlives this control, so Dispose removes this
            // handler; without that, a disposed page would keep receiving progress callbacks.
            BeidouKRValidationManager.Instance.ProcessChanged += ReportProcess;
        }

        private void worker_RunWorkerCompleted(
            object sender,
            RunWorkerCompletedEventArgs e)
        {
            // Every control update on completion is gathered in one delegate so it can be run on
            // the UI thread in a single Invoke.
            Action action = delegate
            {
                if (e.Error != null)
                {
                    lblProgressText.Text = e.Error.Message;
                    progressBar.Value = 0;
                    // The partial lists are dropped, so the form offers going back but nothing to
                    // submit.
                    BeidouKRValidationManager.Instance.Reset();
                    OnValidationComplete();
                    return;
                }

                lblProgressText.Text = "完成数据验证";
                progressBar.Value = 0;

                SetValidateResult();
                OnValidationComplete();
            };

            if (this.InvokeRequired)
            {
                this.Invoke(action);
            }
            else
            {
                action();
            }
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Reset runs before each validation so a second run starts from the manager's reset
            // state rather than adding to the previous run's lists.
            BeidouKRValidationManager.Instance.Reset();

            // The arguments are read back from the manager itself, so the caller must set
            // SelectGroups, SelectKeywords and both flags before calling BeginValidate.
            BeidouKRValidationManager.Instance.ValidateForImport(
                BeidouKRValidationManager.Instance.SelectGroups,
                BeidouKRValidationManager.Instance.SelectKeywords,
                BeidouKRValidationManager.Instance.IsReplace,
                BeidouKRValidationManager.Instance.IsAdvanceMatchModel);
        }

        private void ReportProcess(int current, int total)
        {
            // Updates that arrive while the page is hidden are dropped instead of being
            // marshalled.
            if (!this.Visible)
            {
                return;
            }

            Action<int, int> a = delegate(int i, int j)
            {
                lblCount.Text = string.Format("{0}/{1}", i, j);

                if (j == 0)
                {
                    progressBar.Value = 0;
                }
                else
                {
                    // Integer percentage: current 37 of total 150 gives 3700 / 150 = 24.
                    progressBar.Value = i * 100 / j;
                }
            };

            if (this.InvokeRequired)
            {
                // Invoke blocks the worker until the labels are updated, so progress shown never
                // runs ahead of the work.
                this.Invoke(a, new object[] { current, total });
            }
            else
            {
                a(current, total);
            }
        }

        /// <summary>
        /// Clears the designer's placeholder tabs and adds pages in the order New, Delete, Ignore,
        /// only for lists that are not empty; when all three are empty the tab control is shown
        /// with no pages.
        /// </summary>
        private void SetValidateResult()
        {
            tabControl.Visible = true;
            tabControl.TabPages.Clear();

            if (BeidouKRValidationManager.Instance.NewKeywords.Count != 0)
            {
                BeidouKRValidationTabPage page = new BeidouKRValidationTabPage(
                    BeidouKRValidationResult.New);
                tabControl.TabPages.Add(page);
                // The row count makes the virtual grid ask the page for cell values.
                page.SetRowCount(BeidouKRValidationManager.Instance.NewKeywords.Count);
            }

            if (BeidouKRValidationManager.Instance.DeleteKeywords.Count != 0)
            {
                BeidouKRValidationTabPage page = new BeidouKRValidationTabPage(
                    BeidouKRValidationResult.Delete);
                tabControl.TabPages.Add(page);
                page.SetRowCount(BeidouKRValidationManager.Instance.DeleteKeywords.Count);
            }

            if (BeidouKRValidationManager.Instance.IgnoreKeywords.Count != 0)
            {
                BeidouKRValidationTabPage page = new BeidouKRValidationTabPage(
                    BeidouKRValidationResult.Ignore);
                tabControl.TabPages.Add(page);
                page.SetRowCount(BeidouKRValidationManager.Instance.IgnoreKeywords.Count);
            }

            tabControl.Refresh();
        }

        private void OnValidationComplete()
        {
            if (ValidationComplete != null)
            {
                ValidationComplete();
            }
        }

        public void BeginValidate()
        {
            tabControl.Visible = false;
            // BackgroundWorker throws if RunWorkerAsync is called while a run is still in
            // progress.
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Same percentage rule as ReportProcess, but without thread marshalling, so it must be
        /// called on the UI thread; Update repaints the progress panel at once.
        /// </summary>
        public void SetProcess(string message, int current, int total)
        {
            lblCount.Text = string.Format("{0}/{1}", current, total);

            if (total == 0)
            {
                progressBar.Value = 0;
            }
            else
            {
                progressBar.Value = current * 100 / total;
            }

            lblProgressText.Text = message;
            paneProgress.Update();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                BeidouKRValidationManager.Instance.ProcessChanged -= ReportProcess;

                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            paneValidationResult = new Panel();
            tabControl = new GarveRel.Search.Presentation.Controls.SageTabControl();
            tabPage1 = new System.Windows.Forms.TabPage();
            tabPage2 = new System.Windows.Forms.TabPage();
            paneProgress = new Panel();
            lblCount = new Label();
            progressBar = new GarveRel.Search.Presentation.Controls.CustomProgressBar();
            lblProgressText = new Label();
            paneValidationResult.SuspendLayout();
            tabControl.SuspendLayout();
            paneProgress.SuspendLayout();
            SuspendLayout();

            paneValidationResult.Controls.Add(tabControl);
            paneValidationResult.Dock = DockStyle.Top;
            paneValidationResult.Location = new System.Drawing.Point(0, 0);
            paneValidationResult.Name = "paneValidationResult";
            paneValidationResult.Size = new System.Drawing.Size(780, 466);
            paneValidationResult.TabIndex = 0;

            tabControl.Controls.Add(tabPage1);
            tabControl.Controls.Add(tabPage2);
            tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl.ItemSize = new System.Drawing.Size(200, 23);
            tabControl.Location = new System.Drawing.Point(0, 0);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new System.Drawing.Size(780, 466);
            tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            tabControl.TabIndex = 0;
            // 
            // tabPage1
            // 
            tabPage1.BackColor = System.Drawing.Color.White;
            tabPage1.Location = new System.Drawing.Point(4, 27);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new System.Windows.Forms.Padding(3);
            tabPage1.Size = new System.Drawing.Size(772, 435);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "tabPage1";
            // 
            // tabPage2
            // 
            tabPage2.BackColor = System.Drawing.Color.White;
            tabPage2.Location = new System.Drawing.Point(4, 27);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new System.Windows.Forms.Padding(3);
            tabPage2.Size = new System.Drawing.Size(772, 435);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "tabPage2";

            paneProgress.Controls.Add(lblCount);
            paneProgress.Controls.Add(progressBar);
            paneProgress.Controls.Add(lblProgressText);
            paneProgress.Dock = DockStyle.Fill;
            paneProgress.Location = new System.Drawing.Point(0, 466);
            paneProgress.Name = "paneProgress";
            paneProgress.Size = new System.Drawing.Size(780, 30);
            paneProgress.TabIndex = 1;

            lblCount.Location = new System.Drawing.Point(376, 9);
            lblCount.Name = "lblCount";
            lblCount.Size = new System.Drawing.Size(80, 12);
            lblCount.TabIndex = 2;
            lblCount.Text = "0/0";

            progressBar.BackColor = System.Drawing.Color.Transparent;
            progressBar.BarColor = System.Drawing.Color.FromArgb(0, 211, 40);
            progressBar.Location = new System.Drawing.Point(90, 6);
            progressBar.Name = "progressBar";
            progressBar.Size = new System.Drawing.Size(280, 18);
            progressBar.TabIndex = 1;

            lblProgressText.AutoSize = true;
            lblProgressText.Location = new System.Drawing.Point(13, 9);
            lblProgressText.Name = "lblProgressText";
            lblProgressText.Size = new System.Drawing.Size(77, 12);
            lblProgressText.TabIndex = 0;
            lblProgressText.Text = "开始数据验证";

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(paneProgress);
            Controls.Add(paneValidationResult);
            Name = "BeidouKRValidationPage";
            Size = new System.Drawing.Size(780, 496);
            paneValidationResult.ResumeLayout(false);
            tabControl.ResumeLayout(false);
            paneProgress.ResumeLayout(false);
            paneProgress.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
