/*
 * Turns one Beidou interest entry into a single tab-separated export row. BuildExportColumns fills
 * ExportColumns with enum member names as keys and Chinese header text as values. It adds the
 * campaign and ad group columns only when AccountPerformance is set. GetExportValue then walks
 * those keys, parses each back to a BeidouInterestProperty and appends the matching value followed
 * by a tab.
 */
using System;
using System.Linq;
using System.Text;
using GarveRel.SEMObjects;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou;

namespace GarveRel.Search.AdManagement.Export.Beidou
{
    class BeidouExportIntrst : ExportSEMObjectBase
    {
        #region << 构造函数 >>

        public BeidouExportIntrst(ExportOptions option)
            : base(option)
        {
        }

        public BeidouExportIntrst(BeidouInterest adGroup, ExportOptions option)
            : base(adGroup, option)
        {
        }

        #endregion

        #region << 工具方法 >>
        protected override void BuildExportColumns()
        {
            // Cleared first so a rebuild for another option set starts empty instead of adding the
            // same keys a second time.
            ExportColumns.Clear();
            // The test needs every bit of AccountPerformance set in ExportType; otherwise only the
            // two interest-level columns are registered.
            if ((ExportType & ExportOptions.AccountPerformance) == ExportOptions.AccountPerformance)
            {
                ExportColumns.Add(BeidouInterestProperty.CampaignName.ToString(), "推广计划");
                ExportColumns.Add(BeidouInterestProperty.AdGroupName.ToString(), "推广组");
                ExportColumns.Add(BeidouInterestProperty.ParentInterestName.ToString(), "一级兴趣/组合");
                ExportColumns.Add(BeidouInterestProperty.Name.ToString(), "二级兴趣");
            }
            else
            {
                ExportColumns.Add(BeidouInterestProperty.ParentInterestName.ToString(), "一级兴趣/组合");
                ExportColumns.Add(BeidouInterestProperty.Name.ToString(), "二级兴趣");
            }
        }
        protected override string GetExportValue()
        {
            BeidouInterest interest = ExportObject as BeidouInterest;

            StringBuilder sb = new StringBuilder(1024);
            foreach (string columnName in ExportColumns.Keys)
            {
                // When ExportObject is not a BeidouInterest, each column still gets a bare tab so
                // the row keeps its width, e.g. four columns give four tabs.
                if (null == interest)
                {
                    sb.Append('\t');
                    continue;
                }

                // Keys are enum member names added in BuildExportColumns, so Enum.Parse maps each
                // back to its member; a key outside the enum would make it throw.
                switch ((BeidouInterestProperty)Enum.Parse(typeof(BeidouInterestProperty), columnName))
                {
                    case BeidouInterestProperty.CampaignName:
                        sb.Append(interest.CampaignName).Append('\t');
                        break;
                    case BeidouInterestProperty.AdGroupName:
                        sb.Append(interest.AdGroupName).Append('\t');
                        break;
                    case BeidouInterestProperty.ParentInterestName:
                        // An interest with no parent fills both columns itself: name A with no
                        // parent gives "A\t-\t", while A under parent P gives "P\tA\t".
                        if (string.IsNullOrEmpty(interest.ParentInterestName))
                        {
                            sb.Append(interest.Name).Append('\t');
                        }
                        else
                        {
                            sb.Append(interest.ParentInterestName).Append('\t');
                        }
                        break;
                    case BeidouInterestProperty.Name:
                        if (string.IsNullOrEmpty(interest.ParentInterestName))
                        {
                            sb.Append(@"-").Append('\t');
                        }
                        else
                        {
                            sb.Append(interest.Name).Append('\t');
                        }
                        break;
                }                
            }

            return sb.ToString();
        }

        #endregion
    }
}
