/*
 * Reads keyword rows from an Excel import into BeidouQTWord objects. CreateNeedColumns maps
 * headers for templates with and without parents, and for the ignored-rows view with its reason
 * column. BeidouConvert fills a keyword from one row, checks cell lengths and records present
 * columns in InputFlags. It then resolves the ad group parent and requires that group to target
 * queries, and either attaches the keyword or records it with its reason and parent in the ignore
 * lists. Update copies the flagged name onto an existing keyword, and RevertIgnoredObject writes
 * account duplicates back to the unrecognized table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GarveRel.SEMObjects;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Design;
using GarveRel.SEMObjects.Design;
using System.Data;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard.Manager
{
    public class BeidouReadQTWordManager : BeidouReadCommonObjManagerBase
    {
        public BeidouReadQTWordManager(ExParameter expara)
            : base(expara)
        {
        }

        public override void CreateNeedColumns()
        {
            base.NeedColumns = new Dictionary<string, string>();
            base.NeedColumns.Add("推广计划", BeidouQTWordProperty.CampaignName.ToString());
            base.NeedColumns.Add("推广组", BeidouQTWordProperty.AdgroupName.ToString());
            base.NeedColumns.Add("关键词", BeidouQTWordProperty.Name.ToString());

            base.NeedColumnExcludeParent = new Dictionary<string, string>();
            base.NeedColumnExcludeParent.Add("关键词", BeidouQTWordProperty.Name.ToString());

            base.IgnoreViewColumns = new Dictionary<string, string>();
            base.IgnoreViewColumns.Add("推广计划", BeidouQTWordProperty.CampaignName.ToString());
            base.IgnoreViewColumns.Add("推广组", BeidouQTWordProperty.AdgroupName.ToString());
            base.IgnoreViewColumns.Add("关键词", BeidouQTWordProperty.Name.ToString());
            base.IgnoreViewColumns.Add("原因", ReadExcelEngine.IgnoreReasons);
        }

        /// <summary>
        /// 将Excel中的数据与对象模型进行绑定。Excel文件导入。
        /// </summary>
        /// <param name="parent">总是为用户帐号对象。用户帐号对象包含计划组对象。</param>
        /// <param name="array">Excel中的一行数据。</param>
        /// <param name="row">当前行数。</param>
        /// <param name="startColumn">起始列数。此列下方的单元格中存储的为推广中的对象数据。</param>
        public override SEMObjectBase BeidouConvert(SEMObjectBase parent, Array array, int row, int startColumn, out ValidationResult result)
        {
            // The object returned by the base call is not used, and result is reassigned a few
            // lines below.
            base.BeidouConvert(parent, array, row, startColumn, out result);
            List<string> list = new List<string>();
            BeidouQTWord qtWord = BeidouObjectUtils.CreateQTWord();
            int columnLength = Math.Max(base.GetColumnLength(), array.GetLength(1));

            result = new ValidationResult();
            result.Success = true;
            qtWord.Name = string.Empty;
            string parentParentName = string.Empty;
            string parentName = string.Empty;
            StringBuilder invalidReasons = new StringBuilder();
            bool isValid = true;
            string message = null;
            SEMObjectBase resolvedParent = parent;
            bool isInvalid = false;

            // Mapping keys are 1-based positions counted from startColumn, so with startColumn 2,
            // array column 2 looks up key 1.
            for (int col = startColumn; col < columnLength + startColumn; col++)
            {
                if (this.IndexToPropertyMapping.ContainsKey(col - startColumn + 1))
                {
                    BeidouQTWordProperty property = (BeidouQTWordProperty)Enum.Parse(typeof(BeidouQTWordProperty), this.IndexToPropertyMapping[col - startColumn + 1]);
                    string content = string.Empty;
                    if (array.GetLength(1) > col)
                    {
                        content = array.GetValue(row, col) == null ? string.Empty : array.GetValue(row, col).ToString().Trim();
                    }

                    // Only lengths are checked here, and only the first failing cell adds a
                    // reason.
                    if (!isInvalid && !BeidouImportValidation.IsValidLength(property, content, out message))
                    {
                        isValid = false;
                        invalidReasons.AppendLine(message);
                        isInvalid = true;
                    }

                    switch (property)
                    {
                        case BeidouQTWordProperty.CampaignName:
                            // InputFlags records which columns were present so that Update knows
                            // which fields to overwrite.
                            this.InputFlags[property.ToString()] = true;
                            parentParentName = content;
                            break;

                        case BeidouQTWordProperty.AdgroupName:
                            this.InputFlags[property.ToString()] = true;
                            parentName = content;
                            break;

                        case BeidouQTWordProperty.Name:
                            this.InputFlags[property.ToString()] = true;
                            qtWord.Name = content;
                            break;
                        default:
                            break;
                    }
                }
            }

            if (base.TemplateParameter.IncludeParent)
            {
                bool isAdGroup = false;
                // The out flag chooses between the ad-group-not-found and campaign-not-found
                // messages.
                resolvedParent = BeidouFindParent(base.TemplateParameter.DestParent, parentParentName, parentName, out isAdGroup);
                if (!isInvalid && resolvedParent == null)
                {
                    isValid = false;
                    invalidReasons.AppendLine(isAdGroup ? SR.BeidouImport_NotExisteAdgroup : SR.BeidouImport_NotExisteCampaign);
                    // A missing parent marks the row invalid here, so no later check adds a second
                    // reason.
                    isInvalid = true;
                }
                else if (!isInvalid && resolvedParent != null)
                {
                    BeidouAdGroup aeParent = resolvedParent as BeidouAdGroup;
                    // A keyword may only go under an ad group whose AdGroupTargetType is Query;
                    // any other targeting rejects the row with a fixed message.
                    if (aeParent != null && aeParent.AdGroupTargetType != AdgroupTargetInfoType.Query)
                    {
                        isValid = false;
                        invalidReasons.AppendLine("推广组不是关注指定关键词");
                        isInvalid = true;
                    }
                }

                // DestParents is created on first use and gains each distinct parent that was
                // found.
                if (resolvedParent != null)
                {
                    if (base.TemplateParameter.DestParents == null)
                    {
                        base.TemplateParameter.DestParents = new List<SEMObjectBase>();
                    }

                    if (!base.TemplateParameter.DestParents.Contains(resolvedParent))
                    {
                        base.TemplateParameter.DestParents.Add(resolvedParent);
                    }
                }
                else
                {
                    // When no parent was found, the base FindParent supplies one from the two
                    // names, and the ignore list records it for this row.
                    resolvedParent = FindParent(base.TemplateParameter.DestParent, parentParentName, parentName);
                }
            }

            result.Success = isValid;
            if (!result.Success)
            {
                // The key is the count before insertion, so it ties this reason to the parent
                // stored in BeidouIgnoreParents.
                int key = base.InvalidReasons.Count;
                base.InvalidReasons.Add(key, invalidReasons.ToString());

                base.ReadObject.BeidouIgnoreObjects.Add(qtWord);
                base.ReadObject.BeidouIgnoreParents.Add(key, resolvedParent);
            }
            else
            {
                qtWord.Parent = resolvedParent;
            }

            // The keyword is returned even when invalid; result.Success tells the caller which
            // case applies.
            return qtWord;
        }

        public override void Update(SEMObjectBase oldObj, SEMObjectBase newObj)
        {
            BeidouQTWord oldQTWord = (BeidouQTWord)oldObj;
            BeidouQTWord newQTWord = (BeidouQTWord)newObj;

            // The name is the only editable field, so it is copied only when the keyword column
            // appeared in the import.
            if (base.InputFlags[BeidouQTWordProperty.Name.ToString()])
            {
                oldQTWord.Name = newQTWord.Name;
            }

            oldQTWord.LocalState = newQTWord.LocalState;
        }

        public override void RevertIgnoredObject(string message)
        {
            // Returns early without a table, with no rows, or with fewer columns than the
            // template's columns plus the reason column; with parents included, that means fewer
            // than 4.
            if (base.ReadObject.UnRecognizedTable == null ||
                base.ReadObject.UnRecognizedTable.Rows.Count == 0 ||
                base.ReadObject.UnRecognizedTable.Columns.Count - 1 < (base.TemplateParameter.IncludeParent ? base.NeedColumns.Count : base.NeedColumnExcludeParent.Count))
            {
                return;
            }

            foreach (SEMObjectBase ae in base.ReadObject.DuplicateInAccount)
            {
                BeidouQTWord aeBeidou = ae as BeidouQTWord;
                if (aeBeidou != null)
                {
                    int lastIndex = 0;
                    DataRow row = base.ReadObject.UnRecognizedTable.NewRow();
                    if (base.TemplateParameter.IncludeParent)
                    {
                        // Writes the campaign and then the ad group; this throws
                        // NullReferenceException if the keyword lacks a parent or grandparent.
                        row[lastIndex++] = aeBeidou.Parent.Parent.Name;
                        row[lastIndex++] = aeBeidou.Parent.Name;
                    }

                    row[lastIndex++] = aeBeidou.Name;
                    // The message lands in the last cell, which is the reason column of the ignore
                    // view.
                    row[lastIndex] = message;
                    base.ReadObject.UnRecognizedTable.Rows.Add(row);
                }
            }

            // Clearing the list keeps a second call from writing the same duplicates again.
            base.ReadObject.DuplicateInAccount.Clear();
        }

        public override string[] GetRequiredColumns()
        {
            if (base.TemplateParameter.IncludeParent)
            {
                // With parents, all three columns are required, since a keyword row must name its
                // campaign and ad group.
                return new string[] { "推广计划", "推广组", "关键词" };
            }
            else
            {
                return new string[] { "关键词" };
            }
        }
    }
}
