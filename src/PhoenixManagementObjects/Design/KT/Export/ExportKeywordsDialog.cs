/*
 * Shows a dialog where the user edits keywords, one per line, and exports them either to a file or
 * to a campaign and ad group of an account. The constructor builds the designer controls, then
 * adds the option and save controls and wires their callbacks to this form, and only then fills
 * the text box, so the first TextChanged already updates both. Each edit recounts the non-blank
 * lines, passes the count to the option control and refreshes the save buttons. An export click
 * runs on the task runner while the UI thread waits on an AutoResetEvent, then shows an error or
 * success message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.ProgressTask;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Export
{
    public class ExportKeywordsDialog : SageForm
    {
        private ExportKeywordsOption exportOption;
        private SaveCtrl saveCtrl;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private CustomTextBox keywordTextBox;
        private System.Windows.Forms.Panel exportOptionPanel;
        private System.Windows.Forms.Panel savePanel;
        /// <summary>
        /// Regex character class of the characters not allowed in file names; Regex.Escape makes
        /// characters such as '\' match literally inside the brackets, and ShowSaveFileDialog uses
        /// it to strip them from the default name.
        /// </summary>
        private string InvalidCharsPattern = "[" + System.Text.RegularExpressions.Regex.Escape(new string(System.IO.Path.GetInvalidFileNameChars())) + "]";
        private int MAX_LINE_COUNT = 5000;

        public ExportKeywordsDialog(string[] keywords)
        {
            InitializeComponent();
            InitControl();
            // Must follow InitControl, because setting the lines fires TextChanged, whose handler
            // uses exportOption and saveCtrl.
            InitData(keywords);
        }

        private void InitControl()
        {
            InitExportOptionCtrl();
            InitSaveCtrl();
        }

        private void InitData(string[] keywords)
        {
            // The handler is attached before Lines is assigned so the initial keywords are counted
            // and the buttons are refreshed at once.
            this.keywordTextBox.TextChanged += new EventHandler(keywordTextBox_TextChanged);
            this.keywordTextBox.Lines = keywords;
        }

        private void InitExportOptionCtrl()
        {
            this.exportOption = new ExportKeywordsOption();
            this.exportOption.RefreshUI = this.OnRefreshUI;
            this.exportOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exportOptionPanel.Controls.Add(this.exportOption);
        }

        private void InitSaveCtrl()
        {
            this.saveCtrl = new SaveCtrl();
            this.saveCtrl.OnExitClicked = this.OnExitBtnClicked;
            this.saveCtrl.OnExportClicked = this.OnExportClicked;
            this.saveCtrl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.savePanel.Controls.Add(this.saveCtrl);
            // Reset is also the state OnRefreshUI falls back to when input or options are not
            // ready, so the dialog starts in that state.
            this.saveCtrl.Reset();
        }

        private void keywordTextBox_TextChanged(object sender, EventArgs e)
        {
            int inputLineCount = GetValidInputLineCount(this.keywordTextBox.Lines);
            this.exportOption.SetExportInfo(inputLineCount);
            this.OnRefreshUI();
        }

        /// <summary>
        /// Returns every non-blank line, not a selection, in order and with duplicates kept, each
        /// passed through TextUtil.RemoveMatchPattern; for lines "a", "", "  ", "b" it returns two
        /// entries.
        /// </summary>
        public string[] GetSeletectKeywords()
        {
            List<string> allKeywords = new List<string>();
            
            foreach (string item in this.keywordTextBox.Lines)
            {
                if (!string.IsNullOrEmpty(item) && !string.IsNullOrEmpty(item.Trim()))
                {
                    allKeywords.Add(TextUtil.RemoveMatchPattern(item));
                }
            }

            return allKeywords.ToArray();
        }

        private int GetValidInputLineCount(string[] arrStr)
        {
            if (arrStr == null || arrStr.Length == 0)
            {
                return 0;
            }

           // Uses the same blank-line test as GetSeletectKeywords, so the count given to the
           // option control matches what is exported; "a", "  ", "b" counts 2.
           return arrStr.Count(item => !string.IsNullOrEmpty(item) && !string.IsNullOrEmpty(item.Trim()));
        }

        private void OnRefreshUI()
        {
            bool keywordInputValid = !string.IsNullOrEmpty(this.keywordTextBox.Text) && !string.IsNullOrEmpty(this.keywordTextBox.Text.Trim());
            bool exportOptionValid = keywordInputValid && this.exportOption.ReadyForExport; 
            if (keywordInputValid && exportOptionValid)
            {
                // The flag passed is true when exporting to an account and false when exporting to
                // a file.
                this.saveCtrl.SetControlStatus(!this.exportOption.IsExportToFile);
            }
            else
            {
                this.saveCtrl.Reset();
            }
        }

        private void OnExitBtnClicked()
        {
            this.Close();
        }

        /// <summary>
        /// The match type is used only by the account export.
        /// </summary>
        private void OnExportClicked(com.phoenix.v2.KeywordTypeMatchType matchType)
        {
            if (this.exportOption.IsExportToFile)
            {
                this.ExportToFile();
            }
            else
            {
                this.ExportToAccount(matchType);
            }
        }

        private void ExportToFile()
        {
            string saveFileFullName = string.Empty;
            // The dialog's chosen path comes back through the ref argument; anything but OK ends
            // the export with nothing written.
            var result = this.ShowSaveFileDialog(TextUtil.GetDefaultFileName(), ref saveFileFullName);

            if (result != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // The event is set in the finally block, so the UI thread resumes whether the export
            // succeeded or threw, and errorMessage, written on the worker thread, is read only
            // after WaitOne.
            System.Threading.AutoResetEvent resetEvent = new System.Threading.AutoResetEvent(false);
            string errorMessage = string.Empty;
            // Keywords are read from the text box here on the UI thread, before the action runs on
            // the worker thread.
            string[] keywords = GetSeletectKeywords();

            GarveRel.Shared.TaskRunner.TaskRunnerInstance.RunAction(() =>
            {
                // The worker thread gets the application culture so the SR strings it reports are
                // in the user's language.
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;
                GarveRel.Shared.TaskRunner.TaskRunnerInstance.ReportMessage(null, SR.KT_Export_Keywords_To_File);
                GarveRel.Shared.TaskRunner.TaskRunnerInstance.ReportProgress(null, 100);
                try
                {
                    IExport export = new ExportToFile(saveFileFullName);
                    export.Export(keywords);
                }
                catch (System.IO.IOException ioEx)
                {
                    ExceptionHandler.LogError(ioEx);
                    errorMessage = ioEx.Message;
                }
                catch (Exception ex)
                {
                    errorMessage = ex.Message;
                    throw;
                }
                finally
                {
                    resetEvent.Set();
                }
            }, false, true, true);

            resetEvent.WaitOne();

            if (!string.IsNullOrEmpty(errorMessage))
            {
                SageMessageBox.Show(errorMessage, SR.MessageBox_Caption_Error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            else
            {
                // On success the dialog stays open, unlike the account export, which closes it.
                SageMessageBox.Show(SR.KT_Export_Succeed, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        protected System.Windows.Forms.DialogResult ShowSaveFileDialog(string defaultFileName, ref string saveFileFullName)
        {
            string fileName = defaultFileName;
            if (!ValidateFileName(fileName))
            {
                // Invalid characters are removed, not replaced; "a:b?c" becomes "abc".
                fileName = System.Text.RegularExpressions.Regex.Replace(fileName, InvalidCharsPattern, string.Empty);
            }

            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
            // With AddExtension and DefaultExt, a name typed without an extension gets ".csv".
            dlg.AddExtension = true;
            dlg.OverwritePrompt = true;
            dlg.Filter = "CSV文件(可通过Excel打开)(*.csv)|*.csv|Txt文件(以Tab键分隔)(*.txt)|*.txt";
            dlg.DefaultExt = "csv";
            dlg.FileName = fileName;
      
            var result = dlg.ShowDialog();
            // FileName is copied even when the user cancels; the caller checks the result before
            // using it.
            saveFileFullName = dlg.FileName;
            return result;
        }

        private bool ValidateFileName(string fileName)
        {
            char[] invalidFileNameChars = System.IO.Path.GetInvalidFileNameChars();
            foreach (char c in invalidFileNameChars)
            {
                if (fileName.Contains(c))
                {
                    return false;
                }
            }

            return true;
        }

        private void ExportToAccount(com.phoenix.v2.KeywordTypeMatchType matchType)
        {
            // Synced accounts are refused with an information message and nothing is exported.
            if (SyncCheckUtil.IsSyncedAccount(this.exportOption.SelectedAccount))
            {
                SageMessageBox.Show(SR.KT_Export_SyncCheck_Info, SR.MessageBox_Caption_Information, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }

            SEMObjectBase camp, adgroup;
            this.exportOption.GetSelectedCampAdGroup(out camp, out adgroup);
            // With no campaign or ad group chosen the method returns silently.
            if (camp == null || adgroup == null)
            {
                return;
            }

            System.Threading.AutoResetEvent resetEvent = new System.Threading.AutoResetEvent(false);
            string errorMessage = string.Empty;
            ProgressTask exportTask=null;
            var selectedAccount = this.exportOption.SelectedAccount;
            string[] keywords = GetSeletectKeywords();
            GarveRel.Shared.TaskRunner.TaskRunnerInstance.RunAction(() =>
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;
                GarveRel.Shared.TaskRunner.TaskRunnerInstance.ReportMessage(null, SR.KT_Export_Keywords);
                
                // Opens a progress level with a 0.1 share ended at once, then a 0.9 share for the
                // export itself.
                GarveRel.Shared.TaskRunner.TaskRunnerInstance.BeginAllProgressTasks();
                GarveRel.Shared.TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();
                var progressTask = GarveRel.Shared.TaskRunner.TaskRunnerInstance.AddProgressTask(0.1);
                GarveRel.Shared.TaskRunner.TaskRunnerInstance.EndProgressTask(progressTask);

                exportTask = GarveRel.Shared.TaskRunner.TaskRunnerInstance.AddProgressTask(0.9);
                try
                {
                    IExport export = new ExportToAccount(selectedAccount, camp, adgroup, matchType);
                    export.Export(keywords);
                }
                catch (Exception ex)
                {
                    // The message is prefixed with the general export error text and a CRLF.
                    errorMessage = SR.KT_Export_Error + "\r\n" + ex.Message;
                }
                finally
                {
                    resetEvent.Set();
                }
            }, false, true, true);

            resetEvent.WaitOne();
            // exportTask is assigned on the worker thread, so it is ended here only after WaitOne;
            // the level and all tasks are then closed in the reverse order they were begun.
            GarveRel.Shared.TaskRunner.TaskRunnerInstance.EndProgressTask(exportTask);
            GarveRel.Shared.TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
            GarveRel.Shared.TaskRunner.TaskRunnerInstance.EndAllProgressTasks();
            if (!string.IsNullOrEmpty(errorMessage))
            {
                SageMessageBox.Show(errorMessage, SR.MessageBox_Caption_Error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            else
            {
                SageMessageBox.Show(SR.KT_Export_Succeed, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                // The dialog closes only after a successful account export.
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: text, sizes and positions come from the form's resources, and the
        /// controls are added to the form in reverse visual order, save panel first.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportKeywordsDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.keywordTextBox = new CustomTextBox();
            this.exportOptionPanel = new System.Windows.Forms.Panel();
            this.savePanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // keywordTextBox
            // 
            this.keywordTextBox.AccessibleDescription = null;
            this.keywordTextBox.AccessibleName = null;
            resources.ApplyResources(this.keywordTextBox, "keywordTextBox");
            this.keywordTextBox.BackgroundImage = null;
            this.keywordTextBox.Font = null;
            this.keywordTextBox.Name = "keywordTextBox";
            // 
            // exportOptionPanel
            // 
            this.exportOptionPanel.AccessibleDescription = null;
            this.exportOptionPanel.AccessibleName = null;
            resources.ApplyResources(this.exportOptionPanel, "exportOptionPanel");
            this.exportOptionPanel.BackColor = System.Drawing.Color.White;
            this.exportOptionPanel.BackgroundImage = null;
            this.exportOptionPanel.Font = null;
            this.exportOptionPanel.Name = "exportOptionPanel";
            // 
            // savePanel
            // 
            this.savePanel.AccessibleDescription = null;
            this.savePanel.AccessibleName = null;
            resources.ApplyResources(this.savePanel, "savePanel");
            this.savePanel.BackgroundImage = null;
            this.savePanel.Font = null;
            this.savePanel.Name = "savePanel";
            // 
            // ExportKeywordsDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.savePanel);
            this.Controls.Add(this.exportOptionPanel);
            this.Controls.Add(this.keywordTextBox);
            this.Controls.Add(this.label1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportKeywordsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
