/*
 * Hosts the main ad-management screen: a full-size tab control and, over its top-right corner, a
 * tool strip with a feedback label, a news control and a platform-switch button. Construction
 * builds the tab control and an editor panel sharing the given command service and handler map.
 * LoadUI must then run once to register the switch-platform command, load the editor panel and
 * build the tool strip. Menu command state flows through UpdateCommand, which handles the switch
 * command itself and passes every other command to the editor panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared.MenuManage;
using MenuCommandService = GarveRel.Shared.MenuManage.MenuCommandService;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.Beidou.Design;
using GarveRel.AutoUpdate;

namespace GarveRel.Search.AdManagement
{
    public class MainTabPanel : SageUserControl
    {
        private MainEditorPanel managerPanel;
        private EditorTab _currentSelectedTab;
        private MenuCommandService commandService;
        private CommandHandlerMap commandHandlers;

        /// <summary>
        /// Set by the host to carry out the platform switch; when it is null, the switch command
        /// still reports success.
        /// </summary>
        public Func<MenuCommand, bool> SwitchPlatform;

        private const string URL_OFFER_SUGGESTIONS = "http://research.example/index.php?sid=77856&lang=zh-Hans";

        private const int NEWS_HEIGHT = 28;
        private const int TOP_TAB_HEIGHT = 35;

        private NewsControl newsControl;
        /// <summary>
        /// Chooses the feedback label's text; it stays set until the label is clicked.
        /// </summary>
        private bool _needShowVersionUpdatedPrompt;
        private ToolStripControlHost _newsHost;

        private ToolStripButton _switchButton = new ToolStripButton();

        #region UI Control
        private SageToolStrip _topRightToolStrip = new SageToolStrip();
        private RollInToolStripLabel _feedbackLabel = new RollInToolStripLabel(string.Empty);
        #endregion

        public MainTabPanel()
        {
            InitializeComponent();
            this.InitTabControl();
        }
        
        public MainTabPanel(MenuCommandService cService, CommandHandlerMap cHandlerMap)
        {
            // Both fields are assigned before InitTabControl runs, because the editor panel is
            // created with them.
            commandService = cService;
            commandHandlers = cHandlerMap;
            InitializeComponent();
            this.InitTabControl();
        }

        private void InitTabControl()
        {
            // The editor panel shares this control's command service and handler map, so its
            // commands go through the same UpdateCommand path.
            this.managerPanel = new BeidouEditorPanel2(commandService, commandHandlers);
            this.managerPanel.Dock = DockStyle.Fill;
        }
        protected void BindMenuComMand()
        {
            // The predicate a => true leaves the switch handler always available; UpdateCommand
            // sets the command's enabled state separately.
            CommandHandlerInfo[] handlerInfo = new CommandHandlerInfo[]
            {
                new CommandHandlerInfo(SEMObjectDesignUtils.SWITCH_PLATFORM, Begin_SwitchPlatform, a => true)
            };
            this.commandHandlers.AddHandlers(handlerInfo);

            this.commandHandlers.AddCommandNames(new CommandNameInfo[]
                                                {
                                                    new CommandNameInfo(SEMObjectDesignUtils.SWITCH_PLATFORM, "Switch Platform")
                                                  });

            // Links the switch button to the switch-platform command ID, so clicking it runs
            // Begin_SwitchPlatform and its enabled state follows UpdateCommand.
            this.commandService.AddUICommand(_switchButton, SEMObjectDesignUtils.SWITCH_PLATFORM);
        }

        #region Customized NewsControl Features
        /// <summary>
        /// With the prompt flag set, the label shows fixed version-update text; otherwise it shows
        /// the normal suggestion text through the roll-in setter.
        /// </summary>
        private void SetFeedbackLabelText()
        {
            if (_needShowVersionUpdatedPrompt)
            {
                _feedbackLabel.Text = SR.Offer_Suggestion_When_Version_Updated;
            }
            else _feedbackLabel.SetRollInLabelText(SR.Offer_Suggestion);
        }

        private void AdjustToolStripSize()
        {
            // The height is NEWS_HEIGHT + 2 = 30, two pixels taller than the 28 set in
            // InitNewsControl; AutoSize is turned on right after.
            this._topRightToolStrip.Size = new Size(500, NEWS_HEIGHT + 2);
            this._topRightToolStrip.Dock = DockStyle.None;
            this._topRightToolStrip.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            this._topRightToolStrip.AutoSize = true;
            // The strip is placed 1 pixel from the right edge and 5 from the top, and the right
            // anchor keeps it there on resize; for example, a 500-wide strip in an 862-wide panel
            // sits at x = 862 - 500 - 1 = 361.
            this._topRightToolStrip.Location = new Point(this.Width - _topRightToolStrip.Width - 1, 5);
        }

        private void InitNewsControl()
        {
            this._topRightToolStrip.Height = NEWS_HEIGHT;
            this._topRightToolStrip.ItemPadding = 4;
            this._topRightToolStrip.StyleName = "NewsToolStrip";

            newsControl = new NewsControl(24, 200);
            newsControl.PrimaryBackColor = Color.Transparent;
            newsControl.MouseEnterColor = Color.Transparent;
            newsControl.HasBorder = false;
            newsControl.MinorPanelBackColor = Color.FromArgb(180, Color.White);
            Size newsSize = newsControl.Size;

            // Wrapping the news control in a ToolStripControlHost lets it sit among the strip's
            // items.
            this._newsHost = new ToolStripControlHost(newsControl);
            this._newsHost.AutoSize = true;

            this._switchButton.Text = SR.Switch_Beidou_Platform;
            this._switchButton.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.beidou];
            this._switchButton.AutoSize = true;
            this._switchButton.Margin = new Padding(0, 0, 0, 0);

            //Feedback label
            _feedbackLabel.Image = Properties.Resources.OfferSuggestions;
            _feedbackLabel.Margin = new Padding(0);
            _feedbackLabel.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            _feedbackLabel.Click += new EventHandler(_feedbackLabel_Click);
            // This is the first point at which _needShowVersionUpdatedPrompt is read, so
            // OnAfterShowChangeLog must be called before LoadUI to change the initial label text.
            SetFeedbackLabelText();

            this._topRightToolStrip.Padding = new Padding(0, 0, 0, 1);
            this._topRightToolStrip.Margin = new Padding(0, 0, 0, 0);
            // Items appear left to right in the order added: feedback label, a separator with
            // 1-pixel side margins, news, a separator with 3-pixel margins, then the switch
            // button.
            this._topRightToolStrip.Items.Add(_feedbackLabel);
            this._topRightToolStrip.Items.Add(CreateTopRightToolStripSeparator(new Padding(1, 0, 1, 0)));
            this._topRightToolStrip.Items.Add(this._newsHost);
            this._topRightToolStrip.Items.Add(CreateTopRightToolStripSeparator(new Padding(3, 0, 3, 0)));
            this._topRightToolStrip.Items.Add(_switchButton);
            this.Controls.Add(this._topRightToolStrip);
            // Child index 0 puts the strip at the front of the z-order, so it draws over the
            // fill-docked tab control instead of behind it.
            this.Controls.SetChildIndex(this._topRightToolStrip, 0);
        }

        /// <summary>
        /// Opens the suggestions page with the system's default handler, then clears the prompt
        /// flag so the label goes back to the normal roll-in text.
        /// </summary>
        private void _feedbackLabel_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start(URL_OFFER_SUGGESTIONS);

            _needShowVersionUpdatedPrompt = false;
            _feedbackLabel.IgnoreMouseMessage = false;
            SetFeedbackLabelText();
        }

        private EditorToolStripSeparator CreateTopRightToolStripSeparator(Padding margin)
        {
            return new EditorToolStripSeparator() { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot, Margin = margin, CustomSeparatorPadding = true, CustomPadding = new Padding(0, 0, 0, 0) };
        }

        /// <summary>
        /// Only sets the flag; the label changes only when SetFeedbackLabelText next runs.
        /// </summary>
        public void OnAfterShowChangeLog()
        {
            _needShowVersionUpdatedPrompt = true;
        }
        #endregion

        /// <summary>
        /// BindMenuComMand needs the handler map passed to the constructor. The tool strip is built
        /// and positioned inside one suspended layout pass, and AdjustToolStripSize runs after the
        /// items are added.
        /// </summary>
        public void LoadUI()
        {
            this.BindMenuComMand();
            this.managerPanel.LoadUI();
            this.SuspendLayout();
            this.InitNewsControl();
            this.AdjustToolStripSize();
            this.ResumeLayout(false);
        }

        public bool UpdateCommand(MenuCommand command)
        {
            if (command.CommandID == SEMObjectDesignUtils.SWITCH_PLATFORM)
            {
                // Switching platforms is disabled while a server sync is running; returning true
                // marks the command as handled here.
                command.Enabled = !ServerSycnUtils.IsSyncing();
                return true;
            }
            else
                return managerPanel.UpdateCommand(command);
        }
        private bool Begin_SwitchPlatform(MenuCommand command)
        {
            // The host delegate's result is returned as the handler's result.
            if (SwitchPlatform != null)
                return this.SwitchPlatform(command);
            return true;
        }
        #region event handler
        private void OnTabSelected(object sender, EventArgs e)
        {
            EditorTab tab = sender as EditorTab;
            // Records the tab only when it is an EditorTab that differs from the current one; any
            // other sender is ignored.
            if (tab != null && tab != _currentSelectedTab)
            {
                this._currentSelectedTab = tab;
            }
        }

        private void CloseTab(EditorTab tab)
        {
            // The containment check keeps Remove from being called for a tab the tab control does
            // not hold.
            if (this.tabControl.ContainsTab(tab))
                this.tabControl.Remove(tab);
        }

        #endregion

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private TopLevelStyleTabControl tabControl;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is disposed here; the base class handles
            // child controls.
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
            this.tabControl = new GarveRel.Search.Presentation.EditorControl.TopLevelStyleTabControl(TOP_TAB_HEIGHT, 3);
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "beidouTabControl";
            this.tabControl.Size = new System.Drawing.Size(862, 567);
            this.tabControl.TabIndex = 0;
            // 
            // BeidouMainTabPanel
            // 
            this.Controls.Add(this.tabControl);
            this.Name = "BeidouMainTabPanel";
            this.Size = new System.Drawing.Size(862, 567);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
