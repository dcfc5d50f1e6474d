namespace GarveRel.Search.AdManagement
{
    public partial class BeidouEditorPanel2 : BeidouMaterialPanelBase
    {
        private GarveRel.Search.Presentation.SingletonService singletonService;
        private GarveRel.Search.AdManagement.Filter.NavigateSearchFilterPanel navigateSearchFilterPanel;
        private EditorViewReportButton _editorViewReportButton;
        private System.Windows.Forms.LinkLabel lblHideReport;
        private System.Windows.Forms.Label lblReportSeparator;
        private System.Windows.Forms.LinkLabel lblExportReport;
        private System.Windows.Forms.Label lblReportSeparator2;
        private System.Windows.Forms.ToolTip _viewReportToolTip;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        private GarveRel.Search.AdManagement.Beidou.BeidouSplitContainer splitMainLayout;
        private GarveRel.Search.AdManagement.Beidou.BeidouRibbon.BeidouEditorRibbonBar ribbonBar;

        /// <summary>
        /// 检查Ribbon菜单的可用性
        /// </summary>
        private void CheckRibbonMenuEnabled()
        {
            this.ribbonBar.CheckAllMenuButtonEnabled();
        }
    }
}
