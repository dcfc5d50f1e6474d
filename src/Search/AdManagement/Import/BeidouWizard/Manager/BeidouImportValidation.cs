/*
 * Static checks run by the import wizard on single cell values and on image files. Each check
 * returns true when the value is acceptable, or false with a user-facing message in its out
 * parameter. Each IsValidLength overload, and IsValidBeidouAdGroup, switches on a property enum:
 * campaign and ad group names must be non-empty, some text fields also get a byte-count limit or
 * an IP pattern check, and other properties pass. The image checks read the file from disk for
 * existence, size, extension and pixel dimensions, and the mobile check compares an ad group's
 * targeting with its campaign's device type. The methods keep no state between calls.
 */
using System;
using System.IO;
using System.Text;
using GarveRel.Beidou;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects;
using GarveRel.Shared.Swf;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard.Manager
{
    internal static class BeidouImportValidation
    {
        /// <summary>
        /// Only the campaign name and ad group name properties are checked. Either one fails when
        /// its value is null or empty.
        /// </summary>
        public static bool IsValidBeidouAdGroup(BeidouAdGroupProperty property, string inputStr, out string  msg)
	    {
            // msg is cleared before any check, so every true result leaves it empty and only a
            // failing branch puts text in it.
            msg = string.Empty;
            switch (property)
            {
                case BeidouAdGroupProperty.CampaignName:
                    {
                        if (string.IsNullOrEmpty(inputStr))
                        {
                            msg = "推广计划名称为空";
                            return false;
                        }
                    }
                    break;
                case BeidouAdGroupProperty.AdGroupName:
                    {
                        if (string.IsNullOrEmpty(inputStr))
                        {
                            msg = "推广组名称为空";
                            return false;
                        }
                    }
                    break;
                default:        //对于属性不管设置什么均不影响
                    break;
            }
            return true;
	    }

        /// <summary>
        /// Only campaigns limited to mobile (DeviceType.OnlyM) are checked, so for any other device
        /// type a non-null group passes. A null group returns false but leaves msg empty, so a
        /// caller that shows msg has no text for that case.
        /// </summary>
        public static bool IsValidBeidouAdGroupForMobile(BeidouAdGroup group, DeviceType camDevice, out string msg)
        {
            msg = string.Empty;
            if (group == null)
            {
                return false;
            }
            if (camDevice == DeviceType.OnlyM)
            {
                // Both conditions must hold: a Double target range together with a display type
                // equal to Slot is rejected. A Double range with any other display type passes.
                if (group.TargetRangeType == AdgroupTargetRangeType.Double && group.TrueDisplayType == AdgroupDisplayTypes.Slot)
                {
                    msg = "仅移动计划下投放网络为自选，推广组咨展现类型不可只选择贴片";
                    return false;
                }
                // Retargeting and Query target types are rejected under a mobile-only campaign,
                // and any other target type passes.
                if (group.AdGroupTargetType == AdgroupTargetInfoType.Retargeting || group.AdGroupTargetType == AdgroupTargetInfoType.Query)
                {
                    msg = "仅移动计划下推广组行为不可选择到访过特定网页和点击过搜索推广";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// For image creative rows this overload checks only that the campaign and ad group names
        /// are non-empty; it applies no length limit to any property.
        /// </summary>
        public static bool IsValidLength(BeidouImageCreativeProperty property, string inputStr, out string msg)
        {
            msg = string.Empty;
            switch (property)
            {
                case BeidouImageCreativeProperty.CampaignName:
                    {
                        if (string.IsNullOrEmpty(inputStr))
                        {
                            msg = "推广计划名称为空";
                            return false;
                        }
                    }
                    break;
                case BeidouImageCreativeProperty.AdGroupName:
                    {
                        if (string.IsNullOrEmpty(inputStr))
                        {
                            msg = "推广组名称为空";
                            return false;
                        }
                    }
                    break;
                default:        //对于属性不管设置什么均不影响
                    break;
            }
            return true;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure: missing path, missing file, byte
        /// size, extension, then dimensions. The dimension step runs only when group is a
        /// BeidouAdGroup, so any other SEMObjectBase, or null, skips it and the file can pass on
        /// size and extension alone.
        /// </summary>
        public static bool IsValidImage(SEMObjectBase group, string imgPath, out string invalidReason)
        {
            invalidReason = string.Empty;
            BeidouAdGroup realGroup = group as BeidouAdGroup;
            // Null and empty paths both fail here, unlike the icon overload below, which accepts
            // an empty path.
            if (string.IsNullOrEmpty(imgPath))
                {
                    invalidReason = "请输入图片创意本地路径";
                    return false;
                }
            else if (!File.Exists(imgPath))
                {
                    invalidReason = "本地路径无法找到相关文件";
                    return false;
                }
                else
                {
                    FileInfo isceImgFileInfo = new FileInfo(imgPath);
                    // The limit is 1024 * 55 = 56,320 bytes, so a 56,320-byte file passes and a
                    // 56,321-byte file fails. Size is tested before the extension, so an oversized
                    // file of a wrong type reports the size message.
                    if (isceImgFileInfo.Length > 1024 * 55)
                    {
                        invalidReason = "图片过大，图片大小不可超过55KB";
                        return false;
                    }

                    // The extension is lower-cased before comparing, so .JPG or .Gif pass, while
                    // .jpeg and .png fail.
                    if (isceImgFileInfo.Extension.ToLower() != ".jpg" && isceImgFileInfo.Extension.ToLower() != ".gif" && isceImgFileInfo.Extension.ToLower() != ".swf")
                    {
                        invalidReason = "编辑器仅支持jpg,gif,swf类型的图片";
                        return false;
                    }

                    if (realGroup != null)
                    {
                        // An .swf file is measured through SwfParser. The other accepted types are
                        // decoded as a bitmap to read their width and height.
                        string extension = Path.GetExtension(imgPath).ToLower();
                        int width;
                        int height = 0;
                        if (extension == ".swf")
                        {
                            SwfParser parser = new SwfParser(imgPath);
                            width = parser.Width;
                            height = parser.Height;
                        }
                        else
                        {
                            // The bitmap is disposed as soon as its size has been read, releasing
                            // the file before the format lookup.
                            var img = new System.Drawing.Bitmap(imgPath);
                            width = img.Width;
                            height = img.Height;
                            img.Dispose();
                        }
                        // The measured pair must be found by Contains in the group's
                        // StandardFormat list. For example, a 300×250 image passes only if
                        // Contains finds a Format built from 300 and 250 there.
                        if (realGroup.StandardFormat.Contains(new Format(width, height)) == false)
                        {
                            invalidReason = "编辑器不支持此尺寸图片，请重新挑选图片。";
                            return false;
                        }
                    }
                }
            return true;
        }

        /// <summary>
        /// Used for an optional icon: a null or empty path passes with no message. Otherwise the
        /// file must exist, have a .jpg or .gif extension in any case, and measure exactly 60 by 60
        /// pixels. This overload sets no byte-size limit and does not accept .swf.
        /// </summary>
        public static bool IsValidImage(string imgPath, out string invalidReason)
        {
            invalidReason = string.Empty;
            if (string.IsNullOrEmpty(imgPath))
            {
                return true;
            }

            if (!File.Exists(imgPath))
            {
                invalidReason = "本地路径无法找到相关文件";
                return false;
            }
            FileInfo isceImgFileInfo = new FileInfo(imgPath);
            // Unlike the creative image overload, .swf is not in the allowed set, so an .swf icon
            // fails here before any decoding.
            if (isceImgFileInfo.Extension.ToLower() != ".jpg" && isceImgFileInfo.Extension.ToLower() != ".gif")
            {
                invalidReason = "编辑器仅支持jpg,gif类型的图片";
                return false;
            }
            var img = new System.Drawing.Bitmap(imgPath);
            // Both dimensions must equal 60, so 60×61 or 120×120 fail. The bitmap is disposed on
            // this early return as well as on the success path.
            if (img.Width != 60 || img.Height != 60)
            {
                img.Dispose();
                invalidReason = "编辑器仅支持60×60尺寸图标，请重新挑选图片";
                return false;
            }
            img.Dispose();
            return true;
        }

        private static readonly Encoding CurrentEncoding = Encoding.GetEncoding("GB2312");

        /// <summary>
        /// Besides the two name checks, the Title property must be non-empty and its count from
        /// BeidouObjectUtils.GetByteCount must not exceed 28. A count of exactly 28 passes and 29
        /// fails.
        /// </summary>
        public static bool IsValidLength(BeidouWordCreativeProperty property, string inputStr, out string msg)
        {
            msg = string.Empty;
            switch (property)
            {
                case BeidouWordCreativeProperty.CampaignName:
                    {
                        if (string.IsNullOrEmpty(inputStr))
                        {
                            msg = "推广计划名称为空";
                            return false;
                        }
                    }
                    break;
                case BeidouWordCreativeProperty.AdGroupName:
                    {
                        if (string.IsNullOrEmpty(inputStr))
                        {
                            msg = "推广组名称为空";
                            return false;
                        }
                    }
                    break;
                case BeidouWordCreativeProperty.Title:
                    {
                        int maxLensgth = 28;
                        if (string.IsNullOrEmpty(inputStr))
                        {
                            msg = "文字创意标题为空";
                            return false;
                        }
                        else if (BeidouObjectUtils.GetByteCount(inputStr) > maxLensgth)
                        {
                            msg = "文字创意名称应该小于等于28个字符（1个汉字为2个字符）";
                            return false;
                        }
                    }
                    break;
                default:        //对于属性不管设置什么均不影响
                    break;
            }
            return true;
        }

        /// <summary>
        /// Only the two name properties are checked. With no default branch, every other value
        /// falls out of the switch and the method returns true.
        /// </summary>
        public static bool IsValidLength(BeidouSiteProperty property, string inputStr, out string msg)
        {
            msg = string.Empty;
            switch (property)
            {
                case BeidouSiteProperty.CampaignName:
                    {
                        if (string.IsNullOrEmpty(inputStr))
                        {
                            msg = "推广计划名称为空";
                            return false;
                        }
                    }
                    break;
                case BeidouSiteProperty.AdGroupName:
                    {
                        if (string.IsNullOrEmpty(inputStr))
                        {
                            msg = "推广组名称为空";
                            return false;
                        }
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Exclude-site rows get the same two name checks. Every other property value leaves the
        /// switch without a branch and passes.
        /// </summary>
        public static bool IsValidLength(BeidouExcludeSiteProperty property, string inputStr, out string msg)
        {
            msg = string.Empty;
            switch (property)
            {
                case BeidouExcludeSiteProperty.CampaignName:
                    {
                        if (string.IsNullOrEmpty(inputStr))
                        {
                            msg = "推广计划名称为空";
                            return false;
                        }
                    }
                    break;
                case BeidouExcludeSiteProperty.AdGroupName:
                    {
                        if (string.IsNullOrEmpty(inputStr))
                        {
                            msg = "推广组名称为空";
                            return false;
                        }
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Keyword rows: the QTWordName value must be non-empty and its GetByteCount result must be
        /// at most 40, checked in that order, so an empty keyword reports the empty message and not
        /// the length message.
        /// </summary>
        public static bool IsValidLength(BeidouQTWordProperty property, string inputStr, out string msg)
        {
            msg = string.Empty;
            switch (property)
            {
                case BeidouQTWordProperty.CampaignName:
                    {
                        if (string.IsNullOrEmpty(inputStr))
                        {
                            msg = "推广计划名称为空";
                            return false;
                        }
                    }
                    break;
                case BeidouQTWordProperty.AdgroupName:
                    {
                        if (string.IsNullOrEmpty(inputStr))
                        {
                            msg = "推广组名称为空";
                            return false;
                        }
                    }
                    break;
                case BeidouQTWordProperty.QTWordName:
                    {
                        if (string.IsNullOrEmpty(inputStr))
                        {
                            msg = "关键词名称为空";
                            return false;
                        }
                        // The bound is inclusive: a count of 40 passes and 41 fails.
                        if (BeidouObjectUtils.GetByteCount(inputStr) > 40)
                        {
                            msg = "关键词应该小于等于40个字符（1个汉字为2个字符）。";
                            return false;
                        }
                    }
                    break;
                default:        //对于属性不管设置什么均不影响
                    break;
            }
            return true;
        }

        /// <summary>
        /// For the IpAddress property an empty value fails before the pattern is tried. After that,
        /// the value must give a successful Match against SEMObjectValidationUtility.IpRegex. No
        /// length is checked in this overload, and properties other than the three handled pass.
        /// </summary>
        public static bool IsValidLength(BeidouExcludeIpProperty property, string inputStr, out string msg)
        {
            msg = string.Empty;
            switch (property)
            {
                case BeidouExcludeIpProperty.CampaignName:
                    {
                        if (string.IsNullOrEmpty(inputStr))
                        {
                            msg = "推广计划名称为空";
                            return false;
                        }
                    }
                    break;
                case BeidouExcludeIpProperty.AdgroupName:
                    {
                        if (string.IsNullOrEmpty(inputStr))
                        {
                            msg = "推广组名称为空";
                            return false;
                        }
                    }
                    break;
                case BeidouExcludeIpProperty.IpAddress:
                    {
                        if (string.IsNullOrEmpty(inputStr))
                        {
                            msg = "IP地址为空";
                            return false;
                        }
                        // Match(...).Success decides validity, so whether the whole string must be
                        // an address depends on how IpRegex itself is anchored.
                        if (!SEMObjectValidationUtility.IpRegex.Match(inputStr).Success)
                        {
                            msg = "IP地址不合法";
                            return false;
                        }
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Follows the keyword overload, but for CTWordName: the value must be non-empty, then its
        /// GetByteCount result must be no greater than 40. The name properties are checked as
        /// elsewhere.
        /// </summary>
        public static bool IsValidLength(BeidouCTWordProperty property, string inputStr, out string msg)
        {
            msg = string.Empty;
            switch (property)
            {
                case BeidouCTWordProperty.CampaignName:
                    {
                        if (string.IsNullOrEmpty(inputStr))
                        {
                            msg = "推广计划名称为空";
                            return false;
                        }
                    }
                    break;
                case BeidouCTWordProperty.AdgroupName:
                    {
                        if (string.IsNullOrEmpty(inputStr))
                        {
                            msg = "推广组名称为空";
                            return false;
                        }
                    }
                    break;
                case BeidouCTWordProperty.CTWordName:
                    {
                        if (string.IsNullOrEmpty(inputStr))
                        {
                            msg = "主题词名称为空";
                            return false;
                        }
                        // As with keywords, 40 is allowed and 41 is rejected. The same limit is
                        // used in both overloads.
                        if (BeidouObjectUtils.GetByteCount(inputStr) > 40)
                        {
                            msg = "主题词应该小于等于40个字符（1个汉字为2个字符）。";
                            return false;
                        }
                    }
                    break;
                default:        //对于属性不管设置什么均不影响
                    break;
            }
            return true;
        }
    }
}
