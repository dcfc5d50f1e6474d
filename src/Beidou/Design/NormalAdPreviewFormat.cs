/*
 * Extends the ad formatter with mobile display and link URLs and the campaign device type. Before
 * the base copy, PrepareValues rewrites URLs according to whether the account is on the mobile
 * white list. The mobile values are then copied, trimmed with the same URL limits, and emitted
 * only for the mobile and app styles. The app style also makes sure a background image file exists
 * in the Beidou resource folder and passes its path to the template.
 */
using GarveRel.LocationManagement;
using GarveRel.SEMObjects.Design;
using GarveRel.Beidou.Entity;
using GarveRel.Shared;
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
namespace GarveRel.Beidou.Design
{
    internal class NormalAdPreviewFormat : AdPreviewFormatBase
    {
        /// <summary>
        /// File name of the background image that is written to, and referenced from,
        /// LocationInstance.PathBeidouRes.
        /// </summary>
        string _appPreviewBgFileName = @"App_Preview_Bg.png";
        /// <summary>
        /// Filled only in the mobile and app styles; in the PC style they keep whatever an earlier
        /// preparation left and are not emitted.
        /// </summary>
        private string _elementMobileDisplayUrl;
        private string _elementMobileLinkUrl;
        /// <summary>
        /// Chooses the white-list URL rule in PrepareUrlByWhiteAcc; it holds the default DeviceType
        /// value until a setter runs.
        /// </summary>
        private DeviceType Device;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="rawTemplateString">模板主体部分的原始字符串</param>
        public NormalAdPreviewFormat(string rawTemplateString)
            : base(rawTemplateString)
        {

        }

        /// <summary>
        /// 无线展现URL
        /// </summary>
        public string MobileDisplayUrl
        {
            get;
            protected set;
        }
        /// <summary>
        /// 无线链接URL
        /// </summary>
        public string MobileLinkUrl 
        { 
            get; 
            protected set; 
        }

        /// <summary>
        /// 设置推广展现的值
        /// </summary>
        /// <param name="ad"></param>
        public void SetNormalAdValue(BeidouCreative ad)
        {
            // Throws before any value is changed, so a null creative leaves the previous preview
            // data in place.
            if (ad == null)
            {
                throw new ArgumentNullException();
            }

            SetAdValue(ad);

            SetMobileUrl(ad.MobileShowUrl, ad.MobileLinkUrl);
            SetDevice(ad.CampDevice);
        }
        /// <summary>
        /// 更新渲染数据
        /// </summary>
        /// <param name="iconUri"></param>
        /// <param name="title"></param>
        /// <param name="des1"></param>
        /// <param name="des2"></param>
        /// <param name="displayUrl"></param>
        /// <param name="linkUrl"></param>
        /// <param name="mobileDisplayUrl"></param>
        /// <param name="mobileLinkUrl"></param>
        /// <param name="deviceType"></param>
        public void SetNormalAdValue(string iconUri, string title, string des1, string des2, string displayUrl, string linkUrl, string mobileDisplayUrl, string mobileLinkUrl, DeviceType deviceType)
        {
            SetAdValue(iconUri, title, des1, des2, displayUrl, linkUrl);

            SetMobileUrl(mobileDisplayUrl, mobileLinkUrl);
            SetDevice(deviceType);
        }
        private void SetMobileUrl(string mobileDisplayUrl, string mobileLinkUrl)
        {
            MobileDisplayUrl = mobileDisplayUrl;
            MobileLinkUrl = mobileLinkUrl;
        }

        private void SetDevice(DeviceType deviceType)
        {
            Device = deviceType;
        }
        /// <summary>
        /// 传参数为空
        /// </summary>
        public void SetNormalAdNullValue()
        {
            // Empty strings with device All, the state the manager sets when the selection is not
            // an SEM object.
            this.SetAdValue(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);

            this.SetMobileUrl(string.Empty, string.Empty);
            this.SetDevice(DeviceType.All);
        }
        protected override void PrepareValues()
        {
            // Runs first because it may overwrite DisplayUrl and LinkUrl, which base.PrepareValues
            // then copies.
            PrepareUrlByWhiteAcc();

            base.PrepareValues();
            if (PreviewStyle == AdPreviewStyle.Mobile || PreviewStyle == AdPreviewStyle.AppPreview)
            {
                this._elementMobileDisplayUrl = this.MobileDisplayUrl ?? string.Empty;
                this._elementMobileLinkUrl = this.MobileLinkUrl ?? string.Empty;
            }
        }

        protected override void TrimValues()
        {
            base.TrimValues();
            TrimUrls(ref _elementMobileDisplayUrl, ref _elementMobileLinkUrl);
        }

        protected override void FillFormatArgs(Dictionary<string, string> args)
        {
            base.FillFormatArgs(args);
            if (PreviewStyle == AdPreviewStyle.Mobile || PreviewStyle == AdPreviewStyle.AppPreview)
            {
                // The mobile URLs pass through HTMLTranslate, while the base fields are added as
                // they are.
                AddElement(args, "mobileLinkUrl", HTMLTranslate(_elementMobileLinkUrl));
                AddElement(args, "mobileDisplayUrl", HTMLTranslate(_elementMobileDisplayUrl));
            }

            if (PreviewStyle == AdPreviewStyle.AppPreview)
            {
                // A failure to write the image is only logged, so the path is added even when the
                // file is absent.
                CheckAppPreviewBg();
                AddElement(args, AdPreviewTemplateDefinition.APP_PREVIEW_BG, SwitchAppPreviewBgPath());
            }
        }

        protected bool IsWhiteAcc()
        {
            return BeidouMobileUtil.IsMobileWhiteList();
        }

        /// <summary>
        /// 如果用户是白名单用户
        /// </summary>
        private void PrepareUrlByWhiteAcc()
        {
            if (IsWhiteAcc())
            {
                // White-list account with a mobile-only campaign: the mobile URLs replace the
                // stored PC URLs themselves, so the PC values are lost until the next
                // SetNormalAdValue call.
                if (Device == DeviceType.OnlyM)
                {
                    this.DisplayUrl = MobileDisplayUrl;
                    this.LinkUrl = MobileLinkUrl;
                }
                else
                {
                    // 当展现样式为pc或者pc+mobile时候，无线链接不存在，按pc的来
                    MobileDisplayUrl = string.IsNullOrEmpty(MobileDisplayUrl) ? DisplayUrl : MobileDisplayUrl;
                    // For example, an empty MobileLinkUrl with LinkUrl "X" becomes "X", while a
                    // non-empty one is kept.
                    MobileLinkUrl = string.IsNullOrEmpty(MobileLinkUrl) ? LinkUrl : MobileLinkUrl;
                }
            }
            else
            {
                // Accounts off the white list never show mobile URLs, so both are cleared.
                MobileDisplayUrl = string.Empty;
                MobileLinkUrl = string.Empty;
            }
        }

        private void CheckAppPreviewBg()
        {
            string dir = LocationInstance.PathBeidouRes;
            try
            {
                // Creates the folder if needed and writes the embedded bitmap only when the file
                // is missing, so later calls reuse the existing file.
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                string file = GetAppPreviewBgPath();
                if (!File.Exists(file))
                {
                    using (Bitmap image = Properties.Resources.App_Preview_Bg)
                    {
                        if (image != null)
                        {
                            image.Save(GetAppPreviewBgPath());
                        }
                    }
                }
            }
            catch
            {
                LogUtil.Warn("App_Preview_Bg create failed.");
            }
        }

        private string GetAppPreviewBgPath()
        {
            return Path.Combine(LocationInstance.PathBeidouRes, _appPreviewBgFileName);
        }

        private string SwitchAppPreviewBgPath()
        {
            // Backslashes become forward slashes, so a\b\App_Preview_Bg.png turns into
            // a/b/App_Preview_Bg.png for use in the HTML.
            return GetAppPreviewBgPath().Replace(@"\", @"/");
        }
    }
}
