/*
 * Builds a toolbar of ad editing buttons: add, delete, revert and activate, followed by copy, cut
 * and paste. Each click becomes a call on a matching public Action field that the host assigns.
 * The host enables or disables single buttons through the Enable* properties, which read and write
 * the button's own Enabled flag. While alive, the strip listens to the shared culture changer to
 * re-read the captions of the first four buttons, and Dispose detaches that listener. The button
 * fields are filled by BuildMenuItems, so the properties and the culture handler work only after
 * it has run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Shared.CultureChanger;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.TraceControl;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// 组合方案编辑工具条
    /// </summary>
    public class AOAdEditToolStrip : SEMObjectToolStripBase
    {
        /// <summary>
        /// 增加
        /// </summary>
        private ToolStripButton addButton;
        /// <summary>
        /// 删除
        /// </summary>
        private ToolStripButton deleteButton;
        /// <summary>
        /// 撤消
        /// </summary>
        private ToolStripButton revertButton;
        /// <summary>
        /// 激活
        /// </summary>
        private ToolStripButton activeButton;
        /// <summary>
        /// 分隔条
        /// </summary>
        private ToolStripSeparator separator;
        /// <summary>
        /// 复制
        /// </summary>
        private ToolStripButton copyButton;
        /// <summary>
        /// 剪切
        /// </summary>
        private ToolStripButton cutButton;
        /// <summary>
        /// 粘贴
        /// </summary>
        private ToolStripButton pasteButton;
        /// <summary>
        /// 分隔条
        /// </summary>
        private ToolStripSeparator separator2;

        /// <summary>
        /// 编辑工具条
        /// </summary>
        public AOAdEditToolStrip()
            : base()
        {
            // InitializeComponent only sets the designer name, size and font scaling; it creates
            // no buttons.
            InitializeComponent();
            // This subscription pairs with the unsubscribe in Dispose. The handler dereferences
            // the button fields, so a culture change that arrives before BuildMenuItems has run
            // would throw.
            SubscribeCultureChangedEvent();
            // The command service is cleared, so the buttons act only through the public Action
            // fields.
            this.commandService = null;
        }

        protected override void BuildMenuItems()
        {
            // The base build runs first, so anything it adds to ToolStrip comes ahead of the
            // buttons appended at the end of this method.
            base.BuildMenuItems();

            // Each button is a TraceToolStripButton with a fixed trace name. Its caption and
            // tooltip come from SR and its icon from the shared DicContextMenuImages lookup.
            addButton = new TraceToolStripButton("PhoenixTextAdToolStrip->addButton");
            addButton.Text = SR.Ad_Button_Add;
            addButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.NEW];
            addButton.ToolTipText = SR.Ad_ToolStrip_Add;
            addButton.Margin = new Padding(4, 4, 4, 4);
            // The handler reads addAd at click time, not when it is wired, so the host may assign
            // or replace the delegate after the strip is built. A null field makes the click do
            // nothing, and the other buttons follow the same pattern.
            addButton.Click +=
                (a, c) =>
                {
                    if (addAd != null)
                    {
                        addAd();
                    }
                };
            #region 删除按钮
            deleteButton = new TraceToolStripButton("PhoenixTextAdToolStrip->deleteButton");
            deleteButton.Text = SR.Ad_Button_Delete;
            deleteButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.DELETE];
            deleteButton.ToolTipText = SR.Ad_ToolStrip_Delete;
            deleteButton.Margin = new Padding(4, 4, 4, 4);
            deleteButton.Click +=
                (a, c) =>
                {
                    if (deleteAd != null)
                    {
                        deleteAd();
                    }
                };

            // Separator margins of 12 on the left and 16 on the right widen the gap between the
            // add/delete group and the revert/activate group.
            separator = new ToolStripSeparator();
            separator.Margin = new Padding(12, 4, 16, 4);
            #endregion
            #region 撤消按钮
            revertButton = new TraceToolStripButton("PhoenixTextAdToolStrip->revertButton");
            revertButton.Text = SR.Ad_Button_Revert;
            revertButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.REVERT];
            revertButton.ToolTipText = SR.Ad_ToolStrip_Revert;
            revertButton.Margin = new Padding(4, 4, 4, 4);
            revertButton.Click +=
                (a, c) =>
                {
                    if (revertAd != null)
                    {
                        revertAd();
                    }
                };
            #endregion
            #region 激活按钮
            activeButton = new TraceToolStripButton("PhoenixTextAdToolStrip->activeButton");
            activeButton.Text = SR.Ad_Button_Active;
            activeButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.ACTIVATEAD];
            activeButton.ToolTipText = SR.Ad_ToolStrip_Active;
            activeButton.Margin = new Padding(4, 4, 4, 4);
            activeButton.Click +=
                (a, c) =>
                {
                    if (activateAd != null)
                    {
                        activateAd();
                    }
                };

            // This separator uses the same margins as the first one and splits revert/activate
            // from the clipboard group.
            separator2 = new ToolStripSeparator();
            separator2.Margin = new Padding(12, 4, 16, 4);
            #endregion

            #region 复制
            // Copy, cut and paste use the shared MenuItem_* strings for both caption and tooltip,
            // not the Ad_* strings used above.
            copyButton = new TraceToolStripButton("PhoenixTextAdToolStrip->copyButton");
            copyButton.Text = SR.MenuItem_Copy;
            copyButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.COPY];
            copyButton.ToolTipText = SR.MenuItem_Copy;
            copyButton.Margin = new Padding(4, 4, 4, 4);
            copyButton.Click +=
                (a, c) =>
                {
                    if (copyAd != null)
                    {
                        copyAd();
                    }
                };
            #endregion
            #region 剪切
            cutButton = new TraceToolStripButton("PhoenixTextAdToolStrip->cutButton");
            cutButton.Text = SR.MenuItem_Cut;
            cutButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.CUT];
            cutButton.ToolTipText = SR.MenuItem_Cut;
            cutButton.Margin = new Padding(4, 4, 4, 4);
            cutButton.Click +=
                (a, c) =>
                {
                    if (cutAd != null)
                    {
                        cutAd();
                    }
                };
            #endregion
            #region 粘贴
            pasteButton = new TraceToolStripButton("PhoenixTextAdToolStrip->pasteButton");
            pasteButton.Text = SR.MenuItem_Paste;
            pasteButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.COPY];
            pasteButton.ToolTipText = SR.MenuItem_Paste;
            pasteButton.Margin = new Padding(4, 4, 4, 4);
            pasteButton.Click +=
                (a, c) =>
                {
                    if (pasteAd != null)
                    {
                        pasteAd();
                    }
                };
            #endregion

            // Items are added only here, in a fixed order: add, delete, separator, revert,
            // activate, separator2, copy, cut, paste. This sequence, not the creation order above,
            // decides what the user sees.
            ToolStrip.Items.Add(addButton);
            ToolStrip.Items.Add(deleteButton);
            ToolStrip.Items.Add(separator);
            ToolStrip.Items.Add(revertButton);
            ToolStrip.Items.Add(activeButton);
            ToolStrip.Items.Add(separator2);
            ToolStrip.Items.Add(copyButton);
            ToolStrip.Items.Add(cutButton);
            ToolStrip.Items.Add(pasteButton);
        }

        /// <summary>
        /// 增加
        /// </summary>
        public Action addAd;
        /// <summary>
        /// 删除
        /// </summary>
        public Action deleteAd;
        /// <summary>
        /// 撤消
        /// </summary>
        public Action revertAd;
        /// <summary>
        /// 激活
        /// </summary>
        public Action activateAd;
        /// <summary>
        /// 复制
        /// </summary>
        public Action copyAd;
        /// <summary>
        /// 剪切
        /// </summary>
        public Action cutAd;
        /// <summary>
        /// 粘贴
        /// </summary>
        public Action pasteAd;
        /// <summary>
        /// 删除
        /// </summary>
        public bool EnableDelete
        {
            // Pass-through to deleteButton.Enabled with no state of its own. Both accessors throw
            // NullReferenceException if BuildMenuItems has not yet created the button.
            get
            {
                return deleteButton.Enabled;
            }
            set
            {
                deleteButton.Enabled = value;
            }
        }
        /// <summary>
        /// 撤消
        /// </summary>
        public bool EnableRevert
        {
            get
            {
                return revertButton.Enabled;
            }
            set
            {
                revertButton.Enabled = value;
            }
        }

        /// <summary>
        /// 激活
        /// </summary>
        public bool EnableActivate
        {
            get
            {
                return activeButton.Enabled;
            }
            set
            {
                activeButton.Enabled = value;
            }
        }
        /// <summary>
        /// 复制
        /// </summary>
        public bool EnableCopy
        {
            // The copy, cut and paste flags follow the same pass-through pattern, so the host owns
            // all enable logic for this strip.
            get
            {
                return copyButton.Enabled;
            }
            set
            {
                copyButton.Enabled = value;
            }
        }

        /// <summary>
        /// 剪切
        /// </summary>
        public bool EnableCut
        {
            get
            {
                return cutButton.Enabled;
            }
            set
            {
                cutButton.Enabled = value;
            }
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        public bool EnablePaste
        {
            get
            {
                return pasteButton.Enabled;
            }
            set
            {
                pasteButton.Enabled = value;
            }
        }


        /// <summary>
        /// Removes the handler from the shared CultureChanger.Instance. Without this, that
        /// long-lived instance would keep a delegate to this strip and keep calling into its
        /// buttons after disposal.
        /// </summary>
        private void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }
        private void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        /// <summary>
        /// Re-reads the caption and tooltip of the add, delete, revert and activate buttons from
        /// SR, so they show whatever SR returns after the culture switch.
        /// </summary>
        private void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            addButton.ToolTipText = SR.Ad_ToolStrip_Add;
            addButton.Text = SR.Ad_Button_Add;
            deleteButton.ToolTipText = SR.Ad_ToolStrip_Delete;
            deleteButton.Text = SR.Ad_Button_Delete;
            revertButton.ToolTipText = SR.Ad_ToolStrip_Revert;
            revertButton.Text = SR.Ad_Button_Revert;
            activeButton.ToolTipText = SR.Ad_ToolStrip_Active;
            activeButton.Text = SR.Ad_Button_Active;
        }

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer components are disposed only on the Dispose() path. The culture unsubscribe
        /// runs on both paths, before base disposal, so the strip also leaves the shared event when
        /// disposing is false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            UnsubscribeCultureChangedEvent();
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AOAdEditToolStrip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AOAdEditToolStrip";
            this.Size = new System.Drawing.Size(455, 35);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
