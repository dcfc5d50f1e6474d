/*
 * Shows keyword results in a two-column grid, keyword name and then reason, and lets the user pick
 * a keyword by double-clicking its row. BuildColumns supplies those columns to the base grid. A
 * double-click on a valid row raises AddOneKeyword with that row's Word from DataCollection.
 */
using System;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects.KR;
using GarveRel.PhoenixManagementObjects.Design.KR;

namespace GarveRel.PhoenixManagementObjects.Design.KT.KRTool
{
    public class KROnlyKeywordResultGridView : BaseKeywordResultGridView
    {
        public event Action<string> AddOneKeyword;

        public KROnlyKeywordResultGridView()
        {
            this.InitControl();
            this.InitData();
        }

        protected override DataGridViewColumn[] BuildColumns()
        {
            var columns = new DataGridViewColumn[2];
            var colKeywordName = KRGridViewUtils.BuildKeywordNameColumn();
            colKeywordName.ToolTipText = SR.KT_Keywords;
            colKeywordName.Width = 120;
            columns[0] = colKeywordName;


            var colReason = KRGridViewUtils.BuildReasonColumn();
            colReason.Width = 60;
            colReason.Resizable = DataGridViewTriState.False;
            columns[1] = colReason;
            return columns;
        }

        protected override void OnGridViewCellDoubleClick(DataGridViewCellEventArgs e)
        {
           // Clicks on the header give a row index of -1, and DataCollection may be unset, so the
           // index is checked against the collection before use. With no subscriber, nothing
           // happens.
           if (this.DataCollection != null && 0 <= e.RowIndex && e.RowIndex < this.DataCollection.Length && AddOneKeyword != null)
           {
               AddOneKeyword(this.DataCollection[e.RowIndex].Word);
           }
        }
    }
}
