using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.PhoenixManagementObjects.Design.ImportManager;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// Maps imported sheet columns onto ad properties, validates their lengths and builds ads
    /// under a campaign and group, or merges entered fields into existing ads, as the keyword
    /// import does for keywords.
    /// </summary>
    public class ReadAdManager : ReadCommonObjManagerBase
    {
        public ReadAdManager(ExParameter expara)
            : base(expara)
        {
        }

        /// <summary>
        /// Column order here sets the sheet layout; FillUnRecognizedRow writes cells in the same
        /// order. The PC links exist only for PC target campaigns.
        /// </summary>
        public override void CreateNeedColumns()
        {
            this.NeedColumns = new Dictionary<string, string>();
            this.NeedColumns.Add(SR.Campaign_Column_Name, PhoenixAdProperty.CampaignName.ToString());
            this.NeedColumns.Add(SR.AdGroup_Column_Name, PhoenixAdProperty.AdGroupName.ToString());

            this.NeedColumnExcludeParent = new Dictionary<string, string>();

            this.IgnoreViewColumns = new Dictionary<string, string>();
            this.IgnoreViewColumns.Add(SR.Campaign_Column_Name, PhoenixAdProperty.CampaignName.ToString());
            this.IgnoreViewColumns.Add(SR.AdGroup_Column_Name, PhoenixAdProperty.AdGroupName.ToString());
            this.IgnoreViewColumns.Add(SR.Ad_Column_Title, PhoenixAdProperty.Title.ToString());

            AddAdColumn(SR.Ad_Column_Title, PhoenixAdProperty.Title);
            AddAdColumn(SR.Ad_Column_Description1, PhoenixAdProperty.Description1);
            AddAdColumn(SR.Ad_Column_Description2, PhoenixAdProperty.Description2);
            if (this.GetTargetCampaignDevice() == DeviceStatus.All)
            {
                AddAdColumn(SR.Ad_Column_LinkUrl, PhoenixAdProperty.PCLinkUrl);
                AddAdColumn(SR.Ad_Column_ShowUrl, PhoenixAdProperty.PCShowUrl);
            }
            AddAdColumn(SR.Ad_Column_MLinkUrl, PhoenixAdProperty.MobileLinkUrl);
            AddAdColumn(SR.Ad_Column_MShowUrl, PhoenixAdProperty.MobileShowUrl);
            AddAdColumn(SR.Keyword_Column_Paused, PhoenixAdProperty.Pause);
        }

        private void AddAdColumn(string header, PhoenixAdProperty property)
        {
            this.NeedColumns.Add(header, property.ToString());
            this.NeedColumnExcludeParent.Add(header, property.ToString());
        }

        /// <summary>
        /// Returns the ad even when validation fails, with result.Success false and the reasons
        /// stored per row.
        /// </summary>
        public override SEMObjectBase Convert(Array array, int row, int startColumn, out ValidationResult result)
        {
            base.Convert(array, row, startColumn, out result);
            SEMObjectBase parent = this.TemplateParameter.DestParent;

            string campName = string.Empty;
            string adgroupName = string.Empty;
            int length = Math.Min(GetColumnLength(), array.GetLength(1));
            bool bValid = true;

            PhoenixAd ad = PhoenixObjectUtils.CreateAd();
            ad.Pause = null;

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

                PhoenixAdProperty currentProperty = (PhoenixAdProperty)Enum.Parse(typeof(PhoenixAdProperty), IndexToPropertyMapping[i - startColumn + 1]);
                object tempObject = array.GetValue(row, i);
                string value = tempObject == null ? string.Empty : tempObject.ToString().Trim();

                // Every too-long field is reported, not just the first.
                int maxLength;
                if (!ImportValidation.IsValidLength(currentProperty, value, out maxLength))
                {
                    bValid = false;
                    sb.AppendLine(SR.Validation_Lenth(SEMObjectDesignUtils.FindKeyByValue(NeedColumns, currentProperty.ToString()), maxLength.ToString()));
                }

                this.InputFlags[currentProperty.ToString()] = true;
                switch (currentProperty)
                {
                    case PhoenixAdProperty.CampaignName:
                        campName = value;
                        break;
                    case PhoenixAdProperty.AdGroupName:
                        adgroupName = value;
                        break;
                    case PhoenixAdProperty.Title:
                        ad.Title = value;
                        break;
                    case PhoenixAdProperty.Description1:
                        ad.Description1 = value;
                        break;
                    case PhoenixAdProperty.Description2:
                        ad.Description2 = value;
                        break;
                    // The PC columns are there only for a campaign with PC links; the ad has no parent
                    // yet, so its PC setters could not read the campaign's device.
                    case PhoenixAdProperty.PCLinkUrl:
                        ad.LinkUrl = SEMObjectDesignUtils.AutoHttpPrefix(value);
                        break;
                    case PhoenixAdProperty.PCShowUrl:
                        ad.ShowUrl = value;
                        break;
                    case PhoenixAdProperty.MobileLinkUrl:
                        ad.MobileLinkUrl = SEMObjectDesignUtils.AutoHttpPrefix(value);
                        break;
                    case PhoenixAdProperty.MobileShowUrl:
                        ad.MobileShowUrl = value;
                        break;
                    case PhoenixAdProperty.Pause:
                        ad.Pause = PhoenixObjectUtils.GetPausedAllowNull(value);
                        array.SetValue(PhoenixObjectUtils.GetPaused(ad.Pause), row, i);
                        break;
                }
            }

            result.Success = bValid;
            if (!result.Success)
            {
                // Invalid rows return before a parent is assigned.
                this.InvalidReasons.Add(row, sb.ToString());
                return ad;
            }

            if (this.TemplateParameter.IncludeParent)
            {
                ad.Parent = FindParent(parent, campName, adgroupName);
            }
            else
            {
                ad.Parent = parent;
            }

            return ad;
        }

        /// <summary>
        /// Merges an imported ad into an existing one, changing only fields whose columns were
        /// present in the sheet. Title and descriptions identify the ad and are not merged.
        /// </summary>
        public override void Update(SEMObjectBase oldObj, SEMObjectBase newObj)
        {
            PhoenixAd oldAd = (PhoenixAd)oldObj;
            PhoenixAd newAd = (PhoenixAd)newObj;

            if (this.InputFlags[PhoenixAdProperty.PCLinkUrl.ToString()])
            {
                oldAd.PCLinkUrl = newAd.PCLinkUrl;
            }
            if (this.InputFlags[PhoenixAdProperty.PCShowUrl.ToString()])
            {
                oldAd.PCShowUrl = newAd.PCShowUrl;
            }
            if (this.InputFlags[PhoenixAdProperty.MobileLinkUrl.ToString()])
            {
                oldAd.MobileLinkUrl = newAd.MobileLinkUrl;
            }
            if (this.InputFlags[PhoenixAdProperty.MobileShowUrl.ToString()])
            {
                oldAd.MobileShowUrl = newAd.MobileShowUrl;
            }
            if (this.InputFlags[PhoenixAdProperty.Pause.ToString()])
            {
                oldAd.Pause = newAd.Pause;
            }

            oldAd.LocalState = newAd.LocalState;
        }

        /// <summary>
        /// Writes a rejected ad back into a result row in the column order of CreateNeedColumns,
        /// with the message in the last cell.
        /// </summary>
        protected override bool FillUnRecognizedRow(DataRow row, SEMObjectBase semObjectBase, string message)
        {
            PhoenixAd ad = semObjectBase as PhoenixAd;
            if (ad != null)
            {
                int index = 0;
                if (this.TemplateParameter.IncludeParent)
                {
                    row[index++] = ad.Parent == null || ad.Parent.Parent == null ? string.Empty : ad.Parent.Parent.Name;
                    row[index++] = ad.Parent == null ? string.Empty : ad.Parent.Name;
                }

                row[index++] = ad.Title;
                row[index++] = ad.Description1;
                row[index++] = ad.Description2;
                if (this.GetTargetCampaignDevice() == DeviceStatus.All)
                {
                    row[index++] = ad.PCLinkUrl;
                    row[index++] = ad.PCShowUrl;
                }
                row[index++] = ad.MobileLinkUrl;
                row[index++] = ad.MobileShowUrl;
                row[index++] = PhoenixObjectUtils.GetPaused(ad.Pause);
                row[index] = message;
                return true;
            }

            return false;
        }

        public override string[] GetRequiredColumns()
        {
            if (this.TemplateParameter.IncludeParent)
            {
                return new string[] { SR.Campaign_Column_Name.ToLower(), SR.AdGroup_Column_Name.ToLower(), SR.Ad_Column_Title.ToLower() };
            }

            return new string[] { SR.Ad_Column_Title.ToLower() };
        }
    }
}
