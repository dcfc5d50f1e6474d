/*
 * Builds a toolbar control around a SageToolStrip with a split button offering three ways to
 * import keywords and a right-aligned quick search box whose queries are forwarded through
 * OnQuery. InitializeComponent must run before InitControl because it creates the strip that the
 * items are added to. Importing from an account first passes three checks in SyncCheckUtil.
 * EnsureUser then blocks until the current user's accounts have finished loading, showing progress
 * through TaskRunner, before the account dialog opens. File and manual import open their dialogs
 * directly, without those checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement.KT;
using GarveRel.PhoenixManagementObjects.Design.KT.Import;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;
using GarveRel.Shared.TraceControl;
using GarveRel.Shared.TraceManage;

namespace GarveRel.PhoenixManagementObjects.Design.KT.ToolStrip
{
    public class KTTopToolStrip : UserControl
    {
        #region Fields

        private ToolStripControlHost searchCtrlHost;

        private QuickSearch searchCtrl;

        public QuickSearch SearchControl
        {
            get { return searchCtrl; }
        }

        /// <summary>
        /// Receives the search text from the quick search box; if nothing is subscribed, the query
        /// is dropped.
        /// </summary>
        public Action<string> OnQuery;

        #endregion

        #region Constructors

        public KTTopToolStrip()
        {
            InitializeComponent();
            InitControl();
        }

        #endregion

        private void InitControl()
        {
            // Clicking the main part of the split button and choosing the account menu item both
            // run OnAccountImport.
            ToolStripSplitButton importKRBtn = new ToolStripSplitButton(SR.KT_Import_Keywords)
            {
                ToolTipText = SR.KT_Import_Keywords_Tip,
                Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Import],
                Margin = new Padding(20, 5, 5, 5)
            };
            // Keeps the default font family but sets the size to 9.5 points.
            importKRBtn.Font = new System.Drawing.Font(importKRBtn.Font.FontFamily, 9.5F);
            importKRBtn.ButtonClick += OnAccountImport;

            var importFromAccountItem = new TraceToolStripMenuItem("KTTopToolStrip->importFromAccountItem")
                                            {
                                                Text = SR.KT_Import_From_Account
                                            };
            importFromAccountItem.Click += OnAccountImport;

            var importFromFileItem = new TraceToolStripMenuItem("KTTopToolStrip->importFromFileItem")
                                         {
                                             Text = SR.KT_Import_From_File
                                         };
            // Each dialog is created per click, traced before it is shown, shown modally with this
            // control as its owner, and disposed by the using block when it closes.
            importFromFileItem.Click += (sender, e) =>
            {
                using (FileImportDialog fileImport = new FileImportDialog())
                {
                    TraceUtils.GetInstance().TraceClickActionMain((int)BaiduTraceAction.PhoenixImportFile);
                    fileImport.ShowDialog(this);
                }
            };

            var importByInputItem = new TraceToolStripMenuItem("KTTopToolStrip->importByInputItem")
                                        {
                                            Text = SR.KT_Import_Manually
                                        };
            importByInputItem.Click += (sender, e) =>
            {
                using (HandImportDialog handImport = new HandImportDialog())
                {
                    TraceUtils.GetInstance().TraceClickActionMain((int)BaiduTraceAction.PhoenixImportInput);
                    handImport.ShowDialog(this);
                }
            };

            importKRBtn.DropDownItems.AddRange(new ToolStripItem[]{
                                                importFromAccountItem,
                                                importFromFileItem,
                                                importByInputItem
                                            });

            ktMainToolStrip.Items.Add(importKRBtn);

            searchCtrl = new QuickSearch() { Comment = SR.KT_Search_Keywords };
            searchCtrl.QueryHandler += OnQueryHandler;
            // The box is 20 pixels high inside a 24-pixel host whose top and bottom margins are 12
            // each, so 12 + 24 + 12 = 48 fills the 48-pixel strip height.
            searchCtrl.SetSize(new System.Drawing.Size(220, 20));

            // Overflow Never keeps the search box on the strip instead of moving it to the
            // overflow menu when space runs out.
            searchCtrlHost = new ToolStripControlHost(searchCtrl, "searchCtrl")
            {
                Alignment = ToolStripItemAlignment.Right,
                Size = new System.Drawing.Size(220, 24),
                Margin = new Padding(0, 12, 10, 12),
                Padding = new Padding(0),
                Overflow = ToolStripItemOverflow.Never
            };
            ktMainToolStrip.Items.Add(searchCtrlHost);
        }

        private void OnQueryHandler(string queryStr)
        {
            if (OnQuery != null)
            {
                OnQuery.Invoke(queryStr);
            }
        }

        /// <summary>
        /// The checks run in order, and any one that fails ends the method before the user load and
        /// the dialog. Sync must be allowed, no category may be in editing, and the password check
        /// must pass.
        /// </summary>
        private void OnAccountImport(object sender, EventArgs e)
        {
            if (!SyncCheckUtil.AllowSync())
                return;
            if (SyncCheckUtil.HasCategoryEditing())
            {
                return;
            }

            if (!SyncCheckUtil.CheckPassword())
            {
                return;
            }

            EnsureUser();
            using (AccountImportDialog fileImport = new AccountImportDialog())
            {
                TraceUtils.GetInstance().TraceClickActionMain((int)BaiduTraceAction.PhoenixImportAccount);
                fileImport.ShowDialog(this);
            }
        }

        /// <summary>
        /// If loading is still running, a TaskRunner action reports a message and 40% progress,
        /// polls the completion flag every 100 ms, then reports 100% and sets the event. The
        /// calling thread waits on WaitOne until then, with no timeout.
        /// </summary>
        private void EnsureUser()
        {
            if (!KTObjectManagementManager.Manager.IsCurrentUserLoadCompleted)
            {
                using (AutoResetEvent autoResetEvent = new AutoResetEvent(false))
                {
                    Action action = () =>
                                        {
                                            TaskRunner.TaskRunnerInstance.ReportMessage(null,
                                                                                        SR.KT_Getting_Accounts_Info);
                                            TaskRunner.TaskRunnerInstance.ReportProgress(40, 100);
                                            while (
                                                !KTObjectManagementManager.Manager.
                                                     IsCurrentUserLoadCompleted)
                                            {
                                                Thread.Sleep(100);
                                            }

                                            TaskRunner.TaskRunnerInstance.ReportProgress(100, 100);
                                            autoResetEvent.Set();
                                        };
                    TaskRunner.TaskRunnerInstance.RunAction(action, false, true, true);
                    autoResetEvent.WaitOne();
                }
            }

            //已加载的账号处理
            if (KTObjectManagementManager.Manager.LoadUserAccountListException != null)
            {
                // Runs whether or not a wait happened. The stored load error is shown once and
                // then cleared, so later imports do not show it again.
                SageMessageBox.Show(KTObjectManagementManager.Manager.LoadUserAccountListException.Message,
                                    SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                KTObjectManagementManager.Manager.LoadUserAccountListException = null;
            }
        }

        #region Private Code Generated By Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the strip fills the 367 by 48 control and uses the ToolStripKT style.
        /// </summary>
        private void InitializeComponent()
        {
            this.ktMainToolStrip = new GarveRel.Search.Presentation.Controls.SageToolStrip();
            this.SuspendLayout();
            // 
            // ktMainToolStrip
            // 
            this.ktMainToolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktMainToolStrip.Location = new System.Drawing.Point(0, 0);
            this.ktMainToolStrip.Name = "ktMainToolStrip";
            this.ktMainToolStrip.Size = new System.Drawing.Size(367, 48);
            this.ktMainToolStrip.StyleName = "ToolStripKT";
            this.ktMainToolStrip.TabIndex = 0;
            this.ktMainToolStrip.Text = "sageToolStrip1";
            // 
            // KTTopToolStrip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ktMainToolStrip);
            this.Name = "KTTopToolStrip";
            this.Size = new System.Drawing.Size(367, 48);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private IContainer components;

        private SageToolStrip ktMainToolStrip;


        #endregion
    }
}
