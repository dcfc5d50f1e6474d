#region using

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design.KR;
using GarveRel.PhoenixManagementObjects.Design.KR.KRG;
using GarveRel.PhoenixManagementObjects.KR;
using GarveRel.PhoenixManagementObjects.KR.Result;
using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.AdManagement.Export;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using static GarveRel.Shared.TaskRunner;
using GarveRel.Shared.TraceManage;
using com.phoenix.v2;
using TraceToolStripMenuItem = GarveRel.Shared.TraceControl.TraceToolStripMenuItem;
using GarveRel.Shared.TraceControl;

#endregion

using KRGCtl = GarveRel.PhoenixManagementObjects.Design.KR.KRG.KRGCtl;

namespace GarveRel.Search.AdManagement.KR.KRG
{
    public partial class KeywordRecommendGroupForm : SageForm
    {
        /// <summary>
        /// Runtime theme, fetched in InitMenuItem; it supplies the icon of the rename menu item.
        /// </summary>
        private Theme theme;
        /// <summary>
        /// Context menu for the tree; its items are cleared and re-added every time it is shown, so
        /// the item set follows the selected node.
        /// </summary>
        private SageContextMenuStrip menu;
        private ToolStripMenuItem addCampaignMenuItem;
        private ToolStripMenuItem addAdGroupMenuItem;
        private ToolStripMenuItem modifyMenuItem;
        private ToolStripMenuItem deleteMenuItem;

        /// <summary>
        /// Tells the caller how the form ended; while it is still DirectlyClose, closing asks for
        /// confirmation if keyword groups would be lost, and every other value lets the form close
        /// silently.
        /// </summary>
        public UserChooseExitWay exitway = UserChooseExitWay.DirectlyClose;

        /// <summary>
        /// One border color shared by the six panels whose Paint handlers outline them.
        /// </summary>
        private Color panelBorderColor = Color.FromArgb(187, 187, 187);

        /// <summary>
        /// Save, export and exit buttons; its events route to SaveSelectedKeyword,
        /// ExportSelectedKeyword and ExitingKRGForm.
        /// </summary>
        private KRSaveCtl ctlSave;
        private KRGKeywordToolStrip keywordToolStrip;
        private KRGAccountToolStrip accountStrip;
        /// <summary>
        /// Tree of krgCampaigns and krgAdGroups; its node-changed, context-menu and close-menu
        /// events drive most of the form.
        /// </summary>
        private KRGAccountTree krgObjectTree;
        /// <summary>
        /// Grid showing the keywords of the selected ad group, or of all ad groups under a selected
        /// campaign.
        /// </summary>
        private KRGGridView dataGridView;

        //查询得到的KRG数据结构
        private List<SEMObjectBase> krgCampaigns;
        /// <summary>
        /// Ad groups shown in the tree, a mix of objects from the account and ones created here;
        /// each is matched to its campaign through ParentID.
        /// </summary>
        private List<SEMObjectBase> krgAdGroups;
        /// <summary>
        /// Keyword lists keyed by ad group ID; its key count decides whether save and export are
        /// enabled and whether closing must ask first, so delete paths remove a key once its list
        /// is empty.
        /// </summary>
        private Dictionary<long, List<KeywordAttr>> adIDToKeywords;

        //与源操作相关数据
        private SEMObjectBase currentSelectSEMObject;
        /// <summary>
        /// Keywords currently selected in the grid; replaced on every grid selection change and
        /// cleared when the tree selection changes, and it is the set that transfer and delete act
        /// on.
        /// </summary>
        private List<KeywordAttr> currentSelectKeywords;
        /// <summary>
        /// Words the user deleted, handed to the caller through DeleteWord; cleared when exporting
        /// or going back to keyword recommendation, so only a save or a plain close passes them on.
        /// </summary>
        private List<string> deleteKeywords;
        /// <summary>
        /// Campaigns and ad groups created inside this form and not yet saved; only these may be
        /// renamed, and saving uses membership here to choose the NewObjectType flags.
        /// </summary>
        private List<SEMObjectBase> krgNewAddSEMObject;
        /// <summary>
        /// Next temporary ID for a newly created object; it starts at -1 and each id-- hands out
        /// the current value before lowering it, so new objects get -1, -2, -3 and never clash with
        /// the positive IDs of account objects.
        /// </summary>
        private long id;

        /// <summary>
        /// Account whose campaigns are offered in dialogs and that receives the saved keywords.
        /// </summary>
        private SEMAccountBase account;

        public KeywordRecommendGroupForm()
        {
            // The designer panels must exist before InitControl places the custom controls into
            // them; Initialize then creates the collections that every event handler reads.
            InitializeComponent();
            InitControl();
            Initialize();
        }

        #region InitControl

        ///<summary>
        /// 初始化控件
        ///</summary>
        private void InitControl()
        {
            // InitMenuItem runs last, after InitAccountTree has hooked the tree events, which is
            // why CloseContextMenu checks menu for null.
            InitPanelBorderColor();
            InitPaddingTopLine();
            InitSaveCtl();
            InitKeywordControl();
            InitAccountControl();
            InitGridViewControl();
            InitAccountTree();
            InitMenuItem();
        }

        ///<summary>
        /// 初始化MenuItems事件
        ///</summary>
        private void InitMenuItem()
        {
            menu = new SageContextMenuStrip();
            // The menu is created once here and reused; only its item list changes per show.
            menu.Size = new Size(150, 100);

            // The theme is needed right below for the rename item's icon, so this lookup must stay
            // ahead of the item creation.
            theme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;

            // The first argument of each TraceToolStripMenuItem is its trace key; the second is
            // the localized text and the third the icon.
            addCampaignMenuItem = new TraceToolStripMenuItem("KRG->addCampaignMenuItem"
                , SR.KRG_AddCampaignMenuItem
                , SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddCamping]);
            addAdGroupMenuItem = new TraceToolStripMenuItem("KRG->addAdGroupMenuItem"
                , SR.KRG_AddAdGroupMenuItem
                , SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.AddAdgroup]);
            modifyMenuItem = new TraceToolStripMenuItem("KRG->modifyMenuItem"
                , SR.KRG_ModifyMenuItem
                , theme.GetPixel16Image("Changed_16.png"));
            deleteMenuItem = new TraceToolStripMenuItem("KRG->deleteMenuItem"
                , SR.KRG_DeleteMenuItem
                , SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.Delete]);

            // The four items are built once and reattached to the menu as needed, so their Click
            // handlers are hooked only here.
            addCampaignMenuItem.Click += addCampaignMenuItem_Click;
            addAdGroupMenuItem.Click += addAdGroupMenuItem_Click;
            modifyMenuItem.Click += modifyMenuItem_Click;
            deleteMenuItem.Click += deleteMenuItem_Click;
        }

        #region 初始化Panel背景颜色
        ///<summary>
        /// 初始化Panel背景颜色
        ///</summary>
        private void InitPanelBorderColor()
        {
            // Each panel gets its own Paint handler because each one outlines its own
            // ClientRectangle.
            pnlKeywordsControl.Paint += pnlKeywordsControl_Paint;
            pnlKeywordsShow.Paint += pnlKeywordsShow_Paint;
            pnlKRGResult.Paint += pnlKRGResult_Paint;
            pnlCampaignAdGroup.Paint += pnlCampaingAdGroup_Paint;
            pnlAccountControl.Paint += pnlAccountControl_Paint;
            pnlAccountTxt.Paint += pnlAccountTxt_Paint;
        }

        private void pnlKeywordsControl_Paint(object sender, PaintEventArgs e)
        {
            // Passing the same color, width 1 and Solid style for left, top, right and bottom
            // draws a one-pixel rectangle around the whole panel; the five handlers below do the
            // same for their own panels.
            ControlPaint.DrawBorder(e.Graphics, pnlKeywordsControl.ClientRectangle, panelBorderColor, 1, ButtonBorderStyle.Solid,
                                   panelBorderColor, 1, ButtonBorderStyle.Solid, panelBorderColor, 1, ButtonBorderStyle.Solid,
                                   panelBorderColor, 1, ButtonBorderStyle.Solid);
        }

        private void pnlKeywordsShow_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, pnlKeywordsShow.ClientRectangle, panelBorderColor, 1, ButtonBorderStyle.Solid,
                                   panelBorderColor, 1, ButtonBorderStyle.Solid, panelBorderColor, 1, ButtonBorderStyle.Solid,
                                   panelBorderColor, 1, ButtonBorderStyle.Solid);
        }

        private void pnlKRGResult_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, pnlKRGResult.ClientRectangle, panelBorderColor, 1, ButtonBorderStyle.Solid,
                                   panelBorderColor, 1, ButtonBorderStyle.Solid, panelBorderColor, 1, ButtonBorderStyle.Solid,
                                   panelBorderColor, 1, ButtonBorderStyle.Solid);
        }

        private void pnlCampaingAdGroup_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, pnlCampaignAdGroup.ClientRectangle, panelBorderColor, 1, ButtonBorderStyle.Solid,
                                   panelBorderColor, 1, ButtonBorderStyle.Solid, panelBorderColor, 1, ButtonBorderStyle.Solid,
                                   panelBorderColor, 1, ButtonBorderStyle.Solid);
        }

        private void pnlAccountControl_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, pnlAccountControl.ClientRectangle, panelBorderColor, 1, ButtonBorderStyle.Solid,
                                    panelBorderColor, 1, ButtonBorderStyle.Solid, panelBorderColor, 1, ButtonBorderStyle.Solid,
                                    panelBorderColor, 1, ButtonBorderStyle.Solid);
        }

        private void pnlAccountTxt_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, pnlAccountTxt.ClientRectangle, panelBorderColor, 1, ButtonBorderStyle.Solid,
                                    panelBorderColor, 1, ButtonBorderStyle.Solid, panelBorderColor, 1, ButtonBorderStyle.Solid,
                                    panelBorderColor, 1, ButtonBorderStyle.Solid);
        }
        #endregion

        ///<summary>
        /// 初始化Panel分割线
        ///</summary>
        private void InitPaddingTopLine()
        {
            // A label with AutoSize off and Dock Fill fills its separator panel with a solid
            // color, so the panel's size from the designer sets the line's length and thickness.
            Label separator1Line = new Label();
            separator1Line.BackColor = Color.FromArgb(255, 57, 88, 127);
            separator1Line.AutoSize = false;
            separator1Line.Dock = DockStyle.Fill;

            Label separator2Line = new Label();
            separator2Line.BackColor = Color.FromArgb(255, 57, 88, 127);
            separator2Line.AutoSize = false;
            separator2Line.Dock = DockStyle.Fill;

            pnlSeperator1.Controls.Add(separator1Line);
            pnlSeperator2.Controls.Add(separator2Line);
        }

        ///<summary>
        /// 初始化KRSaveCtl
        ///</summary>
        private void InitSaveCtl()
        {
            // The save control is sized against the panel before docking; padding is the spare
            // width, for example a 700-pixel panel and a 600-pixel control give 100.
            ctlSave = new KRSaveCtl();
            int saveCtlWidth = ctlSave.Width;
            int panelWidth = pnlSaveKeyword.Width;
            int padding = panelWidth - saveCtlWidth;

            // The spare width is passed to AdjustFormLayout before Dock Fill stretches the control
            // to the panel.
            ctlSave.AdjustFormLayout(padding,true);
            ctlSave.Dock = DockStyle.Fill;
            ctlSave.OnExitClicked += new Action(ExitingKRGForm);
            // Save and export receive different match-type enums: the service's
            // KeywordTypeMatchType for saving and the KR MatchType for export.
            ctlSave.OnSaveClicked += new Action<com.phoenix.v2.KeywordTypeMatchType, bool>(SaveSelectedKeyword);
            ctlSave.OnExportClicked += new Action<GarveRel.PhoenixManagementObjects.KR.MatchType, bool>(ExportSelectedKeyword);
            // Both buttons start enabled; OnDeleteKeywords later disables them once no ad group
            // has keywords left.
            ctlSave.SetExportEnable(true);
            ctlSave.SetSaveEnable(true);

            pnlSaveKeyword.Controls.Add(ctlSave);
        }

        ///<summary>
        /// 初始化KRGKeywordToolStrip
        ///</summary>
        public void InitKeywordControl()
        {
            keywordToolStrip = new KRGKeywordToolStrip();
            keywordToolStrip.ToolStrip.StyleName = "EditorToolStrip";

            keywordToolStrip.Dock = DockStyle.Fill;
            // The handlers are assigned with =, not +=, so each strip calls exactly this form's
            // method.
            keywordToolStrip.OnTransferKeyword_Clicked = OnTranserKeywords;
            keywordToolStrip.OnDeleteKeyword_Clicked = OnDeleteKeywords;

            pnlKeywordControlParent.Controls.Add(keywordToolStrip);
        }

        ///<summary>
        /// 初始化KRGAccountToolStrip
        ///</summary>
        public void InitAccountControl()
        {
            accountStrip = new KRGAccountToolStrip();
            accountStrip.ToolStrip.StyleName = "EditorToolStrip";

            accountStrip.Dock = DockStyle.Fill;
            // Add, delete and rename act on currentSelectSEMObject, which the tree's node-changed
            // event keeps current.
            accountStrip.OnAddButton_Clicked = OnAddSEMobject;
            accountStrip.OnDelButton_Clicked = OnDelSEMobject;
            accountStrip.OnModifyButton_Clicked = OnModifySEMobject;
            accountStrip.OnAddCampaign_Clicked = OnAddCampaign;
            accountStrip.OnAddAdgroup_Clicked = OnAddAdgroup;

            pnlAccountParent.Controls.Add(accountStrip);
        }

        ///<summary>
        /// 初始化锁创建的树
        ///</summary>
        public void InitAccountTree()
        {
            krgObjectTree = new KRGAccountTree();
            // The surrounding panel draws its own border, so the tree's border is turned off.
            krgObjectTree.HasBorder = false;
            krgObjectTree.Dock = DockStyle.Fill;
            // Node changes refresh the grid and button states; the context menu events open and
            // close the shared menu.
            krgObjectTree.SEMObjectTreeNodeChanged += KrgObjectTree_SEMObjectTreeNodeChanged;
            krgObjectTree.ShowContextMenu += krg_ShowContextMenu;
            krgObjectTree.CloseContextMenu += CloseContextMenu;

            pnlAccountTreeParent.Controls.Add(krgObjectTree);
        }

        ///<summary>
        /// 初始化GirdView控件
        ///</summary>
        public void InitGridViewControl()
        {
            dataGridView = new KRGGridView();
            dataGridView.Dock = DockStyle.Fill;
            dataGridView.Visible = true;
            dataGridView.Width = 680;
            dataGridView.Height = 355;
            // Grid selection updates currentSelectKeywords, which transfer and delete act on.
            dataGridView.OnRowSelectionChanged += KrgGridView_SelectionChanged;

            pnlGridView.Controls.Add(dataGridView);
        }

        #endregion

        #region InitData

        ///<summary>
        /// 初始化数据
        ///</summary>
        public void Initialize()
        {
            // The account is read once here; every later dialog and save uses this reference.
            account = SEMObjectManagementManager.Manager.CurrentAccount;

            krgCampaigns = new List<SEMObjectBase>();
            krgAdGroups = new List<SEMObjectBase>();
            adIDToKeywords = new Dictionary<long, List<KeywordAttr>>();
            currentSelectKeywords = new List<KeywordAttr>();
            deleteKeywords = new List<string>();
            krgNewAddSEMObject = new List<SEMObjectBase>();
            // Temporary IDs count down from -1, see the id field.
            id = -1;
        }

        public void InitData()
        {
            // Each AdGroupResult holds either an existing ad group ID or a name for a new ad
            // group, plus the words grouped into it.
            AdGroupResult[] agroupResult = KRGQueryManager.Instance.KeyowrdGroupResult;
            // The bit with value 2 in the query result decides whether per-word attributes are
            // available; without it every word gets a placeholder with PV and POS of -1.
            bool hasKeyword = (((int)KRGQueryManager.Instance.KRGQueryResult & 2) != 0);
            List<KeywordAttr> keywordsAttr = null;

            if (hasKeyword)
            {
                // Copied to a List so matched attributes can be removed as they are used.
                keywordsAttr = KRGQueryManager.Instance.KeywordsAttr.ToList();
            }

            foreach (AdGroupResult keywordRS in agroupResult)
            {
                SEMObjectBase adgroup = null;

                // All new ad groups share one campaign named SR.Krg_New_Campaign: it is reused
                // from krgCampaigns, else from the account's children, and only created once if
                // neither has it.
                if (keywordRS.isNewAgroup)
                {
                    SEMObjectBase campaign = krgCampaigns.FirstOrDefault(t => t.Name == SR.Krg_New_Campaign);

                    if (campaign == null)
                    {
                        campaign = account.Children.FirstOrDefault(t => t.Name == SR.Krg_New_Campaign);

                        if (campaign == null)
                        {
                            // The new campaign is marked New and tracked in krgNewAddSEMObject, so
                            // saving creates it in the account.
                            campaign = new PhoenixCampaign(account as PhoenixAccount);
                            campaign.Name = SR.Krg_New_Campaign;
                            campaign.ID = id--;
                            campaign.LocalStatus = SEMObjectStatus.New;
                            krgNewAddSEMObject.Add(campaign);
                        }

                        // The shared campaign is added to krgCampaigns once, whether it came from
                        // the account or was just created, because later results find it through
                        // the first lookup.
                        krgCampaigns.Add(campaign);
                    }

                    // New ad groups take the result's name and the next temporary ID, and are
                    // tracked as new so saving creates them.
                    adgroup = new PhoenixAdGroup(new AdgroupType(), campaign as PhoenixCampaign);
                    adgroup.Name = keywordRS.adGroupName;
                    adgroup.ID = id--;
                    adgroup.LocalStatus = SEMObjectStatus.New;
                    krgAdGroups.Add(adgroup);
                    krgNewAddSEMObject.Add(adgroup);
                }
                else
                {
                    // An existing ad group is looked up by ID; if the lookup returns null, the
                    // result and its keywords are skipped entirely.
                    adgroup = SEMObjectManagementManager.Manager.GetObject(keywordRS.adgroupID, SEMObjectDetailType.PhoenixAdGroup);

                    if (adgroup != null)
                    {
                        krgAdGroups.Add(adgroup);

                        SEMObjectBase campaign = adgroup.Parent;
                        if (campaign != null)
                        {
                            // Several results can share one campaign, so it is added only once.
                            if (!krgCampaigns.Contains(campaign))
                            {
                                krgCampaigns.Add(campaign);
                            }                            
                        }
                    }
                }

                if (adgroup != null)
                {
                    List<KeywordAttr> krAttr = new List<KeywordAttr>();
                    if (hasKeyword)
                    {
                        foreach (string keyword in keywordRS.keywords)
                        {
                            // Each word takes the first attribute with the same Word, else a
                            // placeholder with PV and POS of -1.
                            KeywordAttr attr =
                                keywordsAttr.FirstOrDefault(t => t.Word == keyword) ??
                                new KeywordAttr
                                    {
                                        Word = keyword,
                                        POS = -1,
                                        PV = -1
                                    };
                            krAttr.Add(attr);

                            // Removing the used attribute means a word that appears in two groups
                            // but has one attribute entry gets the real attribute in the first
                            // group and a placeholder in the second.
                            keywordsAttr.Remove(attr);
                        }
                    }
                    else
                    {
                        foreach (string keyword in keywordRS.keywords)
                        {
                            KeywordAttr attr = new KeywordAttr();
                            attr.Word = keyword;
                            attr.PV = -1;
                            attr.POS = -1;
                            krAttr.Add(attr);
                        }
                    }
                    // Dictionary.Add throws if two results carry the same ad group ID, so each ad
                    // group is expected at most once in the results.
                    adIDToKeywords.Add(adgroup.ID, krAttr);
                }
            }

            // The query manager is released once its results have been copied into the form's own
            // collections.
            KRGQueryManager.DestroyKRGQueryManager();
        }

        ///<summary>
        /// 初始化显示的树
        ///</summary>
        private void InitTree()
        {
            // Renders krgCampaigns and krgAdGroups, so it gives the full tree only after InitData
            // has filled them.
            krgObjectTree.InitTreeNode(krgCampaigns, krgAdGroups);
        }

        ///<summary>
        /// 更新GridView
        ///</summary>
        private void UpdateGridView(List<KeywordAttr> keywordsAttr)
        {
            // A null collection clears the grid; callers pass null when the selected ad group has
            // no keywords.
            if (keywordsAttr != null)
            {
                dataGridView.SetDataCollection(keywordsAttr.ToArray());
            }
            else
            {
                dataGridView.SetDataCollection(null);
            }
        }
#endregion

        #region 树选中对象改变的事件

        private void KrgObjectTree_SEMObjectTreeNodeChanged(SEMObjectBase semObject)
        {
            // The tree may raise this event from another thread; the call is re-run on the UI
            // thread and this invocation returns.
            if (InvokeRequired)
            {
                MethodInvoker mi = delegate
                                    {
                                        KrgObjectTree_SEMObjectTreeNodeChanged(semObject);
                                    };
                Invoke(mi);
                return;
            }

            // Re-selecting the same object keeps the current grid and keyword selection.
            if (currentSelectSEMObject == semObject)
            {
                return;
            }

            currentSelectSEMObject = semObject;
            // The grid is about to be refilled, so the old keyword selection no longer applies.
            currentSelectKeywords.Clear();

            // SetAllButtonState reads currentSelectSEMObject, so it must run after the assignment
            // above.
            SetAllButtonState();

            // An ad group shows its own list, while a campaign shows the lists of all its ad
            // groups joined together.
            if (semObject.ObjectDetailType == SEMObjectDetailType.PhoenixAdGroup)
            {
                long id = ((semObject as PhoenixAdGroup)).ID;

                // A missing key and an empty list both clear the grid.
                if (adIDToKeywords.ContainsKey(id) && adIDToKeywords[id].Count != 0)
                {
                    UpdateGridView(adIDToKeywords[id]);
                }
                else
                {
                    UpdateGridView(null);
                }
            }
            else
            {
                List<KeywordAttr> list = new List<KeywordAttr>();

                // Child ad groups are found by ParentID among krgAdGroups, so only ad groups shown
                // in the tree contribute.
                foreach (SEMObjectBase child in krgAdGroups.Where(t => t.ParentID == semObject.ID))
                {
                    long id = child.ID;
                    if (adIDToKeywords.ContainsKey(id) && adIDToKeywords[id].Count != 0)
                    {
                        list.AddRange(adIDToKeywords[id]);
                    }
                }

                // A campaign without keywords passes an empty list rather than null.
                UpdateGridView(list);
            }
        }
        #endregion

        #region 显示结果KeywordGrid的我事件
        ///<summary>
        /// 显示结果KeywordGrid的我事件
        ///</summary>
        private void KrgGridView_SelectionChanged()
        {
            currentSelectKeywords.Clear();
            // The list is replaced with the grid's current selection, so it always mirrors the
            // grid rows.
            currentSelectKeywords = dataGridView.GetSelectedKeywords().ToList();
            // Transfer and delete are enabled only while at least one keyword is selected.
            keywordToolStrip.SetKeywordsBtnState((currentSelectKeywords.Count == 0) ? false : true);
        }
        #endregion

        #region 与树得到结果关联的按钮事件操作
        ///<summary>
        /// 更改显示结果的Keyword状态
        ///</summary>
        private void SetAllButtonState()
        {
            // Keyword buttons follow the selection, which is empty right after a tree change.
            keywordToolStrip.SetKeywordsBtnState((currentSelectKeywords.Count == 0) ? false : true);

            // Renaming is allowed only for objects created in this form; the match is by ID, so an
            // object counts as new if any tracked object shares its ID.
            if (krgNewAddSEMObject.Count > 0)
            {
                if (krgNewAddSEMObject.Select(t => t.ID).ToList().Contains(currentSelectSEMObject.ID))
                {
                    accountStrip.SetModifyBtnState(true);
                }
                else
                {
                    accountStrip.SetModifyBtnState(false);
                }
            }
            else
            {
                accountStrip.SetModifyBtnState(false);
            }

            // The first argument says whether any campaign is left; the second whether the
            // selected node is a campaign.
            if (krgCampaigns.Count != 0)
            {
                accountStrip.SetOtherBtnState(true, currentSelectSEMObject.ObjectDetailType == SEMObjectDetailType.PhoenixCampaign);
            }
            else
            {
                accountStrip.SetOtherBtnState(false, currentSelectSEMObject.ObjectDetailType == SEMObjectDetailType.PhoenixCampaign);
            }
        }

        ///<summary>
        /// 关键词转移事件
        ///</summary>
        private void OnTranserKeywords()
        {            
            // A copy of the ad group list is handed to the dialog.
            List<SEMObjectBase> all = new List<SEMObjectBase>();
            all.AddRange(krgAdGroups);

            // Union joins the account's campaigns with the ones in this form, so newly created
            // campaigns can be targets as well; duplicates appear once.
            KRGSelectCampaignAdgroup campaignAdgroupDialog = new KRGSelectCampaignAdgroup(account.Children.Union(krgCampaigns).ToList(),all);

            if (DialogResult.OK == campaignAdgroupDialog.ShowDialog())
            {
                SEMObjectBase adgroup;
                // CampaignAdgroup means the user picked a campaign and ad group in the dialog; any
                // other choice means they typed names for a brand-new campaign and ad group.
                if (campaignAdgroupDialog.UserChoose == KRGCtl.Entrance.CampaignAdgroup)
                {
                    SEMObjectBase campaign = campaignAdgroupDialog.ChooseCampaignAdgroup.SelectedCampaign;
                    adgroup = campaignAdgroupDialog.ChooseCampaignAdgroup.SelectedAdgroup;

                    //ctrl + v 自身单元
                    if (adgroup == currentSelectSEMObject)
                    {
                        // Moving keywords into the ad group they are already in changes nothing.
                        return;
                    }

                    //需要新建
                    if (campaignAdgroupDialog.ChooseCampaignAdgroup.IsNewObject())
                    {
                        adgroup = new PhoenixAdGroup(new AdgroupType(), campaign as PhoenixCampaign);
                        adgroup.ID = id--;
                        adgroup.LocalStatus = SEMObjectStatus.New;
                        string adgroupName=campaignAdgroupDialog.ChooseCampaignAdgroup.SelectedAdgroup.Name;
                        // For en-US the base name is the 7 characters after the last space, for
                        // example "New adgroup" gives "adgroup"; otherwise the first 3 and the
                        // last character are dropped, for example "abcdefgh" gives "defg".
                        if (CultureChanger.CurrentCultureInfo.Equals(new System.Globalization.CultureInfo("en-US")))
                        {
                            adgroupName = adgroupName.Substring(adgroupName.LastIndexOf(' ') + 1, 7);
                        }
                        else
                        {
                            adgroupName = adgroupName.Substring(3, adgroupName.Length - 4);
                        }
                        // The suffix counts ad groups of that campaign whose names already contain
                        // the base; with 2 such groups the new one ends in "_3".
                        int count = krgAdGroups.Where(t => t.ParentID == campaign.ID).Where(t => t.Name.Contains(adgroupName)).Count();
                        adgroup.Name = adgroupName + "_" + (count + 1).ToString();
                        krgNewAddSEMObject.Add(adgroup);
                    }

                    // A campaign not yet in the tree is added together with the ad group;
                    // otherwise the ad group alone is hung under the campaign's existing node if
                    // it is not shown yet.
                    if (!krgCampaigns.Contains(campaign))
                    {
                        krgObjectTree.AddNodeToTree(campaign, adgroup);

                        krgCampaigns.Add(campaign);
                        krgAdGroups.Add(adgroup);
                    }
                    else if (!krgAdGroups.Contains(adgroup))
                    {
                        krgAdGroups.Add(adgroup);

                        TreeNode node = krgObjectTree.FindObjectTreeNode(campaign, true);

                        if (node != null)
                        {
                            krgObjectTree.AddNodeToTree(node, adgroup);
                        }
                    }
                }
                else
                {
                    // The typed-names path always builds a new campaign and a new ad group, each
                    // with its own temporary ID, and tracks both as new.
                    SEMObjectBase campaign = new PhoenixCampaign(account as PhoenixAccount);
                    campaign.Name = campaignAdgroupDialog.InputCampainAdgroup.CampaignName;
                    campaign.ID = id--;
                    campaign.LocalStatus = SEMObjectStatus.New;
                    krgCampaigns.Add(campaign);
                    krgNewAddSEMObject.Add(campaign);

                    adgroup = new PhoenixAdGroup(new AdgroupType(), campaign as PhoenixCampaign);
                    adgroup.Name = campaignAdgroupDialog.InputCampainAdgroup.AdGroupName;
                    adgroup.ID = id--;
                    adgroup.LocalStatus = SEMObjectStatus.New;
                    krgAdGroups.Add(adgroup);
                    krgNewAddSEMObject.Add(adgroup);

                    krgObjectTree.AddNodeToTree(campaign, adgroup);
                    
                }

                // The selected keywords are appended to the target's list, creating the list if
                // the target had none.
                if (adIDToKeywords.ContainsKey(adgroup.ID))
                {
                    adIDToKeywords[adgroup.ID].AddRange(currentSelectKeywords);
                }
                else
                {
                    List<KeywordAttr> list = new List<KeywordAttr>();
                    list.AddRange(currentSelectKeywords);
                    adIDToKeywords.Add(adgroup.ID, list);
                }

                // The moved keywords are then removed from the source; false for the first
                // argument keeps them out of deleteKeywords, and the target ID stops them being
                // removed from the target when a campaign is selected.
                OnDeleteKeywords(false, adgroup.ID,false);

                //2284
                TraceUtils.GetInstance().TraceClickActionMain(2284);
            }

        }

        ///<summary>
        /// 关键词删除事件
        ///</summary>
        private void OnDeleteKeywords(bool isAddToDelList,long transferTOID,bool isDelAdgroupOrCampaign)
        {
            // Works from what the grid shows, which is one ad group's keywords or all keywords of
            // the selected campaign.
            List<KeywordAttr> allKeywordInGrid = dataGridView.GetAllKeywords().ToList();
            // Except also drops duplicate entries, so the remainder is a distinct set.
            List<KeywordAttr> allExceptDelete = allKeywordInGrid.Except(currentSelectKeywords).ToList();

            // Words are recorded for the caller only on real deletes: all grid words when a whole
            // ad group or campaign goes, otherwise just the selected ones.
            if (isAddToDelList)
            {
                if (isDelAdgroupOrCampaign)
                {
                    deleteKeywords.AddRange(dataGridView.GetAllKeywords().Select(t => t.Word).ToList());
                }
                else
                {
                    deleteKeywords.AddRange(currentSelectKeywords.Select(t => t.Word).ToList());
                }
            }

            // For a selected ad group the list is replaced by the remainder, or its key is removed
            // when nothing is left or the ad group itself is being deleted.
            if (currentSelectSEMObject.ObjectDetailType == SEMObjectDetailType.PhoenixAdGroup)
            {
                if (!isDelAdgroupOrCampaign)
                {
                    if (0 < allExceptDelete.Count)
                    {
                        adIDToKeywords[currentSelectSEMObject.ID] = allExceptDelete;
                    }
                    else
                    {
                        adIDToKeywords.Remove(currentSelectSEMObject.ID);
                    }
                }
                else
                {
                    adIDToKeywords.Remove(currentSelectSEMObject.ID);
                }
                // The grid shows the remainder in every ad-group case.
                UpdateGridView(allExceptDelete);
            }
            else
            {
                bool isUpdate = false;

                // For a selected campaign every child ad group is processed: deleting the campaign
                // drops each child's list, otherwise the selection is subtracted from each child
                // except the transfer target.
                foreach (SEMObjectBase child in krgAdGroups.Where(t => t.ParentID == currentSelectSEMObject.ID))
                {
                    if (isDelAdgroupOrCampaign)
                    {
                        adIDToKeywords.Remove(child.ID);                        
                    }
                    else
                    {
                        if (adIDToKeywords.Keys.Contains(child.ID))
                        {
                            List<KeywordAttr> prepare = adIDToKeywords[child.ID];

                            // Children other than the target lose the selected keywords and drop
                            // their key once empty.
                            if (adIDToKeywords.Keys.Contains(child.ID) && child.ID != transferTOID)
                            {
                                adIDToKeywords[child.ID] = prepare.Except(currentSelectKeywords).ToList();

                                if (adIDToKeywords[child.ID].Count == 0)
                                {
                                    adIDToKeywords.Remove(child.ID);
                                }
                            }
                            else if (child.ID == transferTOID)
                            {
                                // When the target is a sibling under the same campaign, the moved
                                // keywords were already appended by the caller, so Distinct
                                // removes the second copy.
                                prepare.AddRange(currentSelectKeywords);
                                adIDToKeywords[child.ID] = prepare.Distinct().ToList();
                                // After a move within the campaign the keywords are still under
                                // it, so the grid is left as it is.
                                isUpdate = true;
                            }
                        }
                    }
                }

                if (!isUpdate)
                {
                    UpdateGridView(allExceptDelete);
                }
            }

            // Keyword buttons follow currentSelectKeywords.
            keywordToolStrip.SetKeywordsBtnState((currentSelectKeywords.Count == 0) ? false : true);

            // Save and export are enabled only while at least one ad group still has a keyword
            // list.
            ctlSave.SetExportEnable((adIDToKeywords.Values.Count == 0) ? false : true);
            ctlSave.SetSaveEnable((adIDToKeywords.Values.Count == 0) ? false : true);

            //2283
            TraceUtils.GetInstance().TraceClickActionMain(2283);
        }

        ///<summary>
        /// 增加事件
        ///</summary>
        private void OnAddSEMobject()
        {
            // The strip's add button adds a campaign when a campaign is selected and an ad group
            // otherwise.
            if (currentSelectSEMObject.ObjectDetailType == SEMObjectDetailType.PhoenixCampaign)
            {
               OnAddCampaign();
            }
            else
            {
                OnAddAdgroup();
            }
        }

        ///<summary>
        /// 新增计划
        ///</summary>
        private void OnAddCampaign()
        {
            //2287
            TraceUtils.GetInstance().TraceClickActionMain(2287);

            // Only account campaigns not already in the tree are offered.
            List<SEMObjectBase> campaigns = account.Children.Except(krgCampaigns).ToList();

            KRGSelectCampaignAdgroup campaignAdgroupDialog = new KRGSelectCampaignAdgroup(campaigns);

            if (DialogResult.OK == campaignAdgroupDialog.ShowDialog())
            {
                SEMObjectBase adgroup;
                if (campaignAdgroupDialog.UserChoose == KRGCtl.Entrance.CampaignAdgroup)
                {
                    SEMObjectBase campaign = campaignAdgroupDialog.ChooseCampaignAdgroup.SelectedCampaign;
                    adgroup = campaignAdgroupDialog.ChooseCampaignAdgroup.SelectedAdgroup;

                    // Same name derivation as in OnTranserKeywords: base name plus "_" and one
                    // more than the number of matching ad groups in the campaign.
                    if (campaignAdgroupDialog.ChooseCampaignAdgroup.IsNewObject())
                    {
                        adgroup = new PhoenixAdGroup(new AdgroupType(), campaign as PhoenixCampaign);
                        adgroup.ID = id--;

                        string adgroupName = campaignAdgroupDialog.ChooseCampaignAdgroup.SelectedAdgroup.Name;

                        if (CultureChanger.CurrentCultureInfo.Equals(new System.Globalization.CultureInfo("en-US")))
                        {
                            adgroupName = adgroupName.Substring(adgroupName.LastIndexOf(' ') + 1, 7);
                        }
                        else
                        {
                            adgroupName = adgroupName.Substring(3, adgroupName.Length - 4);
                        }

                        int count = krgAdGroups.Where(t => t.ParentID == campaign.ID).Where(t => t.Name.Contains(adgroupName)).Count();
                        adgroup.Name = adgroupName + "_" + (count + 1).ToString();

                        adgroup.LocalStatus = SEMObjectStatus.New;
                        krgNewAddSEMObject.Add(adgroup);
                    }

                    // The campaign and ad group are added to both lists and to the tree in one
                    // step.
                    krgCampaigns.Add(campaign);
                    krgAdGroups.Add(adgroup);
                    krgObjectTree.AddNodeToTree(campaign, adgroup);
                }
                else
                {
                    // Typed names give a new campaign and ad group, both tracked as new with
                    // consecutive temporary IDs.
                    PhoenixCampaign campaign = new PhoenixCampaign(account as PhoenixAccount);
                    campaign.Name = campaignAdgroupDialog.InputCampainAdgroup.CampaignName;
                    campaign.ID = id--;
                    campaign.LocalStatus = SEMObjectStatus.New;
                    krgCampaigns.Add(campaign);
                    krgNewAddSEMObject.Add(campaign);

                    PhoenixAdGroup newAdGroup = new PhoenixAdGroup(new AdgroupType(), campaign);
                    newAdGroup.Name = campaignAdgroupDialog.InputCampainAdgroup.AdGroupName;
                    newAdGroup.ID = id--;
                    newAdGroup.LocalStatus = SEMObjectStatus.New;
                    krgAdGroups.Add(newAdGroup);
                    krgNewAddSEMObject.Add(newAdGroup);

                    krgObjectTree.AddNodeToTree(campaign, newAdGroup);
                }
            }
        }

        ///<summary>
        /// 新增单元
        ///</summary>
        private void OnAddAdgroup()
        {
            //2280
            TraceUtils.GetInstance().TraceClickActionMain(2280);

            List<SEMObjectBase> all = new List<SEMObjectBase>();
            all.AddRange(krgAdGroups);

            // The dialog is scoped to the selected campaign, or the parent campaign when an ad
            // group is selected, and gets the current ad groups.
            KRGSelectCampaignAdgroup campaignAdgroupDialog = new KRGSelectCampaignAdgroup((currentSelectSEMObject.ObjectDetailType == SEMObjectDetailType.PhoenixCampaign) ? currentSelectSEMObject : currentSelectSEMObject.Parent, all);

            if (DialogResult.OK == campaignAdgroupDialog.ShowDialog())
            {
                SEMObjectBase adgroup;

                if (campaignAdgroupDialog.UserChoose == KRGCtl.Entrance.CampaignAdgroup)
                {
                    SEMObjectBase campaign = campaignAdgroupDialog.ChooseCampaignAdgroup.SelectedCampaign;
                    adgroup = campaignAdgroupDialog.ChooseCampaignAdgroup.SelectedAdgroup;

                    // A picked ad group is added without being tracked as new, so saving treats it
                    // as an existing ad group.
                    krgAdGroups.Add(adgroup);
                }
                else
                {
                    // The parent campaign is the selection itself or the selected ad group's
                    // parent.
                    long parentID = (currentSelectSEMObject.ObjectDetailType == SEMObjectDetailType.PhoenixCampaign) ? currentSelectSEMObject.ID : currentSelectSEMObject.ParentID;

                    // First expects that campaign to be in krgCampaigns.
                    SEMObjectBase campaign = krgCampaigns.Where(t => t.ID == parentID).First();

                    adgroup = new PhoenixAdGroup(new AdgroupType(), campaign as PhoenixCampaign);
                    adgroup.Name = campaignAdgroupDialog.InputCampainAdgroup.AdGroupName;
                    adgroup.ID = id--;
                    adgroup.LocalStatus = SEMObjectStatus.New;
                    krgNewAddSEMObject.Add(adgroup);
                    krgAdGroups.Add(adgroup);
                }

                // The new node goes under the selected campaign node, or under the parent node of
                // a selected ad group.
                krgObjectTree.AddNodeToTree((currentSelectSEMObject.ObjectDetailType == SEMObjectDetailType.PhoenixCampaign) ? krgObjectTree.selectedNode : krgObjectTree.selectedNode.Parent, adgroup);
            }
        }

        ///<summary>
        /// 删除事件
        ///</summary>
        private void OnDelSEMobject()
        {
            // The keyword count is what the grid shows, which for a campaign includes all its ad
            // groups.
            int count = 0;
            if (dataGridView.GetAllKeywords() != null)
            {
                count = dataGridView.GetAllKeywords().Length;
            }

            // Confirmation is asked only when keywords would be lost; an empty node is deleted at
            // once because of the short-circuit.
            if (count == 0 || SageMessageBox.Show(this, (currentSelectSEMObject.ObjectDetailType == SEMObjectDetailType.PhoenixCampaign) ? SR.KRG_Delete_Campaign_Tip : SR.KRG_Delete_Adgroup_Tip, SR.MessageBox_Caption_Question, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                if (count > 0)
                {
                    // Records every grid word as deleted and drops the keyword lists of the node
                    // and, for a campaign, of its children.
                    OnDeleteKeywords(true,0,true);
                }

                // An unsaved object that is deleted no longer needs creating on save.
                if (krgNewAddSEMObject.Contains(currentSelectSEMObject))
                {
                    krgNewAddSEMObject.Remove(currentSelectSEMObject);
                }

                if (currentSelectSEMObject.ObjectDetailType == SEMObjectDetailType.PhoenixCampaign)
                {
                    //2288
                    TraceUtils.GetInstance().TraceClickActionMain(2288);

                    // A campaign takes all its ad groups with it, and any of them that were new
                    // are dropped from krgNewAddSEMObject too.
                    krgCampaigns.Remove(currentSelectSEMObject);

                    long key = currentSelectSEMObject.ID;
                    List<SEMObjectBase> removes = new List<SEMObjectBase>();
                    removes.AddRange(krgAdGroups.Where(t => t.ParentID == key));

                    foreach (SEMObjectBase remove in removes)
                    {
                        krgAdGroups.Remove(remove);

                        if (krgNewAddSEMObject.Contains(remove))
                        {
                            krgNewAddSEMObject.Remove(remove);
                        }
                    }
                }
                else
                {
                    //2282
                    TraceUtils.GetInstance().TraceClickActionMain(2282);

                    // Deleting an ad group removes only that ad group; its keyword list was
                    // already dropped above.
                    krgAdGroups.Remove(currentSelectSEMObject);
                }

                // When the tree empties, the buttons are refreshed and the grid cleared, as no
                // node change event will do it.
                if (krgCampaigns.Count == 0 || krgAdGroups.Count == 0)
                {
                    SetAllButtonState();
                    UpdateGridView(null);
                }

                // The tree node goes last, after the lists have been updated.
                krgObjectTree.TreeView.Nodes.Remove(krgObjectTree.selectedNode);
            }
        }

        ///<summary>
        /// 修改名称事件
        ///</summary>
        private void OnModifySEMobject()
        {
            // Renaming overlays a TextBox on the selected node; Enter or leaving the box commits
            // the name.
            string curName = currentSelectSEMObject.Name;
            Point point = krgObjectTree.SelectedNode.Bounds.Location;
            Size size = krgObjectTree.SelectedNode.Bounds.Size;

            TextBox textBox = new TextBox();
            textBox = new TextBox();
            textBox.Text = curName;
            // The whole current name is preselected so typing replaces it.
            textBox.Select(0, curName.Length);
            // The box starts 2 pixels left of the node label and is 10 pixels wider, so it covers
            // the label fully.
            textBox.Location = new Point(point.X - 2, point.Y);
            textBox.Size = new Size(size.Width + 10, size.Height);
            textBox.Visible = true;
            krgObjectTree.Controls.Add(textBox);
            // Making it the active control gives it focus, so clicking elsewhere raises LostFocus
            // and commits.
            ActiveControl = textBox;
            textBox.BringToFront();
            textBox.KeyDown += textBox_KeyDown;
            textBox.LostFocus += textBox_LostFocus;

            //2281
            TraceUtils.GetInstance().TraceClickActionMain(2281);
        }

        ///<summary>
        /// 修改名称控件文本
        ///</summary>
        void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter with non-blank text writes the text to the node and the object's Name;
            // whitespace-only text counts as blank, but non-blank text is kept untrimmed.
            if (e.KeyCode == Keys.Return && !String.IsNullOrEmpty((sender as TextBox).Text.Trim()))
            {
                // LabelEdit is switched on only around the edit and off again so users cannot edit
                // node labels directly.
                krgObjectTree.TreeView.LabelEdit = true;
                krgObjectTree.selectedNode.BeginEdit();
                krgObjectTree.selectedNode.Text = (sender as TextBox).Text;
                krgObjectTree.selectedNode.EndEdit(true);
                krgObjectTree.TreeView.LabelEdit = false;

                currentSelectSEMObject.Name = (sender as TextBox).Text;
                krgObjectTree.Controls.Remove(sender as TextBox);
            }

            // Enter with blank text discards the edit and keeps the old name.
            if (e.KeyCode == Keys.Return && String.IsNullOrEmpty((sender as TextBox).Text.Trim()))
            {
                krgObjectTree.Controls.Remove(sender as TextBox);
            }
        }

        ///<summary>
        /// 修改名称控件失去焦点
        ///</summary>
        void textBox_LostFocus(object sender, EventArgs e)
        {
            // Leaving the box commits non-blank text the same way as Enter.
            if (!String.IsNullOrEmpty((sender as TextBox).Text.Trim()))
            {
                krgObjectTree.TreeView.LabelEdit = true;
                krgObjectTree.selectedNode.BeginEdit();
                krgObjectTree.selectedNode.Text = (sender as TextBox).Text;
                krgObjectTree.selectedNode.EndEdit(true);
                krgObjectTree.TreeView.LabelEdit = false;

                currentSelectSEMObject.Name = (sender as TextBox).Text;
            }

            // The box is removed whether or not the text was committed.
            krgObjectTree.Controls.Remove(sender as TextBox);
        }
        #endregion

        #region Account账户树右键菜单事件

        ///<summary>
        /// 树右键菜单触发
        ///</summary>
        ///<param name="selectedObj"></param>
        ///<param name="showPoint"></param>
        private void krg_ShowContextMenu(SEMObjectBase selectedObj, Point showPoint)
        {
            using (new WaitCursor(this))
            {
                if (selectedObj != null)
                {
                    // Items are rebuilt per show because the set depends on whether a campaign is
                    // selected.
                    menu.Items.Clear();

                    ShowDynamicMenuItems(selectedObj);
                    UpdateCommandStatus();

                    menu.StyleName ="EditorContextMenu";
                    // showPoint is in screen coordinates and is converted to form client
                    // coordinates for Show.
                    menu.Show(this, PointToClient(showPoint));
                }
            }
        }

        ///<summary>
        /// 根据是campaign还是adgroup 不同显示右键菜单选项
        ///</summary>
        ///<param name="selectedObj"></param>
        private void ShowDynamicMenuItems(SEMObjectBase selectedObj)
        {
            // The choice follows currentSelectSEMObject, not the selectedObj argument; only a
            // campaign gets the add-campaign item, and all nodes get the other three.
            if (currentSelectSEMObject.ObjectDetailType == SEMObjectDetailType.PhoenixCampaign)
            {
                menu.Items.Add(addCampaignMenuItem);
            }

            menu.Items.Add(addAdGroupMenuItem);
            menu.Items.Add(modifyMenuItem);
            menu.Items.Add(deleteMenuItem);
        }

        ///<summary>
        /// 更新右键菜单状态
        ///</summary>
        private void UpdateCommandStatus()
        {
            // Same rule as the rename button: only objects created in this form may be renamed,
            // matched by ID.
            if (krgNewAddSEMObject.Select(t => t.ID).ToList().Contains(currentSelectSEMObject.ID))
            {
                modifyMenuItem.Enabled = true;
            }
            else
            {
                modifyMenuItem.Enabled = false;
            }
        }

        ///<summary>
        /// 关闭菜单，树右边键菜单
        ///</summary>
        public void CloseContextMenu()
        {
            // The tree can raise this before InitMenuItem has created the menu.
            if (menu != null)
            {
                menu.Close();
            }
        }

        ///<summary>
        /// 增加campaign
        ///</summary>
        ///<param name="sender"></param>
        ///<param name="e"></param>
        private void addCampaignMenuItem_Click(object sender, EventArgs e)
        {
            // Each menu item calls the same method as the matching tool strip button.
            OnAddCampaign();
        }

        ///<summary>
        /// 增加adgroup
        ///</summary>
        ///<param name="sender"></param>
        ///<param name="e"></param>
        private void addAdGroupMenuItem_Click(object sender, EventArgs e)
        {
            OnAddAdgroup();
        }

        ///<summary>
        /// Account菜单树修改菜单
        ///</summary>
        ///<param name="sender"></param>
        ///<param name="e"></param>
        private void modifyMenuItem_Click(object sender, EventArgs e)
        {
            OnModifySEMobject();
        }

        ///<summary>
        /// Account菜单树删除菜单
        ///</summary>
        ///<param name="sender"></param>
        ///<param name="e"></param>
        private void deleteMenuItem_Click(object sender, EventArgs e)
        {
            OnDelSEMobject();
        }
        #endregion

        #region 退出菜单操作函数

        ///<summary>
        /// 退出保存菜单
        ///</summary>
        private void ExitingKRGForm()
        {
            // Close raises FormClosing, which decides whether to confirm.
            Close();
        }

        ///<summary>
        /// 关闭整个form
        ///</summary>
        ///<param name="sender"></param>
        ///<param name="e"></param>
        private void KeywordRecommendGroupForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any nonzero answer cancels the close and keeps the form open.
            if (CheckExitingForm() != 0)
            {
                e.Cancel = true;
                return;
            }
        }

        #endregion

        #region 退出后触发函数操作
        ///<summary>
        /// 检测退出后状态
        ///</summary>
        ///<returns></returns>
        private int CheckExitingForm()
        {
            // Returns 0 to allow closing; save, export and go-back set exitway first, so their
            // close skips the prompt.
            if (exitway != UserChooseExitWay.DirectlyClose)
            {
                return 0;
            }

            // The prompt appears only when campaigns exist and some ad group still has keywords;
            // Yes allows the close.
            if (krgCampaigns.Count == 0 || adIDToKeywords.Keys.Count == 0 || DialogResult.Yes == SageMessageBox.Show(this, SR.KRG_Close, SR.KRG_KeywordRecommendGroup, MessageBoxButtons.YesNo))
            {
                return 0;
            }

            return 1;
        }

        ///<summary>
        /// 保持关键词
        ///</summary>
        private void SaveSelectedKeyword(KeywordTypeMatchType matchType, bool matchTypeSpec)
        {
            // Saving needs the save control that raised the event.
            if (null == ctlSave)
            {
                return;
            }

            int result = -1;
            // The save loop runs on a pool thread under a modal progress bar; its return value
            // becomes result.
            result = DoSaveKeywords(() =>
            {
                SEMObjectBase adgroup;
                SEMObjectBase campaign;

                {
                    // Each keyed ad group is saved in turn, with its campaign found through
                    // ParentID.
                    foreach (long id in adIDToKeywords.Keys)
                    {
                        NewObjectType type = 0;

                        adgroup = krgAdGroups.Where(t => t.ID == id).First();
                        campaign = krgCampaigns.Where(t => t.ID == adgroup.ParentID).First();

                        List<SEMObjectBase> all = new List<SEMObjectBase>();

                        // New objects are dropped from krgNewAddSEMObject and from their list
                        // before saving, so they are created once; the matching flag tells KRUtil
                        // to create them.
                        if (krgNewAddSEMObject.Contains(adgroup))
                        {
                            type |= NewObjectType.NewAdGroup;
                            krgNewAddSEMObject.Remove(adgroup);
                            krgAdGroups.Remove(adgroup);                            
                        }

                        if (krgNewAddSEMObject.Contains(campaign))
                        {
                            type |= NewObjectType.NewCampaign;
                            krgNewAddSEMObject.Remove(campaign);
                            krgCampaigns.Remove(campaign);
                            // Sibling ad groups of a new campaign are collected before the save,
                            // because the campaign comes back through ref and they must be
                            // re-pointed at it.
                            all = krgAdGroups.Where(t => t.ParentID == campaign.ID).ToList();
                        }
                        result = KRUtil.SaveSelectedKeyword(type, account, ref campaign, adgroup,
                            adIDToKeywords[adgroup.ID].Select(t => t.Word).ToArray(), matchType, matchTypeSpec
                            , true);

                        // The siblings take the saved campaign's ID and the campaign returns to
                        // krgCampaigns, so later ad groups in this loop find it by ParentID and no
                        // longer treat it as new.
                        if (type.HasFlag(NewObjectType.NewCampaign))
                        {
                            foreach (SEMObjectBase one in all)
                            {
                                one.ParentID = campaign.ID;
                            }

                            krgCampaigns.Add(campaign);
                        }

                        // The loop stops at the first failure; ad groups saved before it stay
                        // saved.
                        if (0 != result)
                        {
                            break;
                        }
                    }
                }

                //2285
                TraceUtils.GetInstance().TraceClickActionMain(2285);

                return result;
            });

            // Exit way and DialogResult are set only when the save succeeded.
            if (0 != result)
            {
                return;
            }

            // exitway is set before DialogResult, because setting DialogResult closes the form and
            // CheckExitingForm reads exitway during that close.
            exitway = UserChooseExitWay.SaveToAccount;
            DialogResult = DialogResult.OK;
        }

        ///<summary>
        /// 保持进度条程序
        ///</summary>
        ///<param name="saveKeywords"></param>
        ///<returns></returns>
        private int DoSaveKeywords(Func<int> saveKeywords)
        {
            // Runs saveKeywords on a pool thread while a modal progress bar blocks the UI. It returns
            // saveKeywords's value, -100 if saveKeywords throws, or -1 if the setup fails.
            int result = -1;

            // Signaled once the progress bar has become visible, so the worker does not close it
            // before ShowDialog has opened it.
            AutoResetEvent autoEvent = new AutoResetEvent(false);

            try
            {
                if (saveKeywords != null)
                {
                    KRProgressBar progressBar = new KRProgressBar(SR.KR_Save_Keywords_Progress_Bar_Title, SR.KR_Save_Keywords_Progress_Bar_Message);
                    // The progress bar is configured so the user cannot cancel the save.
                    progressBar.CloseCancel();
                    progressBar.OnCustomVisibleChanged = () =>
                                                         {
                                                             autoEvent.Set();
                                                         };
                    // The save runs on a pool thread while ShowDialog below blocks the UI thread.
                    ThreadPool.QueueUserWorkItem(state =>
                                                     {
                                                         try
                                                         {
                                                             // The worker takes the user's chosen culture so
                                                             // localized text produced during the save matches
                                                             // the UI.
                                                             Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
                                                             result = saveKeywords();
                                                         }
                                                         catch (Exception ex)
                                                         {
                                                             ExceptionHandler.LogError(ex);
                                                             // Any exception from the save is logged and turned
                                                             // into -100.
                                                             result = -100;
                                                         }
                                                         finally
                                                         {
                                                             //1等UINext进入了Showdialog后才设置进度条关闭，否则模态窗口失效

                                                             autoEvent.WaitOne();
                                                             if (progressBar != null)
                                                             {
                                                                 // The progress bar belongs to the UI thread, so the
                                                                 // worker closes it through Invoke.
                                                                 if (progressBar.InvokeRequired)
                                                                     progressBar.Invoke(new Action(progressBar.Close));
                                                                 else
                                                                     progressBar.Close();
                                                             }
                                                         }
                                                     });
                    // Returns only after the worker has closed the bar, so result is final when it
                    // is returned below.
                    progressBar.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                // A failure while setting up the progress bar or queuing the work gives -1.
                return -1;
            }

            return result;
        }

        ///<summary>
        /// 导出选中的KR关键词
        ///</summary>
        private void ExportSelectedKeyword(GarveRel.PhoenixManagementObjects.KR.MatchType matchType, bool matchTypeSpec)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                // Overwriting an existing file requires confirmation, and the extension is added
                // when missing.
                saveFileDialog.OverwritePrompt = true;
                saveFileDialog.AddExtension = true;
                saveFileDialog.Filter = ExportUtility.FileFiltersExportRecommendKeywords;
                saveFileDialog.DefaultExt = ExportUtility.DefaultExtention;
                saveFileDialog.Title = SR.KR_EXPORT_MSG_TITLE;
                // The default name is built from the account name and today's date.
                saveFileDialog.FileName = GetDefaultExportFileName();

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    AutoResetEvent are = new AutoResetEvent(false);
                    string errorMsg = string.Empty;

                    // Writes every ad group that has keywords, together with its campaign, using
                    // the chosen match type.
                    errorMsg = ExportToFile(are, krgCampaigns, krgAdGroups, adIDToKeywords, saveFileDialog.FileName, matchType, matchTypeSpec);
                    // Waits until the export task signals, which happens in its finally block even
                    // on failure.
                    are.WaitOne();

                    // A non-empty message is shown as an error; otherwise the finish message is
                    // shown.
                    if (!string.IsNullOrEmpty(errorMsg))
                    {
                        SageMessageBox.Show(errorMsg, SR.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        SageMessageBox.Show(SR.ExportFinishMsg, SR.ExportFinishMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    //2289
                    TraceUtils.GetInstance().TraceClickActionMain(2289);

                    // exitway is set before DialogResult closes the form, so closing does not
                    // prompt; deleted words are cleared so the caller gets none after an export.
                    exitway = UserChooseExitWay.SaveToFile;
                    deleteKeywords.Clear();
                    DialogResult = DialogResult.OK;
                }
            }
        }

        ///<summary>
        /// 得到默认文件名
        ///</summary>
        ///<returns></returns>
        private string GetDefaultExportFileName()
        {
            // The name is the account name, the localized feature title and today's date as eight
            // digits year, month, day, joined by underscores.
            return account.Name + "_" + SR.KRG_KeywordRecommendGroup + "_" + System.DateTime.Now.ToString("yyyyMMdd");
        }

        ///<summary>
        /// 开启线程导出数据
        ///</summary>
        ///<param name="are"></param>
        ///<param name="campaigns"></param>
        ///<param name="adgroups"></param>
        ///<param name="adIDToKeywords"></param>
        ///<param name="path"></param>
        ///<returns></returns>
        private string ExportToFile(AutoResetEvent are, List<SEMObjectBase> campaigns, List<SEMObjectBase> adgroups, Dictionary<long, List<KeywordAttr>> adIDToKeywords, string path, GarveRel.PhoenixManagementObjects.KR.MatchType matchType, bool matchTypeSpec)
        {
            string errorMessage = string.Empty;

            // The export body runs through the shared TaskRunner, which shows the message and
            // progress reported below.
            TaskRunnerInstance.RunAction(() =>
            {
                // The task takes the user's chosen culture so localized text in the export matches
                // the UI.
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;

                TaskRunnerInstance.ReportMessage(null, SR.Exporting_Message);
                TaskRunnerInstance.ReportProgress(null, 100);

                try
                {
                    // FileMode.Create truncates an existing file, which is why the dialog asked
                    // before overwriting.
                    using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                    {
                        if (fs.CanWrite)
                        {
                            // Encoding.Unicode writes UTF-16 little-endian with a byte order mark.
                            using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Unicode))
                            {
                                // A header line comes first, then one block per ad group that has
                                // keywords.
                                sw.WriteLine(ExportManagement.Instance.GetExportKRGKeywordHead(ExportOptions.KRGKeyword));

                                foreach (long id in adIDToKeywords.Keys)
                                {
                                    // Each keyed ad group and its campaign are found through the
                                    // form's lists, matched by ID and ParentID.
                                    var adgroup = krgAdGroups.Where(t => t.ID == id).First();
                                    var campaign = krgCampaigns.Where(t => t.ID == adgroup.ParentID).First();
                                    string[] words = adIDToKeywords[id].Select(t => t.Word).ToArray();

                                    ExportManagement.Instance.Run(sw, campaign, adgroup, words, matchType, matchTypeSpec);
                                }
                            }
                        }
                    }
                }
                catch (IOException ioex)
                {
                    ExceptionHandler.LogError(ioex);
                    errorMessage = SR.CreateFileError(path);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                    errorMessage = ex.Message;
                    throw;
                }
                finally
                {
                    // The event is set on success and on failure, so the caller's WaitOne always
                    // returns.
                    are.Set();
                }
            }, false, true, true);

            return errorMessage;
        }
        #endregion

        #region 加载初始化操作函数文件

        ///<summary>
        /// 加载窗体后初始化数据
        ///</summary>
        ///<param name="sender"></param>
        ///<param name="e"></param>
        private void KeywordRecommendGroupForm_Load(object sender, EventArgs e)
        {
            // The tree is built on load from whatever InitData put into the collections.
            InitTree();
        }
        #endregion

        #region KRGform 关闭后外部调用接口
        /// <summary>
        /// Words the user deleted in this form, as a copy the caller can read after the form
        /// closes; empty after export or go-back.
        /// </summary>
        public string[] DeleteWord
        {
            get
            {
                return deleteKeywords.ToArray();
            }
        }
        #endregion

        ///<summary>
        /// 关闭当前窗体，返回KR继续
        ///</summary>
        ///<param name="sender"></param>
        ///<param name="e"></param>
        private void btnAddMoreWords_Click(object sender, EventArgs e)
        {
            // Going back asks first only when there are groups with keywords; on going back
            // deleted words are cleared, and exitway is set before DialogResult closes the form.
            if (krgCampaigns.Count == 0 || adIDToKeywords.Keys.Count == 0 || DialogResult.Yes == SageMessageBox.Show(this, SR.KRG_GET_MORE_KEYWORDS_MSG, SR.MessageBox_Caption_Information, MessageBoxButtons.YesNo))
            {
                deleteKeywords.Clear();
                exitway = UserChooseExitWay.BackToKR;
                DialogResult = DialogResult.OK;
            }
        }
    }
}
