/*
 * Builds the toolbar for a folder list. When the base class asks for its items, it creates add,
 * delete and search-term report buttons, binds each one to a command key through the inherited
 * command service, and appends them in that order. The constructor subscribes to the shared
 * culture-change event, and Dispose removes that subscription. In between, the handler reloads the
 * button captions and tooltips from the resource strings. The buttons exist only after
 * BuildMenuItems has run, so the handler checks for them before touching them.
 */
using System.Windows.Forms;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.TraceControl;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// FolderURL列表的工具条
    /// </summary>
    public class PhoenixFolderToolStrip : SEMObjectToolStripBase
    {
        #region 属性
        //添加按钮
        private ToolStripButton addButton;

        //删除按钮
        private ToolStripButton deleteButton;

        //搜索词选词报告按钮
        private ToolStripButton searchTermButton;

        /// <summary>
        /// Designer container. This class never assigns it, so Dispose disposes it only when
        /// something else has set it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        public PhoenixFolderToolStrip()
        {
            InitializeComponent();
            // The subscription starts in the constructor, before BuildMenuItems has created any
            // button, so the handler can run while the button fields are still null.
            SubscribeCultureChangedEvent();
        }

        protected override void BuildMenuItems()
        {
            //基类BuildMenuItems
            base.BuildMenuItems();

            // Each button gets its text, image, tooltip and a 4-pixel margin before AddUICommand
            // links it to its command key. CultureChangedHandler rereads the same resource keys,
            // so a key changed here must be changed there too.
            addButton = new TraceToolStripButton("PhoenixFolderToolStrip->addButton"); ;//添加
            addButton.Text = SR.Folder_Button_Add;
            addButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Add];
            addButton.ToolTipText = SR.Folder_ToolStrip_Add;
            addButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(addButton, SEMObjectDesignUtils.ADD_FOLDER_COMMAND);

            deleteButton = new TraceToolStripButton("PhoenixFolderToolStrip->deleteButton"); ;//删除
            deleteButton.Text = SR.Folder_Button_Delete;
            deleteButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Delete];
            deleteButton.ToolTipText = SR.Folder_ToolStrip_Delete;
            deleteButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            commandService.AddUICommand(deleteButton, SEMObjectDesignUtils.DELETE_FOLDER_COMMAND);

            searchTermButton = new TraceToolStripButton("PhoenixFolderToolStrip->searchTermButton"); ;//搜索词选词报告
            searchTermButton.Text = SR.ToolStripButton_SearchTerm;
            searchTermButton.ToolTipText = SR.ToolStripButton_Tooltips_SearchTerm;
            searchTermButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.SearchTermReport];
            searchTermButton.Margin = new Padding(4, 4, 4, 4);
            commandService.AddUICommand(searchTermButton, SEMObjectDesignUtils.FC_SEARCHTERMREPORT_TAB);

            //依次添加
            this.ToolStrip.Items.Add(addButton);
            // The Items.Add calls set the left-to-right order: add, delete, then search-term
            // report, appended after anything already on the strip.
            this.ToolStrip.Items.Add(deleteButton);
            this.ToolStrip.Items.Add(searchTermButton);
        }

        void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }

        void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }

        void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            // This guard skips the refresh when the culture changes before BuildMenuItems has
            // created the buttons.
            if (addButton != null && deleteButton != null)
            {
                addButton.ToolTipText = SR.Folder_ToolStrip_Add;
                deleteButton.ToolTipText = SR.Folder_ToolStrip_Delete;
                deleteButton.Text = SR.Folder_Button_Delete;
                addButton.Text = SR.Folder_Button_Add;
                searchTermButton.Text = SR.ToolStripButton_SearchTerm;
                searchTermButton.ToolTipText = SR.ToolStripButton_Tooltips_SearchTerm;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // CultureChanger.Instance is a shared singleton whose event holds a delegate to this
            // object. Without this call, a disposed toolbar would stay referenced and keep
            // receiving culture changes. It runs whether disposing is true or false.
            UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PhoenixFolderToolStrip
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "PhoenixFolderToolStrip";
            this.Size = new System.Drawing.Size(500, 35);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
