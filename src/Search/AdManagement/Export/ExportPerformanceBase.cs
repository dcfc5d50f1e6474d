/*
 * Builds one tab-separated text row of ad performance data for export. ExportPerformanceBase fills
 * ExportColumns, mapping fifteen performance property names to their header text, and holds the
 * performance object given to its constructor. ExportAdPerformance walks those column keys, reads
 * the matching field from that object as a PerfPhoenixAd, and appends it followed by a tab.
 */
using System;
using System.Text;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;

namespace GarveRel.Search.AdManagement.Export
{
	public class ExportPerformanceBase : ExportBase
	{
		/// <summary>
		/// Set only by the one-argument constructor; stays null when the parameterless constructor
		/// is used.
		/// </summary>
		protected SEMObjectPerfBase ExportObjectPerf
		{
			get;private set;
		}

		public ExportPerformanceBase(){}

		public ExportPerformanceBase(SEMObjectPerfBase objectPerf)
		{
			this.ExportObjectPerf = objectPerf;
		}

		#region ExportBase members

		protected override void BuildExportColumns()
		{
			// Clearing first means a repeated call rebuilds the list instead of adding to the
			// existing entries.
			this.ExportColumns.Clear();
			// Keys are enum member names from ToString, so GetExportValue can turn them back into
			// PhoenixPerformanceProperty with Enum.Parse; values are the header text from SR.
			this.ExportColumns.Add(PhoenixPerformanceProperty.Date.ToString(), SR.ExportColumnName_Date);
			this.ExportColumns.Add(PhoenixPerformanceProperty._AccountName.ToString(), SR.ExportColumnName_AccountName);
			this.ExportColumns.Add(PhoenixPerformanceProperty._CampaignName.ToString(), SR.ExportColumnName_CampaignName);
			this.ExportColumns.Add(PhoenixPerformanceProperty._AdGroupName.ToString(), SR.ExportColumnName_AdGroupName);
			this.ExportColumns.Add(PhoenixPerformanceProperty._Title.ToString(), SR.ExportColumnName_Title);
			this.ExportColumns.Add(PhoenixPerformanceProperty._Description1.ToString(), SR.ExportColumnName_Description1);
			this.ExportColumns.Add(PhoenixPerformanceProperty._Description2.ToString(), SR.ExportColumnName_Description2);
			this.ExportColumns.Add(PhoenixPerformanceProperty._Keyword.ToString(), SR.ExportColumnName_Keyword);
			this.ExportColumns.Add(PhoenixPerformanceProperty.Cost.ToString(), SR.ExportColumnName_Cost);
			this.ExportColumns.Add(PhoenixPerformanceProperty.AvgCPC.ToString(), SR.ExportColumnName_AvgCPC);
			this.ExportColumns.Add(PhoenixPerformanceProperty.Clicks.ToString(), SR.ExportColumnName_Clicks);
			this.ExportColumns.Add(PhoenixPerformanceProperty.Impressions.ToString(), SR.ExportColumnName_Impressions);
			this.ExportColumns.Add(PhoenixPerformanceProperty.CTR.ToString(), SR.ExportColumnName_CTR);
			this.ExportColumns.Add(PhoenixPerformanceProperty.Conversion.ToString(), SR.ExportColumnName_Conversion);
			this.ExportColumns.Add(PhoenixPerformanceProperty.AvgCPM.ToString(), SR.ExportColumnName_AvgCPM);
		}

		protected override string GetExportValue()
		{
			// The base class has no object type to read fields from, so its row is empty.
			return string.Empty;
		}

		#endregion ExportBase members
	}

	public class ExportAdPerformance : ExportPerformanceBase
	{
		public ExportAdPerformance(){}

		public ExportAdPerformance(PerfPhoenixAd ad) : base(ad){}

		#region ExportPerformanceBase members

		protected override string GetExportValue()
		{
			// The as cast yields null both when no object was given and when the object is another
			// performance type.
			PerfPhoenixAd ad = this.ExportObjectPerf as PerfPhoenixAd;
			StringBuilder content = new StringBuilder(1024);

			// Each field, the last one included, is followed by a tab, so a row for the fifteen
			// default columns holds fifteen tabs.
			foreach (string propertyName in this.ExportColumns.Keys)
			{
				if (ad == null)
				{
					// Without an ad, every column still gets its tab, so the row keeps the same
					// number of fields as the header.
					content.Append('\t');
					continue;
				}

				// Enum.Parse throws if a key is not a member name; _ShowUrl and _Distribution are
				// matched here but are not among the keys added by BuildExportColumns.
				switch ((PhoenixPerformanceProperty) Enum.Parse(typeof(PhoenixPerformanceProperty), propertyName))
				{
					case PhoenixPerformanceProperty.Date:
						// ToShortDateString formats with the current culture, so the same date can
						// export differently on different machines.
						content.Append(ad.Date.ToShortDateString()).Append('\t');
						break;

					case PhoenixPerformanceProperty._AccountName:
						content.Append(ad.Account).Append('\t');
						break;

					case PhoenixPerformanceProperty._CampaignName:
						content.Append(ad.Campaign).Append('\t');
						break;

					case PhoenixPerformanceProperty._AdGroupName:
						content.Append(ad.AdGroup).Append('\t');
						break;

					case PhoenixPerformanceProperty._Title:
						content.Append(ad.Title).Append('\t');
						break;

					case PhoenixPerformanceProperty._Description1:
						content.Append(ad.Description1).Append('\t');
						break;

					case PhoenixPerformanceProperty._Description2:
						content.Append(ad.Description2).Append('\t');
						break;

					case PhoenixPerformanceProperty._ShowUrl:
						content.Append(ad.ShowUrl).Append('\t');
						break;

					case PhoenixPerformanceProperty._Keyword:
						// The keyword field is written empty; the tab alone keeps the following
						// columns aligned.
						content.Append('\t');
						break;

					case PhoenixPerformanceProperty._Distribution:
						// The stored distribution value is cast to DistributionTypes to get its
						// localized text.
						content.Append(DistributionTypeUtil.GetCultureRelatedDistributionText((DistributionTypes)ad.Distribution)).Append('\t');
						break;

					case PhoenixPerformanceProperty.Cost:
						// Cost, AvgCPC, AvgCPM and Conversion pass through
						// PhoenixObjectUtils.GetValue, while Clicks and Impressions are appended
						// as they are.
						content.Append(PhoenixObjectUtils.GetValue(ad.Cost)).Append('\t');
						break;

					case PhoenixPerformanceProperty.AvgCPC:
						content.Append(PhoenixObjectUtils.GetValue(ad.AvgCPC)).Append('\t');
						break;

					case PhoenixPerformanceProperty.Clicks:
						content.Append(ad.Clicks).Append('\t');
						break;

					case PhoenixPerformanceProperty.Impressions:
						content.Append(ad.Impressions).Append('\t');
						break;

					case PhoenixPerformanceProperty.CTR:
						// CTR is the only field formatted with GetPercent.
						content.Append(PhoenixObjectUtils.GetPercent(ad.CTR)).Append('\t');
						break;

					case PhoenixPerformanceProperty.AvgCPM:
						content.Append(PhoenixObjectUtils.GetValue(ad.AvgCPM)).Append('\t');
						break;

					case PhoenixPerformanceProperty.Conversion:
						content.Append(PhoenixObjectUtils.GetValue(ad.Conversion)).Append('\t');
						break;
				}
			}
			return content.ToString();
		}

		#endregion ExportPerformanceBase members
	}
}
