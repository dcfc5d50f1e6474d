/*
 * Shows a modal form with a tree of checkable objects, and on OK it checks the choice and asks for
 * a save path before it lets itself close. OnClosing needs a checked node, refreshes the tree's
 * delegate names, and builds a suggested name from the account name, prefix and date. It then
 * opens a SaveFileDialog with that name. If either step fails or is cancelled, e.Cancel is set and
 * the form stays open. After an OK close, the caller reads the chosen path, the tree's selected
 * objects and its export source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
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
    /// <summary>
    /// Lets the user check accounts or campaigns and pick a file name. Unlike the monitor dialog it
    /// writes nothing itself. After OK, callers read SaveFileFullName, GetSelectedObjects and
    /// GetExportSource.
    /// </summary>
    public class ExportAccountBasicDialog : SageForm
    {

        #region Field

        /// <summary>
        /// The public queries and the closing checks all read through this tree. The dialog keeps
        /// no selection state of its own.
        /// </summary>
        protected ExportSEMObjectTreeView treeView;

        private IContainer components;
        protected SageButton btnOk;
        protected SageButton btnCancel;
        protected Panel panelTreeView;
        protected Panel panelControl;

        /// <summary>
        /// Character class of every character invalid in a file name, escaped so none acts as a
        /// regex metacharacter.
        /// </summary>
        protected static readonly String InvalidCharsPattern = "[" + Regex.Escape(new string(Path.GetInvalidFileNameChars())) + "]";

        #endregion Field

        #region Constructor

        public ExportAccountBasicDialog()
        {
            this.InitializeComponent();
        }

        #endregion Constructor

        #region Property

        /// <summary>
        /// An empty or null title leaves the save dialog's own default title in place.
        /// </summary>
        [DefaultValue("")]
        public string SaveFileDialogTilte { get; set; }

        /// <summary>
        /// An empty or null filter falls back to ExportUtility.FileFilterAll in ShowSaveFileDialog.
        /// </summary>
        [DefaultValue("")]
        public string SaveFileFilter { get; set; }

        /// <summary>
        /// Only ShowSaveFileDialog sets this, copying whatever path the save dialog holds when it
        /// returns.
        /// </summary>
        [Browsable(false)]
        public string SaveFileFullName { get; protected set; }
        
        /// <summary>
        /// Goes between the account name and the date with a leading underscore. An empty or null
        /// prefix adds nothing.
        /// </summary>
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
            return this.treeView.GetSelectedObjects();
        }

        public ExportSource GetExportSource()
        {
            return this.treeView.GetExportSource();
        }

        #endregion Public method

        #region Protect method

        /// <summary>
        /// Strips invalid characters from the suggested name. SaveFileFullName is set even when the
        /// user cancels, so check the result first.
        /// </summary>
        protected DialogResult ShowSaveFileDialog(string defaultFileName)
        {
            string fileName = defaultFileName;
            // The regex replace runs only when the scan finds an invalid character, so "a/b" is
            // suggested as "ab".
            if (!ValidateFileName(fileName))
            {
                fileName = Regex.Replace(fileName, ExportAccountBasicDialog.InvalidCharsPattern, string.Empty);
            }

            SaveFileDialog dialog = new SaveFileDialog();
            // Together with DefaultExt, this appends the default extension when the typed name has
            // none.
            dialog.AddExtension = true;
            // The user confirms replacing an existing file here, so no later step asks again.
            dialog.OverwritePrompt = true;
            dialog.Filter = string.IsNullOrEmpty(this.SaveFileFilter) ? ExportUtility.FileFilterAll : this.SaveFileFilter;
            dialog.DefaultExt = ExportUtility.DefaultExtention;
            if (!string.IsNullOrEmpty(this.SaveFileDialogTilte))
            {
                dialog.Title = this.SaveFileDialogTilte;
            }
            dialog.FileName = fileName;
            DialogResult result = dialog.ShowDialog();
            this.SaveFileFullName = dialog.FileName;
            return result;
        }

        /// <summary>
        /// Returns false at the first invalid character it finds, and an empty name passes. A null
        /// name throws from Contains.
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

        #region Virtual method

        protected override void OnClosing(CancelEventArgs e)
        {
            
            // The dialog closes with OK only when a node is checked and the save dialog was
            // confirmed. Otherwise e.Cancel keeps it open.
            if (this.DialogResult == DialogResult.OK)
            {
                // This test comes first, so the save dialog never opens when nothing is checked.
                if (!this.treeView.HasCheckedNode())
                {
                    SageMessageBox.Show(SR.ExportNotSelectAnything
                        , SR.TitleWarning
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }

                // Runs before the delegate names are read, because they feed the suggested file
                // name.
                this.treeView.UpdateDelegateName();
                DialogResult saveResult = this.ShowSaveFileDialog(this.BuildFileName(this.treeView.DelegateAccountName, this.treeView.DelegateCampaignName));
                // Cancelling the save dialog keeps this form open with its tree checks unchanged,
                // so the user can press OK again.
                if (saveResult != DialogResult.OK)
                {
                    e.Cancel = true;
                    return;
                } 
            }
            // Any close that is not OK, such as Cancel, skips every check and reaches this call
            // directly.
            base.OnClosing(e);
        }

        /// <summary>
        /// account must not be null, since Replace is called on it. "My Shop" with prefix "kw"
        /// gives "MyShop_kw_" followed by the date as yyyyMMdd.
        /// </summary>
        protected virtual string BuildFileName(string account, string campaign)
        {
            account = account.Replace(" ", null);
            // DateTime.Now.Date drops the time, so exports on the same day suggest the same name,
            // and OverwritePrompt then asks before replacing the file.
            String fileName = account + (String.IsNullOrEmpty(SaveFilePrefix) ? String.Empty : "_" + SaveFilePrefix) + "_" + DateTime.Now.Date.ToString("yyyyMMdd");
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
        /// Both buttons carry a DialogResult, so pressing one sets the form result that OnClosing
        /// tests. AcceptButton and CancelButton map Enter and Esc to them.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExportAccountBasicDialog));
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
            // ExportAccountBasicDialog
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panelTreeView);
            this.Controls.Add(this.panelControl);
            this.Name = "ExportAccountBasicDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.panelControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Designer

    }

}
