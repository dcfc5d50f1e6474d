/*
 * Lets the user tick second-level categories of the current user's keyword library and export
 * their keywords either to a tab-separated text file or into an account. Each tree node's Tag
 * holds its category object, and GetSelectedSecondCategories reads the ticks back from these.
 * Every tick change passes the new count to the option control and re-evaluates the save control
 * through OnRefreshUI; the option control also calls OnRefreshUI when its own state changes. On
 * export, each category's keywords are read and exported through TaskRunner while the UI thread
 * waits on an AutoResetEvent, and one message then reports success or the error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement.KT;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Export
{
    /// <summary>
    /// Dialog that exports the keywords of the ticked second-level categories of the keyword
    /// library, either to a file (parent category, category and keyword a line) or into an account
    /// (a campaign per parent category, an ad group per category). Ticking a parent category ticks
    /// its categories; the export button is enabled once a category is ticked and the option panel
    /// is ready.
    /// </summary>
    public class ExportCategoryDialog : SageForm
    {
        private TreeView categoryTree;
        private Panel exportOptionPanel;
        private Panel savePanel;
        private ExportCategoryOption exportOption;
        private SaveCtrl saveCtrl;
        /// <summary>
        /// Set while the AfterCheck handler ticks other nodes. Each of those changes raises
        /// AfterCheck again, and this flag makes those nested calls return at once.
        /// </summary>
        private bool updatingChecks;

        public ExportCategoryDialog()
        {
            // The panels must exist before the option and save controls are put into them. The
            // tree is filled last, and since no node starts ticked, loading raises no AfterCheck.
            InitializeComponent();
            InitExportOptionCtrl();
            InitSaveCtrl();
            LoadCategories();
        }

        private void InitializeComponent()
        {
            this.categoryTree = new TreeView();
            this.exportOptionPanel = new Panel();
            this.savePanel = new Panel();
            this.SuspendLayout();

            this.categoryTree.CheckBoxes = true;
            this.categoryTree.Dock = DockStyle.Fill;
            this.categoryTree.AfterCheck += this.categoryTree_AfterCheck;

            this.exportOptionPanel.Dock = DockStyle.Bottom;
            this.exportOptionPanel.Height = 110;
            this.exportOptionPanel.BackColor = System.Drawing.Color.White;

            this.savePanel.Dock = DockStyle.Bottom;
            this.savePanel.Height = 40;

            this.Controls.Add(this.categoryTree);
            this.Controls.Add(this.exportOptionPanel);
            this.Controls.Add(this.savePanel);
            this.ClientSize = new System.Drawing.Size(420, 460);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "按目录导出";
            this.Name = "ExportCategoryDialog";
            this.ResumeLayout(false);
        }

        private void InitExportOptionCtrl()
        {
            this.exportOption = new ExportCategoryOption();
            this.exportOption.RefreshUI = this.OnRefreshUI;
            this.exportOption.Dock = DockStyle.Fill;
            this.exportOptionPanel.Controls.Add(this.exportOption);
        }

        private void InitSaveCtrl()
        {
            this.saveCtrl = new SaveCtrl();
            this.saveCtrl.OnExitClicked = this.Close;
            this.saveCtrl.OnExportClicked = this.OnExportClicked;
            this.saveCtrl.Dock = DockStyle.Bottom;
            this.savePanel.Controls.Add(this.saveCtrl);
            // Starts the save control in the same state that OnRefreshUI uses when nothing can be
            // exported.
            this.saveCtrl.Reset();
        }

        /// <summary>
        /// A node per parent category of the current user, with a node per second-level category
        /// under it; each node's Tag is its category.
        /// </summary>
        private void LoadCategories()
        {
            this.categoryTree.Nodes.Clear();
            // With no categories the tree stays empty, and export can never be enabled.
            ALLKTCategory allCategory = KTObjectManagementManager.Manager.GetCategoriesForCurrentUser();
            if (allCategory == null)
            {
                return;
            }
            // Every top-level child becomes a parent node. Only its KTSecondCategory children
            // become child nodes; children of other types are left out.
            foreach (SEMObjectBase category in allCategory.Children)
            {
                TreeNode parentNode = new TreeNode(category.Name);
                parentNode.Tag = category;
                foreach (KTSecondCategory secondCategory in category.Children.OfType<KTSecondCategory>())
                {
                    TreeNode node = new TreeNode(secondCategory.Name);
                    node.Tag = secondCategory;
                    parentNode.Nodes.Add(node);
                }
                this.categoryTree.Nodes.Add(parentNode);
            }
            this.categoryTree.ExpandAll();
        }

        private void categoryTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (this.updatingChecks)
            {
                return;
            }
            this.updatingChecks = true;
            try
            {
                // Ticking or unticking a parent applies the same state to all its categories. For
                // a category node this loop does nothing.
                foreach (TreeNode child in e.Node.Nodes)
                {
                    child.Checked = e.Node.Checked;
                }
                TreeNode parent = e.Node.Parent;
                if (parent != null)
                {
                    // A parent is ticked only while all its categories are. With 2 of 3 ticked it
                    // shows unticked, and the guard keeps that untick from clearing the other two.
                    parent.Checked = parent.Nodes.Cast<TreeNode>().All(n => n.Checked);
                }
            }
            finally
            {
                this.updatingChecks = false;
            }
            // Runs once for each user change, after all nested ticks are done, because nested
            // calls return before reaching here.
            this.exportOption.SetExportInfo(GetSelectedSecondCategories().Count);
            this.OnRefreshUI();
        }

        /// <summary>
        /// The ticked second-level categories, in tree order.
        /// </summary>
        public List<KTSecondCategory> GetSelectedSecondCategories()
        {
            // Only second-level nodes are counted; a ticked parent matters only through the ticks
            // it passed down.
            List<KTSecondCategory> selected = new List<KTSecondCategory>();
            foreach (TreeNode parentNode in this.categoryTree.Nodes)
            {
                foreach (TreeNode node in parentNode.Nodes)
                {
                    KTSecondCategory secondCategory = node.Tag as KTSecondCategory;
                    if (node.Checked && secondCategory != null)
                    {
                        selected.Add(secondCategory);
                    }
                }
            }
            return selected;
        }

        private void OnRefreshUI()
        {
            // Both a ticked category and a ready option control are needed. The status passed is
            // true for account export and false for file export.
            if (GetSelectedSecondCategories().Count > 0 && this.exportOption.ReadyForExport)
            {
                this.saveCtrl.SetControlStatus(!this.exportOption.IsExportToFile);
            }
            else
            {
                this.saveCtrl.Reset();
            }
        }

        /// <summary>
        /// matchType comes from the save control and is used only for export into an account.
        /// </summary>
        private void OnExportClicked(com.phoenix.v2.KeywordTypeMatchType matchType)
        {
            List<KTSecondCategory> secondCategories = GetSelectedSecondCategories();
            if (secondCategories.Count == 0)
            {
                return;
            }

            string message;
            Action<IEnumerable<KTSecondCategory>> export;
            if (this.exportOption.IsExportToFile)
            {
                string fileName = GetSaveFileName();
                // Cancelling the save dialog ends the export with no message.
                if (string.IsNullOrEmpty(fileName))
                {
                    return;
                }
                message = SR.KT_Export_Keywords_To_File;
                export = new ExportToFile(fileName).Export;
            }
            else
            {
                // For a synced account, an information message is shown and nothing is exported.
                if (SyncCheckUtil.IsSyncedAccount(this.exportOption.SelectedAccount))
                {
                    SageMessageBox.Show(SR.KT_Export_SyncCheck_Info, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                message = SR.KT_Export_Keywords;
                export = new ExportToAccount(this.exportOption.SelectedAccount, matchType).Export;
            }

            // The UI thread blocks on this event until the task signals it. The signal is in a
            // finally block, so the wait ends even when the export throws.
            System.Threading.AutoResetEvent resetEvent = new System.Threading.AutoResetEvent(false);
            // Written on the task's thread and read only after WaitOne returns.
            string errorMessage = string.Empty;
            TaskRunner.TaskRunnerInstance.RunAction(() =>
            {
                // The task's thread takes the application culture, so resource strings read there
                // are in the same language as the UI.
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;
                TaskRunner.TaskRunnerInstance.ReportMessage(null, message);
                try
                {
                    // The keywords of a category are read from the library before it is exported.
                    foreach (KTSecondCategory secondCategory in secondCategories)
                    {
                        KTDataService.KeywordServiceInstance.GetAllKeywords(secondCategory);
                    }
                    // Called once with every ticked category, in tree order.
                    export(secondCategories);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                    // The exception is logged, and the user sees the generic export error followed
                    // by the exception message.
                    errorMessage = SR.KT_Export_Error + "\r\n" + ex.Message;
                }
                finally
                {
                    resetEvent.Set();
                }
            }, false, true, true);
            resetEvent.WaitOne();

            if (!string.IsNullOrEmpty(errorMessage))
            {
                SageMessageBox.Show(errorMessage, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                SageMessageBox.Show(SR.KT_Export_Succeed, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private string GetSaveFileName()
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.AddExtension = true;
                dlg.OverwritePrompt = true;
                dlg.Filter = "Txt文件(以Tab键分隔)(*.txt)|*.txt";
                dlg.DefaultExt = "txt";
                // Characters that are invalid in file names are stripped from the default name,
                // escaped so they work inside a regex character class; for example, "a:b" would
                // become "ab".
                dlg.FileName = System.Text.RegularExpressions.Regex.Replace(TextUtil.GetDefaultFileName(),
                    "[" + System.Text.RegularExpressions.Regex.Escape(new string(System.IO.Path.GetInvalidFileNameChars())) + "]", string.Empty);
                // Returns null when the user cancels, which OnExportClicked treats as abandoning
                // the export.
                return dlg.ShowDialog(this) == DialogResult.OK ? dlg.FileName : null;
            }
        }
    }
}
