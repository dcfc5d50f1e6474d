/*
 * Builds the campaign tab's toolbar. When BuildMenuItems runs, it calls the base version, then
 * creates add, delete and revert-all buttons and an edit drop-down holding copy and paste. Each of
 * these is bound to a command through commandService, so clicking one runs that command. The items
 * are then appended to the inherited ToolStrip. Separate helpers attach and detach an empty
 * handler on the CultureChanger singleton.
 */
using GarveRel.Beidou.Design.Properties;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.TraceControl;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Beidou.Design.TabPages.CampaignTabPage
{
    using GarveRel.Shared.CultureChanger;
    using SEMObjects;
    using SR = GarveRel.Beidou.Design.SR;


    /// <summary>
    /// BuildMenuItems relies on the inherited commandService and ToolStrip already existing when it
    /// is called.
    /// </summary>
    public class CampaignToolstripControl : SEMObjectToolStripBase
    {

        private ToolStripButton addButton;
        private ToolStripButton deleteButton;
        private ToolStripDropDownButton editButton;
        private ToolStripMenuItem mi_copy;
        private ToolStripMenuItem mi_paste;
        private ToolStripSeparator separator;
        private ToolStripButton revertButton;
        private System.ComponentModel.IContainer components;

        public CampaignToolstripControl()
            : base()
        {
            InitializeComponent();            
        }
        /// <summary>
        /// Removes the same handler that SubscribeCultureChangedEvent adds, so each subscribe
        /// should be matched by one unsubscribe.
        /// </summary>
        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }
        private void SubscribeCultureChangedEvent()
        {
            // The singleton's event keeps a reference to this control until it is unsubscribed.
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        protected override void BuildMenuItems()
        {
            // Runs the base version before this control creates and appends its own items.
            base.BuildMenuItems();
            // 添加
            addButton = new TraceToolStripButton("CampaignToolstripControl->addButton");
            addButton.Text = SR.Campaign_Button_Add;
            addButton.Name = "addButton";
            addButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Add];
            addButton.Margin = new Padding(4, 4, 4, 4);
            // Binds the button to the add-campaign command, so a click is routed through the
            // command service instead of a local Click handler.
            commandService.AddUICommand(addButton, SEMObjectDesignUtils.BEIDOU_ADD_CAMPAIGN_COMMAND);
            // 删除
            deleteButton = new TraceToolStripButton("CampaignToolstripControl->deleteButton");
            deleteButton.Text = SR.Campaign_Button_Delete;
            deleteButton.Name = "deleteButton";
            deleteButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Delete];
            deleteButton.Margin = new Padding(4, 4, 4, 4);
            commandService.AddUICommand(deleteButton, SEMObjectDesignUtils.BEIDOU_DELETE_CAMPAIGN_COMMAND);

            separator = new ToolStripSeparator();
            // The margins are uneven (12 left, 16 right), which leaves a wider gap on the side
            // next to the revert button.
            separator.Margin = new System.Windows.Forms.Padding(12, 4, 16, 4);

            // 撤销全部按钮
            revertButton = new TraceToolStripButton("CampaignToolstripControl->revertButton");
            revertButton.Text = SR.Campaign_Button_Revert;
            revertButton.Name = "revertButton";
            revertButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.RevertAll];
            revertButton.Margin = new Padding(4, 4, 4, 4);
            commandService.AddUICommand(revertButton,SEMObjectDesignUtils.BEIDOU_REVERT_CAMPAIGN_COMMAND);


            // This is a plain drop-down rather than a TraceToolStripButton, and its text is a
            // literal rather than an SR resource.
            editButton = new ToolStripDropDownButton()
            {
                Name = "btnEdit",
                AccessibleName = "btnEdit",
                Text = "编辑"
            };
            editButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Add];

            mi_copy = new ToolStripMenuItem()
            {
                Name = "menuItemCopy",
                AccessibleName = "menuItemCopy",
                Text = "复制"
            };
            mi_copy.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Copy];
            // Uses the standard designer Copy command rather than a campaign-specific one, but
            // routes it through the same command service.
            commandService.AddUICommand(mi_copy, StandardCommands.Copy);

            mi_paste = new ToolStripMenuItem()
            {
                Name = "menuItemPaste",
                AccessibleName = "menuItemPaste",
                Text = "粘帖"
            };
            mi_paste.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Paste_V];
            commandService.AddUICommand(mi_paste, StandardCommands.Paste);

            // Copy and paste appear only inside the edit drop-down, never directly on the toolbar.
            editButton.DropDownItems.Add(mi_copy);
            editButton.DropDownItems.Add(mi_paste);

            // The order of these Add calls sets the left-to-right order: add, delete, edit,
            // separator, revert.
            ToolStrip.Items.Add(addButton);
            ToolStrip.Items.Add(deleteButton);
            ToolStrip.Items.Add(editButton);
            ToolStrip.Items.Add(separator);
            ToolStrip.Items.Add(revertButton);
        }

        /// <summary>
        /// The body is empty, so a culture change leaves the button texts as they were first set.
        /// </summary>
        void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose, and only if the
            // designer created a container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CampaignToolstripControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "CampaignToolstripControl";
            this.Size = new System.Drawing.Size(500, 35);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
