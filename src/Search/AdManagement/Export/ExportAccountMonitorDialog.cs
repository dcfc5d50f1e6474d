/*
 * Lets the user check monitor objects in a tree and write them to a UTF-16 text file. The tree and
 * an option strip are built on load. When OK closes the form, OnClosing checks that something is
 * checked and asks for a target path through a save dialog prefilled by BuildFileName. It then
 * hides the form and runs the export through TaskRunner, where GetSelectedObjects and
 * GetExportOption feed ExportManagement.Instance.Run. The virtual members let subclasses change
 * the title, filter, file name, progress text and option flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;

using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using static GarveRel.Shared.TaskRunner;
using GarveRel.SEMObjectManagement;
using GarveRel.Search.Presentation.Controls;
using GarveRel.AutoUpdate;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.Search.AdManagement.Export
{
    public class ExportAccountMonitorDialog : SageForm
    {

        #region Field

        /// <summary>
        /// Created in OnLoad rather than in InitializeComponent, so it is null until the form
        /// loads; GetSelectedObjects and OnClosing both dereference it.
        /// </summary>
        protected ExportMonitorSEMObjectTreeView treeView;
        /// <summary>
        /// Created by InitControl and read by GetExportOption, so an override of InitControl that
        /// skips it must also override GetExportOption.
        /// </summary>
        private ExportAccountMonitorOption monitorOption;

        private IContainer components;
        protected SageButton btnOk;
        protected SageButton btnCancel;
        protected Panel panelTreeView;
        protected Panel panelControl;

        /// <summary>
        /// Builds a regex character class from every character Path.GetInvalidFileNameChars
        /// returns, escaped with Regex.Escape, so one Replace call strips each invalid character
        /// wherever it occurs.
        /// </summary>
        protected static readonly String InvalidCharsPattern = "[" + Regex.Escape(new string(Path.GetInvalidFileNameChars())) + "]";

        #endregion Field

        #region Constructor

        public ExportAccountMonitorDialog()
        {
            this.InitializeComponent();
        }

        #endregion Constructor

        #region Property

        [DefaultValue("")]
        public string SaveFileDialogTilte { get; set; }

        [DefaultValue("")]
        public string SaveFileFilter { get; set; }

        /// <summary>
        /// Set by ShowSaveFileDialog whatever button the user pressed; OnClosing only goes on to
        /// write to it after an OK result.
        /// </summary>
        [Browsable(false)]
        public string SaveFileFullName { get; protected set; }
        
        [DefaultValue("")]
        public string SaveFilePrefix { get; set; }

        #endregion Property

        #region Public method

        /// <summary>
        /// 得到被选中的对象
        /// </summary>
        /// <returns></returns>
        public IEnumerable<SEMObjectCheckTypePair<SEMObjectBase, CheckType>> GetSelectedObjects()
        {
            // Returns whatever the tree reports as checked, paired with its check type; this is
            // the object set handed to the export run.
            return this.treeView.GetSelectedObjects();
        }

        #endregion Public method

        #region Protect method

        /// <summary>
        /// A name such as "A/B" fails validation because '/' is an invalid file-name character, and
        /// is cleaned to "AB" before being offered.
        /// </summary>
        protected DialogResult ShowSaveFileDialog(string defaultFileName)
        {
            string fileName = defaultFileName;
            if (!ValidateFileName(fileName))
            {
                fileName = Regex.Replace(fileName, ExportAccountMonitorDialog.InvalidCharsPattern, string.Empty);
            }

            SaveFileDialog dialog = new SaveFileDialog();
            dialog.AddExtension = true;
            dialog.OverwritePrompt = true;
            // An empty filter falls back to ExportUtility.FileFilterAll; InitControl normally
            // replaces it with the account-export filter.
            dialog.Filter = string.IsNullOrEmpty(this.SaveFileFilter) ? ExportUtility.FileFilterAll : this.SaveFileFilter;
            dialog.DefaultExt = ExportUtility.DefaultExtention;
            if (!string.IsNullOrEmpty(this.SaveFileDialogTilte))
            {
                dialog.Title = this.SaveFileDialogTilte;
            }
            dialog.FileName = fileName;
            DialogResult result = dialog.ShowDialog();
            // FileName is copied even when the dialog was cancelled; callers must check the
            // returned result before using it.
            this.SaveFileFullName = dialog.FileName;
            return result;
        }

        /// <summary>
        /// Returns false on the first invalid character found, so only names with none of them skip
        /// the regex cleanup.
        /// </summary>
        private static bool ValidateFileName(string fileName)
        {
            foreach (char invalidChar in Path.GetInvalidFileNameChars())
            {
                if (fileName.Contains(invalidChar))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion  Protect method

        #region Event handler

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.treeView = new ExportMonitorSEMObjectTreeView();

            this.treeView.Dock = DockStyle.Fill;
            // The tree fills panelTreeView; InitControl then docks the option strip at the bottom
            // of the same panel, leaving the tree the remaining space.
            this.panelTreeView.Controls.Add(this.treeView);

            this.InitControl();
        }

        #endregion  Event handler

        #region Virtual method

        protected virtual void InitControl()
        {

            // The option strip is given PerformanceBase.ShowPerformance, and its two check states
            // later become the HasKeyword and HasStatistics flags.
            monitorOption = new ExportAccountMonitorOption(SEMObjects.Design.Performance.PerformanceBase.ShowPerformance);
            monitorOption.Dock = DockStyle.Bottom;
            this.panelTreeView.Controls.Add(monitorOption);

            this.SaveFileDialogTilte = SR.SaveAccountInformationTilte;
            this.SaveFileFilter = ExportUtility.FileFiltersExportAccount;
        }

        /// <summary>
        /// Only an OK result runs the export; setting e.Cancel on a failed check or a cancelled
        /// save dialog keeps the form open so the user can retry.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                if (!this.treeView.HasCheckedNode())
                {
                    SageMessageBox.Show(SR.ExportNotSelectAnyMonitor
                        , SR.TitleWarning
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }

                // UpdateDelegateName runs before DelegateFolderName is read. The base
                // BuildFileName ignores its folder argument, though overrides may use it.
                this.treeView.UpdateDelegateName();
                DialogResult saveResult = this.ShowSaveFileDialog(this.BuildFileName(this.treeView.DelegateFolderName));
                if (saveResult != DialogResult.OK)
                {
                    e.Cancel = true;
                    return;
                }

                // The form is hidden before the export starts, so only the task runner's progress
                // is visible while the file is written.
                this.Hide();

                AutoResetEvent resetEvent = new AutoResetEvent(false);
                string errorString = String.Empty;

                errorString = SaveExportFile(resetEvent);
                // Blocks until the export delegate's finally block sets the event, whether the
                // write succeeded or threw.
                resetEvent.WaitOne();

                // A non-empty message from SaveExportFile shows an error box; otherwise the finish
                // message is shown.
                if (!string.IsNullOrEmpty(errorString))
                {
                    SageMessageBox.Show(errorString, SR.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
					SageMessageBox.Show(SR.ExportFinishMsg, SR.ExportFinishMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            base.OnClosing(e);
        }

        private string SaveExportFile(AutoResetEvent are)
        {
            String errorMessage = String.Empty;
            TaskRunner.TaskRunnerInstance.RunAction(
                delegate {

                	// The worker thread takes CultureChanger's current culture, so
                	// culture-dependent text produced during the export matches the UI.
                	Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;

                    // The message and a progress of 100 are reported before the file is opened,
                    // not as the write advances.
                    TaskRunner.TaskRunnerInstance.ReportMessage(null, this.GetReportMessage());
                    TaskRunner.TaskRunnerInstance.ReportProgress(null, 100);

                    try
                    {
                        // FileMode.Create truncates an existing file; the save dialog's
                        // OverwritePrompt has already asked the user to confirm.
                        using (FileStream fs = new FileStream(this.SaveFileFullName, FileMode.Create, FileAccess.Write))
                        {
                            if (fs.CanWrite)
                            {
                                // Encoding.Unicode is UTF-16 little-endian; disposing the writer
                                // flushes it before the file stream closes.
                                using (StreamWriter sw = new StreamWriter(fs, Encoding.Unicode))
                                {
                                    ExportManagement.Instance.Run(sw, this.GetSelectedObjects(), this.GetExportOption());
                                }
                            }
                        }
                    }
                    catch (IOException e)
                    {
                        // IO failures are logged and turned into a localized message naming the
                        // target path instead of being rethrown.
                        ExceptionHandler.LogError(e);
                        errorMessage = SR.CreateFileError(this.SaveFileFullName);
                    }
                    catch (Exception e)
                    {
                        // Any other exception records its message and is rethrown to the task
                        // runner.
                        errorMessage = e.Message;
                        throw;
                    }
                    finally
                    {
                        // Signals the waiting OnClosing on every path, including a rethrown
                        // exception, so WaitOne cannot hang on a failed export.
                        are.Set();
                    }
                }, false, true, true);
            return errorMessage;
        }

        protected virtual ExportOptions GetExportOption()
        {
            // AccountMonitor is always set. For example, checking keyword properties but not
            // statistics gives AccountMonitor | HasKeyword, and HasKeyword is the flag
            // ExportMonitor tests before adding its keyword columns.
            ExportOptions option = ExportOptions.AccountMonitor;

            if(this.monitorOption.IsExportKeywordProperties) option |= ExportOptions.HasKeyword;

            if(this.monitorOption.IsExportStatistics) option |= ExportOptions.HasStatistics;

            return option;
        }

        protected virtual string GetReportMessage()
        {
            return SR.ExportMonitorMsg;
        }

        protected virtual string BuildFileName(string folder)
        {
            SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
            string accountName = String.Empty;
            if (account != null)
            {
                accountName = account.Name;
            }
            // Spaces are stripped from the account name and header part only, not from
            // SaveFilePrefix. No current account leaves the name starting with "_".
            string defaultName = accountName + "_" + SR.MonitorObjectTree_Header;
            defaultName = defaultName.Replace(" ", null);
            // For account "A B", header H and prefix P, this gives "AB_H_P_" followed by today's
            // date as eight digits (yyyyMMdd). Without a prefix, it gives "AB_H_" followed by the
            // date.
            String fileName = defaultName + (String.IsNullOrEmpty(SaveFilePrefix) ? String.Empty : "_" + SaveFilePrefix) + "_" + DateTime.Now.Date.ToString("yyyyMMdd");
            return fileName;
        }

        #endregion Virtual method

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK and Cancel set DialogResult to OK and Cancel, which is the value OnClosing tests;
        /// sizes, positions and text come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExportAccountMonitorDialog));
            this.btnOk = new SageButton();
            this.btnCancel = new SageButton();
            this.panelTreeView = new Panel();
            this.panelControl = new Panel();
            this.panelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DescriptionFont = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.TextFont = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DescriptionFont = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ExtraTextSize = new Size(4, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TextFont = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // panelTreeView
            // 
            resources.ApplyResources(this.panelTreeView, "panelTreeView");
            this.panelTreeView.Name = "panelTreeView";
            // 
            // panelControl
            // 
            this.panelControl.Controls.Add(this.btnCancel);
            this.panelControl.Controls.Add(this.btnOk);
            resources.ApplyResources(this.panelControl, "panelControl");
            this.panelControl.Name = "panelControl";
            // 
            // ExportAccountMonitorDialog
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panelTreeView);
            this.Controls.Add(this.panelControl);
            this.Name = "ExportAccountMonitorDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.panelControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Designer

    }

}
