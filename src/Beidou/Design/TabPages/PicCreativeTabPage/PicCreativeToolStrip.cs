/*
 * Builds the picture-creative tool strip: add, delete, batch and revert buttons, plus an edit
 * drop-down holding copy, paste and three batch text-edit items. Each item is bound to a command
 * ID through the inherited commandService, so a click goes to whatever handler is registered for
 * that ID rather than to code here. The constructor lays out the control and then subscribes to
 * the CultureChanger singleton. Dispose removes that subscription. BuildMenuItems extends the base
 * implementation and appends the items to the inherited ToolStrip in the order they are shown.
 */
#region Using Directives

using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using GarveRel.Shared.TraceControl;

#endregion

namespace GarveRel.Beidou.Design.TabPages.PicCreativeTabPage {
    /// <summary>
    /// Tool strip for the picture-creative tab page; the base class supplies commandService and the
    /// ToolStrip that the items are placed on.
    /// </summary>
    public class PicCreativeToolStrip : SEMObjectToolStripBase {
        /// <summary>
        /// 添加按钮
        /// </summary>
        private ToolStripButton addButton;

        /// <summary>
        /// 删除按钮			
        /// </summary>
        private ToolStripButton deleteButton;

        /// <summary>
        /// 批量操作按钮
        /// </summary>
        private ToolStripButton multiOperationButton;

        /// <summary>
        /// 编辑按钮
        /// </summary>
        private ToolStripDropDownButton editButton;
        /// <summary>
        /// Drop-down entries of editButton, split by an unnamed separator into clipboard items
        /// (copy, paste) and batch text edits (URL replace, text replace, prefix/suffix insert).
        /// </summary>
        private ToolStripMenuItem mi_copy;
        private ToolStripMenuItem mi_paste;
        private ToolStripMenuItem mi_replaceUrl;
        private ToolStripMenuItem mi_replaceText;
        private ToolStripMenuItem mi_appendText;

        /// <summary>
        /// 分隔符
        /// </summary>
        private ToolStripSeparator separator;

        /// <summary>
        /// 撤销按钮
        /// </summary>
        private ToolStripButton revertButton;

        /// <summary>
        /// Designer container; InitializeComponent never assigns it, so Dispose only disposes it
        /// when something else has set it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public PicCreativeToolStrip() {
            InitializeComponent();

            // Registers with a process-wide singleton event, which keeps a reference to this
            // control until Dispose unsubscribes.
            SubscribeCultureChangedEvent();
        }

        /// <summary>
        /// 显示菜单项
        /// </summary>
        protected override void BuildMenuItems() {
            // commandService and ToolStrip, used below, are inherited from the base class.
            base.BuildMenuItems();

            // Initialize ToolStrip Buttons

            // add button
            addButton = new TraceToolStripButton("PicCreativeToolStrip->addButton");
            // The chained assignment gives the button the same localized SR string for its caption
            // and tooltip.
            addButton.Text = addButton.ToolTipText = SR.Button_Add;
            addButton.Name = "addButton";
            // The image comes from a shared dictionary keyed by ContextMenuImage; the indexer
            // throws if the key is absent.
            addButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Add];
            addButton.Margin = new Padding(4, 4, 4, 4);
            // Binds the button to a command ID, so enabling and click handling follow whatever
            // handler owns that command.
            commandService.AddUICommand(addButton, SEMObjectDesignUtils.BEIDOU_ADD_IMGAD_COMMAND);

            // delete button
            deleteButton = new TraceToolStripButton("PicCreativeToolStrip->deleteButton");
            deleteButton.Text = deleteButton.ToolTipText = SR.Button_Delete;
            deleteButton.Name = "deleteButton";
            deleteButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Delete];
            deleteButton.Margin = new Padding(4, 4, 4, 4);
            commandService.AddUICommand(deleteButton, SEMObjectDesignUtils.BEIDOU_DEL_IMGAD_COMMAND);

            //multi-op button
            multiOperationButton = new TraceToolStripButton("PicCreativeToolStrip->multiOperationButton");
            multiOperationButton.Text = multiOperationButton.ToolTipText = SR.Button_Batch;
            multiOperationButton.Name = "multiOperationButton";
            multiOperationButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.CustomerSupport];
            multiOperationButton.Margin = new Padding(4, 4, 4, 4);
            commandService.AddUICommand(multiOperationButton, SEMObjectDesignUtils.BEIDOU_BATCH_IMGAD_COMMAND);

            // separator
            separator = new ToolStripSeparator();
            // The wider margins (12 left, 16 right versus 4 elsewhere) visually set the revert
            // button apart from the editing buttons.
            separator.Margin = new Padding(12, 4, 16, 4);

            // revert button
            revertButton = new TraceToolStripButton("PicCreativeToolStrip->revertButton");
            revertButton.Text = revertButton.ToolTipText = SR.Button_Revert;
            revertButton.Name = "revertButton";
            revertButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Revert];
            revertButton.Margin = new Padding(4, 4, 4, 4);
            commandService.AddUICommand(revertButton, SEMObjectDesignUtils.BEIDOU_REVERT_IMGAD_COMMAND);

            // Initialize Buttons and MenuItems
            // button
            editButton = new ToolStripDropDownButton();
            editButton.Name = "btnEdit";
            editButton.AccessibleName = "btnEdit";
            // Captions in the edit menu are literal strings, not SR resources, so they do not
            // change with the culture.
            editButton.Text = "编辑";
            editButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Edit];

            // menuItem
            // copy
            mi_copy = new ToolStripMenuItem();
            mi_copy.Name = "menuItemCopy";
            mi_copy.AccessibleName = "menuItemCopy";
            mi_copy.Text = "复制";
            mi_copy.Image = global::GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[global::GarveRel.SEMObjects.Design.ContextMenuImage.Copy];
            // StandardCommands.Copy is the framework's standard copy command ID, so any handler
            // registered for it serves this item.
            commandService.AddUICommand(mi_copy, StandardCommands.Copy);

            // paste
            mi_paste = new ToolStripMenuItem();
            mi_paste.Name = "menuItemPaste";
            mi_paste.AccessibleName = "menuItemPaste";
            mi_paste.Text = "粘帖";
            mi_paste.Image = global::GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[global::GarveRel.SEMObjects.Design.ContextMenuImage.Paste];
            commandService.AddUICommand(mi_paste, StandardCommands.Paste);

            // replace url
            mi_replaceUrl = new ToolStripMenuItem();
            mi_replaceUrl.Name = "menuItemReplaceUrl";
            mi_replaceUrl.AccessibleName = "menuItemReplaceUrl";
            mi_replaceUrl.Text = "高级网址更改";
            mi_replaceUrl.Image = global::GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[global::GarveRel.SEMObjects.Design.ContextMenuImage.BeidouReplaceUrl];
            // The three text-edit items use application-specific command IDs from
            // SEMObjectDesignUtils rather than standard ones.
            commandService.AddUICommand(mi_replaceUrl, SEMObjectDesignUtils.BEIDOU_ADVANCED_URL_COMMAND);

            // replace text
            mi_replaceText = new ToolStripMenuItem();
            mi_replaceText.Name = "menuItemReplaceText";
            mi_replaceText.AccessibleName = "menuItemReplaceText";
            mi_replaceText.Text = "文字替换";
            mi_replaceText.Image = global::GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[global::GarveRel.SEMObjects.Design.ContextMenuImage.BeidouReplaceText];
            commandService.AddUICommand(mi_replaceText, SEMObjectDesignUtils.BEIDOU_ADVANCED_REPLACE_TEXT_COMMAND);

            // append text
            mi_appendText = new ToolStripMenuItem();
            mi_appendText.Name = "menuItemAppendText";
            mi_appendText.AccessibleName = "menuItemAppendText";
            mi_appendText.Text = "前后缀插入";
            mi_appendText.Image = global::GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[global::GarveRel.SEMObjects.Design.ContextMenuImage.BeidouAppendText];
            commandService.AddUICommand(mi_appendText, SEMObjectDesignUtils.BEIDOU_ADVANCED_APPEND_TEXT_COMMAND);

            editButton.DropDownItems.Add(mi_copy);
            editButton.DropDownItems.Add(mi_paste);

            editButton.DropDownItems.Add(new ToolStripSeparator());

            editButton.DropDownItems.Add(mi_replaceUrl);
            editButton.DropDownItems.Add(mi_replaceText);
            editButton.DropDownItems.Add(mi_appendText);

            // Put Buttons in the Control's ToolStrip
            ToolStrip.Items.Add(addButton);
            ToolStrip.Items.Add(deleteButton);
            ToolStrip.Items.Add(multiOperationButton);
            ToolStrip.Items.Add(editButton);
            ToolStrip.Items.Add(separator);
            ToolStrip.Items.Add(revertButton);
        }

        private void UnsubscribeCultureChangedEvent() {
            // Removal works with a new delegate because delegates compare equal by target and
            // method; it must name the same handler that was subscribed.
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }

        private void SubscribeCultureChangedEvent() {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }

        /// <summary>
        /// Has no body, so a culture change leaves every caption as it was built.
        /// </summary>
        private void CultureChangedHandler(object sender, CultureChangeEvent e) {

        }

        /// <summary>
        /// When disposing, the culture handler is removed and the designer container, if created,
        /// is disposed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Unsubscribing only when disposing managed resources avoids touching the singleton
            // from a finalizer.
            if (disposing) {
                UnsubscribeCultureChangedEvent();
            }
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer-generated layout: a fixed 500×35 size with auto-scaling turned off, so the size
        /// does not follow font or DPI.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // PicCreativeToolStrip
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "PicCreativeToolStrip";
            this.Size = new System.Drawing.Size(500, 35);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
