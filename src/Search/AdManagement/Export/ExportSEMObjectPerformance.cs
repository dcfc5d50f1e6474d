/*
 * Turns one SEM object's performance figures into a tab-separated export row. BuildExportColumns
 * fills ExportColumns with seven entries, each keyed by a PhoenixPerformanceProperty name and
 * mapped to a localized header. GetExportValue then walks those keys and writes the matching
 * metric for each. BuildExportColumns must run first, because the keys it stores are what
 * GetExportValue reads back and parses.
 */
using System.Text;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Export
{
    /// <summary>
    /// ExportSEMObjectPerformance class. 
    /// </summary>
    public class ExportSEMObjectPerformance : ExportSEMObjectBase
    {
        #region ctor

        /// <summary>
        /// Initializes a new instance of the ExportSEMObjectPerformance class.
        /// </summary>
        public ExportSEMObjectPerformance(ExportOptions option) : base(option)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ExportSEMObjectPerformance class.
        /// </summary>
        public ExportSEMObjectPerformance(SEMObjectBase semObject, ExportOptions option) : base(semObject, option)
        {

        }

        #endregion

        #region implements
        /// <summary>
        /// 创建文件表头
        /// </summary>
        protected override void BuildExportColumns()
        {
            // Clearing first means a repeated call rebuilds the column set instead of adding to
            // the existing entries.
            ExportColumns.Clear();
            // Each key must be an exact PhoenixPerformanceProperty member name, because
            // GetExportValue turns it back into the enum with Enum.Parse.
            ExportColumns.Add(PhoenixPerformanceProperty.Cost.ToString(), SR.ExportColumnName_Cost);
            ExportColumns.Add(PhoenixPerformanceProperty.AvgCPC.ToString(), SR.ExportColumnName_AvgCPC);
            ExportColumns.Add(PhoenixPerformanceProperty.Clicks.ToString(), SR.ExportColumnName_Clicks);
            ExportColumns.Add(PhoenixPerformanceProperty.Impressions.ToString(), SR.ExportColumnName_Impressions);
            ExportColumns.Add(PhoenixPerformanceProperty.CTR.ToString(), SR.ExportColumnName_CTR);
            ExportColumns.Add(PhoenixPerformanceProperty.Conversion.ToString(), SR.ExportColumnName_Conversion);
            ExportColumns.Add(PhoenixPerformanceProperty.AvgCPM.ToString(), SR.ExportColumnName_AvgCPM);
        }
        
        /// <summary>
        /// 取当前推广实体对象的导出数据
        /// </summary>
        protected override string GetExportValue()
        {
            // p stays null when there is no export object, which sends every column down the
            // blank-field branch.
            SEMObjectSimplePerfBase p = null;
            if (ExportObject != null)
            {
                p = ExportObject.Performance;
            }
            var sb = new StringBuilder(1024);
            foreach (var c in ExportColumns.Keys)
            {
                // With no performance data, each column still gets a tab. Seven columns give seven
                // tabs, so the row keeps the header's field count.
                if (p == null)
                {
                    sb.Append("\t");
                }
                else
                {
                    // Enum.Parse is case-sensitive and throws ArgumentException for a name that is
                    // not a member.
                    switch ((PhoenixPerformanceProperty)System.Enum.Parse(typeof(PhoenixPerformanceProperty), c))
                    {
                        //费用
                        case PhoenixPerformanceProperty.Cost:
                            // Cost, AvgCPC, AvgCPM and Conversion are formatted through GetValue,
                            // while Clicks and Impressions are appended as they stand.
                            sb.Append(PhoenixObjectUtils.GetValue(p.Cost)).Append("\t");
                            break;
                        //平均点击价格
                        case PhoenixPerformanceProperty.AvgCPC:
                            sb.Append(PhoenixObjectUtils.GetValue(p.AvgCPC)).Append("\t");
                            break;
                        //点击
                        case PhoenixPerformanceProperty.Clicks:
                            sb.Append(p.Clicks).Append("\t");
                            break;
                        //展现
                        case PhoenixPerformanceProperty.Impressions:
                            sb.Append(p.Impressions).Append("\t");
                            break;
                        //点击率
                        case PhoenixPerformanceProperty.CTR:
                            // CTR alone is formatted through GetPercent.
                            sb.Append(PhoenixObjectUtils.GetPercent(p.CTR)).Append("\t");
                            break;
                        //千次展现价格
                        case PhoenixPerformanceProperty.AvgCPM:
                            sb.Append(PhoenixObjectUtils.GetValue(p.AvgCPM)).Append("\t");
                            break;
                        //转化
                        case PhoenixPerformanceProperty.Conversion:
                            sb.Append(PhoenixObjectUtils.GetValue(p.Conversion)).Append("\t");
                            break;
                    }
                }
            }
            // Every field, including the last, is followed by a tab, so the returned row ends with
            // a trailing tab.
            return sb.ToString();
        }
        #endregion
    }
}
