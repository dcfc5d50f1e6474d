/*
 * Builds a toolbar control with an add split button, a rename button and a delete button, and
 * passes each click on to a public Action field that the host assigns. The add button's drop-down
 * holds a campaign entry and an ad group entry. The constructor runs the designer setup first so
 * the tool strip exists, then InitControl clears the strip and adds the three buttons, all
 * disabled. The host then calls SetOtherBtnState and SetModifyBtnState as its selection changes,
 * and only those two methods enable the items. Button margins depend on whether the current
 * culture is en-US.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;
using GarveRel.Shared.TraceControl;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.PhoenixManagementObjects.Design.KR.KRG
{
    public class KRGAccountToolStrip : SageUserControl
    {
        #region Properties

        /// <summary>
        /// The setter only replaces the field: a strip assigned after construction is not added to
        /// Controls, and it does not carry the buttons that InitControl put on the original strip.
        /// </summary>
        public SageToolStrip ToolStrip
        {
            get { return toolStripKRGAccount; }
            set { toolStripKRGAccount = value; }
        }

        #endregion

        #region Event and corresponding handler

        /// <summary>
        /// The matching handler below invokes each callback with no arguments. Assigning with =
        /// replaces any earlier delegate, while += chains delegates so all of them run.
        /// </summary>
        public Action OnAddButton_Clicked;
        
        public Action OnModifyButton_Clicked;
        
        public Action OnDelButton_Clicked;

        public Action OnAddCampaign_Clicked;

        public Action OnAddAdgroup_Clicked;

        #endregion

        #region Constructor

        /// <summary>
        /// The order matters: InitializeComponent creates toolStripKRGAccount, which InitControl
        /// then clears and fills.
        /// </summary>
        public KRGAccountToolStrip()
        {
            InitializeComponent();
            ignoreEvent = false;
            InitControl();
        }

        #endregion

        #region Other

        /// <summary>
        /// The strip is cleared first so that it holds only the three buttons built here. The
        /// runtime theme supplies the add and rename icons, while the delete and menu icons come
        /// from the shared context-menu image dictionary.
        /// </summary>
        private void InitControl()
        {
            toolStripKRGAccount.Items.Clear();
            Theme runtimeTheme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;

            //Initial add button
            var addImage = runtimeTheme.GetPixel16Image("Filter_Add_16.png");

            // ButtonClick fires only for the main face of the split button. The drop-down arrow
            // opens the two menu items, and their Click handlers raise the campaign and ad group
            // callbacks instead.
            this.addButton = new TraceToolStripSplitButton("KRGToolStrip->addButton");
            this.addButton.Image = addImage;
            this.addButton.Text = SR.KRG_ADD;
            this.addButton.Visible = true;
            // The add, rename and delete buttons start disabled, and nothing in this class
            // re-enables them except the two state setters below.
            this.addButton.Enabled = false;
            this.addButton.ToolTipText = string.Empty;
            this.addButton.AutoToolTip = false;
            this.addButton.ButtonClick += addButton_Clicked;

            //Initial the menu item
            this.addCampaignMenuItem = new ToolStripMenuItem(SR.KRG_ADD_CAMPAIGN, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Plan]);
            this.addCampaignMenuItem.ToolTipText = string.Empty;
            this.addCampaignMenuItem.BackgroundImage = null;
            this.addCampaignMenuItem.Click += addCampaignMenuItem_Click;

            this.addAdgroupMenuItem = new ToolStripMenuItem(SR.KRG_ADD_ADGROUP, SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Unit]);
            this.addAdgroupMenuItem.ToolTipText = string.Empty;
            this.addAdgroupMenuItem.BackgroundImage = null;
            this.addAdgroupMenuItem.Click += addAdgroupMenuItem_Click;

            addButton.DropDownItems.AddRange(new ToolStripItem[] { addCampaignMenuItem, addAdgroupMenuItem });




            //Initial modify button
            var modifyImage = runtimeTheme.GetPixel16Image("Changed_16.png");

            this.modifyButton = new TraceToolStripButton("KRGToolStrip->renameButton");
            this.modifyButton.Image = modifyImage;
            this.modifyButton.Text = SR.KRG_RENAME;
            this.modifyButton.Visible = true;
            this.modifyButton.Enabled = false;
            this.modifyButton.ToolTipText = string.Empty ;
            this.modifyButton.AutoToolTip = false;
            this.modifyButton.Click += modifyButton_Clicked;

            this.delButton = new TraceToolStripButton("KRGToolStrip->delButton");
            this.delButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Delete];
            this.delButton.Text = SR.KRG_DEL;
            this.delButton.Visible = true;
            this.delButton.Enabled = false;
            this.delButton.ToolTipText = string.Empty;
            this.delButton.AutoToolTip = false;
            this.delButton.Click += delButton_Clicked;

            // The check compares against a newly built en-US culture. Every other culture,
            // including other English ones such as en-GB, gets the wider margins: the add button's
            // left/right margins become 10/6 instead of 2/3.
            if (CultureChanger.CurrentCultureInfo.Equals(new CultureInfo("en-US")))
            {
                this.addButton.Margin = new Padding(2, 4, 3, 4);
                this.modifyButton.Margin = new Padding(2, 4, 3, 4);
                this.delButton.Margin = new Padding(2, 4, 2, 4);
            }
            else
            {
                this.addButton.Margin = new Padding(10, 4, 6, 4);
                this.modifyButton.Margin = new Padding(2, 4, 6, 4);
                this.delButton.Margin = new Padding(2, 4, 6, 4);
            }
            //Add to ToolStrip
            toolStripKRGAccount.Items.Add(this.addButton);
            toolStripKRGAccount.Items.Add(this.modifyButton);
            toolStripKRGAccount.Items.Add(this.delButton);
        }

        /// <summary>
        /// Each of the five click handlers checks its callback for null before calling it, so a
        /// click with no callback assigned does nothing.
        /// </summary>
        private void addButton_Clicked(object sender, EventArgs e)
        {
            if (OnAddButton_Clicked != null)
            {
                OnAddButton_Clicked();
            }
        }

        private void modifyButton_Clicked(object sender, EventArgs e)
        {
            if (OnModifyButton_Clicked != null)
            {
                OnModifyButton_Clicked();
            }
        }

        private void delButton_Clicked(object sender, EventArgs e)
        {
            if (OnDelButton_Clicked != null)
            {
                OnDelButton_Clicked();
            }
        }

        private void addCampaignMenuItem_Click(object sender, EventArgs e)
        {
            if (OnAddCampaign_Clicked != null)
            {
                OnAddCampaign_Clicked();
            }
        }

        private void addAdgroupMenuItem_Click(object sender, EventArgs e)
        {
            if (OnAddAdgroup_Clicked != null)
            {
                OnAddAdgroup_Clicked();
            }
        }

        /// <summary>
        /// Sets the rename button's Enabled to the flag's value and leaves every other item alone.
        /// </summary>
        public void SetModifyBtnState(bool ISNewAdded)
        {
            if (ISNewAdded)
            {
                modifyButton.Enabled = true;
            }
            else
            {
                modifyButton.Enabled = false;
            }
        }

        /// <summary>
        /// Add and delete follow ISTreeNodeSelected, while the ad group item is set to enabled in
        /// both branches. The campaign item needs both flags to be true. For example, (true, false)
        /// enables add, delete and ad group but leaves campaign disabled. (false, true) disables
        /// the add button that hosts both menu items.
        /// </summary>
        public void SetOtherBtnState(bool ISTreeNodeSelected, bool IsPhoenixCampaign)
        {
            //当 Tree View 中有节点被选择的时候：该按钮有效
            if (ISTreeNodeSelected)
            {
                this.addButton.Enabled = true;
                this.delButton.Enabled = true;
                this.addAdgroupMenuItem.Enabled = true;
            }
            else
            {
                this.addButton.Enabled = false;

                this.delButton.Enabled = false;

                this.addAdgroupMenuItem.Enabled = true;

            }

            if (ISTreeNodeSelected && IsPhoenixCampaign)
            {
                this.addCampaignMenuItem.Enabled = true;

            }
            else
            {
                this.addCampaignMenuItem.Enabled = false;
            }
        }


        #endregion




        #region Private and Protect.

        /// <summary>
        /// The designer container is disposed only when disposing is true. The base call then
        /// disposes the child controls, which include the tool strip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private SageToolStrip toolStripKRGAccount;

        /// <summary>
        /// These items are kept as fields so that the state setters can toggle them after
        /// construction.
        /// </summary>
        private ToolStripSplitButton addButton;

        private ToolStripButton modifyButton;

        private ToolStripButton delButton;


        private ToolStripMenuItem addCampaignMenuItem;

        private ToolStripMenuItem addAdgroupMenuItem;

        private bool ignoreEvent;

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStripKRGAccount = new GarveRel.Search.Presentation.Controls.SageToolStrip();
            this.SuspendLayout();
            //
            // toolStripKRGAccount
            //
            this.toolStripKRGAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripKRGAccount.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStripKRGAccount.Location = new System.Drawing.Point(0, 0);
            this.toolStripKRGAccount.Name = "toolStripKRGAccount";
            this.toolStripKRGAccount.Size = new System.Drawing.Size(238, 38);
            this.toolStripKRGAccount.TabIndex = 2;
            // 
            // KGRAccountToolStrip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripKRGAccount);
            this.Name = "KGRAccountToolStrip";
            this.Size = new System.Drawing.Size(238, 38);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
