/*
 * Reads one spreadsheet row of excluded IP settings into a BeidouExcludeIp object, optionally
 * finding its parent campaign or ad group. CreateNeedColumns declares which headers map to which
 * properties, and BeidouConvert uses IndexToPropertyMapping to read each row. Invalid rows are not
 * dropped: they are recorded in InvalidReasons, ReadObject.BeidouIgnoreObjects and
 * ReadObject.BeidouIgnoreParents under a shared index. Parents that are found accumulate in
 * TemplateParameter.DestParents, which is shared across every row converted with the same
 * parameters.
 */
using System;
using System.Collections.Generic;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects.Design;
using GarveRel.Beidou.Design;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard.Manager
{
    /// <summary>
    /// 用于读取Excel中的排除IP信息
    /// </summary>
    public class BeidouReadExcludeIPManager : BeidouReadCommonObjManagerBase
    {
        public BeidouReadExcludeIPManager(ExParameter expara)
            : base(expara)
        {

        }


        #region BeidouReadCommonObjManagerBase 虚函数定义

        public override void CreateNeedColumns()
        {
            NeedColumns = new Dictionary<string, string>();
            NeedColumns.Add("推广计划", BeidouExcludeIpProperty.CampaignName.ToString());
            NeedColumns.Add("推广组", BeidouExcludeIpProperty.AdgroupName.ToString());
            NeedColumns.Add("IP地址", BeidouExcludeIpProperty.IpAddress.ToString());

            // This map holds only the IP column, the same single column that GetRequiredColumns
            // demands when IncludeParent is false.
            NeedColumnExcludeParent = new Dictionary<string, string>();
            NeedColumnExcludeParent.Add("IP地址", BeidouExcludeIpProperty.IpAddress.ToString());


            IgnoreViewColumns = new Dictionary<string, string>();
            IgnoreViewColumns.Add("推广计划", BeidouExcludeIpProperty.CampaignName.ToString());
            IgnoreViewColumns.Add("推广组", BeidouExcludeIpProperty.AdgroupName.ToString());
            IgnoreViewColumns.Add("IP地址", BeidouExcludeIpProperty.IpAddress.ToString());
            // The ignore view shows the three input columns plus a reason column, keyed by
            // ReadExcelEngine.IgnoreReasons.
            IgnoreViewColumns.Add("原因", ReadExcelEngine.IgnoreReasons);
        }

        public override SEMObjectBase BeidouConvert(SEMObjectBase parent, Array array, int row, int startColumn, out ValidationResult result)
        {
            // The result set by the base call is replaced at once with a fresh successful
            // ValidationResult.
            base.BeidouConvert(parent, array, row, startColumn, out result);

            BeidouExcludeIp ip = BeidouObjectUtils.CreateExIp();
            // Taking the larger of the template's column count and the array width makes sure
            // every mapped column is visited, even in a narrow sheet.
            int columnLength = Math.Max(GetColumnLength(), array.GetLength(1));
            result = new ValidationResult();
            result.Success = true;
            ip.Name = string.Empty;
            string campaignFName = string.Empty;
            string adgroupFName = string.Empty;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            bool success = true;
            string reason = null;
            SEMObjectBase finalParent = parent;
            bool readComplate = false;
            for (int column = startColumn; column < columnLength + startColumn; column++)
            {
                // Mapping keys are 1-based offsets from startColumn; for example, startColumn 2
                // and column 4 give key 3.
                if (IndexToPropertyMapping.ContainsKey(column - startColumn + 1))
                {
                    BeidouExcludeIpProperty p = (BeidouExcludeIpProperty)Enum.Parse(typeof(BeidouExcludeIpProperty), IndexToPropertyMapping[column - startColumn + 1]);

                    string propertyValue = string.Empty;
                    // A column past the array's width keeps an empty value, so its length check
                    // still runs on "".
                    if (array.GetLength(1) > column)
                    {
                        propertyValue = array.GetValue(row, column) == null ? string.Empty : array.GetValue(row, column).ToString().Trim();
                    }
                    // Only the first failure's reason is kept, because readComplate is set; the
                    // remaining columns are still read so the ignored object shows their values.
                    if (!readComplate && !BeidouImportValidation.IsValidLength(p, propertyValue, out reason))
                    {
                        success = false;
                        sb.AppendLine(reason);
                        readComplate = true;
                    }
                    switch (p)
                    {
                        case BeidouExcludeIpProperty.CampaignName:
                            InputFlags[p.ToString()] = true;
                            campaignFName = propertyValue;
                            break;
                        case BeidouExcludeIpProperty.AdgroupName:
                            InputFlags[p.ToString()] = true;
                            adgroupFName = propertyValue;
                            break;
                        case BeidouExcludeIpProperty.IpAddress:
                            InputFlags[p.ToString()] = true;
                            ip.Name = propertyValue;
                            break;
                    }
                }
            }

            #region 匹配父关系

            if (TemplateParameter.IncludeParent)
            {
                bool adgroupNotExist = false;
                // adgroupNotExist tells the two lookup failures apart, so the message names either
                // the missing ad group or the missing campaign.
                finalParent = BeidouFindParent(TemplateParameter.DestParent, campaignFName, adgroupFName, out adgroupNotExist);
                if (!readComplate && finalParent == null)
                {
                    success = false;
                    sb.AppendLine(adgroupNotExist ? SR.BeidouImport_NotExisteAdgroup : SR.BeidouImport_NotExisteCampaign);
                    readComplate = true;
                }
                if (finalParent != null)
                {
                    if (TemplateParameter.DestParents == null)
                    {
                        TemplateParameter.DestParents = new List<SEMObjectBase>();
                    }
                    // The Contains check keeps DestParents free of duplicates when many rows share
                    // a parent.
                    if (!TemplateParameter.DestParents.Contains(finalParent))
                    {
                        TemplateParameter.DestParents.Add(finalParent);
                    }
                }
                else
                {
                    // After a failed lookup, FindParent supplies the parent that is stored with
                    // the ignored row.
                    finalParent = FindParent(TemplateParameter.DestParent, campaignFName, adgroupFName);
                }
            }

            #endregion

            result.Success = success;
            if (!result.Success)
            {
                // Taking the current count as the key gives successive keys 0, 1, 2 and so on, and
                // the same key is used in BeidouIgnoreParents.
                int count = InvalidReasons.Count;
                InvalidReasons.Add(count, sb.ToString());
                ReadObject.BeidouIgnoreObjects.Add(ip);
                ReadObject.BeidouIgnoreParents.Add(count, finalParent);
            }
            else
            {
                ip.Parent = finalParent;
            }
            // The object is returned on failure too; only a successful row gets its Parent
            // assigned.
            return ip;
        }

        public override string[] GetRequiredColumns()
        {
            if (TemplateParameter.IncludeParent)
            {
                return new string[] { "推广计划", "推广组", "IP地址" };
            }
            else
            {
                return new string[] { "IP地址" };
            }
        }

        #endregion
    }
}
