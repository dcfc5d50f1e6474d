using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    /// <summary>
    /// Builds the columns shared by the keyword-recommendation result grids. The column names tell
    /// the grids which value of a result a column shows.
    /// </summary>
    public class KRGridViewUtils
    {
        public const string KeywordNameColumnName = "colKeywordName";
        public const string ReasonColumnName = "colReason";

        public static DataGridViewColumn BuildKeywordNameColumn()
        {
            var column = new DataGridViewTextBoxColumn();
            column.Name = KeywordNameColumnName;
            column.HeaderText = SR.KR_RESULT_COLUMN_HEAD_TEXT_KEYWORD;
            column.ReadOnly = true;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            return column;
        }

        public static DataGridViewColumn BuildReasonColumn()
        {
            var column = new DataGridViewTextBoxColumn();
            column.Name = ReasonColumnName;
            column.HeaderText = SR.KR_Reason_Text;
            column.ToolTipText = SR.KR_Reason_Text;
            column.ReadOnly = true;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            return column;
        }
    }
}
