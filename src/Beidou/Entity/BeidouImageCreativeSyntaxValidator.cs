/*
 * Checks an image creative before it is saved and gathers the errors from every property it checks
 * instead of stopping at the first failure. The object-level TryValidate decides which properties
 * apply, picking mobile or desktop URLs from the parent campaign's device setting and the mobile
 * whitelist, then calls the property-level TryValidate for each one. The property-level method
 * leaves its result null on success. The Image check first calls SetImage, which reads the local
 * file to fill in the creative's width, height and size. Text limits are GB2312 byte counts, so an
 * ASCII character counts 1 and a Chinese character counts 2.
 */
namespace GarveRel.Beidou.Entity
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Text.RegularExpressions;
    using GarveRel.Beidou.Manager;
    using GarveRel.SEMObjects;
    using SR = GarveRel.Beidou.SR;

    using GarveRel.Shared;
    using GarveRel.Shared.Swf;

    public class BeidouImageCreativeSyntaxValidator : SEMObjectBaseValidator
    {
        private static readonly string EnterMarkRegex;

        static BeidouImageCreativeSyntaxValidator()
        {
            EnterMarkRegex = "\\" + "^";
        }

        /// <summary>
        /// Runs the property checks that apply and merges their errors into one list; when nothing
        /// fails, result stays null and true is returned. Title and Image are always checked. URL
        /// checks run only when the parent is a BeidouAdGroup, so a creative without an ad-group
        /// parent is judged on those two properties alone.
        /// </summary>
        public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;

            BeidouImageCreative imageCreative = semComponent as BeidouImageCreative;

            IEnumerable<SEMObjectValidationResult> componentResult;
            List<SEMObjectValidationResult> temresult = new List<SEMObjectValidationResult>(10);

            // A deleted creative returns true before any property is looked at, so a deleted
            // creative with a bad title still passes.
            if (imageCreative.LocalStatus == SEMObjectStatus.Deleted)
            {
                // 标记为删除的，不做校验
                return true;
            }

            if (!this.TryValidate(imageCreative, "Title", imageCreative.Title, out componentResult))
            {
                temresult.AddRange(componentResult);
            }

            if (!this.TryValidate(imageCreative, "Image", imageCreative.Image, out componentResult))
            {
                temresult.AddRange(componentResult);
            }

            BeidouAdGroup adGroup = imageCreative.Parent as BeidouAdGroup;
            if (adGroup != null)
            {
                BeidouCampaign campaign = adGroup.Parent as BeidouCampaign;
                // A campaign set to DeviceType.OnlyM checks only the mobile link and display URLs.
                // Any other device setting, or a missing campaign, checks the desktop LinkUrl and
                // ShowUrl instead.
                if (campaign != null && campaign.Device == DeviceType.OnlyM)
                {
                    if (!this.TryValidate(imageCreative, "MobileLinkUrl", imageCreative.MobileLinkUrl, out componentResult))
                    {
                        temresult.AddRange(componentResult);
                    }

                    if (!this.TryValidate(imageCreative, "MobileShowUrl", imageCreative.MobileShowUrl, out componentResult))
                    {
                        temresult.AddRange(componentResult);
                    }
                }
                else
                {
                    if (!this.TryValidate(imageCreative, "LinkUrl", imageCreative.LinkUrl, out componentResult))
                    {
                        temresult.AddRange(componentResult);
                    }

                    if (!this.TryValidate(imageCreative, "ShowUrl", imageCreative.ShowUrl, out componentResult))
                    {
                        temresult.AddRange(componentResult);
                    }

                    // 创意后台无法校验白名单，有线上只能保证，否则会出现创意编辑页某些创意校验失败，而保存成功
                    if (BeidouTradeEngine.Instance.IsMobileWhiteList())
                    {
                        // For whitelisted accounts the mobile URLs are optional, but once either
                        // one is filled both are validated. Entering only a mobile display URL
                        // therefore gives a missing-link error for the mobile link URL.
                        if (!string.IsNullOrEmpty(imageCreative.MobileLinkUrl) || !string.IsNullOrEmpty(imageCreative.MobileShowUrl))
                        {
                            if (!this.TryValidate(imageCreative, "MobileLinkUrl", imageCreative.MobileLinkUrl, out componentResult))
                            {
                                temresult.AddRange(componentResult);
                            }

                            if (!this.TryValidate(imageCreative, "MobileShowUrl", imageCreative.MobileShowUrl, out componentResult))
                            {
                                temresult.AddRange(componentResult);
                            }
                        }
                    }
                }
            }

            // A non-empty list means at least one property failed, and the list itself becomes the
            // result.
            if (temresult.Count > 0)
            {
                result = temresult;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validates one named property and returns true when no error was set; a property name
        /// with no matching case passes. Throws ArgumentException when the component is not a
        /// BeidouImageCreative. Each case sets at most one error and stops at its first failed
        /// rule.
        /// </summary>
        public override bool TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            BeidouImageCreative imageCreative = semComponent as BeidouImageCreative;
            if (imageCreative == null)
            {
                throw new ArgumentException();
            }

            // Used only for the title: 26 GB2312 bytes means 26 ASCII characters or 13 Chinese
            // characters, which matches the error text.
            int maxByteLength = 26;
            switch (propertyName)
            {
                case "Title":

                    //标题可以为空
                    if(string.IsNullOrEmpty(imageCreative.Title))
                    {
                        break;
                    }

                    // The title case reads imageCreative.Title rather than propertyValue. Example:
                    // "新品ABC" is 2×2 + 3 = 7 bytes and passes, while 14 Chinese characters make 28
                    // bytes and fail.
                    int titleByteLength = System.Text.Encoding.GetEncoding("GB2312").GetByteCount(imageCreative.Title);
                    if (titleByteLength > maxByteLength)
                    {
                        result = new[] { new SEMObjectValidationError("图片名称长度过长，最多26个字符或13个汉字.", semComponent, propertyName) };
                        break;
                    }

                    //添加图片标题强校验
                    Regex regex = new Regex(@"[<,>,{,}]+");
                    // A single character from the bracketed class anywhere in the title is enough
                    // to fail, e.g. "a<b" or "x{y".
                    Match match = regex.Match(imageCreative.Title);
                    if (match.Success)
                    {
                        result = new[] { new SEMObjectValidationError(SR.Err_ImageTitleInvalid, semComponent, propertyName) };
                    }

                    break;
                case "Image":
                    // The image is checked only when its download has not failed and it has no
                    // ImageOnlineURL; if either condition is false, the case passes without
                    // looking at the file.
                    if (!imageCreative.DownloadImgFailed && string.IsNullOrEmpty(imageCreative.ImageOnlineURL))
                    {
                        if (imageCreative.Image == null)
                        {
                            // SetImage fills Width, Height and Size from the local file, so the
                            // size and format checks below have values to compare.
                            this.SetImage(imageCreative);
                        }

                        // This error fires only when there is neither an Image object nor an
                        // ImageURI, so a creative with an ImageURI passes here even while Image
                        // stays null.
                        if (imageCreative.Image == null && string.IsNullOrEmpty(imageCreative.ImageURI))
                        {
                            result = new[] { new SEMObjectValidationError("请添加图片", semComponent, propertyName) };
                            break;
                        }
                        // 56320 bytes is 55 × 1024, the 55KB in the message; a file of exactly
                        // 56320 bytes still passes.
                        if (imageCreative.Size > 56320)
                        {
                            result = new[] { new SEMObjectValidationError("图片过大，图片大小否超过55KB。", semComponent, propertyName) };
                            break;
                        }

                        BeidouAdGroup bag = imageCreative.ParentAdGroup as BeidouAdGroup;
                        // The measured width and height must match an entry in the parent ad
                        // group's StandardFormat list; a creative without a BeidouAdGroup parent
                        // skips this check. Example: a 300×250 image fails unless Format(300, 250)
                        // is in that list.
                        if (bag != null && bag.StandardFormat.Contains(new Format(imageCreative.Width, imageCreative.Height)) == false)
                        {
                            result = new[] { new SEMObjectValidationError("编辑器不支持此尺寸图片，请重新挑选图片。", semComponent, propertyName) };
                            break;
                        }
                    }

                    break;
                case "ShowUrl":
                    // ShowUrl and LinkUrl treat a null value as empty, like the mobile cases below.
                    string showurl = propertyValue == null ? string.Empty : propertyValue.ToString();
                    if (string.IsNullOrEmpty(showurl))
                    {
                        result = new[] { new SEMObjectValidationError("请输入" + this.GetPropertyText("ShowUrl") + "。", semComponent, propertyName) };
                        break;
                    }

                    int showUrlLen = System.Text.Encoding.GetEncoding("GB2312").GetByteCount(showurl);
                    if (showUrlLen > 35)
                    {
                        result = new[] { new SEMObjectValidationError(this.GetPropertyText("ShowUrl") + "应该小于等于35个字符（1个汉字为2个字符）。", semComponent, propertyName) };
                    }

                    break;
                case "LinkUrl":
                    string linkurl = propertyValue == null ? string.Empty : propertyValue.ToString();
                    if (string.IsNullOrEmpty(linkurl))
                    {
                        result = new[] { new SEMObjectValidationError("请输入" + this.GetPropertyText("LinkUrl") + "。", semComponent, propertyName) };
                        break;
                    }

                    // Link URLs allow up to 1024 GB2312 bytes; a null value is treated as empty
                    // and reported as missing.
                    int linkUrlLen = System.Text.Encoding.GetEncoding("GB2312").GetByteCount(linkurl);
                    if (linkUrlLen > 1024)
                    {
                        result = new[] { new SEMObjectValidationError(this.GetPropertyText("LinkUrl") + "应该小于等于1024个字符（1个汉字为2个字符）。", semComponent, propertyName) };
                    }

                    break;
                // The mobile cases use fixed message text instead of GetPropertyText. Their limits
                // match the desktop cases: 35 bytes for the display URL and 1024 for the link URL.
                case "MobileShowUrl":
                    string mobileShowUrl = string.Empty;
                    if (propertyValue != null)
                    {
                        mobileShowUrl = propertyValue.ToString();
                    }

                    if (string.IsNullOrEmpty(mobileShowUrl))
                    {
                        result = new[] { new SEMObjectValidationError("请输入移动显示链接。", semComponent, propertyName) };
                        break;
                    }
                    if (System.Text.Encoding.GetEncoding("GB2312").GetByteCount(mobileShowUrl) > 35)
                    {
                        result = new[] { new SEMObjectValidationError("移动显示链接应该小于等于35个字符（1个汉字为2个字符）。", semComponent, propertyName) };
                        break;
                    }
                    break;
                case "MobileLinkUrl":
                    string mobileLinkUrl = string.Empty;
                    if (propertyValue != null)
                    {
                        mobileLinkUrl = propertyValue.ToString();
                    }

                    if (string.IsNullOrEmpty(mobileLinkUrl))
                    {
                        result = new[] { new SEMObjectValidationError("请输入移动点击链接。", semComponent, propertyName) };
                    }
                    else if (System.Text.Encoding.GetEncoding("GB2312").GetByteCount(mobileLinkUrl) > 1024)
                    {
                        result = new[] { new SEMObjectValidationError("移动点击链接应该小于等于1024个字符（1个汉字为2个字符）。", semComponent, propertyName) };
                    }
                    break;
            }

            return result == null;
        }

        /// <summary>
        /// Fills the creative's Width, Height and Size from the file at ImageFullName, and does
        /// nothing when the creative is null or already holds an Image. When the URI is empty, the
        /// file is missing or the download failed, Image is set to null and the three numbers to
        /// zero. The format check then compares against 0×0.
        /// </summary>
        private void SetImage(BeidouCreative imageCreative)
        {
            if (imageCreative == null)
            {
                return;
            }

            if (imageCreative.Image == null)
            {
                if (!string.IsNullOrEmpty(imageCreative.ImageURI)
                    && File.Exists(imageCreative.ImageFullName)
                    && !imageCreative.DownloadImgFailed)
                {
                    FileInfo fileInfo = new FileInfo(imageCreative.ImageFullName);
                    if (imageCreative.AdType == BeidouCreativeType.Image
                    || imageCreative.AdType == BeidouCreativeType.Mixed)
                    {
                        try
                        {
                            // The bitmap is opened only to read its dimensions and is disposed
                            // right afterwards, so Image is not assigned. Size is the file length
                            // in bytes, not the decoded image size.
                            Image image = new Bitmap(imageCreative.ImageFullName);
                            imageCreative.Width = image.Width;
                            imageCreative.Height = image.Height;
                            imageCreative.Size = fileInfo.Length;
                            image.Dispose();
                        }
                        catch (Exception e)
                        {
                            // A load failure is logged and not rethrown, so validation goes on
                            // with whatever Width, Height and Size the creative already had.
                            ExceptionHandler.LogError(e);
                        }
                    }
                    else if (imageCreative.AdType == BeidouCreativeType.Flash)
                    {
                        try
                        {
                            // Flash creatives get their dimensions from SwfParser and never keep
                            // an Image object.
                            SwfParser parser = new SwfParser(imageCreative.ImageFullName);
                            imageCreative.Image = null;
                            imageCreative.Width = parser.Width;
                            imageCreative.Height = parser.Height;
                            imageCreative.Size = fileInfo.Length;
                        }
                        catch (Exception e)
                        {
                            ExceptionHandler.LogError(e);
                        }
                    }
                    else
                    {
                        // Creative types other than Image, Mixed and Flash are not measured, so
                        // all their dimensions are zeroed.
                        imageCreative.Image = null;
                        imageCreative.Width = 0;
                        imageCreative.Height = 0;
                        imageCreative.Size = 0;
                    }
                }
                else
                {
                    imageCreative.Image = null;
                    imageCreative.Width = 0;
                    imageCreative.Height = 0;
                    imageCreative.Size = 0;
                }
            }
        }

        /// <summary>获取属性名称，备投端为了区分LinkUrl,ShowUrl</summary>
        private string GetPropertyText(string propertyName)
        {
            // Returns the label used in the ShowUrl and LinkUrl messages; whitelisted accounts get
            // the labels marked as default. Any other property name yields an empty string.
            if (BeidouTradeEngine.Instance.IsMobileWhiteList())
            {
                if (propertyName.Equals("LinkUrl"))
                {
                    return "默认点击链接";
                }
                else if (propertyName.Equals("ShowUrl"))
                {
                    return "默认显示链接";
                }
            }
            else
            {
                if (propertyName.Equals("LinkUrl"))
                {
                    return "点击链接";
                }
                else if (propertyName.Equals("ShowUrl"))
                {
                    return "显示链接";
                }
            }

            return string.Empty;
        }
    }
}
