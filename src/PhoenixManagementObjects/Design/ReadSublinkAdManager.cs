/*
 * Turns rows of an imported sheet into sublink ads, and writes ads that were rejected back into
 * result rows. CreateNeedColumns fills the header-to-property maps, and IndexToPropertyMapping is
 * presumably built from them, since Convert reads it to know which column holds which property.
 * Convert also records in InputFlags which properties had a column. Update later uses those flags,
 * so it must run after Convert on the same manager. FillUnRecognizedRow and GetRequiredColumns
 * follow the same column order, and each puts campaign and group first only when
 * TemplateParameter.IncludeParent is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using SR = GarveRel.PhoenixManagementObjects.Design.SR;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// Maps imported sheet columns onto the five sublinks of a sublink ad and their links, and
    /// builds sublink ads under a campaign and group, or merges entered fields into existing
    /// ones, as the keyword import does for keywords.
    /// </summary>
    public class ReadSublinkAdManager : ReadCommonObjManagerBase
    {
        /// <summary>
        /// The ten sublink properties in sheet order, as text then link for sublinks 1 to 5.
        /// CreateNeedColumns turns an even index into a name header and an odd index into a link
        /// header, so this order must match that pairing.
        /// </summary>
        private static readonly PhoenixSublinkAdProperty[] SublinkColumns =
        {
            PhoenixSublinkAdProperty.Sublink1, PhoenixSublinkAdProperty.Sublink1URL,
            PhoenixSublinkAdProperty.Sublink2, PhoenixSublinkAdProperty.Sublink2URL,
            PhoenixSublinkAdProperty.Sublink3, PhoenixSublinkAdProperty.Sublink3URL,
            PhoenixSublinkAdProperty.Sublink4, PhoenixSublinkAdProperty.Sublink4URL,
            PhoenixSublinkAdProperty.Sublink5, PhoenixSublinkAdProperty.Sublink5URL
        };

        public ReadSublinkAdManager(ExParameter expara)
            : base(expara)
        {
        }

        /// <summary>
        /// Column order here sets the sheet layout; FillUnRecognizedRow writes cells in the same
        /// order. Sublink n is headed "sublink name n", its link "sublink url n".
        /// </summary>
        public override void CreateNeedColumns()
        {
            // The maps are built anew on every call, so a repeated call cannot hit a duplicate key
            // in Dictionary.Add.
            this.NeedColumns = new Dictionary<string, string>();
            this.NeedColumns.Add(SR.Campaign_Column_Name, PhoenixSublinkAdProperty.CampaignName.ToString());
            this.NeedColumns.Add(SR.AdGroup_Column_Name, PhoenixSublinkAdProperty.AdGroupName.ToString());

            // Holds the same sublink and pause headers as NeedColumns but leaves out campaign and
            // group, for sheets that carry no parent columns.
            this.NeedColumnExcludeParent = new Dictionary<string, string>();

            // Campaign and group are the only entries here.
            this.IgnoreViewColumns = new Dictionary<string, string>();
            this.IgnoreViewColumns.Add(SR.Campaign_Column_Name, PhoenixSublinkAdProperty.CampaignName.ToString());
            this.IgnoreViewColumns.Add(SR.AdGroup_Column_Name, PhoenixSublinkAdProperty.AdGroupName.ToString());

            for (int i = 0; i < SublinkColumns.Length; i++)
            {
                // Two columns per sublink: i = 3 gives number 2, and because 3 is odd the header
                // is Sublink_Column_Url followed by "2".
                int number = i / 2 + 1;
                string header = (i % 2 == 0 ? SR.Sublink_Column_Name : SR.Sublink_Column_Url) + number;
                this.NeedColumns.Add(header, SublinkColumns[i].ToString());
                this.NeedColumnExcludeParent.Add(header, SublinkColumns[i].ToString());
            }
            // The pause column comes after all ten sublink columns in both maps.
            this.NeedColumns.Add(SR.Sublink_Column_Paused, PhoenixSublinkAdProperty.Pause.ToString());
            this.NeedColumnExcludeParent.Add(SR.Sublink_Column_Paused, PhoenixSublinkAdProperty.Pause.ToString());
        }

        /// <summary>
        /// Returns the sublink ad even when validation fails, with result.Success false and the
        /// reasons stored per row. A row needs the first sublink.
        /// </summary>
        public override SEMObjectBase Convert(Array array, int row, int startColumn, out ValidationResult result)
        {
            // The base call runs first, but its result is overwritten a few lines below by a new
            // ValidationResult.
            base.Convert(array, row, startColumn, out result);
            SEMObjectBase parent = this.TemplateParameter.DestParent;

            string campName = string.Empty;
            string adgroupName = string.Empty;
            // Reads only up to the shorter of the expected column count and the array's width, so
            // a narrower sheet just leaves the later properties unset.
            int length = Math.Min(GetColumnLength(), array.GetLength(1));

            PhoenixSublinkAd ad = PhoenixObjectUtils.CreateSublinkAd();
            // Starts as null so that a sheet with no pause column leaves the state unset instead
            // of defaulting it.
            ad.Pause = null;

            result = new ValidationResult();
            result.Success = true;

            // IndexToPropertyMapping is 1-based relative to startColumn.
            for (int i = startColumn; i < length + startColumn; i++)
            {
                // Columns that map to no property, and columns past the mapping, are skipped
                // without changing anything.
                if (!IndexToPropertyMapping.ContainsKey(i - startColumn + 1))
                {
                    continue;
                }

                // The mapping holds enum names as strings, and Enum.Parse throws on a name that
                // PhoenixSublinkAdProperty does not define.
                PhoenixSublinkAdProperty currentProperty = (PhoenixSublinkAdProperty)Enum.Parse(typeof(PhoenixSublinkAdProperty), IndexToPropertyMapping[i - startColumn + 1]);
                object tempObject = array.GetValue(row, i);
                // Null cells become empty strings, and every value is trimmed.
                string value = tempObject == null ? string.Empty : tempObject.ToString().Trim();

                // The flag is set whenever the column exists, even if its cell is empty. Update
                // therefore still copies an empty link from such a column.
                this.InputFlags[currentProperty.ToString()] = true;
                switch (currentProperty)
                {
                    case PhoenixSublinkAdProperty.CampaignName: campName = value; break;
                    case PhoenixSublinkAdProperty.AdGroupName: adgroupName = value; break;
                    case PhoenixSublinkAdProperty.Sublink1: ad.Sublink1 = value; break;
                    case PhoenixSublinkAdProperty.Sublink1URL: ad.Sublink1URL = SEMObjectDesignUtils.AutoHttpPrefix(value); break;
                    case PhoenixSublinkAdProperty.Sublink2: ad.Sublink2 = value; break;
                    case PhoenixSublinkAdProperty.Sublink2URL: ad.Sublink2URL = SEMObjectDesignUtils.AutoHttpPrefix(value); break;
                    case PhoenixSublinkAdProperty.Sublink3: ad.Sublink3 = value; break;
                    case PhoenixSublinkAdProperty.Sublink3URL: ad.Sublink3URL = SEMObjectDesignUtils.AutoHttpPrefix(value); break;
                    case PhoenixSublinkAdProperty.Sublink4: ad.Sublink4 = value; break;
                    case PhoenixSublinkAdProperty.Sublink4URL: ad.Sublink4URL = SEMObjectDesignUtils.AutoHttpPrefix(value); break;
                    case PhoenixSublinkAdProperty.Sublink5: ad.Sublink5 = value; break;
                    case PhoenixSublinkAdProperty.Sublink5URL: ad.Sublink5URL = SEMObjectDesignUtils.AutoHttpPrefix(value); break;
                    case PhoenixSublinkAdProperty.Pause:
                        // A pause cell may yield null, and the normalised text is written back
                        // into the same cell of the source array.
                        ad.Pause = PhoenixObjectUtils.GetPausedAllowNull(value);
                        array.SetValue(PhoenixObjectUtils.GetPaused(ad.Pause), row, i);
                        break;
                }
            }

            // Only sublink 1 is required. A row without it is rejected before any parent is looked
            // up, so the returned ad has no parent set.
            if (string.IsNullOrEmpty(ad.Sublink1))
            {
                result.Success = false;
                this.InvalidReasons.Add(row, SR.Sublink_Column_Name + 1);
                return ad;
            }

            // With parent columns, the campaign and group names from this row pick the parent
            // below DestParent. Without them, every ad goes directly under DestParent.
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
        /// Merges an imported sublink ad into an existing one: the links and the pause state,
        /// where their columns were present in the sheet. The sublink texts identify the ad.
        /// </summary>
        public override void Update(SEMObjectBase oldObj, SEMObjectBase newObj)
        {
            // Both objects must be PhoenixSublinkAd, or the cast throws InvalidCastException.
            PhoenixSublinkAd oldAd = (PhoenixSublinkAd)oldObj;
            PhoenixSublinkAd newAd = (PhoenixSublinkAd)newObj;

            // Each link changes only if its column was present in the sheet. The sublink texts
            // themselves are never overwritten here.
            if (this.InputFlags[PhoenixSublinkAdProperty.Sublink1URL.ToString()]) oldAd.Sublink1URL = newAd.Sublink1URL;
            if (this.InputFlags[PhoenixSublinkAdProperty.Sublink2URL.ToString()]) oldAd.Sublink2URL = newAd.Sublink2URL;
            if (this.InputFlags[PhoenixSublinkAdProperty.Sublink3URL.ToString()]) oldAd.Sublink3URL = newAd.Sublink3URL;
            if (this.InputFlags[PhoenixSublinkAdProperty.Sublink4URL.ToString()]) oldAd.Sublink4URL = newAd.Sublink4URL;
            if (this.InputFlags[PhoenixSublinkAdProperty.Sublink5URL.ToString()]) oldAd.Sublink5URL = newAd.Sublink5URL;
            if (this.InputFlags[PhoenixSublinkAdProperty.Pause.ToString()]) oldAd.Pause = newAd.Pause;

            // The local state is always copied, whatever the flags say.
            oldAd.LocalState = newAd.LocalState;
        }

        /// <summary>
        /// Writes a rejected sublink ad back into a result row in the column order of
        /// CreateNeedColumns, with the message in the last cell.
        /// </summary>
        protected override bool FillUnRecognizedRow(DataRow row, SEMObjectBase semObjectBase, string message)
        {
            PhoenixSublinkAd ad = semObjectBase as PhoenixSublinkAd;
            if (ad != null)
            {
                // Without parent columns the sublink cells start at index 0. With them they start
                // at index 2.
                int index = 0;
                if (this.TemplateParameter.IncludeParent)
                {
                    // The campaign is the parent of the group, and a missing link in that chain
                    // leaves the cell empty.
                    row[index++] = ad.Parent == null || ad.Parent.Parent == null ? string.Empty : ad.Parent.Parent.Name;
                    row[index++] = ad.Parent == null ? string.Empty : ad.Parent.Name;
                }
                row[index++] = ad.Sublink1;
                row[index++] = ad.Sublink1URL;
                row[index++] = ad.Sublink2;
                row[index++] = ad.Sublink2URL;
                row[index++] = ad.Sublink3;
                row[index++] = ad.Sublink3URL;
                row[index++] = ad.Sublink4;
                row[index++] = ad.Sublink4URL;
                row[index++] = ad.Sublink5;
                row[index++] = ad.Sublink5URL;
                row[index++] = PhoenixObjectUtils.GetPaused(ad.Pause);
                // Ten sublink cells and one pause cell put the message at index 11, or at index 13
                // when the parent columns are included.
                row[index] = message;
                return true;
            }

            return false;
        }

        public override string[] GetRequiredColumns()
        {
            // The required header is the first sublink name plus "1", lowercased like the parent
            // headers.
            string first = (SR.Sublink_Column_Name + 1).ToLower();
            if (this.TemplateParameter.IncludeParent)
            {
                return new string[] { SR.Campaign_Column_Name.ToLower(), SR.AdGroup_Column_Name.ToLower(), first };
            }

            return new string[] { first };
        }
    }
}
