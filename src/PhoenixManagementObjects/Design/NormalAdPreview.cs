/*
 * Windows Forms preview control for ordinary creatives that offers four style choices and hands
 * both style switching and HTML generation to the NormalAdPreviewTool held in its property. The
 * tool is not created here, so it must be assigned before SwitchPreviewStyle or
 * GetPreivewHtmlString runs, or those calls throw a null reference exception.
 */
using System.Windows.Forms;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects;
namespace GarveRel.PhoenixManagementObjects.Design
{
    public partial class NormalAdPreview : AdPreviewBase
    {
        /// <summary>
        /// 属性设置--普通推广
        /// </summary>
        public NormalAdPreviewTool NormalAdPreviewTool { get; set; }

        /// <summary>
        /// 预览样式按钮
        /// </summary>
        private static readonly AdPreviewStyle[] s_allPreviewStyles = new AdPreviewStyle[] {
            AdPreviewStyle.PP, AdPreviewStyle.PPIM, AdPreviewStyle.Right, AdPreviewStyle.Mobile };

        /// <summary>
        /// 构造方法
        /// </summary>
        public NormalAdPreview()
            : base(s_allPreviewStyles)
        {
            InitializeComponent();
        }

        /// <summary>
        /// 切换预览样式
        /// </summary>
        /// <param name="style"></param>
        protected override void SwitchPreviewStyle(AdPreviewStyle style)
        {
            // Scroll bars are enabled only for the Mobile style and turned off for the other
            // three.
            SetWebBrowserScroolBarEnabled(style == AdPreviewStyle.Mobile);
            this.NormalAdPreviewTool.SwitchPreviewStyle(style);
        }

        /// <summary>
        /// 获取HTML字符串
        /// </summary>
        /// <returns></returns>
        protected override string GetPreivewHtmlString()
        {
            return this.NormalAdPreviewTool.GetPreivewHtmlString();
        }

        /// <summary>
        /// 仅显示移动样式
        /// </summary>
        /// <param name="onlyMobile">True=仅显示移动样式, False=显示全部样式</param>
        public void ShowOnlyMobilePriview(bool onlyMobile)
        {
            if (onlyMobile)
            {
                // Only the Mobile choice is shown, and it is also selected, so the preview matches
                // the single visible choice.
                ShowLinkLabels(new AdPreviewStyle[] { AdPreviewStyle.Mobile });
                PerformChoosePreviewStyle(AdPreviewStyle.Mobile);                
            }
            else
            {
                // Restoring all the choices leaves the current style as it is.
                ShowLinkLabels(s_allPreviewStyles);
            }
        }
    }
}
