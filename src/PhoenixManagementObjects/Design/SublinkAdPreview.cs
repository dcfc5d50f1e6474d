/*
 * Preview control for sublink creatives that, like NormalAdPreview, hands style switching and HTML
 * generation to a tool held in its property. The tool is not created here, so it must be assigned
 * before either call.
 */
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.Design
{
    internal class SublinkAdPreview : AdPreviewBase
    {
        /// <summary>
        /// 属性设置--子链推广
        /// </summary>
        public SublinkAdPreviewTool SublinkAdPreviewTool { get; set; }

        /// <summary>
        /// 切换预览样式
        /// </summary>
        /// <param name="style"></param>
        protected override void SwitchPreviewStyle(AdPreviewStyle style)
        {
            this.SublinkAdPreviewTool.SwitchPreviewStyle(style);
        }

        /// <summary>
        /// 获取HTML字符串
        /// </summary>
        /// <returns></returns>
        protected override string GetPreivewHtmlString()
        {
            return this.SublinkAdPreviewTool.GetPreivewHtmlString();
        }
    }
}
