using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// Grid of the account page: one row, the account, with its name, budget, regions and
    /// excluded IPs (read-only here; the account editor changes them) and its performance.
    /// SetSelectedObject shows an account and selects it, so the editor and the revert command
    /// work on it; RevertComplete is called when a reload finds the account's changes undone.
    /// </summary>
    public class PhoenixAccountGridView : PhoenixDataGridViewBase
    {
        private PhoenixAccount account;

        /// <summary>
        /// Whether the account had local changes when the rows were last loaded.
        /// </summary>
        private bool accountChanged;

        public PhoenixAccountGridView(QuickEditorSourceObject sourceObj)
            : base(sourceObj, SEMObjectDetailType.PhoenixAccount, null)
        {
        }

        /// <summary>
        /// Called after the account's changes were reverted.
        /// </summary>
        public Action RevertComplete { get; set; }

        /// <summary>
        /// Shows the account and makes it the grid's selection.
        /// </summary>
        public void SetSelectedObject(SEMObjectBase semObject)
        {
            this.account = semObject as PhoenixAccount;
            if (this.GridViewColumns == null)
            {
                this.GridViewColumns = BuildColumns();
            }
            GridRefresh();
        }

        /// <summary>
        /// The account shown: the one set by SetSelectedObject, else the account of the page's
        /// parent object.
        /// </summary>
        private PhoenixAccount GetShownAccount()
        {
            if (this.account != null)
            {
                return this.account;
            }
            if (this.SEMObjectParent == null)
            {
                return null;
            }
            return this.SEMObjectParent as PhoenixAccount ?? this.SEMObjectParent.GetParentByParentType<PhoenixAccount>();
        }

        protected override void LoadCollection(string orderBy)
        {
            PhoenixAccount shown = GetShownAccount();
            this.SEMObjectCollection = shown == null
                ? new SEMObjectVirtualCollection<SEMObjectBase>()
                : new SEMObjectVirtualCollection<SEMObjectBase>(shown);
        }

        public override void GridRefresh()
        {
            base.GridRefresh();

            PhoenixAccount shown = GetShownAccount();
            bool changed = shown != null && shown.LocalStatus != SEMObjectStatus.Original;
            bool reverted = this.accountChanged && shown != null && !changed;
            this.accountChanged = changed;
            if (reverted && this.RevertComplete != null)
            {
                this.RevertComplete();
            }
        }

        /// <summary>
        /// The one row is always the selection.
        /// </summary>
        protected override SelectedObject GetSelection()
        {
            PhoenixAccount shown = GetShownAccount();
            List<SEMObjectBase> objects = new List<SEMObjectBase>();
            if (shown != null)
            {
                objects.Add(shown);
            }
            return new SelectedObject(shown, objects);
        }

        protected override DataGridViewColumn[] BuildColumns()
        {
            this.ColumnTypeDict.Clear();
            this.gridColumns.Clear();
            this.gridColumns.AddRange(this.GetRequiredColumn());

            this.gridColumns.Add(this.GenerateNewDataGridViewTextColumn(PhoenixAccountProperty.Name.ToString(),
                SR.KT_Account_Name, SR.KT_Account_Name, DataGridViewColumnSortMode.NotSortable, true, true));
            foreach (PhoenixAccountProperty property in new[] { PhoenixAccountProperty.Budget, PhoenixAccountProperty.RegionTarget, PhoenixAccountProperty.ExcludeIp })
            {
                string text = property.GetText();
                this.gridColumns.Add(this.GenerateNewDataGridViewTextColumn(property.ToString(), text, text,
                    DataGridViewColumnSortMode.NotSortable, true, true));
            }

            this.AppentPerformanceColumns();
            return this.gridColumns.ToArray();
        }

        protected override void FillGridViewCell(DataGridViewCellValueEventArgs e)
        {
            base.FillGridViewCell(e);

            PhoenixAccount shown = null;
            if (this.SEMObjectCollection != null && e.RowIndex < this.SEMObjectCollection.Count)
            {
                shown = this.SEMObjectCollection[e.RowIndex] as PhoenixAccount;
            }
            PhoenixAccountProperty property;
            if (shown == null || !Enum.TryParse(this.GridView.Columns[e.ColumnIndex].Name, out property))
            {
                return;
            }

            switch (property)
            {
                case PhoenixAccountProperty.LocalStatus:
                    this.LocalStatusCellNeedValue(e, shown);
                    break;
                case PhoenixAccountProperty.LocalState:
                    this.LocalStateCellNeedValue(e, shown);
                    break;
                case PhoenixAccountProperty.Name:
                    e.Value = shown.Name;
                    break;
                case PhoenixAccountProperty.Budget:
                    e.Value = shown.BudgetType == PhoenixAccount.NO_LIMIT || shown.Budget == null
                        ? SR.Budget_nolimit
                        : PhoenixObjectUtils.GetAccountPrice(shown.Budget);
                    break;
                case PhoenixAccountProperty.RegionTarget:
                    e.Value = PhoenixObjectUtils.GetRegionTargetDisplayText(shown.RegionTarget, SEMObjectDetailType.PhoenixAccount);
                    break;
                case PhoenixAccountProperty.ExcludeIp:
                    e.Value = PhoenixObjectUtils.GetExcludeIPDisplayText(shown.ExcludeIp);
                    break;
            }
        }
    }
}
