/*
 * Turns one export item into one tab-separated line. A subclass fills the key-to-caption column
 * map in BuildExportColumns. ExportToString runs that hook first, then returns either the caption
 * header or the subclass's value line, chosen by IsHeader, so the header and each value line come
 * from separate calls.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GarveRel.Search.AdManagement.Export
{
    /// <summary>
    /// 导出基类
    /// </summary>
    public abstract class ExportBase : IExport
    {
        /// <summary>
        /// 导出项分割符
        /// </summary>
        protected const char ItemSplitChar = '\t';

        /// <summary>
        /// 导出值，不包含header，返回的结构必须是string,string的结构，且严格按照ExportColumns中定义的顺序给出
        /// <remarks>引用内部变量时，注意IsHeader的状态</remarks>
        /// </summary>
        /// <returns></returns>
        protected abstract string GetExportValue();

        /// <summary>
        /// 导出列，&lt;列英文KEY，列中文名称&gt;
        /// </summary>
        protected Dictionary<string, string> ExportColumns { get; set; }

        /// <summary>
        /// 是否导出Header
        /// </summary>
        public bool IsHeader { get; set; }

        /// <summary>
        /// 初始化
        /// </summary>
        protected ExportBase()
        {
            // Starts empty, so the header is an empty string until BuildExportColumns adds
            // columns.
            ExportColumns = new Dictionary<string, string>();
        }

        /// <summary>
        /// 构建数据
        /// </summary>
        protected virtual void BuildExportColumns()
        {
        }

        /// <summary>
        /// 返回导出的列标题
        /// </summary>
        /// <returns></returns>
        protected string GetExprotHeader()
        {
            StringBuilder sb = new StringBuilder(1024);
            // Captions come in the dictionary's enumeration order, which GetExportValue has to
            // match. Each caption gets a trailing tab, so captions "A" and "B" give "A\tB\t".
            foreach (string item in ExportColumns.Values)
            {
                sb.Append(item).Append(ExportBase.ItemSplitChar);
            }
            return sb.ToString();
        }

        #region IExport 成员

        /// <summary>
        /// 导出为字符串
        /// </summary>
        /// <returns></returns>
        public string ExportToString()
        {
            // Runs on every call, before either branch, so the column map is filled before the
            // header reads it.
            BuildExportColumns();
            if (IsHeader)
            {
                return GetExprotHeader();
            }
            else
            {
                return GetExportValue();
            }
        }

        #endregion
    }
}
