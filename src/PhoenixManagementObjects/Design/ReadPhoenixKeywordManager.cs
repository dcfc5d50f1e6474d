/*
 * Turns one row of an imported two-dimensional array into a keyword object and merges it into
 * existing keywords. `CreateNeedColumns` maps localized header text to keyword property names, and
 * the PC link column depends on the target campaign device. `Convert` reads one row through the
 * base class's `IndexToPropertyMapping`, checks lengths, and fills a new keyword. It marks each
 * column seen in `InputFlags` and writes normalized values back into the array. `Update` then
 * copies only the flagged fields onto an existing keyword, so it relies on `Convert` having set
 * the flags. `FillUnRecognizedRow` writes a keyword back out to a `DataRow` in the same column
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using GarveRel.Search.Presentation;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.PhoenixManagementObjects.Design.ImportManager;
using com.phoenix.v2;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public class ReadPhoenixKeywordManager : ReadCommonObjManagerBase
    {
        public ReadPhoenixKeywordManager(ExParameter expara)
            : base(expara)
        {
        }

        /// <summary>
        /// Keys are header captions and values are `PhoenixKeywordProperty` names. The PC link
        /// column is added only when the target device is `All`, while the mobile link and pause
        /// columns are always added. For example, an `OnlyM` target gives `NeedColumns` seven
        /// entries and an `All` target gives eight.
        /// </summary>
        public override void CreateNeedColumns()
        {
            this.NeedColumns = new Dictionary<string, string>();
            this.NeedColumns.Add(SR.Campaign_Column_Name, PhoenixKeywordProperty.CampaignName.ToString());
            this.NeedColumns.Add(SR.AdGroup_Column_Name, PhoenixKeywordProperty.AdGroupName.ToString());
            this.NeedColumns.Add(SR.Keyword_Column_Name, PhoenixKeywordProperty.Keyword.ToString());
            this.NeedColumns.Add(SR.Keyword_Column_Type, PhoenixKeywordProperty.MatchType.ToString());
            this.NeedColumns.Add(SR.Keyword_Column_Price, PhoenixKeywordProperty.Price.ToString());

            this.NeedColumnExcludeParent = new Dictionary<string, string>();
            this.NeedColumnExcludeParent.Add(SR.Keyword_Column_Name, PhoenixKeywordProperty.Keyword.ToString());
            this.NeedColumnExcludeParent.Add(SR.Keyword_Column_Type, PhoenixKeywordProperty.MatchType.ToString());
            this.NeedColumnExcludeParent.Add(SR.Keyword_Column_Price, PhoenixKeywordProperty.Price.ToString());

            this.IgnoreViewColumns = new Dictionary<string, string>();
            this.IgnoreViewColumns.Add(SR.Campaign_Column_Name, PhoenixKeywordProperty.CampaignName.ToString());
            this.IgnoreViewColumns.Add(SR.AdGroup_Column_Name, PhoenixKeywordProperty.AdGroupName.ToString());
            this.IgnoreViewColumns.Add(SR.Keyword_Column_Name, PhoenixKeywordProperty.Keyword.ToString());
            this.IgnoreViewColumns.Add(SR.Keyword_Column_Type, PhoenixKeywordProperty.MatchType.ToString());

            DeviceStatus targetDevice = this.GetTargetCampaignDevice();
            if (targetDevice == DeviceStatus.All)
            {
                this.NeedColumns.Add(SR.Keyword_Column_LinkUrl, PhoenixKeywordProperty.LinkUrl.ToString());
                this.NeedColumnExcludeParent.Add(SR.Keyword_Column_LinkUrl, PhoenixKeywordProperty.LinkUrl.ToString());
            }

            this.NeedColumns.Add(SR.Keyword_Column_MLinkUrl, PhoenixKeywordProperty.MobileLinkUrl.ToString());
            this.NeedColumnExcludeParent.Add(SR.Keyword_Column_MLinkUrl, PhoenixKeywordProperty.MobileLinkUrl.ToString());

            this.NeedColumns.Add(SR.Keyword_Column_Paused, PhoenixKeywordProperty.Pause.ToString());
            this.NeedColumnExcludeParent.Add(SR.Keyword_Column_Paused, PhoenixKeywordProperty.Pause.ToString());
        }

        /// <summary>
        /// `base.Convert` runs first, but its `result` is replaced here by a fresh, successful
        /// `ValidationResult`.
        /// </summary>
        public override SEMObjectBase Convert(Array array, int row, int startColumn, out ValidationResult result)
        {
            base.Convert(array, row, startColumn, out result);
            SEMObjectBase parent = this.TemplateParameter.DestParent;

            string campName = string.Empty;
            string adgroupName = string.Empty;

            // The loop never reads past the array's width or the expected column count. For
            // example, with length 5 and `startColumn` 2, `i` runs from 2 to 6 and the mapping
            // keys looked up are 1 to 5.
            int length = Math.Min(GetColumnLength(), array.GetLength(1));

            bool bValid = true;

            PhoenixOrderItem keyword = PhoenixObjectUtils.CreateKeyword();
            // `MatchType` and `Pause` start null, so they stay null when their column is absent
            // rather than taking a default.
            keyword.MatchType = null;
            keyword.Pause = null;

            result = new ValidationResult();
            result.Success = true;
            keyword.Name = string.Empty;

            StringBuilder sb = new StringBuilder();
            for (int i = startColumn; i < length + startColumn; i++)
            {
                // Mapping keys are one-based positions within the row; a column with no mapping is
                // skipped.
                if (!IndexToPropertyMapping.ContainsKey(i - startColumn + 1))
                {
                    continue;
                }

                // `Enum.Parse` throws if a mapped name is not a `PhoenixKeywordProperty` member.
                PhoenixKeywordProperty currentProperty = (PhoenixKeywordProperty)Enum.Parse(typeof(PhoenixKeywordProperty), IndexToPropertyMapping[i - startColumn + 1]);


                object tempObject = array.GetValue(row, i);
                string value = tempObject == null ? string.Empty : tempObject.ToString().Trim();

                int maxLength;

                // A length failure does not stop the loop. Each failing column adds one message
                // line, and its value is still assigned below.
                if (!ImportValidation.IsValidLength(currentProperty, value, out maxLength))
                {
                    bValid = false;
                    // `FindKeyByValue` does a reverse lookup in `NeedColumns` to put the header
                    // caption into the message.
                    sb.AppendLine(SR.Validation_Lenth(SEMObjectDesignUtils.FindKeyByValue(NeedColumns, currentProperty.ToString()), maxLength.ToString()));
                }

                switch (currentProperty)
                {
                    case PhoenixKeywordProperty.Keyword:
                        // The flag records that the column was present, not that it held a value.
                        // An empty cell still sets it, so `Update` will overwrite the old value.
                        this.InputFlags[currentProperty.ToString()] = true;
                        keyword.Name = value;
                        break;

                    case PhoenixKeywordProperty.MatchType:
                        this.InputFlags[currentProperty.ToString()] = true;
                        // The keyword gets the nullable parse, while the array cell is rewritten
                        // with the text of the non-null parse, which normalizes what is shown
                        // later.
                        KeywordTypeMatchType matchTypeTpl = PhoenixObjectUtils.GetKeywordType(value);
                        keyword.MatchType = PhoenixObjectUtils.GetKeywordTypeAllowNull(value);
                        array.SetValue(PhoenixObjectUtils.GetKeywordType(new KeywordTypeMatchType?(matchTypeTpl)), row, i);
                        break;

                    case PhoenixKeywordProperty.Price:
                        this.InputFlags[currentProperty.ToString()] = true;
                        keyword.Price = PhoenixObjectUtils.GetKeywordPrice(value);
                        // The array cell is replaced with the price as formatted from the keyword.
                        array.SetValue(PhoenixObjectUtils.GetKeywordPrice(keyword), row, i);
                        break;

                    case PhoenixKeywordProperty.LinkUrl:
                        this.InputFlags[currentProperty.ToString()] = true;
                        // `AutoHttpPrefix` is applied to both link fields.
                        keyword.LinkUrl = SEMObjectDesignUtils.AutoHttpPrefix(value);
                        break;

                    case PhoenixKeywordProperty.MobileLinkUrl:
                        this.InputFlags[currentProperty.ToString()] = true;
                        keyword.MobileLinkUrl = SEMObjectDesignUtils.AutoHttpPrefix(value);
                        break;

                    case PhoenixKeywordProperty.CampaignName:
                        this.InputFlags[currentProperty.ToString()] = true;
                        campName = value;
                        break;

                    case PhoenixKeywordProperty.AdGroupName:
                        this.InputFlags[currentProperty.ToString()] = true;
                        adgroupName = value;
                        break;

                    case PhoenixKeywordProperty.Pause:
                        this.InputFlags[currentProperty.ToString()] = true;
                        keyword.Pause = PhoenixObjectUtils.GetPausedAllowNull(value);
                        // The cell is rewritten from the parsed nullable pause value.
                        array.SetValue(PhoenixObjectUtils.GetPaused(keyword.Pause), row, i);
                        break;
                }
            }

            // On any failure the reasons are stored under the row index, and the keyword is
            // returned without a `Parent`.
            result.Success = bValid;
            if (!result.Success)
            {
                this.InvalidReasons.Add(row, sb.ToString());
                return keyword;
            }

           
            // With parent columns present, the parent is resolved by campaign and ad group name
            // under `DestParent`; otherwise `DestParent` itself becomes the parent.
            if (this.TemplateParameter.IncludeParent)
            {
                keyword.Parent = FindParent(parent, campName, adgroupName);
            }
            else
            {
                keyword.Parent = parent;
            }

            // 针对移动新建计划，不用importkeyword存储pclinkurl,该字段在移动计划中不存在，故该包含了pc pclinkurl
            PhoenixCampaign campaign = (keyword.Parent as PhoenixCampaign) ?? (keyword.Parent.Parent as PhoenixCampaign);
            // Takes the parent itself when it is a PhoenixCampaign, otherwise the parent's parent;
            // if FindParent returns a group outside a campaign the cast gives null and this line throws.
            if (campaign.Device == DeviceStatus.OnlyM)
            {
                // For mobile-only campaigns the PC link is cleared even when the column supplied
                // one.
                keyword.LinkUrl = string.Empty;
            }

            return keyword;
        }


        /// <summary>
        /// In the negative case only match type and local state are copied. Otherwise price, links
        /// and pause are copied only when their column was present in the import, and local state
        /// is always copied. Name and match type are never copied in that branch.
        /// </summary>
        public override void Update(SEMObjectBase oldObj, SEMObjectBase newObj)
        {
            PhoenixOrderItem oldKeyword = (PhoenixOrderItem)oldObj;
            PhoenixOrderItem newKeyword = (PhoenixOrderItem)newObj;

            if (this.TemplateParameter.Expara.Negative)
            {
                oldKeyword.MatchType = newKeyword.MatchType;
                oldKeyword.LocalState = newKeyword.LocalState;
                return;
            }

            if (this.InputFlags[PhoenixKeywordProperty.Price.ToString()])
            {
                oldKeyword.Price = newKeyword.Price;
            }

            if (this.InputFlags[PhoenixKeywordProperty.LinkUrl.ToString()])
            {
                oldKeyword.LinkUrl = newKeyword.LinkUrl;
            }

            if (this.InputFlags[PhoenixKeywordProperty.MobileLinkUrl.ToString()])
            {
                oldKeyword.MobileLinkUrl = newKeyword.MobileLinkUrl;
            }

            if (this.InputFlags[PhoenixKeywordProperty.Pause.ToString()])
            {
                oldKeyword.Pause = newKeyword.Pause;
            }

            oldKeyword.LocalState = newKeyword.LocalState;
        }

        /// <summary>
        /// Column order mirrors `NeedColumns`, and the message goes in the last cell. With parents
        /// and an `All` device, data fills indices 0 to 7 and the message lands at 8. Without
        /// parents and on `OnlyM`, data fills 0 to 4 and the message lands at 5. Objects that are
        /// not `PhoenixOrderItem` return false and leave the row untouched.
        /// </summary>
        protected override bool FillUnRecognizedRow(DataRow row, SEMObjectBase semObjectBase, string message)
        {
            PhoenixOrderItem keyword = semObjectBase as PhoenixOrderItem;
            if (keyword != null)
            {
                int index = 0;
                if (this.TemplateParameter.IncludeParent)
                {
                    // This assumes the keyword sits under an ad group that sits under a campaign.
                    row[index++] = keyword.Parent.Parent.Name;
                    row[index++] = keyword.Parent.Name;
                }

                row[index++] = keyword.Name;
                row[index++] = PhoenixObjectUtils.GetKeywordType(keyword.MatchType);
                row[index++] = PhoenixObjectUtils.GetKeywordPrice(keyword);

                if (this.GetTargetCampaignDevice() == DeviceStatus.All)
                {
                    row[index++] = keyword.PCLinkUrl;
                }

                row[index++] = keyword.MobileLinkUrl;
                row[index++] = PhoenixObjectUtils.GetPaused(keyword.Pause);
                row[index] = message;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Names are returned lower-cased. When parent columns are included, campaign and ad group
        /// names are required as well as the keyword.
        /// </summary>
        public override string[] GetRequiredColumns()
        {
            if (this.TemplateParameter.IncludeParent)
            {
                return new string[] { SR.Campaign_Column_Name.ToLower(), SR.AdGroup_Column_Name.ToLower(), SR.Keyword_Column_Name.ToLower() };
            }

            return new string[] { SR.Keyword_Column_Name.ToLower() };
        }
    }
}
