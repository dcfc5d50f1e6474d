/*
 * Validates text creatives against required-field rules and byte-length rules. The object-level
 * TryValidate first decides which properties apply, using the creative's status, its parent ad
 * group's display type, the campaign's device and the account's mobile whitelist. It runs the
 * property-level TryValidate on each of those properties and concatenates every error returned.
 * The property-level method checks one named property: an empty or null value gives a
 * missing-value error, and otherwise the GB2312 byte count is compared with that property's
 * limits, so each call reports at most one error. GetPropertyText supplies the labels in the
 * default-link messages, and these also depend on the whitelist.
 */
using System;
using System.Collections.Generic;
using GarveRel.Beidou.Manager;
using GarveRel.Beidou.OnlineService.Util;
using GarveRel.SEMObjects;
using System.Drawing.Imaging;

using GarveRel.Shared;



namespace GarveRel.Beidou.Entity
{
    /// <summary>
    /// 文字创意语法校验
    /// </summary>
    public class BeidouWordCreativeSyntaxValidator : SEMObjectBaseValidator
    {
        /// <summary>
        /// Enter mark regex.
        /// </summary>
        private static readonly string EnterMarkRegex = @"\^";

        /// <summary>
        /// Constructor.
        /// </summary>
        public BeidouWordCreativeSyntaxValidator()
        {
        }

        /// <summary>
        /// 文字创意语法校验
        /// </summary>
        /// <param name="semComponent">文字创意</param>
        /// <param name="result">Validation results.</param>
        /// <returns>Returns false if there are errors. Otherwise return true.</returns>
        public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            // Stays null when the creative is valid or deleted; only set when at least one error
            // was collected.
            result = null;

            BeidouWordCreative entity = semComponent as BeidouWordCreative;

            IEnumerable<SEMObjectValidationResult> validationErrors;

            // Every applicable property is checked even after one fails, so the caller receives
            // all errors at once rather than only the first.
            List<SEMObjectValidationResult> validationResults = new List<SEMObjectValidationResult>(10);

            // Deleted creatives are skipped entirely, so no rules apply to something that will be
            // removed.
            if (entity.LocalStatus == SEMObjectStatus.Deleted)
            {
                return true;
            }

            // The parent is cast rather than required, so a creative whose parent is some other
            // kind of object is treated as having no group and passes.
            BeidouAdGroup parentAdGroup = entity.Parent as BeidouAdGroup;

            // Rules apply only when the parent ad group includes the word-only display flag;
            // creatives under other groups, or with no group, always pass.
            if (parentAdGroup != null && (AdgroupDisplayTypes.Text == (parentAdGroup.DisplayType & AdgroupDisplayTypes.Text)))
            {
                //创意描述2不允许为空
                if (this.TryValidate(entity, nameof(BeidouCreativeProperty.Title), entity.Title, out validationErrors))
                {
                }
                else
                {
                    validationResults.AddRange(validationErrors);
                }
                // Title, Description1 and Description2 are required under every text group,
                // whatever device the campaign targets.
                if (this.TryValidate(entity, nameof(BeidouCreativeProperty.Description1), entity.Description1, out validationErrors))
                {
                }
                else
                {
                    validationResults.AddRange(validationErrors);
                }
                if (this.TryValidate(entity, nameof(BeidouCreativeProperty.Description2), entity.Description2, out validationErrors))
                {
                }
                else
                {
                    validationResults.AddRange(validationErrors);
                }

                // Campaign device decides which link pair is mandatory: mobile-only campaigns
                // require the mobile links, all others require the default links.
                BeidouCampaign camp = parentAdGroup.Parent as BeidouCampaign;

                // A null campaign takes the default-link branch, just as any device other than
                // mobile-only does. For example, a group with no campaign parent still needs
                // LinkUrl and ShowUrl.
                if (camp != null && camp.Device == DeviceType.OnlyM)
                {
                    // In mobile-only campaigns the mobile links are checked unconditionally, so an
                    // empty one is reported as missing, and the default links are not checked at
                    // all.
                    if (this.TryValidate(entity, nameof(BeidouCreativeProperty.MobileLinkUrl), entity.MobileLinkUrl, out validationErrors))
                    {

                    }
                    else
                    {
                        validationResults.AddRange(validationErrors);
                    }

                    if (this.TryValidate(entity, nameof(BeidouCreativeProperty.MobileShowUrl), entity.MobileShowUrl, out validationErrors))
                    { 
                    
                    }
                    else
                    {
                        validationResults.AddRange(validationErrors);
                    }
                }
                else
                {
                    // Outside mobile-only campaigns the default click and display links are always
                    // required.
                    if (this.TryValidate(entity, nameof(BeidouCreativeProperty.LinkUrl), entity.LinkUrl, out validationErrors))
                    {
                        
                    }
                    else
                    {
                        validationResults.AddRange(validationErrors);
                    }

                    if (this.TryValidate(entity, nameof(BeidouCreativeProperty.ShowUrl), entity.ShowUrl, out validationErrors))
                    {

                    }
                    else
                    {
                        validationResults.AddRange(validationErrors);
                    }

                    ///--移动链接白名单###用于返回是否拥有移动白名单,true是有, false是没有
                    bool isMobile = BeidouTradeEngine.Instance.IsMobileWhiteList();

                    // When the account is not whitelisted, this branch does not check the mobile
                    // links at all, whatever they hold.
                    if (isMobile)
                    {
                        // For whitelisted accounts mobile links are optional, but once either one
                        // is filled in both become required and length-checked.
                        if (!string.IsNullOrEmpty(entity.MobileLinkUrl) || !string.IsNullOrEmpty(entity.MobileShowUrl))
                        {
                            // For example, a filled MobileShowUrl with an empty MobileLinkUrl
                            // yields the missing-value error from the MobileLinkUrl case.
                            if (this.TryValidate(entity, nameof(BeidouCreativeProperty.MobileLinkUrl), entity.MobileLinkUrl, out validationErrors))
                            {

                            }
                            else
                            {
                                validationResults.AddRange(validationErrors);
                            }

                            if (this.TryValidate(entity, nameof(BeidouCreativeProperty.MobileShowUrl), entity.MobileShowUrl, out validationErrors))
                            {

                            }
                            else
                            {
                                validationResults.AddRange(validationErrors);
                            }

                        }
                    }

                }         
                

            }

            // An empty list means success; the list itself is handed out as the result.
            if (validationResults.Count > 0)
            {
                // The list is handed out in the order the checks ran: title, the two descriptions,
                // then the links.
                result = validationResults;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 文字创意属性语法校验
        /// </summary>
        /// <param name="semComponent"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public override bool TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out IEnumerable<SEMObjectValidationResult> result)
        {
            // Each case either leaves result null or sets a one-element array. The final
            // comparison with null turns that into the return value.
            result = null;

            BeidouWordCreative creative = semComponent as BeidouWordCreative;
            if (creative == null)
            {
                // Thrown for any component that is not a word creative, including null.
                throw new ArgumentException();
            }

            // Matching is exact and case-sensitive, so passing "title" instead of "Title" matches
            // no case and passes unchecked.
            switch (propertyName)
            {
                case nameof(BeidouCreativeProperty.Title):
                    {
                        // A null value is read as empty, as in the two mobile cases below.
                        string validationStr = propertyValue == null ? string.Empty : propertyValue.ToString();
                        if (string.IsNullOrEmpty(validationStr))
                        {
                            result = new SEMObjectValidationError[] 
                            {
                                new SEMObjectValidationError("请输入文字创意标题。", semComponent, propertyName)
                            };

                            // Leaves the switch so the length check cannot replace the
                            // missing-value error.
                            break;
                        }

                        // Length counts GB2312 bytes, so each Chinese character counts as 2 and
                        // ASCII as 1: 14 Chinese characters reach the 28 limit. Characters outside
                        // GB2312 are encoded as a one-byte replacement.
                        int validationStrLength = System.Text.Encoding.GetEncoding("GB2312").GetByteCount(validationStr);

                        // The limit is inclusive: a 28-byte title passes and a 29-byte one fails.
                        if (validationStrLength > 28)
                        {
                            result = new SEMObjectValidationError[] 
                            {
                                new SEMObjectValidationError("文字创意名称应该小于等于28个字符（1个汉字为2个字符）。", semComponent, propertyName)
                            };
                        }
                    }
                    break;

                case nameof(BeidouCreativeProperty.Description1):
                    {
                        string validationStr = propertyValue == null ? string.Empty : propertyValue.ToString();
                        if (string.IsNullOrEmpty(validationStr))
                        {
                            result = new SEMObjectValidationResult[] 
                            {
                                new SEMObjectValidationError("请输入文字创意描述第一行。", semComponent, propertyName)
                            };
                            // This break skips the length checks, so an empty description is
                            // reported as missing rather than as shorter than 8 bytes.
                            break;
                        }

                        // The count is in bytes, so "ab" followed by three Chinese characters
                        // gives 2 + 6 = 8 and just reaches the minimum.
                        int validationStrLength = System.Text.Encoding.GetEncoding("GB2312").GetByteCount(validationStr);

                        // Allowed range is 8 to 40 bytes, e.g. 4 to 20 Chinese characters. The two
                        // checks cannot both fire, so at most one error is returned.
                        if (validationStrLength < 8)
                        {
                            result = new SEMObjectValidationResult[] 
                            {
                                new SEMObjectValidationError("文字创意描述第一行应该大于等于8个字符（1个汉字为2个字符）。", semComponent, propertyName)
                            };
                        }

                        if (validationStrLength > 40)
                        {
                            result = new SEMObjectValidationResult[] 
                            {
                                new SEMObjectValidationError("文字创意描述第一行应该小于等于40个字符（1个汉字为2个字符）。", semComponent, propertyName)
                            };
                        }
                    }
                    break;

                case nameof(BeidouCreativeProperty.Description2):
                    {
                        string validationStr = propertyValue == null ? string.Empty : propertyValue.ToString();
                        if (string.IsNullOrEmpty(validationStr))
                        {
                            result = new SEMObjectValidationResult[] 
                            {
                                new SEMObjectValidationError("请输入文字创意描述第二行。", semComponent, propertyName)
                            };
                            break;
                        }

                        int validationStrLength = System.Text.Encoding.GetEncoding("GB2312").GetByteCount(validationStr);

                        // Same 8 to 40 byte range as Description1, but with its own messages. For
                        // example, 7 ASCII characters give 7 bytes and fail, while 4 Chinese
                        // characters give 8 and pass.
                        if (validationStrLength < 8)
                        {
                            result = new SEMObjectValidationResult[] 
                            {
                                new SEMObjectValidationError("文字创意描述第二行应该大于等于8个字符（1个汉字为2个字符）。", semComponent, propertyName)
                            };
                        }

                        if (validationStrLength > 40)
                        {
                            result = new SEMObjectValidationResult[] 
                            {
                                new SEMObjectValidationError("文字创意描述第二行应该小于等于40个字符（1个汉字为2个字符）。", semComponent, propertyName)
                            };
                        }
                    }
                    break;

                case nameof(BeidouCreativeProperty.ShowUrl):
                    {
                        string validationStr = propertyValue == null ? string.Empty : propertyValue.ToString();
                        if (string.IsNullOrEmpty(validationStr))
                        {
                            // The label comes from GetPropertyText, so the wording of this
                            // missing-link message changes with the mobile whitelist.
                            result = new SEMObjectValidationResult[] 
                            {
                                new SEMObjectValidationError("请输入" + this.GetPropertyText(nameof(BeidouCreativeProperty.ShowUrl)) + "。", semComponent, propertyName)
                            };
                            break;
                        }

                        // Display links may be 35 bytes at most, while click links below allow
                        // 1024.
                        int MaxLengh = System.Text.Encoding.GetEncoding("GB2312").GetByteCount(validationStr);

                        // Inclusive limit: 35 ASCII characters give 35 bytes and pass, while 36
                        // fail. Chinese characters use two bytes of the budget each.
                        if (MaxLengh > 35)
                        {
                            result = new SEMObjectValidationResult[] 
                            {
                                new SEMObjectValidationError(this.GetPropertyText(nameof(BeidouCreativeProperty.ShowUrl)) + "应该小于等于35个字符（1个汉字为2个字符）。", semComponent, propertyName)
                            };
                        }                        
                    }
                    break;

                case nameof(BeidouCreativeProperty.LinkUrl):
                    {
                        string validationStr = propertyValue == null ? string.Empty : propertyValue.ToString();
                        if (string.IsNullOrEmpty(validationStr))
                        {
                            result = new SEMObjectValidationResult[]
                            {
                                new SEMObjectValidationError("请输入" + this.GetPropertyText(nameof(BeidouCreativeProperty.LinkUrl)) + "。", semComponent, propertyName)
                            };
                            break;
                        }

                        int MaxLengh = System.Text.Encoding.GetEncoding("GB2312").GetByteCount(validationStr);

                        // A 1024-byte click link passes and 1025 fails. Because the count is in
                        // GB2312 bytes, any Chinese characters in the link use twice the budget.
                        if (MaxLengh > 1024)
                        {
                            result = new SEMObjectValidationResult[] 
                            {
                                new SEMObjectValidationError(this.GetPropertyText(nameof(BeidouCreativeProperty.LinkUrl)) + "应该小于等于1024个字符（1个汉字为2个字符）。", semComponent, propertyName)
                            };
                        }
                    }
                    break;

                case nameof(BeidouCreativeProperty.MobileShowUrl):
                    {
                        // Mobile links may be null because they are optional for whitelisted
                        // accounts; null is treated as empty and reported as missing.
                        string validationStr = string.Empty;

                        if (propertyValue != null)
                        {
                            validationStr = propertyValue.ToString();
                        }

                        // Unlike the default links, the mobile messages use fixed labels and never
                        // go through GetPropertyText.
                        if (string.IsNullOrEmpty(validationStr))
                        {
                            result = new SEMObjectValidationResult[] 
                            {
                                new SEMObjectValidationError("请输入移动显示链接。", semComponent, propertyName)
                            };
                            break;
                        }

                        int MaxLengh = System.Text.Encoding.GetEncoding("GB2312").GetByteCount(validationStr);

                        // Same inclusive 35-byte cap as the default display link.
                        if (MaxLengh > 35)
                        {
                            result = new SEMObjectValidationResult[] 
                            {
                                new SEMObjectValidationError("移动显示链接应该小于等于35个字符（1个汉字为2个字符）。", semComponent, propertyName)
                            };
                        }
                    }
                    break;

                case nameof(BeidouCreativeProperty.MobileLinkUrl):
                    {
                        string validationStr = string.Empty;

                        if (propertyValue != null)
                        {
                            validationStr = propertyValue.ToString();
                        }

                        if (string.IsNullOrEmpty(validationStr))
                        {
                            result = new SEMObjectValidationResult[]
                            {
                                new SEMObjectValidationError("请输入移动点击链接。", semComponent, propertyName)
                            };
                            break;
                        }

                        int MaxLengh = System.Text.Encoding.GetEncoding("GB2312").GetByteCount(validationStr);

                        // Same inclusive 1024-byte cap as the default click link.
                        if (MaxLengh > 1024)
                        {
                            result = new SEMObjectValidationResult[] 
                            {
                                new SEMObjectValidationError("移动点击链接应该小于等于1024个字符（1个汉字为2个字符）。", semComponent, propertyName)
                            };
                        }
                    }
                    break;
            }

            // Unknown property names fall through the switch and are treated as valid.
            return result == null;
        }

        /// <summary>
        /// 获取属性对应的文字创意属性文本
        /// </summary>
        private string GetPropertyText(string propertyName)
        {
            // Whitelisted accounts see the default links labelled as "default", to tell them apart
            // from the mobile links; any other property gets an empty label.
            if (BeidouTradeEngine.Instance.IsMobileWhiteList())
            {
                // string.Equals here is ordinal and case-sensitive, so only the exact nameof keys
                // get a label.
                if (propertyName.Equals(nameof(BeidouCreativeProperty.LinkUrl)))
                {
                    return "默认点击链接";
                }
                else if (propertyName.Equals(nameof(BeidouCreativeProperty.ShowUrl)))
                {
                    return "默认显示链接";
                }
            }
            else
            {
                if (propertyName.Equals(nameof(BeidouCreativeProperty.LinkUrl)))
                {
                    return "点击链接";
                }
                else if (propertyName.Equals(nameof(BeidouCreativeProperty.ShowUrl)))
                {
                    return "显示链接";
                }
            }

            // The callers shown pass only LinkUrl or ShowUrl, so this empty label is returned only
            // for other names.
            return string.Empty;
        }


    }
}
