/*
 * Reads sheet rows into site objects for adding and records the rows that fail. BeidouConvert
 * turns one row into a BeidouSite, flags each property it saw in InputFlags, and resolves the
 * parent ad group when parents are included. A failed row files its site, reason and parent under
 * one shared index. Update copies only flagged fields, and RevertIgnoredObject moves in-account
 * duplicates into the unrecognized table.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Beidou;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Design;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard.Manager
{
	public class BeidouReadSiteAddManager : BeidouReadCommonObjManagerBase
	{
		public BeidouReadSiteAddManager(ExParameter expara)
			: base(expara)
		{
		}

		/// <summary>
		/// IgnoreViewColumns puts a reason column after the four data columns, and
		/// RevertIgnoredObject fills rows in that same order.
		/// </summary>
		public override void CreateNeedColumns()
		{
			this.NeedColumns = new Dictionary<string, string>();
			NeedColumns.Add("推广计划", BeidouSiteProperty.CampaignName.ToString());
			NeedColumns.Add("推广组", BeidouSiteProperty.AdGroupName.ToString());
			NeedColumns.Add("网站主域", BeidouSiteProperty.URL.ToString());
			NeedColumns.Add("出价", BeidouSiteProperty.Price.ToString());
			this.NeedColumnExcludeParent = new Dictionary<string, string>();
            NeedColumnExcludeParent.Add("网站主域", BeidouSiteProperty.URL.ToString());
            NeedColumnExcludeParent.Add("出价", BeidouSiteProperty.Price.ToString());
			IgnoreViewColumns = new Dictionary<string, string>();
			IgnoreViewColumns.Add("推广计划", BeidouSiteProperty.CampaignName.ToString());
			IgnoreViewColumns.Add("推广组", BeidouSiteProperty.AdGroupName.ToString());
			IgnoreViewColumns.Add("网站主域", BeidouSiteProperty.URL.ToString());
			IgnoreViewColumns.Add("出价", BeidouSiteProperty.Price.ToString());
            IgnoreViewColumns.Add("原因", ReadExcelEngine.IgnoreReasons);
		}

		public override SEMObjectBase BeidouConvert(SEMObjectBase parent, Array array, int row, int startColumn, out ValidationResult result)
		{
			// The base call's result is discarded, because result is replaced just below and stays
			// successful until a check fails.
			base.BeidouConvert(parent, array, row, startColumn, out result);
			BeidouSite site = BeidouObjectUtils.CreateSiteAdd();
			// The loop runs to the larger of the expected column count and the array width. A
			// short row therefore still visits every mapped column and reads the missing cells as
			// empty.
			int columnLength = Math.Max(GetColumnLength(), array.GetLength(1));

			result = new ValidationResult();
			result.Success = true;
			site.Name = string.Empty;

			string campaignName = string.Empty, adgroupName = string.Empty;
			StringBuilder invalidColumns = new StringBuilder();
			bool validInputCell = true;
			string lengthMessage = null;
			SEMObjectBase dad = parent;
			bool hasReasoned = false;

			for (int column = startColumn; column < columnLength + startColumn; column++)
			{
				// Mapping keys are 1-based positions relative to startColumn, so with startColumn
				// 2, array column 4 looks up key 3. Unmapped positions are skipped.
				if (!this.IndexToPropertyMapping.ContainsKey(column - startColumn + 1))
					continue;

				BeidouSiteProperty property = (BeidouSiteProperty) Enum.Parse(typeof (BeidouSiteProperty), this.IndexToPropertyMapping[column - startColumn + 1]);
				string inputString = string.Empty;
				if (array.GetLength(1) > column)
				{
					inputString = array.GetValue(row, column) == null ? string.Empty : array.GetValue(row, column).ToString().Trim();
				}

				#region 验证输入是否合法
				// hasReasoned keeps only the first failure. Once a check fails, later columns and
				// the parent checks add no further message.
				if (!hasReasoned && !BeidouImportValidation.IsValidLength(property, inputString, out lengthMessage))
				{
					validInputCell = false;
					invalidColumns.AppendLine(lengthMessage);
					hasReasoned = true;
				}
				#endregion

				switch (property)
				{
					case BeidouSiteProperty.CampaignName:
						// A flag records that the column existed in the sheet even if the cell was
						// empty, and Update relies on these flags.
						this.InputFlags[property.ToString()] = true;
						campaignName = inputString;
						break;
					case BeidouSiteProperty.AdGroupName:
						this.InputFlags[property.ToString()] = true;
						adgroupName = inputString;
						break;
					case BeidouSiteProperty.URL:
						this.InputFlags[property.ToString()] = true;
						site.URL = inputString;
						break;
					case BeidouSiteProperty.Price:
						this.InputFlags[property.ToString()] = true;
						site.Price = BeidouObjectUtils.GetPrice(inputString);
						break;
				}

			}

			if (TemplateParameter.IncludeParent)
			{
				bool canNotFindDad = false;
				// When the lookup returns null, a true canNotFindDad selects the missing-ad-group
				// message and false selects the missing-campaign one.
				dad = BeidouFindParent(TemplateParameter.DestParent, campaignName, adgroupName, out canNotFindDad);

				if (!hasReasoned && dad == null)
				{
					validInputCell = false;
					invalidColumns.AppendLine(canNotFindDad ? SR.BeidouImport_NotExisteAdgroup : SR.BeidouImport_NotExisteCampaign);
					hasReasoned = true;
				}
				else if (!hasReasoned && dad != null)
				{
					BeidouAdGroup ag = dad as BeidouAdGroup;
					// A found ad group whose TargetRangeType is NotSet fails the row with a fixed
					// message, unless an earlier check already failed.
					if (ag != null && ag.TargetRangeType == AdgroupTargetRangeType.NotSet)
					{
						validInputCell = false;
						invalidColumns.AppendLine("推广组投放网络为全网");
						hasReasoned = true;
					}
				}

				if (dad != null)
				{
					if (TemplateParameter.DestParents == null)
					{
						TemplateParameter.DestParents = new List<SEMObjectBase>();
					}
					if (!TemplateParameter.DestParents.Contains(dad))
						TemplateParameter.DestParents.Add(dad);
				}
				else
				{
					// The fallback lookup only supplies a parent to store with a failed row, and
					// the row stays failed.
					dad = FindParent(TemplateParameter.DestParent, campaignName, adgroupName);
				}
			}

			result.Success = validInputCell;

		    if (!result.Success)
		    {
		        // The key is the current count, which lines up the reason, the ignored site and
		        // its parent. For example, the third failure uses key 2 in both dictionaries,
		        // provided no entries were removed.
		        int n = InvalidReasons.Count;
		        this.InvalidReasons.Add(n, invalidColumns.ToString());
		        ReadObject.BeidouIgnoreObjects.Add(site);
                ReadObject.BeidouIgnoreParents.Add(n, dad);
		    }
		    else
		    {
		        site.Parent = dad;
		    }

		    return site;
		}

		public override void Update(SEMObjectBase oldObj, SEMObjectBase newObj)
		{
			BeidouSite oldSite = (BeidouSite) oldObj;
			BeidouSite newSite = (BeidouSite) newObj;

			// Only columns present in the sheet overwrite the existing site, so a sheet without a
			// price column keeps the old price.
			if (this.InputFlags[BeidouSiteProperty.URL.ToString()])
			{
				oldSite.URL = newSite.URL;
			}
			if (this.InputFlags[BeidouSiteProperty.Price.ToString()])
			{
				oldSite.Price = newSite.Price;
			}

			oldSite.LocalState = newSite.LocalState;
		}

        public override void RevertIgnoredObject(string message)
        {
            // Returns early when there is no table, no rows yet, or fewer columns than the data
            // columns plus the reason column. With parents included, the table needs at least five
            // columns.
            if (ReadObject.UnRecognizedTable == null || ReadObject.UnRecognizedTable.Rows.Count == 0 ||
                ReadObject.UnRecognizedTable.Columns.Count - 1 < (TemplateParameter.IncludeParent ? NeedColumns.Count : NeedColumnExcludeParent.Count))
                return;
            foreach (SEMObjectBase referenceObj in ReadObject.DuplicateInAccount)
            {
                BeidouSite site = referenceObj as BeidouSite;
                if (site != null)
                {
                    int column = 0;
                    DataRow row = ReadObject.UnRecognizedTable.NewRow();
                    if (TemplateParameter.IncludeParent)
                    {
                        // The grandparent and parent supply the campaign and ad group names, so
                        // both must be set when parents are included.
                        row[column++] = site.Parent.Parent.Name;
                        row[column++] = site.Parent.Name;
                    }
                    row[column++] = site.URL;
                    row[column++] = site.Price;
                    row[column] = message;
                    ReadObject.UnRecognizedTable.Rows.Add(row);
                }
            }

            // The list is cleared so a later call does not write the same duplicates twice.
            ReadObject.DuplicateInAccount.Clear();
        }

        public override string[] GetRequiredColumns()
        {
        	if (TemplateParameter.IncludeParent)
        	{
        		return new string[] { "推广计划", "推广组", "网站主域" };
        	}
        	else
        	{
        		return new string[] { "网站主域" };
        	}
        }
	}
}
