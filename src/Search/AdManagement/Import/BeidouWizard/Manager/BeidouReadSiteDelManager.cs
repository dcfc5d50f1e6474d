/*
 * Turns sheet rows into excluded-site objects for deletion. BeidouConvert reads the mapped cells
 * of one row, marks each seen property in InputFlags, and looks up the campaign and ad group under
 * DestParent when parents are included. A failed row is filed with its reason and parent under a
 * shared index instead of being attached. Update copies the URL only if its column was read, and
 * RevertIgnoredObject appends in-account duplicates with a message.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.SEMObjects.Design;
using GarveRel.Beidou;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Design;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard.Manager
{
	public class BeidouReadSiteDelManager : BeidouReadCommonObjManagerBase
	{
		public BeidouReadSiteDelManager(ExParameter expara)
			: base(expara)
		{
		}

		/// <summary>
		/// The reason header comes last in IgnoreViewColumns, after the data columns, which is the
		/// order RevertIgnoredObject writes.
		/// </summary>
		public override void CreateNeedColumns()
		{
			this.NeedColumns = new Dictionary<string, string>();
			NeedColumns.Add("推广计划", BeidouExcludeSiteProperty.CampaignName.ToString());
			NeedColumns.Add("推广组", BeidouExcludeSiteProperty.AdGroupName.ToString());
			NeedColumns.Add("网站", BeidouExcludeSiteProperty.URL.ToString());
			this.NeedColumnExcludeParent = new Dictionary<string, string>();
            NeedColumnExcludeParent.Add("网站", BeidouExcludeSiteProperty.URL.ToString());
			IgnoreViewColumns = new Dictionary<string, string>();
			IgnoreViewColumns.Add("推广计划", BeidouExcludeSiteProperty.CampaignName.ToString());
			IgnoreViewColumns.Add("推广组", BeidouExcludeSiteProperty.AdGroupName.ToString());
			IgnoreViewColumns.Add("网站", BeidouExcludeSiteProperty.URL.ToString());
            IgnoreViewColumns.Add("原因", ReadExcelEngine.IgnoreReasons);
		}

		public override SEMObjectBase BeidouConvert(SEMObjectBase parent, Array array, int row, int startColumn, out ValidationResult result)
		{
			base.BeidouConvert(parent, array, row, startColumn, out result);
			BeidouExcludeSite site = BeidouObjectUtils.CreateSiteDel();
			// Iterating to the larger of the expected and actual widths lets a narrow row still
			// reach every mapped column, with absent cells read as empty.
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
				// The 1-based position relative to startColumn picks the property name, so
				// startColumn 1 and column 1 give key 1.
				if (!this.IndexToPropertyMapping.ContainsKey(column - startColumn + 1))
					continue;

				BeidouExcludeSiteProperty property = (BeidouExcludeSiteProperty) Enum.Parse(typeof (BeidouExcludeSiteProperty), this.IndexToPropertyMapping[column - startColumn + 1]);
				string inputString = string.Empty;
				if (array.GetLength(1) > column)
				{
					inputString = array.GetValue(row, column) == null ? string.Empty : array.GetValue(row, column).ToString().Trim();
				}

				#region 验证输入是否合法
				// Only the first failing length check adds a message, because hasReasoned stops
				// the rest.
				if (!hasReasoned && !BeidouImportValidation.IsValidLength(property, inputString, out lengthMessage))
				{
					validInputCell = false;
					invalidColumns.AppendLine(lengthMessage);
					hasReasoned = true;
				}
				#endregion

				switch (property)
				{
					case BeidouExcludeSiteProperty.CampaignName:
						this.InputFlags[property.ToString()] = true;
						campaignName = inputString;
						break;
					case BeidouExcludeSiteProperty.AdGroupName:
						this.InputFlags[property.ToString()] = true;
						adgroupName = inputString;
						break;
					case BeidouExcludeSiteProperty.URL:
						this.InputFlags[property.ToString()] = true;
						site.URL = inputString;
						break;
				}

			}

			if (TemplateParameter.IncludeParent)
			{
				bool canNotFindDad = false;
				// If no parent is found, a true flag reports a missing ad group and a false flag
				// reports a missing campaign.
				dad = BeidouFindParent(TemplateParameter.DestParent, campaignName, adgroupName, out canNotFindDad);

				// An unresolved parent leaves the row failed either way, since validInputCell is
				// already false whenever hasReasoned is set.
				if (!hasReasoned && dad == null)
				{
					validInputCell = false;
					invalidColumns.AppendLine(canNotFindDad ? SR.BeidouImport_NotExisteAdgroup : SR.BeidouImport_NotExisteCampaign);
				}

				// Resolved parents are gathered once each in DestParents, which is created on
				// first need.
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
					// This lookup only gives a failed row a parent to store and does not change
					// the result.
					dad = FindParent(TemplateParameter.DestParent, campaignName, adgroupName);
				}
			}

			result.Success = validInputCell;

		    if (!result.Success)
		    {
		        // Index n ties the reason, the ignored site and its parent together; for example,
		        // the first failure uses 0.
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
			BeidouExcludeSite oldSite = (BeidouExcludeSite) oldObj;
			BeidouExcludeSite newSite = (BeidouExcludeSite) newObj;

			// The URL is copied only when the sheet had a URL column, while LocalState is copied
			// in every case.
			if (this.InputFlags[BeidouExcludeSiteProperty.URL.ToString()])
			{
				oldSite.URL = newSite.URL;
			}

			oldSite.LocalState = newSite.LocalState;
		}

        public override void RevertIgnoredObject(string message)
        {
            // Nothing is added unless the table exists, already has rows, and has room for the
            // data columns plus a reason column. With parents included, that means at least four
            // columns.
            if (ReadObject.UnRecognizedTable == null || ReadObject.UnRecognizedTable.Rows.Count == 0 ||
                ReadObject.UnRecognizedTable.Columns.Count - 1 < (TemplateParameter.IncludeParent ? NeedColumns.Count : NeedColumnExcludeParent.Count))
                return;
            foreach (SEMObjectBase referenceObj in ReadObject.DuplicateInAccount)
            {
                BeidouExcludeSite site = referenceObj as BeidouExcludeSite;
                if (site != null)
                {
                    int column = 0;
                    DataRow row = ReadObject.UnRecognizedTable.NewRow();
                    if (TemplateParameter.IncludeParent)
                    {
                        // Campaign and ad group names come from the grandparent and parent, so
                        // both must be set when parents are included.
                        row[column++] = site.Parent.Parent.Name;
                        row[column++] = site.Parent.Name;
                    }
                    row[column++] = site.URL;
                    row[column] = message;
                    ReadObject.UnRecognizedTable.Rows.Add(row);
                }
            }

            // The list is emptied after writing so a repeat call does not add the same rows again.
            ReadObject.DuplicateInAccount.Clear();
        }

        public override string[] GetRequiredColumns()
        {
        	if (TemplateParameter.IncludeParent)
        	{
        		return new string[] {"推广计划", "推广组", "网站"};
        	}
        	else
        	{
        		return new string[] {"网站"};
        	}
        }
	}
}
