/*
 * Turns rows of the Beidou image-ad import sheet into BeidouImageCreative objects.
 * CreateNeedColumns chooses the link columns by ReadExcelEngine.BeidouShowType: 0 gives click and
 * show links, 1 gives default and mobile links, and 2 gives mobile links only. BeidouConvert maps
 * each cell through IndexToPropertyMapping, fills empty links from the Default* properties and
 * runs its length, parent, display-type and image checks. A failing row is filed among the ignored
 * objects with its reason and parent; a passing row is attached to its parent and its local image
 * path is recorded. Update copies only the columns that were read, and RevertIgnoredObject writes
 * DuplicateInAccount items back into the unrecognized table.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Entity;
using GarveRel.LocationManagement;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard.Manager
{
    public class BeidouReadImageAdManager : BeidouReadCommonObjManagerBase
    {
        public BeidouReadImageAdManager(ExParameter expara)
            : base(expara)
        {
        }

        /// <summary>
        /// These four defaults are used only when the matching link cell is empty. If the default
        /// is empty as well, that link is left unset.
        /// </summary>
        public string DefaultClickLink { get; set; }
        public string DefaultShowLink { get; set; }
        public string DefaultMClickLink { get; set; }
        public string DefaultMShowLink { get; set; }

        public override void CreateNeedColumns()
        {
            // Values other than 0, 1 and 2 match no case below, so only the campaign, ad group and
            // image columns are required.
            int outputType = ReadExcelEngine.BeidouShowType;  // BeidouShowType 默认输出选项

            NeedColumns = new Dictionary<string, string>();
            NeedColumns.Add("推广计划", BeidouImageCreativeProperty.CampaignName.ToString());
            NeedColumns.Add("推广组", BeidouImageCreativeProperty.AdGroupName.ToString());
            NeedColumns.Add("图片", BeidouImageCreativeProperty.Title.ToString());

            NeedColumnExcludeParent = new Dictionary<string, string>();
            NeedColumnExcludeParent.Add("图片", BeidouImageCreativeProperty.Title.ToString());

            // This map mirrors NeedColumns for the ignored-rows view. It gets one extra reason
            // column, which is added after the switch.
            IgnoreViewColumns = new Dictionary<string, string>();
            IgnoreViewColumns.Add("推广计划", BeidouImageCreativeProperty.CampaignName.ToString());
            IgnoreViewColumns.Add("推广组", BeidouImageCreativeProperty.AdGroupName.ToString());
            IgnoreViewColumns.Add("图片", BeidouImageCreativeProperty.Title.ToString());

            switch (outputType)
            {
                case 0:
                    NeedColumns.Add("点击链接", BeidouImageCreativeProperty.LinkUrl.ToString());
                    NeedColumns.Add("显示链接", BeidouImageCreativeProperty.ShowUrl.ToString());

                    NeedColumnExcludeParent.Add("点击链接", BeidouImageCreativeProperty.LinkUrl.ToString());
                    NeedColumnExcludeParent.Add("显示链接", BeidouImageCreativeProperty.ShowUrl.ToString());

                    IgnoreViewColumns.Add("点击链接", BeidouImageCreativeProperty.LinkUrl.ToString());
                    IgnoreViewColumns.Add("显示链接", BeidouImageCreativeProperty.ShowUrl.ToString());
                    break;
                case 1:
                    // In mode 1 the "默认" headers still map to LinkUrl and ShowUrl, so conversion
                    // and Update handle them exactly like the plain link headers of mode 0.
                    NeedColumns.Add("默认点击链接", BeidouImageCreativeProperty.LinkUrl.ToString());
                    NeedColumns.Add("默认显示链接", BeidouImageCreativeProperty.ShowUrl.ToString());
                    NeedColumns.Add("移动点击链接", BeidouImageCreativeProperty.MobileLinkUrl.ToString());
                    NeedColumns.Add("移动显示链接", BeidouImageCreativeProperty.MobileShowUrl.ToString());

                    NeedColumnExcludeParent.Add("默认点击链接", BeidouImageCreativeProperty.LinkUrl.ToString());
                    NeedColumnExcludeParent.Add("默认显示链接", BeidouImageCreativeProperty.ShowUrl.ToString());
                    NeedColumnExcludeParent.Add("移动点击链接", BeidouImageCreativeProperty.MobileLinkUrl.ToString());
                    NeedColumnExcludeParent.Add("移动显示链接", BeidouImageCreativeProperty.MobileShowUrl.ToString());

                    IgnoreViewColumns.Add("默认点击链接", BeidouImageCreativeProperty.LinkUrl.ToString());
                    IgnoreViewColumns.Add("默认显示链接", BeidouImageCreativeProperty.ShowUrl.ToString());
                    IgnoreViewColumns.Add("移动点击链接", BeidouImageCreativeProperty.MobileLinkUrl.ToString());
                    IgnoreViewColumns.Add("移动显示链接", BeidouImageCreativeProperty.MobileShowUrl.ToString());
                    break;
                case 2:
                    NeedColumns.Add("移动点击链接", BeidouImageCreativeProperty.MobileLinkUrl.ToString());
                    NeedColumns.Add("移动显示链接", BeidouImageCreativeProperty.MobileShowUrl.ToString());

                    NeedColumnExcludeParent.Add("移动点击链接", BeidouImageCreativeProperty.MobileLinkUrl.ToString());
                    NeedColumnExcludeParent.Add("移动显示链接", BeidouImageCreativeProperty.MobileShowUrl.ToString());

                    IgnoreViewColumns.Add("移动点击链接", BeidouImageCreativeProperty.MobileLinkUrl.ToString());
                    IgnoreViewColumns.Add("移动显示链接", BeidouImageCreativeProperty.MobileShowUrl.ToString());
                    break;
            }

            // The reason column is added after every mode's link columns, so it is always the last
            // column of the view.
            IgnoreViewColumns.Add("原因", ReadExcelEngine.IgnoreReasons);
        }

        public override SEMObjectBase BeidouConvert(SEMObjectBase parent, Array array, int row, int startColumn, out ValidationResult result)
        {
            // The base call's return value is discarded, and its out result is replaced a few
            // lines below by a fresh ValidationResult.
            base.BeidouConvert(parent, array, row, startColumn, out result);

            //创建图片创意
            BeidouImageCreative imageAd = BeidouObjectUtils.CreateImgAd();
            // Pause stays null unless a Pause column is actually read.
            imageAd.Pause = null;

            // Taking the larger of the template width and the sheet width means every template
            // column is visited. Columns beyond the sheet's second dimension are read as empty
            // text.
            int columnLength = Math.Max(GetColumnLength(), array.GetLength(1));
            result = new ValidationResult();
            result.Success = true;
            imageAd.Name = string.Empty;

            string campName = string.Empty;  //临时变量缓存parent展示用
            string adgroupName = string.Empty;
            StringBuilder sbuilder = new StringBuilder();
            bool result_success = true;

            string check_imageName = null;
            string check_uploadimgpath = null;
            string check_Image = null;
            string linkurl = string.Empty;
            string showurl = string.Empty;
            SEMObjectBase destParent = parent;
            // Once an error has been recorded, every later check is skipped, so a failed row's
            // reason holds only the first problem found.
            bool realErrorReported = false;

            for (int column = startColumn; column < columnLength + startColumn; column++)
            {
                // Mapping keys are 1-based offsets from startColumn. For example, with startColumn
                // 2, column 4 looks up key 3.
                if (IndexToPropertyMapping.ContainsKey(column - startColumn + 1))
                {
                    BeidouImageCreativeProperty property = (BeidouImageCreativeProperty)Enum.Parse(typeof(BeidouImageCreativeProperty), IndexToPropertyMapping[column - startColumn + 1]);
                    string content = string.Empty;
                    if (array.GetLength(1) > column)
                    {
                        content = array.GetValue(row, column) == null ? string.Empty : array.GetValue(row, column).ToString().Trim();
                    }
                    //long input check
                    if (!realErrorReported && !BeidouImportValidation.IsValidLength(property, content, out check_imageName))
                    {
                        result_success = false;
                        sbuilder.AppendLine(check_imageName);
                        realErrorReported = true;
                    }

                    switch (property)
                    {
                        case BeidouImageCreativeProperty.Title:
                            InputFlags[property.ToString()] = true;
                            // The image cell holds a file path. It is kept locally because, on
                            // success, it supplies both the title and the LocalImagePath entry.
                            check_uploadimgpath = content;
                            imageAd.UploadImgPath = content;
                            break;
                        // Desktop links are only held in locals here. They are assigned after the
                        // parent is known, because mobile-only parents skip them. Show links go
                        // through AutoRemoveHttpPrefix, while click links go through
                        // BeidouAutoHttpPrefix.
                        case BeidouImageCreativeProperty.ShowUrl:
                            InputFlags[property.ToString()] = true;
                            if (string.IsNullOrEmpty(content))
                            {
                                content = DefaultShowLink;
                            }
                            if (string.IsNullOrEmpty(content))
                            {
                                break;
                            }
                            content = SEMObjectDesignUtils.AutoRemoveHttpPrefix(content);
                            showurl = content;
                            break;
                        case BeidouImageCreativeProperty.LinkUrl:
                            InputFlags[property.ToString()] = true;
                            if (string.IsNullOrEmpty(content))
                            {
                                content = DefaultClickLink;
                            }
                            if (string.IsNullOrEmpty(content))
                            {
                                break;
                            }
                            linkurl = SEMObjectDesignUtils.BeidouAutoHttpPrefix(content);
                            break;
                        case BeidouImageCreativeProperty.MobileLinkUrl:
                            InputFlags[property.ToString()] = true;
                            if (string.IsNullOrEmpty(content))
                            {
                                content = DefaultMClickLink;
                            }
                            if (string.IsNullOrEmpty(content))
                            {
                                break;
                            }
                            imageAd.MobileLinkUrl = SEMObjectDesignUtils.BeidouAutoHttpPrefix(content);
                            break;
                        case BeidouImageCreativeProperty.MobileShowUrl:
                            InputFlags[property.ToString()] = true;
                            if (string.IsNullOrEmpty(content))
                            {
                                content = DefaultMShowLink;
                            }
                            if (string.IsNullOrEmpty(content))
                            {
                                break;
                            }
                            content = SEMObjectDesignUtils.AutoRemoveHttpPrefix(content);
                            imageAd.MobileShowUrl = content;
                            break;
                        // The parsed value may be null. When the column lies inside the array, the
                        // sheet cell is overwritten with the GetPaused text of that value.
                        case BeidouImageCreativeProperty.Pause:
                            InputFlags[property.ToString()] = true;
                            imageAd.Pause = BeidouObjectUtils.GetPausedAllowNull(content);
                            if (array.GetLength(1) <= column)
                            {
                                break;
                            }
                            array.SetValue(BeidouObjectUtils.GetPaused(imageAd.Pause), row, column);
                            break;
                        case BeidouImageCreativeProperty.CampaignName:
                            InputFlags[property.ToString()] = true;
                            campName = content;
                            break;
                        case BeidouImageCreativeProperty.AdGroupName:
                            InputFlags[property.ToString()] = true;
                            adgroupName = content;
                            break;
                        default: break;
                    }
                }
            }

            // With parents included, the campaign and ad group names from the row select the
            // target under TemplateParameter.DestParent. missingParentType picks the ad-group
            // message when true and the campaign message when false.
            if (TemplateParameter.IncludeParent)//根据父项查对象
            {
                bool missingParentType;//父级阶层词
                destParent = BeidouFindParent(TemplateParameter.DestParent, campName, adgroupName, out missingParentType);
                if (!realErrorReported && destParent == null)
                {
                    result_success = false;
                    sbuilder.AppendLine(missingParentType ? SR.BeidouImport_NotExisteAdgroup : SR.BeidouImport_NotExisteCampaign);
                    realErrorReported = true;
                }
                else if (!realErrorReported && destParent != null)
                {
                    BeidouAdGroup adGroup = destParent as BeidouAdGroup;
                    // A found ad group whose DisplayType is None fails the row with the message
                    // "推广组展现类型未设置".
                    if (adGroup != null && adGroup.DisplayType == AdgroupDisplayTypes.None)
                    {
                        result_success = false;
                        sbuilder.AppendLine("推广组展现类型未设置");
                        realErrorReported = true;
                    }
                }

                // Each found parent is added to DestParents once, and the list is created on first
                // use.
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
                    // This fallback only changes destParent, which is used as the ignored-object
                    // parent and in the image check. The row has already been marked failed unless
                    // an earlier error was reported.
                    destParent = FindParent(TemplateParameter.DestParent, campName, adgroupName);
                }
            }
            // Desktop links are assigned when there is no ad group parent, or when the parent's
            // CampDevice is not OnlyM. Otherwise they keep whatever CreateImgAd set.
            BeidouAdGroup parentGroup = destParent as BeidouAdGroup;
            if (parentGroup == null || parentGroup.CampDevice != DeviceType.OnlyM)
            {
                imageAd.LinkUrl = linkurl;
                imageAd.ShowUrl = showurl;
            }

            // The image check runs even when destParent is null, unless an earlier error has
            // already been reported.
            if (!realErrorReported && !BeidouImportValidation.IsValidImage(destParent, imageAd.UploadImgPath, out check_Image))
            {
                result_success = false;
                sbuilder.AppendLine(check_Image);
                realErrorReported = true;
            }

            result.Success = result_success;
            
            if (!result.Success)
            {
                // The key is taken before the add, so failed rows get keys 0, 1, 2 and so on.
                // BeidouIgnoreParents uses the same key, which keeps the reasons and the ignored
                // parents aligned. Failed objects are never given a Parent.
                int count = InvalidReasons.Count;
                InvalidReasons.Add(count, sbuilder.ToString());
                ReadObject.BeidouIgnoreObjects.Add(imageAd);

                //添加本地错误对象父对象对应关系
                ReadObject.BeidouIgnoreParents.Add(count, destParent);
            }
            else
            {
                imageAd.Parent = destParent;//把对象放到父亲的集合中
                // The title is the file name without its extension; for example, a path ending in
                // "banner.jpg" gives "banner".
                imageAd.Title = Path.GetFileNameWithoutExtension(check_uploadimgpath);

                // Only the first path recorded for a given ID is kept.
                if (!BeidouImportPreBulkInput.LocalImagePath.Keys.Contains(imageAd.ID))
                {
                    BeidouImportPreBulkInput.LocalImagePath.Add(imageAd.ID, check_uploadimgpath);
                }
            }
            return imageAd;
        }

        /// <summary>
        /// Only properties whose column was read are copied, so values whose columns are absent
        /// from the sheet stay as they were. LocalState is always copied.
        /// </summary>
        public override void Update(SEMObjectBase oldObj, SEMObjectBase newObj)
        {
            BeidouImageCreative oldEntity = (BeidouImageCreative)oldObj;
            BeidouImageCreative newEntity = (BeidouImageCreative)newObj;

            if (WasRead(BeidouImageCreativeProperty.Title))
            {
                oldEntity.Title = newEntity.Title;
            }
            if (WasRead(BeidouImageCreativeProperty.LinkUrl))
            {
                oldEntity.LinkUrl = newEntity.LinkUrl;
            }
            if (WasRead(BeidouImageCreativeProperty.ShowUrl))
            {
                oldEntity.ShowUrl = newEntity.ShowUrl;
            }
            if (WasRead(BeidouImageCreativeProperty.MobileLinkUrl))
            {
                oldEntity.MobileLinkUrl = newEntity.MobileLinkUrl;
            }
            if (WasRead(BeidouImageCreativeProperty.MobileShowUrl))
            {
                oldEntity.MobileShowUrl = newEntity.MobileShowUrl;
            }
            if (WasRead(BeidouImageCreativeProperty.Pause))
            {
                oldEntity.Pause = newEntity.Pause;
            }
            if (WasRead(BeidouImageCreativeProperty.Status))
            {
                oldEntity.Status = newEntity.Status;
            }

            oldEntity.LocalState = newEntity.LocalState;
        }

        /// <summary>
        /// The method returns without writing anything when the table is missing, has no rows, or
        /// has fewer columns than the template plus the reason column. For example, with parents
        /// and mode 0 the template has 5 columns, so the table needs at least 6.
        /// </summary>
        public override void RevertIgnoredObject(string message)
        {
            if (ReadObject.UnRecognizedTable == null ||
                ReadObject.UnRecognizedTable.Rows.Count == 0 ||
                ReadObject.UnRecognizedTable.Columns.Count - 1 < (TemplateParameter.IncludeParent ? NeedColumns.Count : NeedColumnExcludeParent.Count))
            {
                return;
            }

            // Column order must match the table: parent names (if included), the image path, each
            // link column of the template in its order, then the message in the last cell.
            foreach (var ignoreObj in ReadObject.DuplicateInAccount)
            {
                var item = ignoreObj as BeidouImageCreative;
                if (item != null)
                {
                    int columnIndex = 0;
                    var newRow = ReadObject.UnRecognizedTable.NewRow();
                    if (TemplateParameter.IncludeParent)
                    {
                        // When parents are included, each item must have both a Parent and a
                        // Parent.Parent; otherwise these reads throw.
                        newRow[columnIndex++] = item.Parent.Parent.Name;
                        newRow[columnIndex++] = item.Parent.Name;
                    }
                    newRow[columnIndex++] = item.UploadImgPath;
                    // Skip passes over as many map values as cells already written: 3 with
                    // parents, 1 without. Those are the parent and image entries that
                    // CreateNeedColumns added first.
                    foreach (string property in (TemplateParameter.IncludeParent ? NeedColumns : NeedColumnExcludeParent).Values.Skip(columnIndex))
                    {
                        // Each remaining map value is a property name read by reflection. For
                        // example, "LinkUrl" writes item.LinkUrl into the cell.
                        newRow[columnIndex++] = typeof(BeidouImageCreative).GetProperty(property).GetValue(item, null);
                    }
                    // The message goes into the cell just after the last template column.
                    newRow[columnIndex] = message;
                    ReadObject.UnRecognizedTable.Rows.Add(newRow);
                }
            }
            // The list is cleared so that a later call does not add the same rows again.
            ReadObject.DuplicateInAccount.Clear();
        }

        /// <summary>
        /// Link columns are never required; only the parent names, when included, and the image
        /// column are.
        /// </summary>
        public override string[] GetRequiredColumns()
        {
            if (TemplateParameter.IncludeParent)
            {
                return new string[] { "推广计划", "推广组", "图片" };
            }
            else
            {
                return new string[] { "图片" };
            }
        }
    }
}
