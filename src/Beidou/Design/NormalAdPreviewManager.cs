/*
 * Process-wide holder of one NormalAdPreviewFormat that the preview control drives.
 * SwitchPreviewStyle sets the style and swaps in the matching template, and SetSelectedObject or
 * SetNormalAdValue load the ad values. GetPreivewHtmlString formats the current values with the
 * current template. Clear drops the shared instance, so the next Manager access builds a fresh
 * formatter in the PC style.
 */
using GarveRel.SEMObjects.Design;
using GarveRel.Beidou.Entity;

namespace GarveRel.Beidou.Design
{
    /// <summary>
    /// 展现格式化控制器
    /// </summary>
    public class NormalAdPreviewManager
    {
        private static object s_objSync = new object();
        private static NormalAdPreviewManager s_instance;
        private NormalAdPreviewFormat _previewFormat;

        public static NormalAdPreviewManager Manager
        {
            get
            {
                // Double-checked locking on s_objSync creates the instance on first access.
                if (s_instance == null)
                {
                    lock (s_objSync)
                    {
                        if (s_instance == null)
                        {
                            s_instance = new NormalAdPreviewManager();
                        }
                    }
                }
                return s_instance;
            }
        }

        private NormalAdPreviewManager()
        {
            // A new manager always begins with the PC template and PC style, matching the
            // formatter's own default.
            _previewFormat = new NormalAdPreviewFormat(AdPreviewTemplateDefinition.PreviewTempStr_Normal_PC());
            _previewFormat.PreviewStyle = AdPreviewStyle.NormalPcPreview;
        }

        /// <summary>
        /// 清除所有内存{不清除会导致脏数据啊啊啊啊啊啊啊啊啊啊啊啊}
        /// </summary>
        public void Clear()
        {
            // Only the static reference is reset; callers still holding the old manager keep using
            // its formatter and data.
            s_instance = null;
        }

        public void SwitchPreviewStyle(AdPreviewStyle style)
        {
            // The style is stored even for a value the switch does not list, in which case the
            // current template is kept.
            this._previewFormat.PreviewStyle = style;

            switch (style)
            {
                case AdPreviewStyle.NormalPcPreview:
                    this._previewFormat.SetRowTemplateString(
                        AdPreviewTemplateDefinition.PreviewTempStr_Normal_PC());
                    break;
                case AdPreviewStyle.AppPreview:
                    this._previewFormat.SetRowTemplateString(
                        AdPreviewTemplateDefinition.PreviewTempStr_Normal_APP());
                    break;
                case AdPreviewStyle.Mobile:
                    this._previewFormat.SetRowTemplateString(
                        AdPreviewTemplateDefinition.PreviewTempStr_Normal_Mobile());
                    break;
                default:
                    break;
            }
        }
        public string GetPreivewHtmlString()
        {
            // Formats with whatever values and template were last set; if no values were set, the
            // properties are null and become empty in PrepareValues.
            return this._previewFormat.Format();
        }
        public void SetSelectedObject(SelectedObject selectedObject)
        {
            if (selectedObject.SelectMode == SourceMode.SEMObject)
            {
                // If ActiveObject is not a BeidouCreative, the cast gives null and
                // SetNormalAdValue throws ArgumentNullException.
                BeidouCreative item = selectedObject.ActiveObject as BeidouCreative;
                this._previewFormat.SetNormalAdValue(item);
            }
            else
            {
                // Any other selection mode clears the values to empty strings with device All.
                this._previewFormat.SetNormalAdNullValue();
            }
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
        public void SetNormalAdValue(string iconUri, string title, string des1, string des2, string displayUrl, string linkUrl, string mobileDisplayUrl, string mobileLinkUrl, DeviceType deviceType)
        {
            this._previewFormat.SetNormalAdValue(iconUri, title, des1, des2, displayUrl, linkUrl, mobileDisplayUrl, mobileLinkUrl, deviceType);
        }
    }
}
