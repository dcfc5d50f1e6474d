/*
 * Turns one row of a Beidou bulk input sheet into a word creative and checks it. CreateNeedColumns
 * builds the header maps from ReadExcelEngine.BeidouShowType, and the base class's
 * IndexToPropertyMapping ties sheet positions to those properties. BeidouConvert reads each mapped
 * cell, falls back to the default links when a link cell is empty, and resolves the parent. A
 * failing row goes into ReadObject's ignore lists together with one reason; a passing row is
 * attached to its parent. Update later merges only the columns that were read into an existing
 * creative. RevertIgnoredObject writes creatives that already exist in the account back into the
 * unrecognised table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Entity;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard.Manager
{
    /// <summary>
    /// Reads Beidou word creatives (title, optional icon, two description lines and the links)
    /// from the bulk input, the word-ad twin of BeidouReadImageAdManager: empty link cells take
    /// the default links, and the link columns follow ReadExcelEngine.BeidouShowType.
    /// </summary>
    public class BeidouReadWordAdManager : BeidouReadCommonObjManagerBase
    {
        public BeidouReadWordAdManager(ExParameter expara)
            : base(expara)
        {
        }

        /// <summary>
        /// Fallback links for empty link cells. If one is null or empty, an empty cell stays empty,
        /// because the prefix helpers run only on non-empty text.
        /// </summary>
        public string DefaultClickLink { get; set; }
        public string DefaultShowLink { get; set; }
        public string DefaultMClickLink { get; set; }
        public string DefaultMShowLink { get; set; }

        /// <summary>
        /// With parents, type 0 gives 8 columns: campaign, ad group, title, icon, two descriptions
        /// and the click and show links. Type 1 gives 10 and type 2 gives 8. Any other value adds
        /// no link columns and leaves 6. Without parents each count drops by 2.
        /// </summary>
        public override void CreateNeedColumns()
        {
            // 0 gives the default click/show links, 1 the default and mobile links, 2 the mobile
            // links only, in the order of the wizard's sample text.
            int outputType = ReadExcelEngine.BeidouShowType;

            NeedColumns = new Dictionary<string, string>();
            NeedColumns.Add("推广计划", BeidouWordCreativeProperty.CampaignName.ToString());
            NeedColumns.Add("推广组", BeidouWordCreativeProperty.AdGroupName.ToString());
            NeedColumnExcludeParent = new Dictionary<string, string>();
            IgnoreViewColumns = new Dictionary<string, string>();
            IgnoreViewColumns.Add("推广计划", BeidouWordCreativeProperty.CampaignName.ToString());
            IgnoreViewColumns.Add("推广组", BeidouWordCreativeProperty.AdGroupName.ToString());

            // The shared columns are listed once so that the three maps below get the same names
            // in the same order.
            List<KeyValuePair<string, BeidouWordCreativeProperty>> columns = new List<KeyValuePair<string, BeidouWordCreativeProperty>>();
            columns.Add(new KeyValuePair<string, BeidouWordCreativeProperty>("标题", BeidouWordCreativeProperty.Title));
            columns.Add(new KeyValuePair<string, BeidouWordCreativeProperty>("图标", BeidouWordCreativeProperty.Image));
            columns.Add(new KeyValuePair<string, BeidouWordCreativeProperty>("描述第一行", BeidouWordCreativeProperty.Description1));
            columns.Add(new KeyValuePair<string, BeidouWordCreativeProperty>("描述第二行", BeidouWordCreativeProperty.Description2));
            switch (outputType)
            {
                case 0:
                    columns.Add(new KeyValuePair<string, BeidouWordCreativeProperty>("点击链接", BeidouWordCreativeProperty.LinkUrl));
                    columns.Add(new KeyValuePair<string, BeidouWordCreativeProperty>("显示链接", BeidouWordCreativeProperty.ShowUrl));
                    break;
                case 1:
                    columns.Add(new KeyValuePair<string, BeidouWordCreativeProperty>("默认点击链接", BeidouWordCreativeProperty.LinkUrl));
                    columns.Add(new KeyValuePair<string, BeidouWordCreativeProperty>("默认显示链接", BeidouWordCreativeProperty.ShowUrl));
                    columns.Add(new KeyValuePair<string, BeidouWordCreativeProperty>("移动点击链接", BeidouWordCreativeProperty.MobileLinkUrl));
                    columns.Add(new KeyValuePair<string, BeidouWordCreativeProperty>("移动显示链接", BeidouWordCreativeProperty.MobileShowUrl));
                    break;
                case 2:
                    columns.Add(new KeyValuePair<string, BeidouWordCreativeProperty>("移动点击链接", BeidouWordCreativeProperty.MobileLinkUrl));
                    columns.Add(new KeyValuePair<string, BeidouWordCreativeProperty>("移动显示链接", BeidouWordCreativeProperty.MobileShowUrl));
                    break;
            }
            // Every shared column goes into all three maps, so the ignore view mirrors the
            // template. For type 1 it ends with 11 columns once the reason is added.
            foreach (var column in columns)
            {
                NeedColumns.Add(column.Key, column.Value.ToString());
                NeedColumnExcludeParent.Add(column.Key, column.Value.ToString());
                IgnoreViewColumns.Add(column.Key, column.Value.ToString());
            }

            // The reason column always comes last in the ignore view.
            IgnoreViewColumns.Add("原因", ReadExcelEngine.IgnoreReasons);
        }

        public override SEMObjectBase BeidouConvert(SEMObjectBase parent, Array array, int row, int startColumn, out ValidationResult result)
        {
            base.BeidouConvert(parent, array, row, startColumn, out result);

            // Pause stays null unless a Pause column is mapped, so a sheet without one does not
            // set a pause value.
            BeidouWordCreative wordAd = BeidouObjectUtils.CreateWordAd();
            wordAd.Pause = null;
            wordAd.Name = string.Empty;

            // Cells past the sheet's last column are read as empty.
            int columnLength = Math.Max(GetColumnLength(), array.GetLength(1));
            // A fresh result replaces whatever the base call set. Its Success comes at the end
            // from result_success.
            result = new ValidationResult();
            result.Success = true;

            string campName = string.Empty;
            string adgroupName = string.Empty;
            StringBuilder sbuilder = new StringBuilder();
            bool result_success = true;
            string message = null;
            // The desktop links are held here rather than set on the creative, because whether
            // they apply depends on the parent, which is only known after the loop.
            string linkurl = string.Empty;
            string showurl = string.Empty;
            SEMObjectBase destParent = parent;
            // Once one error is recorded, later checks are skipped. The row keeps a single reason,
            // found in this order: length, then parent lookup, then icon.
            bool realErrorReported = false;

            // Example: with a template of 8 columns, a sheet 6 wide and startColumn 0, the loop
            // visits columns 0 to 7. Columns 6 and 7 read as empty, and column 2 looks up mapping
            // key 3.
            for (int column = startColumn; column < columnLength + startColumn; column++)
            {
                // IndexToPropertyMapping keys are 1-based template positions.
                if (IndexToPropertyMapping.ContainsKey(column - startColumn + 1))
                {
                    BeidouWordCreativeProperty property = (BeidouWordCreativeProperty)Enum.Parse(typeof(BeidouWordCreativeProperty), IndexToPropertyMapping[column - startColumn + 1]);
                    string content = string.Empty;
                    if (array.GetLength(1) > column)
                    {
                        content = array.GetValue(row, column) == null ? string.Empty : array.GetValue(row, column).ToString().Trim();
                    }
                    // Empty cells are length-checked too, after trimming. A required column left
                    // blank can therefore fail here, depending on IsValidLength.
                    if (!realErrorReported && !BeidouImportValidation.IsValidLength(property, content, out message))
                    {
                        result_success = false;
                        sbuilder.AppendLine(message);
                        realErrorReported = true;
                    }

                    switch (property)
                    {
                        case BeidouWordCreativeProperty.Title:
                            InputFlags[property.ToString()] = true;
                            wordAd.Title = content;
                            break;
                        case BeidouWordCreativeProperty.Image:
                            InputFlags[property.ToString()] = true;
                            wordAd.UploadImgPath = content;
                            break;
                        case BeidouWordCreativeProperty.Description1:
                            InputFlags[property.ToString()] = true;
                            wordAd.Description1 = content;
                            break;
                        case BeidouWordCreativeProperty.Description2:
                            InputFlags[property.ToString()] = true;
                            wordAd.Description2 = content;
                            break;
                        case BeidouWordCreativeProperty.ShowUrl:
                            InputFlags[property.ToString()] = true;
                            // The sheet's own value wins. The default is used only when the
                            // trimmed cell is empty.
                            content = string.IsNullOrEmpty(content) ? DefaultShowLink : content;
                            if (!string.IsNullOrEmpty(content))
                            {
                                // Show URLs are kept without the http prefix, click URLs with it.
                                showurl = SEMObjectDesignUtils.AutoRemoveHttpPrefix(content);
                            }
                            break;
                        case BeidouWordCreativeProperty.LinkUrl:
                            InputFlags[property.ToString()] = true;
                            content = string.IsNullOrEmpty(content) ? DefaultClickLink : content;
                            if (!string.IsNullOrEmpty(content))
                            {
                                linkurl = SEMObjectDesignUtils.BeidouAutoHttpPrefix(content);
                            }
                            break;
                        case BeidouWordCreativeProperty.MobileLinkUrl:
                            InputFlags[property.ToString()] = true;
                            content = string.IsNullOrEmpty(content) ? DefaultMClickLink : content;
                            if (!string.IsNullOrEmpty(content))
                            {
                                wordAd.MobileLinkUrl = SEMObjectDesignUtils.BeidouAutoHttpPrefix(content);
                            }
                            break;
                        case BeidouWordCreativeProperty.MobileShowUrl:
                            InputFlags[property.ToString()] = true;
                            content = string.IsNullOrEmpty(content) ? DefaultMShowLink : content;
                            if (!string.IsNullOrEmpty(content))
                            {
                                wordAd.MobileShowUrl = SEMObjectDesignUtils.AutoRemoveHttpPrefix(content);
                            }
                            break;
                        // GetPausedAllowNull lets an empty cell leave the pause unset. The
                        // normalised text is then written back into the sheet array, but only when
                        // the column exists in it.
                        case BeidouWordCreativeProperty.Pause:
                            InputFlags[property.ToString()] = true;
                            wordAd.Pause = BeidouObjectUtils.GetPausedAllowNull(content);
                            if (array.GetLength(1) > column)
                            {
                                array.SetValue(BeidouObjectUtils.GetPaused(wordAd.Pause), row, column);
                            }
                            break;
                        case BeidouWordCreativeProperty.CampaignName:
                            InputFlags[property.ToString()] = true;
                            campName = content;
                            break;
                        case BeidouWordCreativeProperty.AdGroupName:
                            InputFlags[property.ToString()] = true;
                            adgroupName = content;
                            break;
                        default: break;
                    }
                }
            }

            // Without parents, destParent remains the parent passed in by the caller.
            if (TemplateParameter.IncludeParent)
            {
                bool missingParentType;
                // missingParentType picks the message: true reports a missing ad group, false a
                // missing campaign.
                destParent = BeidouFindParent(TemplateParameter.DestParent, campName, adgroupName, out missingParentType);
                if (!realErrorReported && destParent == null)
                {
                    result_success = false;
                    sbuilder.AppendLine(missingParentType ? SR.BeidouImport_NotExisteAdgroup : SR.BeidouImport_NotExisteCampaign);
                    realErrorReported = true;
                }

                // Each resolved parent is added to DestParents once, however many rows point at
                // it.
                if (destParent != null)
                {
                    if (TemplateParameter.DestParents == null)
                    {
                        TemplateParameter.DestParents = new List<SEMObjectBase>();
                    }
                    if (!TemplateParameter.DestParents.Contains(destParent))
                    {
                        TemplateParameter.DestParents.Add(destParent);
                    }
                }
                else
                {
                    // The ignored row still gets a parent to show beside its reason.
                    destParent = FindParent(TemplateParameter.DestParent, campName, adgroupName);
                }
            }
            // Desktop links are set only when the campaign is not mobile-only.
            BeidouAdGroup adGroup = destParent as BeidouAdGroup;
            if (adGroup == null || adGroup.CampDevice != DeviceType.OnlyM)
            {
                // For an ad group whose campaign device is OnlyM, or for a non-ad-group parent,
                // the parsed desktop links are dropped and the creative keeps whatever
                // CreateWordAd gave it.
                wordAd.LinkUrl = linkurl;
                wordAd.ShowUrl = showurl;
            }

            // The icon is optional; a given one must suit the ad group like an image creative's.
            if (!realErrorReported && !string.IsNullOrEmpty(wordAd.UploadImgPath) &&
                !BeidouImportValidation.IsValidImage(destParent, wordAd.UploadImgPath, out message))
            {
                result_success = false;
                sbuilder.AppendLine(message);
                realErrorReported = true;
            }

            // A failed row is not attached to a parent. It is stored under key count in both
            // InvalidReasons and BeidouIgnoreParents, for example key 3 when three reasons already
            // exist.
            result.Success = result_success;
            if (!result.Success)
            {
                // The same key ties the reason to the row's parent.
                int count = InvalidReasons.Count;
                InvalidReasons.Add(count, sbuilder.ToString());
                ReadObject.BeidouIgnoreObjects.Add(wordAd);
                ReadObject.BeidouIgnoreParents.Add(count, destParent);
            }
            else
            {
                // Only valid rows are attached and have their icon path recorded.
                wordAd.Parent = destParent;
                // LocalImagePath is keyed by the creative's ID, so an ID that is already present
                // keeps its first path.
                if (!string.IsNullOrEmpty(wordAd.UploadImgPath) && !BeidouImportPreBulkInput.LocalImagePath.Keys.Contains(wordAd.ID))
                {
                    BeidouImportPreBulkInput.LocalImagePath.Add(wordAd.ID, wordAd.UploadImgPath);
                }
            }
            return wordAd;
        }

        /// <summary>
        /// Copies only the fields whose columns were read in this import; LocalState always.
        /// </summary>
        public override void Update(SEMObjectBase oldObj, SEMObjectBase newObj)
        {
            // Both arguments are cast directly, so each must be a BeidouWordCreative.
            BeidouWordCreative oldEntity = (BeidouWordCreative)oldObj;
            BeidouWordCreative newEntity = (BeidouWordCreative)newObj;

            // Each field is copied only when WasRead is true for its property, so a column missing
            // from this import leaves the old value in place.
            if (WasRead(BeidouWordCreativeProperty.Title))
            {
                oldEntity.Title = newEntity.Title;
            }
            if (WasRead(BeidouWordCreativeProperty.Description1))
            {
                oldEntity.Description1 = newEntity.Description1;
            }
            if (WasRead(BeidouWordCreativeProperty.Description2))
            {
                oldEntity.Description2 = newEntity.Description2;
            }
            if (WasRead(BeidouWordCreativeProperty.LinkUrl))
            {
                oldEntity.LinkUrl = newEntity.LinkUrl;
            }
            if (WasRead(BeidouWordCreativeProperty.ShowUrl))
            {
                oldEntity.ShowUrl = newEntity.ShowUrl;
            }
            if (WasRead(BeidouWordCreativeProperty.MobileLinkUrl))
            {
                oldEntity.MobileLinkUrl = newEntity.MobileLinkUrl;
            }
            if (WasRead(BeidouWordCreativeProperty.MobileShowUrl))
            {
                oldEntity.MobileShowUrl = newEntity.MobileShowUrl;
            }
            if (WasRead(BeidouWordCreativeProperty.Pause))
            {
                oldEntity.Pause = newEntity.Pause;
            }

            // LocalState is copied whatever columns were read.
            oldEntity.LocalState = newEntity.LocalState;
        }

        /// <summary>
        /// Puts the creatives that already exist in the account back into the unrecognised table,
        /// in the template's column order, with the message in the last cell.
        /// </summary>
        public override void RevertIgnoredObject(string message)
        {
            // The table must have room for every template column plus the trailing message.
            // Example: with parents and show type 0, at least 9 columns are needed.
            Dictionary<string, string> columns = TemplateParameter.IncludeParent ? NeedColumns : NeedColumnExcludeParent;
            if (ReadObject.UnRecognizedTable == null ||
                ReadObject.UnRecognizedTable.Rows.Count == 0 ||
                ReadObject.UnRecognizedTable.Columns.Count - 1 < columns.Count)
            {
                return;
            }

            foreach (var ignoreObj in ReadObject.DuplicateInAccount)
            {
                var item = ignoreObj as BeidouWordCreative;
                if (item != null)
                {
                    int columnIndex = 0;
                    var newRow = ReadObject.UnRecognizedTable.NewRow();
                    // The cells follow the chosen map's enumeration of property names, and each
                    // name is parsed back to the enum for GetColumnText.
                    foreach (string property in columns.Values)
                    {
                        newRow[columnIndex++] = GetColumnText(item, (BeidouWordCreativeProperty)Enum.Parse(typeof(BeidouWordCreativeProperty), property));
                    }
                    // After the loop, columnIndex equals columns.Count, so the message lands in
                    // the cell just past the data.
                    newRow[columnIndex] = message;
                    ReadObject.UnRecognizedTable.Rows.Add(newRow);
                }
            }
            // Cleared so the same duplicates are not written twice.
            ReadObject.DuplicateInAccount.Clear();
        }

        /// <summary>
        /// The icon, descriptions and links are not required columns. Only the parent names when
        /// parents are included, and the title.
        /// </summary>
        public override string[] GetRequiredColumns()
        {
            if (TemplateParameter.IncludeParent)
            {
                return new string[] { "推广计划", "推广组", "标题" };
            }
            return new string[] { "标题" };
        }

        /// <summary>
        /// Gives the text one property shows in the unrecognised table. Missing parents give empty
        /// names, and unknown properties give an empty string.
        /// </summary>
        private static string GetColumnText(BeidouWordCreative item, BeidouWordCreativeProperty property)
        {
            switch (property)
            {
                case BeidouWordCreativeProperty.CampaignName:
                    // The campaign is the grandparent, so both levels must exist; a creative with
                    // only an ad group shows an empty campaign.
                    return item.Parent != null && item.Parent.Parent != null ? item.Parent.Parent.Name : string.Empty;
                case BeidouWordCreativeProperty.AdGroupName:
                    return item.Parent != null ? item.Parent.Name : string.Empty;
                case BeidouWordCreativeProperty.Title:
                    return item.Title;
                case BeidouWordCreativeProperty.Image:
                    return item.UploadImgPath;
                case BeidouWordCreativeProperty.Description1:
                    return item.Description1;
                case BeidouWordCreativeProperty.Description2:
                    return item.Description2;
                case BeidouWordCreativeProperty.LinkUrl:
                    return item.LinkUrl;
                case BeidouWordCreativeProperty.ShowUrl:
                    return item.ShowUrl;
                case BeidouWordCreativeProperty.MobileLinkUrl:
                    return item.MobileLinkUrl;
                case BeidouWordCreativeProperty.MobileShowUrl:
                    return item.MobileShowUrl;
                case BeidouWordCreativeProperty.Pause:
                    return BeidouObjectUtils.GetPaused(item.Pause);
                default:
                    return string.Empty;
            }
        }
    }
}
