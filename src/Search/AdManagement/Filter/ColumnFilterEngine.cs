using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarveRel.PhoenixManagementObjects.Design.FilterObjects;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Filter
{
    /// <summary>
    /// Holds the Phoenix column filters: per object type, the conditions of each filtered column,
    /// keyed by the column's condition index (ColumnFilterUtil). At most eight columns of one type
    /// are filtered; a click on a further column's filter button shows the warning instead.
    /// </summary>
    public class ColumnFilterEngine
    {
        private const int MaxNumber = 8;

        private static readonly ColumnFilterEngine instance = new ColumnFilterEngine();

        private readonly Dictionary<SEMObjectType, Dictionary<int, IEnumerable<ConditionObject>>> filters =
            new Dictionary<SEMObjectType, Dictionary<int, IEnumerable<ConditionObject>>>();

        private ColumnFilterEngine()
        {
        }

        public static ColumnFilterEngine Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Sets the conditions of one column, replacing the ones it had.
        /// </summary>
        public void AddFilter(SEMObjectType type, int index, IEnumerable<ConditionObject> conditions)
        {
            Dictionary<int, IEnumerable<ConditionObject>> columns;
            if (!this.filters.TryGetValue(type, out columns))
            {
                columns = new Dictionary<int, IEnumerable<ConditionObject>>();
                this.filters.Add(type, columns);
            }
            columns[index] = conditions.ToList();
        }

        /// <summary>
        /// Removes the filter of one column.
        /// </summary>
        public void RemoveSpecialFilter(SEMObjectType type, int index)
        {
            Dictionary<int, IEnumerable<ConditionObject>> columns;
            if (this.filters.TryGetValue(type, out columns))
            {
                columns.Remove(index);
            }
        }

        /// <summary>
        /// Removes the column filters of one object type.
        /// </summary>
        public void RemoveFilter(SEMObjectType type)
        {
            this.filters.Remove(type);
        }

        /// <summary>
        /// Removes the column filters of every object type.
        /// </summary>
        public void RemoveAllFilter()
        {
            this.filters.Clear();
        }

        /// <summary>
        /// The filtered columns of a type (condition index to conditions); null when none.
        /// </summary>
        public Dictionary<int, IEnumerable<ConditionObject>> GetFilterConditionDic(SEMObjectType type)
        {
            Dictionary<int, IEnumerable<ConditionObject>> columns;
            if (this.filters.TryGetValue(type, out columns) && columns.Count > 0)
            {
                return columns;
            }
            return null;
        }

        /// <summary>
        /// All conditions of the column filters of a type; null when none.
        /// </summary>
        public IEnumerable<ConditionObject> GetFilterConditions(SEMObjectType type)
        {
            Dictionary<int, IEnumerable<ConditionObject>> columns = this.GetFilterConditionDic(type);
            if (columns == null)
            {
                return null;
            }
            return columns.Values.SelectMany(c => c).ToList();
        }

        /// <summary>
        /// Handler of the grid's column filter button: pops up, under the column header, the filter
        /// editor of the column's condition (the column tag holds the condition's name).
        /// </summary>
        public void ColumnFilterClick(Rectangle rect, object tag)
        {
            if (tag == null)
            {
                return;
            }

            PhoenixConditionObject condition = tag as PhoenixConditionObject
                ?? ColumnFilterUtil.GetPhoenixConditionObject(tag.ToString());
            if (condition == null)
            {
                return;
            }

            SEMObjectType type = FilterManager.Instance._currentType;
            int index = ColumnFilterUtil.GetPhoenixConditionIndex(condition);

            IEnumerable<ConditionObject> existConditions = null;
            Dictionary<int, IEnumerable<ConditionObject>> columns = this.GetFilterConditionDic(type);
            if (columns != null)
            {
                columns.TryGetValue(index, out existConditions);
            }

            ColunmnFilterControlBase control;
            if (existConditions == null && columns != null && columns.Count >= MaxNumber)
            {
                control = new ColumnFilterWarningControl();
            }
            else
            {
                control = ColumnFilterUtil.CreateColumnFilterControl(condition, index, existConditions);
            }

            PopupMenuTool.CreatePopup(control, new Rectangle(new Point(rect.Left + 2, rect.Top), rect.Size),
                PopupLocation.Bottom,
                PopupAlignment.Right,
                Color.FromArgb(255, 126, 174, 213));
        }
    }
}
