using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// Maps imported sheet columns onto ad group properties and builds ad groups under their
    /// campaign, or merges entered fields into existing ad groups, as the keyword import does
    /// for keywords.
    /// </summary>
    public class ReadAdGroupManager : ReadCommonObjManagerBase
    {
        public ReadAdGroupManager(ExParameter expara)
            : base(expara)
        {
        }

        /// <summary>
        /// Column order here sets the sheet layout; FillUnRecognizedRow writes cells in the same
        /// order.
        /// </summary>
        public override void CreateNeedColumns()
        {
            this.NeedColumns = new Dictionary<string, string>();
            this.NeedColumns.Add(SR.Campaign_Column_Name, PhoenixAdGroupProperty.CampaignName.ToString());
            this.NeedColumns.Add(SR.AdGroup_Column_Name, PhoenixAdGroupProperty.Name.ToString());
            this.NeedColumns.Add(SR.AdGroup_Column_MaxPrice, PhoenixAdGroupProperty.MaxPrice.ToString());
            this.NeedColumns.Add(SR.Keyword_Column_Paused, PhoenixAdGroupProperty.Pause.ToString());

            // Without parent columns the rows carry the ad group fields only.
            this.NeedColumnExcludeParent = new Dictionary<string, string>();
            this.NeedColumnExcludeParent.Add(SR.AdGroup_Column_Name, PhoenixAdGroupProperty.Name.ToString());
            this.NeedColumnExcludeParent.Add(SR.AdGroup_Column_MaxPrice, PhoenixAdGroupProperty.MaxPrice.ToString());
            this.NeedColumnExcludeParent.Add(SR.Keyword_Column_Paused, PhoenixAdGroupProperty.Pause.ToString());

            this.IgnoreViewColumns = new Dictionary<string, string>();
            this.IgnoreViewColumns.Add(SR.Campaign_Column_Name, PhoenixAdGroupProperty.CampaignName.ToString());
            this.IgnoreViewColumns.Add(SR.AdGroup_Column_Name, PhoenixAdGroupProperty.Name.ToString());
        }

        /// <summary>
        /// Returns the ad group even when validation fails, with result.Success false and the
        /// reasons stored per row.
        /// </summary>
        public override SEMObjectBase Convert(Array array, int row, int startColumn, out ValidationResult result)
        {
            base.Convert(array, row, startColumn, out result);
            SEMObjectBase parent = this.TemplateParameter.DestParent;

            string campName = string.Empty;
            int length = Math.Min(GetColumnLength(), array.GetLength(1));

            PhoenixAdGroup adGroup = PhoenixObjectUtils.CreateAdGroup(string.Empty);
            adGroup.Pause = null;

            result = new ValidationResult();
            result.Success = true;
            StringBuilder sb = new StringBuilder();

            // IndexToPropertyMapping is 1-based relative to startColumn.
            for (int i = startColumn; i < length + startColumn; i++)
            {
                if (!IndexToPropertyMapping.ContainsKey(i - startColumn + 1))
                {
                    continue;
                }

                PhoenixAdGroupProperty currentProperty = (PhoenixAdGroupProperty)Enum.Parse(typeof(PhoenixAdGroupProperty), IndexToPropertyMapping[i - startColumn + 1]);
                object tempObject = array.GetValue(row, i);
                string value = tempObject == null ? string.Empty : tempObject.ToString().Trim();

                switch (currentProperty)
                {
                    case PhoenixAdGroupProperty.CampaignName:
                        this.InputFlags[currentProperty.ToString()] = true;
                        campName = value;
                        break;

                    case PhoenixAdGroupProperty.Name:
                        this.InputFlags[currentProperty.ToString()] = true;
                        adGroup.Name = value;
                        break;

                    case PhoenixAdGroupProperty.MaxPrice:
                        this.InputFlags[currentProperty.ToString()] = true;
                        double price;
                        if (string.IsNullOrEmpty(value))
                        {
                            adGroup.MaxPrice = null;
                        }
                        else if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out price) && price > 0)
                        {
                            adGroup.MaxPrice = Math.Round(price, 2);
                            array.SetValue(PhoenixObjectUtils.GetAdGroupPrice(adGroup.MaxPrice), row, i);
                        }
                        else
                        {
                            result.Success = false;
                            sb.AppendLine(SR.AdGroup_Column_MaxPrice + ": " + value);
                        }
                        break;

                    case PhoenixAdGroupProperty.Pause:
                        this.InputFlags[currentProperty.ToString()] = true;
                        adGroup.Pause = PhoenixObjectUtils.GetPausedAllowNull(value);
                        array.SetValue(PhoenixObjectUtils.GetPaused(adGroup.Pause), row, i);
                        break;
                }
            }

            if (string.IsNullOrEmpty(adGroup.Name))
            {
                result.Success = false;
                sb.AppendLine(SR.AdGroup_Column_Name);
            }

            if (!result.Success)
            {
                // Invalid rows return before a parent is assigned.
                this.InvalidReasons.Add(row, sb.ToString());
                return adGroup;
            }

            // With parent columns the ad group goes under the campaign named in the row (made if
            // missing); otherwise under the destination chosen for the import.
            if (this.TemplateParameter.IncludeParent)
            {
                adGroup.Parent = FindParent(parent, campName, null);
            }
            else
            {
                adGroup.Parent = parent;
            }

            return adGroup;
        }

        /// <summary>
        /// Merges an imported ad group into an existing one, changing only fields whose columns
        /// were present in the sheet.
        /// </summary>
        public override void Update(SEMObjectBase oldObj, SEMObjectBase newObj)
        {
            PhoenixAdGroup oldAdGroup = (PhoenixAdGroup)oldObj;
            PhoenixAdGroup newAdGroup = (PhoenixAdGroup)newObj;

            if (this.InputFlags[PhoenixAdGroupProperty.MaxPrice.ToString()])
            {
                oldAdGroup.MaxPrice = newAdGroup.MaxPrice;
            }

            if (this.InputFlags[PhoenixAdGroupProperty.Pause.ToString()])
            {
                oldAdGroup.Pause = newAdGroup.Pause;
            }

            oldAdGroup.LocalState = newAdGroup.LocalState;
        }

        /// <summary>
        /// Writes a rejected ad group back into a result row in the column order of
        /// CreateNeedColumns, with the message in the last cell.
        /// </summary>
        protected override bool FillUnRecognizedRow(DataRow row, SEMObjectBase semObjectBase, string message)
        {
            PhoenixAdGroup adGroup = semObjectBase as PhoenixAdGroup;
            if (adGroup != null)
            {
                int index = 0;
                if (this.TemplateParameter.IncludeParent)
                {
                    row[index++] = adGroup.Parent == null ? string.Empty : adGroup.Parent.Name;
                }

                row[index++] = adGroup.Name;
                row[index++] = PhoenixObjectUtils.GetAdGroupPrice(adGroup.MaxPrice);
                row[index++] = PhoenixObjectUtils.GetPaused(adGroup.Pause);
                row[index] = message;
                return true;
            }

            return false;
        }

        public override string[] GetRequiredColumns()
        {
            if (this.TemplateParameter.IncludeParent)
            {
                return new string[] { SR.Campaign_Column_Name.ToLower(), SR.AdGroup_Column_Name.ToLower() };
            }

            return new string[] { SR.AdGroup_Column_Name.ToLower() };
        }
    }
}
