/*
 * Holds a single NormalAdPreviewFormat across style switches and ad selections. A style switch
 * sets the format's style and swaps in the full-page template for that style. Setting values
 * stores the creative, and GetPreivewHtmlString formats with whatever style, template and values
 * are current. Values are stored untrimmed, so switching style after selecting an ad still trims
 * by the new style.
 */
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public class NormalAdPreviewTool {

        private NormalAdPreviewFormat _previewFormat;

        /// <summary>
        /// 构造方法--普通推广
        /// </summary>
        public NormalAdPreviewTool() {
            // Starts on the PP template and the PP style, in line with the base format's default.
            this._previewFormat = new NormalAdPreviewFormat(AdPreviewTemplateDefinition.PreviewTempStr_Normal_PP());
            this._previewFormat.PreviewStyle = AdPreviewStyle.PP;
        }

        /// <summary>
        /// 切换预览样式
        /// </summary>
        /// <param name="style"></param>
        public void SwitchPreviewStyle(AdPreviewStyle style) {

            this._previewFormat.PreviewStyle = style;
            // A style outside these four changes PreviewStyle but keeps the previous template.
            switch (style) {
                case AdPreviewStyle.PP:
                    this._previewFormat.SetRowTemplateString(AdPreviewTemplateDefinition.PreviewTempStr_Normal_PP());
                    break;
                case AdPreviewStyle.PPIM:
                    this._previewFormat.SetRowTemplateString(AdPreviewTemplateDefinition.PreviewTempStr_Normal_PPIM());
                    break;
                case AdPreviewStyle.Right:
                    this._previewFormat.SetRowTemplateString(AdPreviewTemplateDefinition.PreviewTempStr_Normal_Right());
                    break;
                case AdPreviewStyle.Mobile:
                    this._previewFormat.SetRowTemplateString(AdPreviewTemplateDefinition.PreviewTempStr_Normal_Mobile());
                    break;
            }
        }

        /// <summary>
        /// 获取HTML字符串
        /// </summary>
        /// <returns></returns>
        public string GetPreivewHtmlString() {
            return this._previewFormat.Format();
        }

        /// <summary>
        /// 设置选中的对象
        /// </summary>
        /// <param name="selectedObject"></param>
        public void SetSelectedObject(SelectedObject selectedObject) {
            // Only Normal mode loads an ad. If ActiveObject is not a PhoenixAd, the cast yields
            // null and SetNormalAdValue throws ArgumentNullException. Any other mode empties the
            // preview.
            if (selectedObject.SelectMode == SourceMode.Normal) {
                PhoenixAd ad= selectedObject.ActiveObject as PhoenixAd;
                this._previewFormat.SetNormalAdValue(ad);
            } else {
                this._previewFormat.SetNormalAdNullValue();
                this._previewFormat.HasOldAd = false;
            }
        }

        /// <summary>
        /// 设置创意
        /// </summary>
        /// <param name="title"></param>
        /// <param name="des1"></param>
        /// <param name="des2"></param>
        /// <param name="displayUrl"></param>
        /// <param name="linkUrl"></param>
        /// <param name="mobileDisplayUrl"></param>
        /// <param name="mobileLinkUrl"></param>
        public void SetNormalAdValue(string title, string des1, string des2, string displayUrl,
                                     string linkUrl, string mobileDisplayUrl, string mobileLinkUrl) {
            // The old-version values and HasOldAd from the last selection are kept.
            this._previewFormat.SetNormalAdValue(title, des1, des2, displayUrl, linkUrl, mobileDisplayUrl, mobileLinkUrl);
        }
    }
}
