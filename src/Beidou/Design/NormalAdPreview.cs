/*
 * A Windows Forms control that offers PC, app and mobile preview styles; style switches and the
 * HTML itself are handled by the shared NormalAdPreviewManager. The methods here decide which
 * style link labels are visible. They also remember the last white-list state, so that only a
 * change of that state resets the preview to the PC style.
 */
using GarveRel.SEMObjects.Design;
using System.Windows.Forms;
using System.ComponentModel;
namespace GarveRel.Beidou.Design
{
    public class NormalAdPreview : AdPreviewBase
    {
        /// <summary>
        /// The full style list, in the order given to the base control and restored by
        /// ShowOnlyMobilePriview(false).
        /// </summary>
        private static readonly AdPreviewStyle[] s_allPreviewStyles = new AdPreviewStyle[] 
            { AdPreviewStyle.NormalPcPreview, AdPreviewStyle.AppPreview, AdPreviewStyle.Mobile };

        private IContainer components;
        /// <summary>
        /// The last white-list state applied; because it starts at true, a first
        /// ResetLabelStatus(true) changes nothing.
        /// </summary>
        private bool _preIsWhite = true;

        public NormalAdPreview() : base(s_allPreviewStyles)
        {
            InitializeComponent();
            // 为了兼容老版本的样式，需要做个padding出来
            InitFlowPanelPadding(50, 0, 0, 0);
        }

        protected override void SwitchPreviewStyle(AdPreviewStyle style)
        {
            NormalAdPreviewManager.Manager.SwitchPreviewStyle(style);
        }

        protected override string GetPreivewHtmlString()
        {
            return NormalAdPreviewManager.Manager.GetPreivewHtmlString();
        }

        /// <summary>
        /// 只显示无线预览
        /// <param name="onlyMobile">true只显示无线预览，false都显示</param>
        /// </summary>
        public void ShowOnlyMobilePriview(bool onlyMobile)
        {
            // Mobile only: just the mobile label stays visible and the mobile style is selected.
            // Turning it off restores all labels but keeps the current style.
            if (onlyMobile)
            {
                this.ShowLinkLabels(new AdPreviewStyle[] { AdPreviewStyle.Mobile });
                this.PerformChoosePreviewStyle(AdPreviewStyle.Mobile);
            }
            else
            {
                this.ShowLinkLabels(s_allPreviewStyles);
            }
        }
        /// <summary>
        /// 重设3种样式的显示
        /// </summary>
        /// <param name="isWhiteAcc"></param>
        public void ResetLabelStatus(bool isWhiteAcc)
        {
            if (isWhiteAcc == _preIsWhite)
            {
                return;
            }
            // A non-white account sees no style labels at all, while a white one sees all three.
            if (!isWhiteAcc)
            {
                this.ShowLinkLabels(new AdPreviewStyle[0]);
            }
            else
            {
                this.ShowLinkLabels(new AdPreviewStyle[] 
                { AdPreviewStyle.NormalPcPreview, AdPreviewStyle.AppPreview, AdPreviewStyle.Mobile });
            }

            if (_preIsWhite != isWhiteAcc)
            {
                // After a change, the preview falls back to the PC style and its label is
                // highlighted before the new state is stored.
                SwitchPreviewStyle(AdPreviewStyle.NormalPcPreview);
                HighLightPreviewStyle(AdPreviewStyle.NormalPcPreview);
                _preIsWhite = isWhiteAcc;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
