/*
 * Edits the named Beidou filter templates held in BeidouFilterHelper.CustomFilter. The list shows
 * template names as plain strings sorted by CreateTime, and the selected string is the key used to
 * rename or delete. Every change is followed by SaveAndNotify and then LoadFilterNames, so the
 * store is written, listeners rebuild, and the list and buttons are refreshed. There is no
 * separate OK step: each change is saved as soon as it is made.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Search.AdManagement.Filter.Beidou
{
    /// <summary>
    /// Manages the user's named Beidou filter templates: lists them in the order they were made,
    /// renames or deletes the chosen one, saves the store at once and tells the filter panel
    /// (UpdateFilterList) to rebuild its list.
    /// </summary>
    public class BeidouManangerFilterDialog : Form
    {
        private const string Caption = "管理搜索模板";

        private ListBox lstFilters;
        private TextBox txtName;
        private Button btnRename;
        private Button btnDelete;
        private Button btnClose;

        /// <summary>
        /// Raised after every save, with no arguments. Listeners are expected to read the store
        /// again.
        /// </summary>
        public event Action UpdateFilterList;

        public BeidouManangerFilterDialog()
        {
            InitializeComponent();
            LoadFilterNames();
        }

        private void LoadFilterNames()
        {
            lstFilters.Items.Clear();
            foreach (FilterNameObject key in BeidouFilterHelper.CustomFilter.GetNamedFilter().Keys.OrderBy(k => k.CreateTime))
            {
                lstFilters.Items.Add(key.FilterName);
            }
            // Clearing the items drops the selection, so after a reload rename, delete and the
            // name box are disabled until a name is picked.
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            bool selected = lstFilters.SelectedItem != null;
            btnDelete.Enabled = selected;
            btnRename.Enabled = selected;
            txtName.Enabled = selected;
        }

        private void lstFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection the name box is emptied instead of keeping the last name.
            txtName.Text = lstFilters.SelectedItem as string ?? string.Empty;
            UpdateButtons();
        }

        private void btnRename_Click(object sender, EventArgs e)
        {
            string oldName = lstFilters.SelectedItem as string;
            string newName = txtName.Text.Trim();
            if (oldName == null)
                return;
            if (string.IsNullOrEmpty(newName))
            {
                SageMessageBox.Show(this, "模板名称不能为空。", Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // An unchanged name returns before anything is saved; "Brand" to "Brand" does nothing,
            // while "Brand" to "brand" goes on and skips the duplicate check.
            if (newName.Equals(oldName, StringComparison.Ordinal))
                return;
            // Another template may not have the name already; only a change of case of the same
            // template's own name is allowed.
            if (!newName.Equals(oldName, StringComparison.OrdinalIgnoreCase) && BeidouFilterHelper.CustomFilter.ContainsFilter(newName))
            {
                SageMessageBox.Show(this, "已存在同名的搜索模板。", Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The conditions are read under the old name and written back under the new one, so
            // renaming keeps the template's contents.
            IEnumerable<ConditionObject> conditions = BeidouFilterHelper.CustomFilter.GetNamedFilterByName(oldName);
            BeidouFilterHelper.CustomFilter.UpdateNamedFilter(oldName, newName, conditions);
            SaveAndNotify();
            LoadFilterNames();
            // Selecting the new name raises SelectedIndexChanged, which fills the name box and
            // enables the buttons again.
            lstFilters.SelectedItem = newName;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            string name = lstFilters.SelectedItem as string;
            if (name == null)
                return;
            // Only Yes deletes; No or closing the message box leaves the template in place.
            if (SageMessageBox.Show(this, "确定删除搜索模板“" + name + "”吗？", Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            BeidouFilterHelper.CustomFilter.RemoveNamedFilter(name);
            SaveAndNotify();
            LoadFilterNames();
            // The reload left nothing selected, so the box is cleared to match.
            txtName.Text = string.Empty;
        }

        private void SaveAndNotify()
        {
            // The store is saved before listeners are told, so whatever they rebuild from is
            // already written.
            BeidouFilterHelper.SaveFilter();
            if (UpdateFilterList != null)
            {
                UpdateFilterList();
            }
        }

        /// <summary>
        /// The name box limits names to 30 characters. Close is both the accept and cancel button,
        /// so Enter closes the dialog instead of renaming.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstFilters = new ListBox();
            this.txtName = new TextBox();
            this.btnRename = new Button();
            this.btnDelete = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();

            this.lstFilters.Location = new Point(12, 12);
            this.lstFilters.Size = new Size(260, 160);
            this.lstFilters.Name = "lstFilters";
            this.lstFilters.SelectedIndexChanged += new EventHandler(this.lstFilters_SelectedIndexChanged);

            this.txtName.Location = new Point(12, 182);
            this.txtName.Size = new Size(260, 21);
            this.txtName.MaxLength = 30;
            this.txtName.Name = "txtName";

            this.btnRename.Location = new Point(284, 180);
            this.btnRename.Size = new Size(75, 23);
            this.btnRename.Name = "btnRename";
            this.btnRename.Text = "重命名";
            this.btnRename.Click += new EventHandler(this.btnRename_Click);

            this.btnDelete.Location = new Point(284, 12);
            this.btnDelete.Size = new Size(75, 23);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);

            this.btnClose.Location = new Point(284, 220);
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "关闭";
            this.btnClose.DialogResult = DialogResult.Cancel;

            this.AcceptButton = this.btnClose;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(371, 255);
            this.Controls.Add(this.lstFilters);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnRename);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "BeidouManangerFilterDialog";
            this.Text = Caption;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
