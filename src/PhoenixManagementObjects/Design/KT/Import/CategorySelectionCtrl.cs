/*
 * Two linked drop-down lists choose the import target. The first holds the current user's
 * first-level categories, and the second is refilled with the KTSecondCategory children of
 * whichever first-level category is chosen. Loading selects the first entry of each list, so the
 * control is ready at once when the first category has a second-level child. The owner learns of
 * changes through NeedRefreshUI and reads the choice through ReadyForImport and GetTargetCategory.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.SEMObjectManagement.KT;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Import
{
    /// <summary>
    /// Picks the category keywords are imported into: a first-level category of the current
    /// user's lexicon, then one of its second-level categories. The import is ready once a
    /// second-level category is chosen; NeedRefreshUI is called after each choice.
    /// </summary>
    public class CategorySelectionCtrl : UserControl
    {
        private readonly Label labelCategory;
        private readonly ComboBox comboCategory;
        private readonly Label labelSecondCategory;
        private readonly ComboBox comboSecondCategory;

        /// <summary>Called when the choice changed, so the owner can update its buttons.</summary>
        public Action NeedRefreshUI;

        public CategorySelectionCtrl()
        {
            this.labelCategory = new Label();
            this.comboCategory = new ComboBox();
            this.labelSecondCategory = new Label();
            this.comboSecondCategory = new ComboBox();

            this.labelCategory.AutoSize = true;
            this.labelCategory.Text = SR.KT_Parent_Category;
            this.labelCategory.Location = new Point(0, 4);

            this.comboCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            // Each list shows the Name property of the category objects it holds.
            this.comboCategory.DisplayMember = "Name";
            this.comboCategory.Location = new Point(70, 0);
            this.comboCategory.Width = 130;
            this.comboCategory.SelectedIndexChanged += this.ComboCategory_SelectedIndexChanged;

            this.labelSecondCategory.AutoSize = true;
            this.labelSecondCategory.Text = SR.KT_Second_Category;
            this.labelSecondCategory.Location = new Point(215, 4);

            this.comboSecondCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboSecondCategory.DisplayMember = "Name";
            this.comboSecondCategory.Location = new Point(285, 0);
            this.comboSecondCategory.Width = 130;
            // Changing the second list only notifies the owner; changing the first list also
            // refills the second.
            this.comboSecondCategory.SelectedIndexChanged += delegate { this.OnNeedRefreshUI(); };

            this.Controls.Add(this.labelCategory);
            this.Controls.Add(this.comboCategory);
            this.Controls.Add(this.labelSecondCategory);
            this.Controls.Add(this.comboSecondCategory);
            // Sized to one row of controls, two pixels taller than the combo box.
            this.Size = new Size(420, this.comboCategory.Height + 2);

            // This runs before any NeedRefreshUI can be assigned, so the notifications from the
            // initial selection reach no one, and the owner must read ReadyForImport itself at
            // first.
            this.LoadCategories();
        }

        /// <summary>Whether a second-level category to import into is chosen.</summary>
        public bool ReadyForImport
        {
            // False when the chosen first-level category has no second-level children, since the
            // second list is then empty.
            get { return this.comboSecondCategory.SelectedItem != null; }
        }

        /// <summary>The chosen first-level and second-level categories (null when not chosen).</summary>
        public void GetTargetCategory(out SEMCategoryBase category, out SEMCategoryBase secondCat)
        {
            // Both are null when the matching list has no selection.
            category = this.comboCategory.SelectedItem as SEMCategoryBase;
            secondCat = this.comboSecondCategory.SelectedItem as SEMCategoryBase;
        }

        private void LoadCategories()
        {
            this.comboCategory.Items.Clear();
            ALLKTCategory allCategory = KTObjectManagementManager.Manager.GetCategoriesForCurrentUser();
            if (allCategory == null)
            {
                return;
            }

            // Null entries are skipped; categories are listed in the order the user's category set
            // returns them.
            foreach (KTCategory category in allCategory.Categories)
            {
                if (category != null)
                {
                    this.comboCategory.Items.Add(category);
                }
            }

            if (this.comboCategory.Items.Count > 0)
            {
                // Setting the index raises SelectedIndexChanged, which fills the second list.
                this.comboCategory.SelectedIndex = 0;
            }
        }

        private void ComboCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the list also clears its selection, so ReadyForImport is false until an
            // entry is selected again.
            this.comboSecondCategory.Items.Clear();
            SEMCategoryBase category = this.comboCategory.SelectedItem as SEMCategoryBase;
            if (category != null)
            {
                foreach (SEMObjectBase child in category.Children)
                {
                    if (child is KTSecondCategory)
                    {
                        this.comboSecondCategory.Items.Add(child);
                    }
                }
            }

            if (this.comboSecondCategory.Items.Count > 0)
            {
                // This raises the second list's own change event, so the owner can be notified
                // twice for one change: once here and once just below.
                this.comboSecondCategory.SelectedIndex = 0;
            }

            this.OnNeedRefreshUI();
        }

        private void OnNeedRefreshUI()
        {
            // Copied to a local so that the null check and the call use the same delegate.
            Action handler = this.NeedRefreshUI;
            if (handler != null)
            {
                handler();
            }
        }
    }
}
