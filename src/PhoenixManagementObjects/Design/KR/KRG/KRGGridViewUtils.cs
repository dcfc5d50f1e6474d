/*
 * Builds the three read-only text columns of a keyword result grid (keyword, WORD_POS and daily
 * search PV). Each goes through one private factory and then gets its own width.
 */
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.KR.KRG
{
    class KRGGridViewUtils
    {
        /// <summary>
        /// Each constant becomes a column's Name, so a grid can find the column with
        /// Columns[KEWYORD_COLUMN] and similar. Changing a value changes that lookup key.
        /// </summary>
        public const string KEWYORD_COLUMN="KEWYORD_COLUMN";
public const string DAILY_SEARCH_PV="DAILY_SEARCH_PV";
public const string WORD_POS = "WORD_POS";
        public static DataGridViewColumn BuildKeywordColumn()
        {
            // Automatic sort, read-only, visible and an empty tooltip. At 388 pixels this is the
            // widest column; the others are 230 and 130.
            DataGridViewColumn column = GenerateNewDataGridViewTextColumn(KEWYORD_COLUMN, SR.KR_RESULT_COLUMN_HEAD_TEXT_KEYWORD,string.Empty,
            DataGridViewColumnSortMode.Automatic, true, true);
            column.Width = 388;
            return column;
        }
          public static DataGridViewColumn BuildPOSColumn()
        {
            DataGridViewColumn column = GenerateNewDataGridViewTextColumn(WORD_POS, SR.KR_RESULT_WORD_POS,string.Empty, 
            DataGridViewColumnSortMode.Automatic, true, true);
            column.Width = 230;
            return column;
        }

          public static DataGridViewColumn BuildDailySearchPVColumn()
          {
              DataGridViewColumn column = GenerateNewDataGridViewTextColumn(DAILY_SEARCH_PV, SR.KR_RESULT_COLUMN_HEAD_TEXT_DAILY_PV, string.Empty,
               DataGridViewColumnSortMode.Automatic, true, true);
              column.Width = 130;
              return column;
          }






          /// <summary>
          /// A DataGridViewTextBoxColumn shows its cells as text. Width is left at its default
          /// here, so each caller sets its own width afterwards.
          /// </summary>
          private static DataGridViewColumn GenerateNewDataGridViewTextColumn(string name, string headerText, string toolTipText,
                                                                          DataGridViewColumnSortMode sortMode, bool isReadOnly, bool isVisible)
          {
              DataGridViewColumn column = new DataGridViewTextBoxColumn();
              column.Name = name;
              column.HeaderText = headerText;
              column.ToolTipText = toolTipText;
              column.SortMode = sortMode;
              column.ReadOnly = isReadOnly;
              column.Visible = isVisible;

              return column;
          }
    }
}
