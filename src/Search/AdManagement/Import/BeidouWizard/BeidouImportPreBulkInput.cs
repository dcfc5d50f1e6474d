/*
 * Drives one wizard page where the user pastes or types rows of bulk data for Beidou objects and
 * picks where they go. The destination is either chosen as campaigns or ad groups in a checkable
 * tree, or typed as campaign and group names at the start of each row. On first entry, Init stores
 * a TemplateParameter in Wizard.Inputs, sets labels, sample formats and a row limit by object
 * type, and fills the tree. Tree check events keep selectIds current, and GetDestParents turns
 * those IDs into destination objects. On leaving, the page checks the limit and the selection,
 * writes the text as a 2-D array into Wizard.Inputs["Source"], and runs the static ReadExcelEngine
 * pre-scan, which decides whether Next is enabled.
 */
#region Using directives

using GarveRel.Beidou.Design;
using GarveRel.Beidou.Entity;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.AdManagement.Import.BeidouWizard.Manager;
using GarveRel.Search.AdManagement.Import.Wizard;
using GarveRel.Search.Presentation.Controls;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PhoenixManagementObjects.Design.KR;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.Shared.WizardFramework;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


using GarveRel.Beidou.Design.EditTool.Admaker;
#endregion
namespace GarveRel.Search.AdManagement.Import.BeidouWizard
{
    /// <summary>
    /// The page keeps its state in its own fields and in the shared Wizard.Inputs dictionary
    /// ("TitleObject", "DestinationType", "TemplateParameter", "Source", "NeedPreScan",
    /// "NeedValidation"). It also reads and writes static members of ReadExcelEngine, so later
    /// pages see what this page set.
    /// </summary>
    public class BeidouImportPreBulkInput 
        : WizardPage, IImportDisposableDelegate, IImportWizardPageCancel
    {

        private const int BulkInputMinSize = 500;
        private const int BulkInputMaxSize = 1000000;
        /// <summary>
        /// Starting row limit. Init raises it to 10000 for Website and BeidouKeyword and to 5000
        /// for SiteAdd and ExcludeIp. In choose mode the limit applies to rows multiplied by the
        /// number of chosen parents.
        /// </summary>
        private const int DefaultBulkInputSize = 1000;
        /// <summary>
        /// The text is split on tab when a tab appears anywhere in it, otherwise on comma. One
        /// pasted tab therefore switches every line to tab splitting.
        /// </summary>
        private const char SplitCharComma = ',';
        private const char SplitCharTab = '\t';
        /// <summary>
        /// Short prefix shown in the text box for media-library files. btnMediaLib_Click puts it in
        /// place of FileCacheLocation.BeidouAdMakerPath, and InputDateToArray turns it back into
        /// that path before parsing.
        /// </summary>
        private const string MEDIALIB = "媒体库:\\";
        /// <summary>
        /// Static, so it is shared by every instance of this page. InitDicImageLocalPath creates it
        /// or empties it on first entry for image ads and again just before each image-ad pre-scan.
        /// </summary>
        public static Dictionary<long, string> LocalImagePath { get; set; }



        /// <summary>
        /// Set at the end of the first Init so that later entries only refresh the title.
        /// InitDestTree also reads it so that AfterCheck is subscribed once.
        /// </summary>
        private bool inited;
        /// <summary>
        /// Chooses between delete and import sample texts when the template or the mode changes.
        /// </summary>
        private bool isBulkDelete;
        /// <summary>
        /// Read from Wizard.Inputs in Init and btnSearch_Click. The replace checkbox flips it
        /// between Both and Import, and it feeds the wizard title.
        /// </summary>
        private DestinationType destinationType;
        private SEMObjectType importObjectType;
        /// <summary>
        /// Row limit checked by UpdateInputLine (red label) and OnLeaveWizardPage (cancels
        /// leaving).
        /// </summary>
        private int bulkInputSize;
        /// <summary>
        /// IDs of checked tree items. In AdGroup mode these are campaign IDs, because campaigns are
        /// leaf nodes there. Otherwise they are ad group IDs. The list outlives tree rebuilds
        /// during search, and setCheckedNode re-applies it to new nodes.
        /// </summary>
        private List<long> selectIds;
        /// <summary>
        /// Account the tree was built from. GetDestParents walks its campaigns and their children
        /// to match selectIds. It stays null when there is no current account, and then no parents
        /// are found.
        /// </summary>
        SEMAccountBase _account ;

        private System.ComponentModel.IContainer components;
        private Label labDescription1;
        private CheckBox cboxReplace;
        private Label labInputLine;
        private BeidouWizardInputTextBox wizardInputTextBox1;
        /// <summary>
        /// Text the user had in input mode (parents typed per row). It is restored when input mode
        /// is chosen again.
        /// </summary>
        private List<string> Lines1 = new List<string>();
        /// <summary>
        /// Text the user had in choose mode (tree selection). The radio handlers swap these two so
        /// each mode keeps its own rows.
        /// </summary>
        private List<string> Lines2 = new List<string>();
        private RadioButton chooseRadioButton;
        private RadioButton inputRadioButton;
        private ThreeStateTreeView chooseTreeView;
        private ConvertSheetlUtils convertUtils;
        /// <summary>
        /// True while setCheckedNode sets many nodes at once. AccountTreeSelectChanged then skips
        /// UpdateInputLine, and setCheckedNode recounts once at the end.
        /// </summary>
        private bool ignoreEvent;

        #region ui
        private SageButton chooseImageBtn;
        private TextBox txtSearch;
        private SageButton btnSearch;
        private Panel paneTreeView;
        private Panel panelTree;
        private Panel paneSearch;
        private SageButton btnMediaLib;
        /// <summary>
        /// Set by inputRadioButton_CheckedChanged while it unchecks chooseRadioButton, so the
        /// choose handler does not run its layout shift and text swap as well.
        /// isInputRadioIgnoreEvent does the same in the other direction.
        /// </summary>
        private bool isChooseRadioIgnoreEvent = false;
        private bool isInputRadioIgnoreEvent = false;
        #endregion
        #region 控件绘制
        public BeidouImportPreBulkInput() : this(null) { }

        /// <summary>
        /// InitializeComponent must run first because every handler hooked below attaches to
        /// controls it creates.
        /// </summary>
        public BeidouImportPreBulkInput(WizardFrameForm wizard)
            : base(wizard)
        {
            this.InitializeComponent();
            bulkInputSize = DefaultBulkInputSize;
            this.selectIds = new List<long>();
            this.wizardInputTextBox1.BulkInputTextBox.TextChanged += new System.EventHandler(this.tbBulkInput_TextChanged);
            this.chooseTreeView.OnTreeNodeCheckedChange += this.AccountTreeSelectChanged;
            // Radio handlers are hooked after InitializeComponent has set
            // chooseRadioButton.Checked. That designer value therefore fires no handler, and the
            // designed layout (tree pane visible) stays the starting state.
            InitEvent();
        }

        private void InitEvent()
        {
            this.chooseRadioButton.CheckedChanged += new System.EventHandler(this.chooseRadioButton_CheckedChanged);
            this.inputRadioButton.CheckedChanged += new System.EventHandler(this.inputRadioButton_CheckedChanged);
        }

        /// <summary>
        /// Init may run only once, but SetCurrentPageInfo(0) and the title refresh happen on every
        /// entry.
        /// </summary>
        public override void OnEnterWizardPage()
        {
            base.OnEnterWizardPage();
            this.Init();
            this.Wizard.SetCurrentPageInfo(0);
        }
        /// <summary>
        /// Precondition: Wizard.Inputs must already hold "TitleObject" and "DestinationType". Both
        /// are read and used without null checks. After the first call only RefreshWizardFormUI
        /// runs, so type-dependent settings are not recomputed if TitleObject changes later.
        /// </summary>
        private void Init()
        {
            if (!inited)
            {
                TitleObject titleObject = Wizard.Inputs["TitleObject"] as TitleObject;
                //定义一个TemplateParameter 对象，不从外界获取，直接使用当前账户内容，第一行描述
                TemplateParameter tempPara = new TemplateParameter();
                tempPara.EngineType = titleObject.Account.SearchEngineID;
                tempPara.Expara.Negative = false;
                tempPara.Expara.NegativeLevel = NegativeLevel.RF;
                tempPara.Expara.NegativeType = NegativeType.Null;
                tempPara.Expara.CampaignLevel = false;
                tempPara.DetailType = titleObject.DetailType;
                tempPara.ObjectType = titleObject.ObjectType;
                
                // This same object is later changed in place by the radio handlers (IncludeParent)
                // and by OnLeaveWizardPage (DestParents or DestParent). BeginPreScan hands it to
                // ReadExcelEngine.
                Wizard.Inputs["TemplateParameter"] = tempPara;
                this.destinationType = (DestinationType)Wizard.Inputs["DestinationType"];
               
                SEMObjectBase account = SEMObjectManagementManager.Manager.CurrentAccount;
                // The button is already checked from InitializeComponent, so this assignment
                // raises no CheckedChanged and the layout is not shifted a second time.
                this.chooseRadioButton.Checked = true;
                SEMObjectBase campaign;     //推广计划
                SEMObjectBase adgroup;      //推广组

                // The starting target is taken from DestParent: a campaign alone, or a group
                // together with its campaign. Any other parent, or none (nothing chosen in the
                // tree), preselects nothing.
                switch (titleObject.DestParent != null ? titleObject.DestParent.ObjectType : SEMObjectType.Unknown)
                {
                    case SEMObjectType.Campaign:
                        campaign = titleObject.DestParent;
                        adgroup = null;
                        break;
                    case SEMObjectType.AdGroup:
                        campaign = titleObject.DestParent.Parent;
                        adgroup = titleObject.DestParent;
                        break;
                    default:
                        campaign = null;
                        adgroup = null;
                        break;
                }

                // The image and media-library buttons are shown only for ImageAd. Wherever they
                // are hidden, the description label is widened by both button widths to take their
                // space. ImageAd and BeidouPasterAD also show the default-link fields, which
                // BeginPreScan copies into the read manager.
                if (titleObject.ObjectType == SEMObjectType.ImageAd)
                {
                    InitDicImageLocalPath();
                    this.chooseImageBtn.Visible = true;
                    this.btnMediaLib.Visible = true;
                    this.wizardInputTextBox1.IsShowDefaultLinks = true;
                }
                else if (titleObject.ObjectType == SEMObjectType.BeidouPasterAD)
                {
                    wizardInputTextBox1.IsShowDefaultLinks = true;
                    this.chooseImageBtn.Visible = false;
                    this.btnMediaLib.Visible = false;
                    this.labDescription1.Width += this.chooseImageBtn.Width;
                    this.labDescription1.Width += this.btnMediaLib.Width;
                }
                else
                {
                    this.chooseImageBtn.Visible = false;
                    this.btnMediaLib.Visible = false;
                    this.labDescription1.Width += this.chooseImageBtn.Width;
                    this.labDescription1.Width += this.btnMediaLib.Width;
                }

                

                if (destinationType == DestinationType.Delete)
                {
                    // Delete mode only sets a title and delete samples. The replace checkbox is
                    // hidden below, so destinationType stays Delete.
                    InitForDelete(titleObject.ObjectType);
                }
                else
                {
                    // Import mode sets titles, replace-checkbox text and the sample format. Sample
                    // lookup throws for object types GetSampleMessage does not list.
                    InitForImport(titleObject.ObjectType);
                }
                // Replace is offered only for imports of types other than AdGroup.
                if (titleObject.ObjectType == SEMObjectType.AdGroup || destinationType == DestinationType.Delete)
                {
                    this.cboxReplace.Visible = false;
                }
                if (titleObject.ObjectType == SEMObjectType.AdGroup)
                {
                    this.chooseRadioButton.Text = "选择推广计划";
                    this.inputRadioButton.Text = "输入推广计划";
                }
                if (titleObject.ObjectType == SEMObjectType.Website || titleObject.ObjectType == SEMObjectType.BeidouKeyword)
                {
                    bulkInputSize = 10000;
                }
                else if (titleObject.ObjectType == SEMObjectType.SiteAdd || titleObject.ObjectType == SEMObjectType.ExcludeIp)
                {
                    bulkInputSize = 5000;
                }
                // ReadExcelEngine is static. The value set here is what the pre-scan reads unless
                // the replace checkbox changes it.
                ReadExcelEngine.OperateType = this.destinationType;
                this.importObjectType = titleObject.ObjectType;
                // Runs before the tree exists, so in choose mode the label starts at 0 parents,
                // for example "0×0=0/1000".
                UpdateInputLine();

                // InitDestTree must run while inited is still false so that it subscribes
                // AfterCheck. inited is set right after, and only then are the preselected nodes
                // checked.
                this.InitDestTree(titleObject.ObjectType, account, campaign, adgroup);

                inited = true;
                UpdateTreeState(titleObject.ObjectType, campaign, adgroup);
            }
            // Runs on every entry, so the wizard title follows destinationType even when Init is
            // skipped.
            RefreshWizardFormUI();
        }

        /// <summary>
        /// Reuses the static dictionary when it exists and empties it, so image paths from an
        /// earlier run do not carry over.
        /// </summary>
        private void InitDicImageLocalPath()
        {
            if (LocalImagePath == null)
            {
                LocalImagePath = new Dictionary<long, string>();
            }
            else if (LocalImagePath.Count > 0)
            {
                LocalImagePath.Clear();
            }
        }

        /// <summary>
        /// True only for keyword imports (not deletes) when KRUtil reports the right password.
        /// </summary>
        private bool CanKRQuery(SEMObjectType objectType, DestinationType destinationType)
        {
            return (objectType == SEMObjectType.BeidouKeyword && destinationType != DestinationType.Delete && KRUtil.HasRightPassword());
        }

        /// <summary>
        /// Every name except ExcludeIp's is lowercased before it goes into the description and
        /// replace texts. For AdGroup the display name is replaced with a fixed string.
        /// </summary>
        private void InitForImport(SEMObjectType objectType)
        {
            String objectName = SEMObjectUtils.GetObjectTypeText(objectType);
            if (objectType == SEMObjectType.AdGroup)
            {
                objectName = "推广组";
            }
            this.PageTitle = SR.Bulk_Replace_Form_Title(objectName);
            if (objectType == SEMObjectType.ExcludeIp)
            {
                this.labDescription1.Text = SR.Bulk_Update_Description(objectName);
            }
            else
            {
                this.labDescription1.Text = SR.Bulk_Update_Description(objectName.ToLower());
            }


            if (objectType == SEMObjectType.BeidouKeyword)
            {
                this.cboxReplace.Text = "用这些关键词替换目标推广组的关键词配置";
            }
            else if (objectType == SEMObjectType.ExcludeIp)
            {
                this.cboxReplace.Text = SR.Beidou_Bulk_Update_Replace(objectName);
            }
            else
            {
                this.cboxReplace.Text = SR.Beidou_Bulk_Update_Replace(objectName.ToLower());
            }
            // SetMaxWidth is fed the text box's current width, so it must be called again whenever
            // the radio handlers resize the box.
            ResetMaxWidth();
            // includeParent is false because the page starts in choose mode. With no objects,
            // GetShowTypeForMobile gives 0 (not on the mobile white list) or 1. This call also
            // resets the link fields and ReadExcelEngine.BeidouShowType as side effects.
            string[] message = GetSampleMessage(objectType, false);
            this.wizardInputTextBox1.SetDataFormatPanelVisible(true);
            this.wizardInputTextBox1.SetDataExamplePanelVisible(true);
            this.wizardInputTextBox1.SetDataFormatInfo(message[0]);
            this.wizardInputTextBox1.SetDataExampleInfo(message[1]);
            this.isBulkDelete = false;
        }

        /// <summary>
        /// Delete mode shows the delete format strings without parent columns, matching the
        /// starting choose mode.
        /// </summary>
        private void InitForDelete(SEMObjectType objectType)
        {
            String objectName = SEMObjectUtils.GetObjectTypeText(objectType);
            this.PageTitle = SR.Bulk_Delete_Form_Title(objectName.ToLower());
            InitDeleteMessageControl(false);
            this.isBulkDelete = true;
        }

        /// <summary>
        /// Runs on both forward and back. Each failing check shows a message, sets e.Cancel and
        /// returns before Wizard.Inputs["Source"] is written. Order: size limit, then parent
        /// selection, then replace confirmation, then parsing and pre-scan.
        /// </summary>
        public override void OnLeaveWizardPage(CancelEventArgs e, bool isForward)
        {
            // Counts only non-blank lines. In choose mode each line goes to every chosen parent,
            // so 400 lines × 3 parents = 1200, which exceeds the default 1000 and cancels.
            int len = GetValidInputLines();
            if (chooseRadioButton.Checked)
            {
                int tLen = len;
                TitleObject titleObject = this.Wizard.Inputs["TitleObject"] as TitleObject;
                int pLen = GetDestParents(titleObject.ObjectType).Count;
                len = tLen * pLen;
            }

            if (len > bulkInputSize)
            {
                SageMessageBox.Show(SR.BulkInputExceedSize(bulkInputSize.ToString()), SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
                return;
            }
            TitleObject tiTleObject = this.Wizard.Inputs["TitleObject"] as TitleObject;
            TemplateParameter tempPara = this.Wizard.Inputs["TemplateParameter"] as TemplateParameter;
            if (chooseRadioButton.Checked)
            {
                // Parents come from selectIds matched against the account. An empty tree selection
                // stops the page here even if the text is valid.
                tempPara.DestParents = GetDestParents(tiTleObject.ObjectType);
                if (tempPara.DestParents.Count <= 0)
                {
                    SageMessageBox.Show("请至少选择一个推广计划或推广组", SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    e.Cancel = true;
                    return;
                }
                tempPara.IncludeParent = false;
            }
            else
            {
                // In input mode the account is the destination. IncludeParent tells the reader
                // that each row begins with campaign (and group) names, as the parent-form samples
                // show.
                tempPara.DestParent = tiTleObject.Account;
                //针对逆向输入账户进行处理，账户也需要输入推广计划信息
                tempPara.IncludeParent = true;
            }

            if (this.cboxReplace.Checked)
            {
                // Declining unchecks the box. That raises cboxReplace_CheckedChanged, which sets
                // ReadExcelEngine.OperateType back to Import before the page stays open.
                if (SageMessageBox.Show("在添加新物料前，被选中的推广组下原有物料将被完全删除，确定要删除吗？", SR.MessageBox_Caption_Information, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) != DialogResult.OK)
                {
                    this.cboxReplace.Checked = false;
                    e.Cancel = true;
                    return;
                }
            }
            
            // Tab detection runs over the whole text, not per line. DetailType picks the per-field
            // cleanup in GetProcessStringMethod.
            Wizard.Inputs["Source"] = new SheetParameter()
            {
                SheetData = InputDateToArray(this.wizardInputTextBox1.BulkInputTextBox.Lines,
                this.wizardInputTextBox1.BulkInputTextBox.Text.Contains(SplitCharTab),
                (this.Wizard.Inputs["TitleObject"] as TitleObject).DetailType),
                SheetType = SourceType.Excel
            };
            // Empties the shared image path map right before the pre-scan for image ads.
            if (tiTleObject.ObjectType == SEMObjectType.ImageAd)
            {
                InitDicImageLocalPath();
            }
            // Called back to back on this thread. EndPreScan clears the wait cursor and sets Next
            // from the result that ReadExcelEngine.ImportManager.ReadObject holds once
            // BeidouPreScan returns.
            this.BeginPreScan();
            this.EndPreScan();
        }

        /// <summary>
        /// Tabs and commas count as blank, so text such as ",,\t" keeps Next disabled while "a"
        /// enables it.
        /// </summary>
        public override bool NextCanBeEnabled()
        {
            return !string.IsNullOrEmpty(this.wizardInputTextBox1.BulkInputTextBox.Text.Replace(SplitCharTab, ' ').Replace(SplitCharComma, ' ').Trim());
        }

        public bool IsBusy()
        {
            return false;
        }


        public void OnCancel(CancelEventArgs e)
        {
        }

        public void Release()
        {

        }

        public void Initialized()
        {
        }
        #endregion
        #region 控件事件

        /// <summary>
        /// Any edit invalidates an earlier pre-scan. NeedPreScan is set so later steps know the
        /// input changed.
        /// </summary>
        private void tbBulkInput_TextChanged(object sender, EventArgs e)
        {
            UpdateInputLine();
            this.Wizard.NextEnabled = this.NextCanBeEnabled();
            this.Wizard.Inputs["NeedPreScan"] = true;
        }

        /// <summary>
        /// Checked means delete-then-import (Both) and unchecked means plain Import. The static
        /// engine and this page are updated together, and the title is refreshed to match.
        /// </summary>
        private void cboxReplace_CheckedChanged(object sender, EventArgs e)
        {
            ReadExcelEngine.OperateType = cboxReplace.Checked ? DestinationType.Both : DestinationType.Import;
            this.destinationType = ReadExcelEngine.OperateType;
            RefreshWizardFormUI();
        }

        private void cboxKRQuery_CheckedChanged(object sender, EventArgs e)
        {
        }
        #endregion
        #region private methods

        /// <summary>
        /// 开始PreScan
        /// </summary>
        private void BeginPreScan()
        {
            // Order matters: the template must be loaded into ReadExcelEngine before
            // ImportManager.ReadObject is read and reset. The default links are copied into the
            // manager before BeidouPreScan uses them.
            ImportWizardHelper.ShowWaitCursor(this.Wizard);
            this.SetNextButtonEnable(false);
            // Clears any earlier cancel request so the new pre-scan is not stopped at once.
            ReadExcelEngine.UserCancel = false;
            TemplateParameter tempPara = this.Wizard.Inputs["TemplateParameter"] as TemplateParameter;
            ReadExcelEngine.GetTemplate(tempPara);
            SheetParameter sourcePara = this.Wizard.Inputs["Source"] as SheetParameter;
            ReadObject readObject = ReadExcelEngine.ImportManager.ReadObject as ReadObject;
            this.convertUtils = new ConvertSheetlUtils();
            // The lists are prepared on a local copy and written back, because readObject is
            // passed by ref and may be replaced.
            this.convertUtils.InitlReadObjectList(ref readObject);
            ReadExcelEngine.ImportManager.ReadObject = readObject;
            // Default links are pushed only when the link fields are shown (ImageAd and
            // BeidouPasterAD). The manager type decides which set of properties receives them.
            if (this.wizardInputTextBox1.IsShowDefaultLinks)
            {
                if(ReadExcelEngine.ImportManager is BeidouReadImageAdManager)
                {
                    BeidouReadImageAdManager manager = ReadExcelEngine.ImportManager as BeidouReadImageAdManager;
                    manager.DefaultClickLink = this.wizardInputTextBox1.DefaultClickLink;
                    manager.DefaultShowLink = this.wizardInputTextBox1.DefaultShowLink;
                    manager.DefaultMClickLink = this.wizardInputTextBox1.DefaultMClickLink;
                    manager.DefaultMShowLink = this.wizardInputTextBox1.DefaultMShowLink;
                }
                else if (ReadExcelEngine.ImportManager is BeidouReadWordAdManager)
                {
                    BeidouReadWordAdManager manager = ReadExcelEngine.ImportManager as BeidouReadWordAdManager;
                    manager.DefaultClickLink = this.wizardInputTextBox1.DefaultClickLink;
                    manager.DefaultShowLink = this.wizardInputTextBox1.DefaultShowLink;
                    manager.DefaultMClickLink = this.wizardInputTextBox1.DefaultMClickLink;
                    manager.DefaultMShowLink = this.wizardInputTextBox1.DefaultMShowLink;
                }
            }
            ReadExcelEngine.BeidouPreScan(sourcePara, tempPara);
        }

        /// <summary>
        /// 结束PreScan
        /// </summary>
        private void EndPreScan()
        {
            // NeedValidation is set on every pre-scan, so the validation step runs again after new
            // input.
            ImportWizardHelper.DisposeWaitCursor(this.Wizard);
            this.Wizard.Inputs["NeedValidation"] = true;

            Action setForUI = new Action(() =>
            {
                ReadObject readObject = ReadExcelEngine.ImportManager.ReadObject as ReadObject;
                // A missing unrecognized-rows table counts as 0 rows.
                int unrecordCount = readObject.UnRecognizedTable == null ? 0 : readObject.UnRecognizedTable.Rows.Count;

                // Next stays off only when all six result groups are empty. One unrecognized row
                // is enough to enable it, so the user can go on and see it.
                if ((readObject.NewObjects.Count < 1) && (readObject.DeleteObjects.Count < 1)
                    && (readObject.IgnorObjects.Count < 1) && (readObject.UpdateObjects.Count < 1)
                    && (readObject.ConvertObjects.Count < 1) && (unrecordCount < 1))
                {
                    this.SetNextButtonEnable(false);
                }
                else
                {
                    this.SetNextButtonEnable(true);
                }
            });

            // The check runs on the UI thread that owns this control.
            this.Invoke(setForUI);
        }

        /// <summary>
        /// If called off the UI thread, it re-invokes itself on that thread with the same argument
        /// and returns. Wizard.NextEnabled is only set on the owning thread.
        /// </summary>
        private void SetNextButtonEnable(bool enable)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(this.SetNextButtonEnable), enable);
                return;
            }
            this.Wizard.NextEnabled = enable;
        }

        /// <summary>
        /// Title text depends on both the current operation (Import, Both or Delete) and the object
        /// type.
        /// </summary>
        private void RefreshWizardFormUI()
        {
            ImportWizardHelper.ResetTitle(this.Wizard, this.destinationType, this.importObjectType);
        }

        private int GetValidInputLines()
        {
            // Lines that hold only whitespace are not counted. Lines such as ", ," are counted
            // here even though InputDateToArray later drops them.
            return this.wizardInputTextBox1.BulkInputTextBox.Lines.Count(item => !string.IsNullOrEmpty(item.Trim()));
        }

        /// <summary>
        /// Example in choose mode: 3 checked parents and 250 lines give "3×250=750/1000" in black,
        /// and 5 parents give "5×250=1250/1000" in red. In input mode only "250/1000" is shown.
        /// </summary>
        private void UpdateInputLine()
        {
            int len = GetValidInputLines();
            if (chooseRadioButton.Checked)
            {
                int tLen = len;
                TitleObject titleObject = this.Wizard.Inputs["TitleObject"] as TitleObject;
                int pLen = GetDestParents(titleObject.ObjectType).Count;
                len = tLen * pLen;
                labInputLine.Text = pLen + "×" + tLen + "=" + len + "/" + bulkInputSize;
            }
            else
            {
                labInputLine.Text = len + "/" + bulkInputSize;
            }
            labInputLine.ForeColor = len > bulkInputSize ? System.Drawing.Color.Red : System.Drawing.Color.Black;
        }

        /// <summary>
        /// Shorthand with no objects, so the mobile show type comes only from the white-list check.
        /// </summary>
        private String[] GetSampleMessage(SEMObjectType type,bool iscludeParent)
        {
            return this.GetSampleMessage(type, iscludeParent, null);
        }

        /// <summary>
        /// Returns {format text, example text}. The show type (0 single link pair, 1 default and
        /// mobile pairs, 2 mobile pair only) chooses the link columns for image and paster ads. It
        /// is also pushed into the link fields and ReadExcelEngine.BeidouShowType. incloudParent
        /// adds leading campaign and group name columns for input mode.
        /// </summary>
        private String[] GetSampleMessage(SEMObjectType type, bool incloudParent, IEnumerable<SEMObjectBase> objs)
        {  
            int showType = GetShowTypeForMobile(objs);
            ResetDefaultLink(showType);
            ReadExcelEngine.BeidouShowType = showType;
            // Show types other than 0 to 2 leave both strings empty for image and paster ads.
            string[] sampleMessage = new String[2] { string.Empty, string.Empty };
            string splitSymble = SplitCharComma.ToString();
            switch (type)
            {
                case SEMObjectType.ImageAd:
                    if (!incloudParent)
                    {
                        switch (showType)
                        {
                            case 0:
                                sampleMessage[0] = "格式：图片创意本地路径(必填)" + splitSymble + " 点击链接" + splitSymble + " 显示链接";
                                sampleMessage[1] = "例如：" + @"F:\图片物料\图片1.jpg" + splitSymble + " http://www.sample-shop.example" + splitSymble + " www.sample-shop.example";
                                break;
                            case 1:
                                sampleMessage[0] = "格式：图片创意本地路径(必填)" + splitSymble + " 默认点击链接" + splitSymble + " 默认显示链接" + splitSymble + " 移动点击链接" + splitSymble + " 移动显示链接";
                                sampleMessage[1] = "例如：" + @"F:\图片物料\图片1.jpg" + splitSymble + " http://www.sample-shop.example" + splitSymble + " www.sample-shop.example" + splitSymble + " http://m.sample-shop.example" + splitSymble + " m.sample-shop.example";
                                break;
                            case 2:
                                sampleMessage[0] = "格式：图片创意本地路径(必填)" + splitSymble + " 移动点击链接" + splitSymble + " 移动显示链接";
                                sampleMessage[1] = "例如：" + @"F:\图片物料\图片1.jpg" + splitSymble + " http://m.sample-shop.example" + splitSymble + " m.sample-shop.example" ;
                                break;
                            default:
                                break; 
                        }
                    }
                    else
                    {
                        switch (showType)
                        {
                            case 0:
                                sampleMessage[0] = "格式：推广计划名称(必填)" + splitSymble + " 推广组名称(必填)" + splitSymble + " 图片创意地址(必填)"
                                    + splitSymble + " 点击链接" + splitSymble + " 显示链接";
                                sampleMessage[1] = "例如：计划名" + splitSymble + " 组名" + splitSymble + " 图片地址" + splitSymble
                                    + " http://www.sample-shop.example" + splitSymble + " www.sample-shop.example";
                                break;
                            case 1:
                                sampleMessage[0] = "格式：推广计划名称(必填)" + splitSymble + " 推广组名称(必填)" + splitSymble + " 图片创意地址(必填)"
                                    + splitSymble + " 默认点击链接" + splitSymble + " 默认显示链接" + splitSymble + " 移动点击链接" + splitSymble + " 移动显示链接";
                                sampleMessage[1] = "例如：计划名" + splitSymble + " 组名" + splitSymble + " 图片地址" + splitSymble
                                    + " http://www.sample-shop.example" + splitSymble + " www.sample-shop.example" + splitSymble + " http://m.sample-shop.example" + splitSymble + " m.sample-shop.example";
                                break;
                            case 2:
                                sampleMessage[0] = "格式：推广计划名称(必填)" + splitSymble + " 推广组名称(必填)" + splitSymble + " 图片创意地址(必填)"
                                    + splitSymble + " 移动点击链接" + splitSymble + " 移动显示链接";
                                sampleMessage[1] = "例如：计划名" + splitSymble + " 组名" + splitSymble + " 图片地址" + splitSymble
                                    + " http://m.sample-shop.example" + splitSymble + " m.sample-shop.example";
                                break;
                            default:
                                break; 
                        }
                    }
                    break;
                // Paster rows have a title, an optional icon path and two description lines before
                // the link columns.
                case SEMObjectType.BeidouPasterAD:
                    if (!incloudParent)
                    {
                        switch (showType)
                        {
                            case 0:
                                sampleMessage[0] = "格式：标题(必填)" + splitSymble + " 图标创意本地路径" + splitSymble + " 描述第一行"
                                    + splitSymble + " 描述第二行" + splitSymble + " 点击链接" + splitSymble + " 显示链接";
                                sampleMessage[1] = "例如：文字标题" + splitSymble + " 图标地址" + splitSymble + " 描述一"
                                    + splitSymble + " 描述二" + splitSymble + " http://www.sample-shop.example" + splitSymble + " www.sample-shop.example";
                                break;
                            case 1:
                                sampleMessage[0] = "格式：标题(必填)" + splitSymble + " 图标创意本地路径" + splitSymble + " 描述第一行"
                                    + splitSymble + " 描述第二行" + splitSymble + " 默认点击链接" + splitSymble + " 默认显示链接" + splitSymble + " 移动点击链接" + splitSymble + " 移动显示链接";
                                sampleMessage[1] = "例如：文字标题" + splitSymble + " 图标地址" + splitSymble + " 描述一"
                                    + splitSymble + " 描述二" + splitSymble + " http://www.sample-shop.example" + splitSymble + " www.sample-shop.example" + splitSymble + " http://m.sample-shop.example" + splitSymble + " m.sample-shop.example";
                                break;
                            case 2:
                                sampleMessage[0] = "格式：标题(必填)" + splitSymble + " 图标创意本地路径" + splitSymble + " 描述第一行"
                                    + splitSymble + " 描述第二行" + splitSymble + " 移动点击链接" + splitSymble + " 移动显示链接";
                                sampleMessage[1] = "例如：文字标题" + splitSymble + " 图标地址" + splitSymble + " 描述一"
                                    + splitSymble + " 描述二" + splitSymble + " http://m.sample-shop.example" + splitSymble + " m.sample-shop.example";
                                break;
                            default:
                                break; 
                        }
                    }
                    else
                    {
                        switch (showType)
                        {
                            case 0:
                                sampleMessage[0] = "格式：推广计划名称(必填)" + splitSymble + " 推广组名称(必填)" + splitSymble + " 文字创意标题(必填)"
                                    + splitSymble + " 图标创意本地路径" + splitSymble + " 描述第一行" + splitSymble + " 描述第二行"
                                    + splitSymble + " 点击链接" + splitSymble + " 显示链接";
                                sampleMessage[1] = "例如：计划名" + splitSymble + " 组名" + splitSymble + " 文字标题" + splitSymble + " 图标地址"
                                    + splitSymble + " 描述一" + splitSymble + " 描述二" + splitSymble + " http://www.sample-shop.example" + splitSymble
                                    + " www.sample-shop.example";
                                break;
                            case 1:
                                sampleMessage[0] = "格式：推广计划名称(必填)" + splitSymble + " 推广组名称(必填)" + splitSymble + " 文字创意标题(必填)"
                                    + splitSymble + " 图标创意本地路径" + splitSymble + " 描述第一行" + splitSymble + " 描述第二行"
                                    + splitSymble + " 默认点击链接" + splitSymble + " 默认显示链接" + splitSymble + " 移动点击链接" + splitSymble + " 移动显示链接";
                                sampleMessage[1] = "例如：计划名" + splitSymble + " 组名" + splitSymble + " 文字标题" + splitSymble + " 图标地址"
                                    + splitSymble + " 描述一" + splitSymble + " 描述二" + splitSymble + " http://www.sample-shop.example" + splitSymble
                                    + " www.sample-shop.example" + splitSymble + " http://m.sample-shop.example" + splitSymble + " m.sample-shop.example";
                                break;
                            case 2:
                                sampleMessage[0] = "格式：推广计划名称(必填)" + splitSymble + " 推广组名称(必填)" + splitSymble + " 文字创意标题(必填)"
                                    + splitSymble + " 图标创意本地路径" + splitSymble + " 描述第一行" + splitSymble + " 描述第二行"
                                    + splitSymble + " 移动点击链接" + splitSymble + " 移动显示链接";
                                sampleMessage[1] = "例如：计划名" + splitSymble + " 组名" + splitSymble + " 文字标题" + splitSymble + " 图标地址"
                                    + splitSymble + " 描述一" + splitSymble + " 描述二" + splitSymble + " http://m.sample-shop.example" + splitSymble
                                    + " m.sample-shop.example";
                                break;
                            default:
                                break; 
                        }
                    }
                    break;
                // The remaining types have no link columns and use literal commas, so their
                // samples do not depend on the show type.
                case SEMObjectType.AdGroup:
                    if (!incloudParent)
                    {
                        sampleMessage[0] = "格式：推广组(必填),启用/暂停,展现类型,投放网络,行为,出价";
                        sampleMessage[1] = "例如：推广组_1,启用,固定,全网,无,1.0";
                    }
                    else
                    {
                        sampleMessage[0] = "格式：推广计划名称(必填),推广组名称(必填),启用/暂停,展现类型,投放网络,行为,出价";
                        sampleMessage[1] = "例如：推广计划_1,推广组_1,启用,固定,全网,无,1.0";
                    }
                    break;
                case SEMObjectType.Website:
                    if (!incloudParent)
                    {
                        sampleMessage[0] = "格式：网站主域(必填),出价";
                        sampleMessage[1] = "例如：abc.com,1.00";
                    }
                    else
                    {
                        sampleMessage[0] = "格式：推广计划名称(必填),推广组名称(必填),网站主域(必填),出价";
                        sampleMessage[1] = "例如：推广计划_1,推广组_1,abc.com,1.00";
                    }
                    break;
                case SEMObjectType.SiteAdd:
                    if (!incloudParent)
                    {
                        sampleMessage[0] = "格式：网站主域或二级域名(必填)";
                        sampleMessage[1] = "例如：abc.com或1.abc.com";
                    }
                    else
                    {
                        sampleMessage[0] = "格式：推广计划名称(必填),推广组名称(必填),网站主域或二级域名(必填)";
                        sampleMessage[1] = "例如：推广计划_1,推广组_1,abc.com或1.abc.com";
                    }
                    break;
                case SEMObjectType.BeidouKeyword:
                    if (!incloudParent)
                    {
                        sampleMessage[0] = "格式：关键词(必填)";
                        sampleMessage[1] = "例如：汽车";
                    }
                    else
                    {
                        sampleMessage[0] = "格式：推广计划名称(必填),推广组名称(必填),关键词(必填)";
                        sampleMessage[1] = "例如：推广计划_1,推广组_1,汽车";
                    }
                    break;
                case SEMObjectType.ExcludeIp:
                    if (!incloudParent)
                    {
                        sampleMessage[0] = "格式：IP地址";
                        sampleMessage[1] = "例如：203.0.113.76";
                    }
                    else
                    {
                        sampleMessage[0] = "格式：推广计划名称(必填),推广组名称(必填),IP地址(必填)";
                        sampleMessage[1] = "例如：计划名,组名,203.0.113.76";
                    }
                    break;
                // Any object type not listed here stops the page with an exception, including
                // during Init.
                default:
                    throw new ApplicationException();
            }
            return sampleMessage;
        }

        /// <summary>
        /// 根据选择的账户和推广组判断移动展现类型
        /// 这块代码的初衷是1.推广组的创建、修改、札记--根据推广组判断  
        /// 2.逆向修改--根据所有选中的账户判断
        /// 3.逆向创建--根据当前账户判断
        /// 即针对包含推广组object的判断
        /// 和非推广组新建时，objs为null，新建时默认为“无限制”
        /// </summary>
        /// <param name="objs"></param>
        /// <returns></returns>
        private static int GetShowTypeForMobile(IEnumerable<SEMObjectBase> objs)
        {
            // Traces: not on the mobile white list gives 0. No objects (null or empty) gives 1.
            // Any BeidouCampaign whose Device is not All gives 1. Otherwise, including when no
            // object is a BeidouCampaign, it gives 2.
            if (!BeidouMobileUtil.IsMobileWhiteList())
                return 0;
            if (objs == null || objs.Count() == 0)
                return 1;
            BeidouCampaign cam;
            foreach (var obj in objs)
            {
                cam = obj as BeidouCampaign;
                if (cam != null && cam.Device != DeviceType.All)
                    return 1;
            }
            return 2;
        }

        /// <summary>
        /// Example with comma splitting: lines {"a,b", "", "c"} become rows {"a","b"} and {"c"} in
        /// a 2×2 array. Cell [1,1] stays null because the width is the longest row. Lines whose
        /// fields are all blank, such as ", ,", are skipped. An empty input gives a 0×0 array.
        /// </summary>
        private static string[,] InputDateToArray(string[] strings, bool isTabSplit, SEMObjectDetailType detailType)
        {
            char splitChar = isTabSplit ? SplitCharTab : SplitCharComma;
            int maxLength = 0;
            string[] fields;
            List<string[]> jaggedArray = new List<string[]>(strings.Length);
            string replaceStr;
            foreach (string line in strings)
            {
                replaceStr = line;
                // Only lines that start with the media prefix are changed, but Replace then
                // changes every occurrence of the prefix in that line.
                if (line.Trim().StartsWith(MEDIALIB))
                {
                    replaceStr = line.Replace(MEDIALIB, FileCacheLocation.BeidouAdMakerPath);
                }

                fields = replaceStr.Split(splitChar);
                if (fields.Length == 0 || string.IsNullOrEmpty(String.Join(string.Empty, fields).Trim()))
                {
                    continue;
                }
                maxLength = Math.Max(maxLength, fields.Length);
                jaggedArray.Add(fields);
            }
            // Rows shorter than maxLength leave their trailing cells null, not empty strings.
            string[,] arrayTwoDimension = new string[jaggedArray.Count, maxLength];
            int i = 0, k = 0;
            
            // The cleanup function is picked once and applied to every field that is copied.
            Func<string, string> processString = GetProcessStringMethod(detailType);
            foreach (var rowFields in jaggedArray)
            {

                foreach (string field in rowFields)
                {
                    arrayTwoDimension[i, k++] = processString.Invoke(field);
                }
                i++;
                k = 0;
            }
            return arrayTwoDimension;

        }

        /// <summary>
        /// Keyword (QT word) and relevance-site details get PhoenixObjectUtils.NormalizedString,
        /// and all other details get a trimmed string.
        /// </summary>
        private static Func<string, string> GetProcessStringMethod(SEMObjectDetailType detailType)
        {
            switch (detailType)
            {
                case SEMObjectDetailType.BeidouQTWord:
                case SEMObjectDetailType.BeidouRelevanceSite:
                    return PhoenixObjectUtils.NormalizedString;
                default:
                    return PhoenixObjectUtils.GetTrimString;
            }
        }

        /// <summary>
        /// Checks the preselected item. With AdGroup it checks the top-level campaign node, since
        /// campaigns are the leaves there. For other types it checks the matching group under any
        /// campaign, and only when a group was preselected.
        /// </summary>
        private void UpdateTreeState(SEMObjectType destType, SEMObjectBase campaign, SEMObjectBase adgroup)
        {
            // Gives the tree focus before nodes are checked.
            chooseTreeView.Select();
            if (destType == SEMObjectType.AdGroup)
            {
                if (campaign != null)
                {
                    foreach (TreeNode node in chooseTreeView.Nodes)
                    {
                        if ((node.Tag as SEMObjectBase).ID == campaign.ID)
                        {
                            node.Checked = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                if (campaign != null)
                {
                    foreach (TreeNode node in chooseTreeView.Nodes)
                    {
                        foreach (TreeNode cNode in node.Nodes)
                        {
                            if (adgroup != null && (cNode.Tag as SEMObjectBase).ID == adgroup.ID)
                            {
                                cNode.Checked = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Result is in account order (each campaign, then its children), not in the order the user
        /// checked. One list is used for both campaign and group IDs.
        /// </summary>
        private List<SEMObjectBase> GetDestParents(SEMObjectType destType)
        {
            List<SEMObjectBase> parents = new List<SEMObjectBase>();
            if (this._account!= null && this._account.Campaigns != null)
            {
                foreach (SEMObjectBase item in this._account.Campaigns)
                {
                    if (this.selectIds.Contains(item.ID))
                    {
                        parents.Add(item);
                    }
                    if (item.Children != null)
                    {
                        foreach (SEMObjectBase citem in item.Children)
                        {
                            if (this.selectIds.Contains(citem.ID))
                            {
                                parents.Add(citem);
                            }
                        }
                    }
                }
            }
            return parents;
        }

        /// <summary>
        /// Clears and rebuilds the tree from the account's children. Campaigns are filtered by what
        /// the object type can target, and the preselected campaign and group are moved to the top.
        /// Campaigns with groups under them become parent nodes with group children, so which IDs
        /// reach selectIds depends on this shape.
        /// </summary>
        private void InitDestTree(SEMObjectType destType, SEMObjectBase account, SEMObjectBase campaign, SEMObjectBase adgroup)
        {
            if (!this.inited)
            {
                this.chooseTreeView.AfterCheck += new TreeViewEventHandler(this.chooseTreeView_AfterCheck);
            }
            // Set before the null check, so a missing account clears _account and GetDestParents
            // then returns nothing.
            _account = account as SEMAccountBase;
            List<SEMObjectBase> listCampaign = null;
            TreeNode firstNode = null;
            if (account == null)
            {
                return;
            }
            listCampaign = account.Children.ToList<SEMObjectBase>();
            // Uses the objects' own default ordering. The ToList copy keeps the account's child
            // collection unchanged.
            listCampaign.Sort();
            if (listCampaign == null || listCampaign.Count == 0)
            {
                return;
            }
            switch (destType)
            {
                case SEMObjectType.AdGroup:
                    // Campaign mode only drops deleted campaigns. All other types keep a campaign
                    // only if at least one of its groups fits the type.
                    listCampaign = listCampaign.Where(c => c.LocalStatus != SEMObjectStatus.Deleted).ToList();
                    break;
                case SEMObjectType.ImageAd:
                    listCampaign = listCampaign.Where(cam => cam.Children.Where(group => (group as BeidouAdGroup).DisplayType != 0).Count() > 0).ToList();
                    break;
                case SEMObjectType.BeidouPasterAD:
                    // Keeps campaigns with at least one group whose DisplayType has the Text bit
                    // set.
                    listCampaign = listCampaign.Where(cam => cam.Children.Where(group => (short)((group as BeidouAdGroup).DisplayType & AdgroupDisplayTypes.Text) == (short)AdgroupDisplayTypes.Text).Count() > 0).ToList();
                    break;
                case SEMObjectType.Website:
                    listCampaign = listCampaign.Where(cam => cam.Children.Where(group => (group as BeidouAdGroup).TargetRangeType == AdgroupTargetRangeType.TargetBaiduPic).Count() > 0).ToList();
                    break;
                case SEMObjectType.SiteAdd:
                    listCampaign = listCampaign.Where(cam => cam.Children.Count() > 0).ToList();
                    break;
                case SEMObjectType.BeidouKeyword:
                    listCampaign = listCampaign.Where(cam => cam.Children.Where(group => (group as BeidouAdGroup).AdGroupTargetType == AdgroupTargetInfoType.Query).Count() > 0).ToList();
                    break;
                default:
                    listCampaign = listCampaign.Where(cam => cam.Children.Where(group => group.LocalStatus != SEMObjectStatus.Deleted).Count() > 0).ToList();
                    break;
            }
            chooseTreeView.Nodes.Clear();
            // Campaigns become leaf nodes here, so checking them adds campaign IDs to selectIds.
            if (destType == SEMObjectType.AdGroup)
            {
                if(campaign!= null)
                {
                    SortListAccordingID(campaign.ID, listCampaign);
                }
                foreach (SEMObjectBase item in listCampaign)
                {
                    firstNode = new TreeNode(item.Name);
                    firstNode.Tag = item;
                    this.chooseTreeView.Nodes.Add(firstNode);
                }
            }
            else
            {
                // The campaign moves to the top only when a group was also preselected. A
                // campaign-only preselection leaves the order unchanged.
                if (campaign != null && adgroup != null)
                {
                    SortListAccordingID(campaign.ID, listCampaign);
                }
                foreach (SEMObjectBase item in listCampaign)
                {
                    List<SEMObjectBase> listAdgroup = item.Children.ToList<SEMObjectBase>();
                    listAdgroup.Sort();
                    switch (destType)
                    {
                        case SEMObjectType.ImageAd:
                            listAdgroup = listAdgroup.Where(group => (group as BeidouAdGroup).DisplayType != 0).ToList();
                            break;
                        case SEMObjectType.BeidouPasterAD:
                            listAdgroup = listAdgroup.Where(group => ((short)(group as BeidouAdGroup).DisplayType & (short)AdgroupDisplayTypes.Text) == (short)AdgroupDisplayTypes.Text).ToList();
                            break;
                        case SEMObjectType.Website:
                            listAdgroup = listAdgroup.Where(group => (group as BeidouAdGroup).TargetRangeType == AdgroupTargetRangeType.TargetBaiduPic).ToList();
                            break;
                        case SEMObjectType.BeidouKeyword:
                            listAdgroup = listAdgroup.Where(group => (group as BeidouAdGroup).AdGroupTargetType == AdgroupTargetInfoType.Query).ToList();
                            break;
                        default:
                            break;
                    }
                    // The preselected group is moved to the front and checked by ProduceTreeNode.
                    if(adgroup!= null)
                    {
                        SortListAccordingID(adgroup.ID, listAdgroup);
                    }
                    firstNode = new TreeNode(item.Name, ProduceTreeNode(listAdgroup, adgroup));
                    firstNode.Tag = item;
                    this.chooseTreeView.Nodes.Add(firstNode);
                }
            }
        }

        private void chooseTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {

        }

        /// <summary>
        /// Builds one node per object with the object in Tag. The node whose ID matches the
        /// preselected group starts checked. A null list gives an empty array.
        /// </summary>
        private TreeNode[] ProduceTreeNode(IEnumerable<SEMObjectBase> tr, SEMObjectBase adgroup)
        {
            List<TreeNode> result = new List<TreeNode>();
            if (tr != null)
            {
                TreeNode node;
                foreach (SEMObjectBase obj in tr)
                {
                    node = new TreeNode(obj.Name);
                    node.Tag = obj;
                    if (adgroup != null && adgroup.ID == obj.ID)
                    {
                        node.Checked = true;
                    }
                    result.Add(node);
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// searchText must already be lowercase. Names are lowercased before the Contains test, so
        /// "Shop" matches "sh".
        /// </summary>
        private TreeNode[] ProduceTreeNodeForSearch(IEnumerable<SEMObjectBase> tr, string searchText)
        {
            List<TreeNode> result = new List<TreeNode>();
            if (tr != null)
            {
                TreeNode node;
                foreach (SEMObjectBase obj in tr)
                {
                    if (obj.Name.ToLower().Contains(searchText))
                    {
                        node = new TreeNode(obj.Name);
                        node.Tag = obj;
                        result.Add(node);
                    }
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Moves the first object with the given ID to the front: [A, B, C] with C's ID becomes [C,
        /// A, B]. The break is required because the list is changed while being enumerated, and
        /// continuing the foreach would throw.
        /// </summary>
        private void SortListAccordingID(long id, List<SEMObjectBase> ls)
        {
            if (ls == null || ls.Count == 0)
            {
                return;
            }
            int index = 0;
            foreach (SEMObjectBase obj in ls)
            {
                if(obj.ID == id)
                {
                    ls.RemoveAt(index);
                    ls.Insert(0, obj);
                    break;
                }
                index++;
            }
        }

        /// <summary>
        /// Picks the delete format and example with or without leading parent columns.
        /// </summary>
        private void InitDeleteMessageControl(bool includeParent)
        {
            if (includeParent)
            {
                this.labDescription1.Text = SR.Bulk_Delete_Sample_Message_Keyword_FullParent;
                this.wizardInputTextBox1.SetDataFormatInfo(SR.Bulk_Delete_Keyword_With_Parent_Data_Format);
                this.wizardInputTextBox1.SetDataExampleInfo(SR.Bulk_Delete_Keyword_With_Parent_Data_Example);
            }
            else
            {
                this.labDescription1.Text = SR.Bulk_Delete_Sample_Message_Keyword;
                this.wizardInputTextBox1.SetDataFormatInfo(SR.Bulk_Delete_Keyword_Data_Format);
                this.wizardInputTextBox1.SetDataExampleInfo(SR.Bulk_Delete_Keyword_Data_Example);
            }
        }

        /// <summary>
        /// Refreshes samples for the template's IncludeParent, stores the template as the shared
        /// one, and marks the input for a new pre-scan.
        /// </summary>
        private void importDestination1_TemplateParaChanged(TemplateParameter templateParameter)
        {
            if (isBulkDelete)
            {
                InitDeleteMessageControl(templateParameter.IncludeParent);
            }
            else
            {
                string[] message = GetSampleMessage(templateParameter.ObjectType, templateParameter.IncludeParent);
                this.wizardInputTextBox1.SetDataFormatInfo(message[0]);
                this.wizardInputTextBox1.SetDataExampleInfo(message[1]);
            }
       
           
            this.Wizard.Inputs["TemplateParameter"] = templateParameter;
            this.Wizard.Inputs["NeedPreScan"] = true;
        }

        /// <summary>
        /// Same sample refresh as above, but the template already in Wizard.Inputs is changed in
        /// place, so nothing is stored again.
        /// </summary>
        private void SetMessage(TemplateParameter templateParameter)
        {
            if (isBulkDelete)
            {
                InitDeleteMessageControl(templateParameter.IncludeParent);
            }
            else
            {
                string[] message = GetSampleMessage(templateParameter.ObjectType, templateParameter.IncludeParent);
                this.wizardInputTextBox1.SetDataFormatInfo(message[0]);
                this.wizardInputTextBox1.SetDataExampleInfo(message[1]);
            }
            this.Wizard.Inputs["NeedPreScan"] = true;
        }

        /// <summary>
        /// Switches to typed parents. The tree pane is hidden and the description, text box and
        /// replace checkbox shift left by the pane's width, with the label and text box widened by
        /// it. The choose handler reverses each shift exactly, so the two must stay paired.
        /// </summary>
        private void inputRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (isInputRadioIgnoreEvent)
                return;
            if (this.inputRadioButton.Checked)
            {
                this.chooseTreeView.Visible = false;
                this.btnSearch.Visible = false;
                this.txtSearch.Visible = false;
                this.paneTreeView.Visible = false;
                this.labDescription1.Location = new System.Drawing.Point(this.labDescription1.Location.X - this.paneTreeView.Width, this.labDescription1.Location.Y);
                this.labDescription1.Width = this.labDescription1.Width + this.paneTreeView.Width;
                this.wizardInputTextBox1.Location = new System.Drawing.Point(this.wizardInputTextBox1.Location.X - this.paneTreeView.Width, this.wizardInputTextBox1.Location.Y);
                this.wizardInputTextBox1.Width = this.wizardInputTextBox1.Width + this.paneTreeView.Width;
                this.cboxReplace.Location = new System.Drawing.Point(this.cboxReplace.Location.X - this.paneTreeView.Width, this.cboxReplace.Location.Y);
                // Unchecked with the flag set, so the choose handler does not undo this layout.
                isChooseRadioIgnoreEvent = true;
                this.chooseRadioButton.Checked = false;
                isChooseRadioIgnoreEvent = false;
                TemplateParameter parameter = this.Wizard.Inputs["TemplateParameter"] as TemplateParameter; 
                // Rows must now carry campaign and group names. The samples below switch to the
                // parent form.
                parameter.IncludeParent = true;
                if (parameter.ObjectType == SEMObjectType.ImageAd)
                {
                    this.chooseImageBtn.Visible = false;
                    this.btnMediaLib.Visible = false;
                }
                ResetMaxWidth();
                this.SetMessage(parameter);

                // Saves the choose-mode rows and restores what was typed in input mode earlier
                // (empty the first time).
                Lines2 = this.wizardInputTextBox1.BulkInputTextBox.Lines.ToList();
                this.wizardInputTextBox1.BulkInputTextBox.Lines = Lines1.ToArray();
                // Recounts without parents, since input mode is not multiplied.
                UpdateInputLine();
            }
        }

        /// <summary>
        /// Switches back to tree selection by showing the pane and moving the same three controls
        /// right by its width.
        /// </summary>
        private void chooseRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (isChooseRadioIgnoreEvent)
                return;
            if (this.chooseRadioButton.Checked)
            {
                this.chooseTreeView.Visible = true;
                this.btnSearch.Visible = true;
                this.txtSearch.Visible = true;
                this.paneTreeView.Visible = true;
                this.labDescription1.Location = new System.Drawing.Point(this.labDescription1.Location.X + this.paneTreeView.Width, this.labDescription1.Location.Y);
                this.labDescription1.Width = this.labDescription1.Width - this.paneTreeView.Width;
                this.wizardInputTextBox1.Location = new System.Drawing.Point(this.wizardInputTextBox1.Location.X + this.paneTreeView.Width, this.wizardInputTextBox1.Location.Y);
                this.wizardInputTextBox1.Width = this.wizardInputTextBox1.Width - this.paneTreeView.Width;
                this.cboxReplace.Location = new System.Drawing.Point(this.cboxReplace.Location.X + this.paneTreeView.Width, this.cboxReplace.Location.Y);

                isInputRadioIgnoreEvent = true;
                this.inputRadioButton.Checked = false;
                isInputRadioIgnoreEvent = false;
                TemplateParameter parameter = this.Wizard.Inputs["TemplateParameter"] as TemplateParameter;
                parameter.IncludeParent = false; 
                if (parameter.ObjectType == SEMObjectType.ImageAd)
                {
                    this.chooseImageBtn.Visible = true;
                    this.btnMediaLib.Visible = true;
                }
                // Saves the input-mode rows and restores the choose-mode rows kept by the input
                // handler.
                Lines1 = this.wizardInputTextBox1.BulkInputTextBox.Lines.ToList();
                this.wizardInputTextBox1.BulkInputTextBox.Lines = Lines2.ToArray();
                ResetMaxWidth();
                this.SetMessage(parameter);
            
                UpdateInputLine();
            }
        }

        /// <summary>
        /// Selected file paths are appended as new lines after the existing text, one path per
        /// line, with no link columns.
        /// </summary>
        private void chooseImageBtn_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileOpenDialog = new OpenFileDialog();
            fileOpenDialog.Multiselect = true;
            fileOpenDialog.FileName = "";
            fileOpenDialog.Filter = "创意素材 (*.gif;*.jpg;*.jpeg;*.swf)|*.gif;*.jpg;*.jpeg;*.swf";
            fileOpenDialog.Title = "选择图像";
            if (fileOpenDialog.ShowDialog() == DialogResult.OK)
            {
                this.wizardInputTextBox1.BulkInputTextBox.Lines = this.wizardInputTextBox1.BulkInputTextBox.Lines.Concat(fileOpenDialog.FileNames).ToArray();
            }
        }
        #endregion

        /// <summary>
        /// Clearing the search box rebuilds the full tree right away, without Enter or the button.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtSearch.Text))
            {
                this.btnSearch_Click(sender, e);
            }
        }
        /// <summary>
        /// Enter runs the search. An empty box is ignored here because the text-changed handler has
        /// already restored the tree.
        /// </summary>
        private void txtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.btnSearch_Click_1(sender, e);
            }
        }
        /// <summary>
        /// Re-applies selectIds to freshly built nodes. Top-level leaves (campaigns) are matched by
        /// their own ID, and for parent nodes only the children are set. ignoreEvent keeps
        /// AccountTreeSelectChanged from recounting for each node, with a single recount at the
        /// end.
        /// </summary>
        private void setCheckedNode()
        {
            this.ignoreEvent = true;
            foreach (TreeNode item in this.chooseTreeView.Nodes)
            {
                if (item.Nodes.Count == 0)
                {
                    if (this.selectIds.Contains((item.Tag as SEMObjectBase).ID))
                    {
                        item.Checked = true;
                    }
                    else
                    {
                        item.Checked = false;
                    }
                }
                else
                {
                    foreach (TreeNode citem in item.Nodes)
                    {
                        if (this.selectIds.Contains((citem.Tag as SEMObjectBase).ID))
                        {
                            citem.Checked = true;
                        }
                        else
                        {
                            citem.Checked = false;
                        }
                    }
                }
            }
            this.ignoreEvent = false;
            UpdateInputLine();
        }
        /// <summary>
        /// Runs only with a non-empty keyword. An empty box is handled by txtSearch_TextChanged.
        /// </summary>
        private void btnSearch_Click_1(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtSearch.Text))
            {
                this.btnSearch_Click(sender, e);
            }
        }
        /// <summary>
        /// Works out the preselected campaign and group again the way Init does, then rebuilds the
        /// tree. An empty keyword restores the full tree, collapsed and scrolled to the first node.
        /// Otherwise campaigns and groups are filtered by a case-insensitive name match.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            TitleObject tiTleObject = this.Wizard.Inputs["TitleObject"] as TitleObject;
            this.destinationType = (DestinationType)(this.Wizard.Inputs["DestinationType"]);
            SEMObjectBase account = SEMObjectManagementManager.Manager.CurrentAccount;
            SEMObjectBase campaign;     //推广计划
            SEMObjectBase adgroup;      //推广组

            switch (tiTleObject.DestParent != null ? tiTleObject.DestParent.ObjectType : SEMObjectType.Unknown)
            {
                case SEMObjectType.Campaign:
                    campaign = tiTleObject.DestParent;
                    adgroup = null;
                    break;
                case SEMObjectType.AdGroup:
                    campaign = tiTleObject.DestParent.Parent;
                    adgroup = tiTleObject.DestParent;
                    break;
                default:
                    campaign = null;
                    adgroup = null;
                    break;
            }
            List<SEMObjectBase> listCampaign = null;
            TreeNode firstNode = null;
            if (account == null)
            {
                return;
            }
            // Trimmed and lowercased once, and ProduceTreeNodeForSearch relies on that lowercase
            // form.
            string keyWord = this.txtSearch.Text.Trim().ToLower();
            if (string.IsNullOrEmpty(keyWord))
            {
                this.chooseTreeView.BeginUpdate();
                this.InitDestTree(tiTleObject.ObjectType, account, campaign, adgroup);
                this.setCheckedNode();
                this.chooseTreeView.CollapseAll();
                if (this.chooseTreeView.Nodes.Count > 0)
                {
                    this.chooseTreeView.Nodes[0].EnsureVisible();
                }
                this.chooseTreeView.EndUpdate();
                return;
            }

            // Same per-type campaign filter as InitDestTree, except that no branch drops deleted
            // campaigns.
            listCampaign = account.Children.ToList<SEMObjectBase>();
            listCampaign.Sort();
            if (listCampaign == null || listCampaign.Count == 0)
            {
                return;
            }
            switch (tiTleObject.ObjectType)
            {
                case SEMObjectType.ImageAd:
                    listCampaign = listCampaign.Where(cam => cam.Children.Where(group => (group as BeidouAdGroup).DisplayType != 0).Count() > 0).ToList();
                    break;
                case SEMObjectType.BeidouPasterAD:
                    listCampaign = listCampaign.Where(cam => cam.Children.Where(group => (short)((group as BeidouAdGroup).DisplayType & AdgroupDisplayTypes.Text) == (short)AdgroupDisplayTypes.Text).Count() > 0).ToList();
                    break;
                case SEMObjectType.Website:
                    listCampaign = listCampaign.Where(cam => cam.Children.Where(group => (group as BeidouAdGroup).TargetRangeType == AdgroupTargetRangeType.TargetBaiduPic).Count() > 0).ToList();
                    break;
                case SEMObjectType.SiteAdd:
                    listCampaign = listCampaign.Where(cam => cam.Children.Count() > 0).ToList();
                    break;
                case SEMObjectType.BeidouKeyword:
                    listCampaign = listCampaign.Where(cam => cam.Children.Where(group => (group as BeidouAdGroup).AdGroupTargetType == AdgroupTargetInfoType.Query).Count() > 0).ToList();
                    break;
                default:
                    break;
            }
            this.chooseTreeView.BeginUpdate();
            this.chooseTreeView.Nodes.Clear();
            if (tiTleObject.ObjectType == SEMObjectType.AdGroup)
            {
                if (campaign != null)
                {
                    SortListAccordingID(campaign.ID, listCampaign);
                }
                foreach (SEMObjectBase item in listCampaign)
                {
                    if (item.Name.ToLower().Contains(keyWord))
                    {
                        firstNode = new TreeNode(item.Name);
                        firstNode.Tag = item;
                        this.chooseTreeView.Nodes.Add(firstNode);
                    }
                }
            }
            else
            {
                if (campaign != null && adgroup != null)
                {
                    SortListAccordingID(campaign.ID, listCampaign);
                }
                foreach (SEMObjectBase item in listCampaign)
                {
                    List<SEMObjectBase> listAdgroup = item.Children.ToList<SEMObjectBase>();
                    listAdgroup.Sort();
                    switch (tiTleObject.ObjectType)
                    {
                        case SEMObjectType.ImageAd:
                            listAdgroup = listAdgroup.Where(group => (group as BeidouAdGroup).DisplayType != 0).ToList();
                            break;
                        case SEMObjectType.BeidouPasterAD:
                            listAdgroup = listAdgroup.Where(group => ((short)(group as BeidouAdGroup).DisplayType & (short)AdgroupDisplayTypes.Text) == (short)AdgroupDisplayTypes.Text).ToList();
                            break;
                        case SEMObjectType.Website:
                            listAdgroup = listAdgroup.Where(group => (group as BeidouAdGroup).TargetRangeType == AdgroupTargetRangeType.TargetBaiduPic).ToList();
                            break;
                        case SEMObjectType.BeidouKeyword:
                            listAdgroup = listAdgroup.Where(group => (group as BeidouAdGroup).AdGroupTargetType == AdgroupTargetInfoType.Query).ToList();
                            break;
                        default:
                            break;
                    }
                    if (adgroup != null)
                    {
                        SortListAccordingID(adgroup.ID, listAdgroup);
                    }
                    // A campaign whose name matches keeps all its type-filtered groups and opens
                    // expanded. Otherwise it appears only if some of its groups match, and then
                    // only those groups.
                    if (item.Name.ToLower().Contains(keyWord))
                    {
                        firstNode = new TreeNode(item.Name);
                        firstNode.Tag = item;
                        foreach(SEMObjectBase group in listAdgroup)
                        {
                            TreeNode sNode = new TreeNode(group.Name);
                            sNode.Tag = group;
                            firstNode.Nodes.Add(sNode);
                        }
                        firstNode.Expand();
                        this.chooseTreeView.Nodes.Add(firstNode);
                    }
                    else
                    {
                        
                        TreeNode[] sNodes = this.ProduceTreeNodeForSearch(listAdgroup, keyWord);
                        if(sNodes.Count()>0)
                        {
                            firstNode = new TreeNode(item.Name, ProduceTreeNodeForSearch(listAdgroup, keyWord));
                            firstNode.Tag = item;
                            firstNode.Expand();
                            this.chooseTreeView.Nodes.Add(firstNode);
                        }
                        
                    }
                }
            }
            // Nodes from a search are rebuilt unchecked. This restores checks from selectIds so
            // earlier choices survive filtering.
            this.setCheckedNode();
            this.chooseTreeView.EndUpdate();
        }

        /// <summary>
        /// The account must be confirmed before the media library opens. The dialog receives the
        /// same check through CheckAccount.
        /// </summary>
        private void btnMediaLib_Click(object sender, EventArgs e)
        {
            if (!AccountConfirmManagement.ConfirmAccount())
                return;
            using (AdmakerForm form = new AdmakerForm())
            {
                form.CheckAccount = AccountConfirmManagement.ConfirmAccount;
                if (DialogResult.OK == form.ShowDialog(this as IWin32Window))
                {
                    List<string> pathCollection = form.SelectContent.AdNativeUrls;
                    List<string> pathCollection1 = new List<string>(pathCollection.Count);
                    foreach (var item in pathCollection)
                    {
                        // Each returned path is shortened by putting the media prefix in place of
                        // the local cache folder, and the paths are appended as new lines.
                        pathCollection1.Add(item.Replace(FileCacheLocation.BeidouAdMakerPath, MEDIALIB));
                    }
                    this.wizardInputTextBox1.BulkInputTextBox.Lines = this.wizardInputTextBox1.BulkInputTextBox.Lines.Concat(pathCollection1).ToArray();
                }
            }
        }
        /// <summary>
        /// A leaf node contributes its own ID. A parent node contributes all its children's IDs, so
        /// checking a campaign selects or clears every group shown under it. The count label is
        /// skipped during bulk syncing. For image and paster ads the link columns are recomputed
        /// from the checked campaigns.
        /// </summary>
        private void AccountTreeSelectChanged(TreeViewEventArgs e)
        {
            SEMObjectBase bObj = e.Node.Tag as SEMObjectBase;
            if (bObj == null) return;
            List<long> ids = new List<long>();
            if (e.Node.Nodes.Count == 0)
            {
                ids.Add(bObj.ID);
            }
            else
            {
                foreach (TreeNode tn in e.Node.Nodes)
                {
                    // The children are taken from the node as it is now, so after a search only
                    // the visible groups are affected.
                    ids.Add((tn.Tag as SEMObjectBase).ID);
                }
            }
            this.UpdateCheckedIds(ids, e.Node.Checked);
            if (!ignoreEvent)
            {
                UpdateInputLine();
            }
            TemplateParameter parameter = this.Wizard.Inputs["TemplateParameter"] as TemplateParameter;
            if (parameter.ObjectType == SEMObjectType.ImageAd
                || parameter.ObjectType == SEMObjectType.BeidouPasterAD)
            {
                string[] message = GetSampleMessage(parameter.ObjectType, parameter.IncludeParent, GetCheckObjs());
                this.wizardInputTextBox1.SetDataFormatInfo(message[0]);
                this.wizardInputTextBox1.SetDataExampleInfo(message[1]);
            }
        }

        /// <summary>
        /// Only checked top-level nodes are collected, so GetShowTypeForMobile sees campaigns, not
        /// groups.
        /// </summary>
        private IEnumerable<SEMObjectBase> GetCheckObjs()
        {
            List<SEMObjectBase> listResult = new List<SEMObjectBase>();
            foreach (TreeNode node in chooseTreeView.Nodes)
            {
                if (node.Checked)
                    listResult.Add(node.Tag as SEMObjectBase);
            }
            return listResult;
        }
        /// <summary>
        /// Adding skips IDs already present, so the list holds no duplicates. Removing drops every
        /// ID in the given set.
        /// </summary>
        private void UpdateCheckedIds(List<long> ids, bool isCheck)
        {
            if (isCheck)
            {
                foreach (long item in ids)
                {
                    if (!this.selectIds.Contains(item))
                    {
                        this.selectIds.Add(item);
                    }
                }
            }
            else
            {
                this.selectIds.RemoveAll(x => ids.Contains(x));
            }
        }

        /// <summary>
        /// Lets the text box size its contents to its present width.
        /// </summary>
        private void ResetMaxWidth()
        {
            wizardInputTextBox1.SetMaxWidth(wizardInputTextBox1.Width);
        }
        /// <summary>
        /// Rebuilds the link fields for show type 0, 1 or 2.
        /// </summary>
        public void ResetDefaultLink(int showType)
        {
            wizardInputTextBox1.ResetUI(showType);
        }

        /// <summary>
        /// components is created by InitializeComponent and released only when disposing managed
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and applies their size and position from the resources for this
        /// type. chooseRadioButton starts checked. The replace, search, image and media-library
        /// handlers are wired here, and the text-box, tree and radio handlers are wired in the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BeidouImportPreBulkInput));
            this.labDescription1 = new System.Windows.Forms.Label();
            this.cboxReplace = new System.Windows.Forms.CheckBox();
            this.labInputLine = new System.Windows.Forms.Label();
            this.chooseRadioButton = new System.Windows.Forms.RadioButton();
            this.inputRadioButton = new System.Windows.Forms.RadioButton();
            this.chooseTreeView = new GarveRel.Search.Presentation.Controls.ThreeStateTreeView();
            this.chooseImageBtn = new GarveRel.Search.Presentation.Controls.SageButton();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.btnSearch = new GarveRel.Search.Presentation.Controls.SageButton();
            this.paneTreeView = new System.Windows.Forms.Panel();
            this.panelTree = new System.Windows.Forms.Panel();
            this.paneSearch = new System.Windows.Forms.Panel();
            this.btnMediaLib = new GarveRel.Search.Presentation.Controls.SageButton();
            this.wizardInputTextBox1 = new BeidouWizardInputTextBox();
            this.paneTreeView.SuspendLayout();
            this.panelTree.SuspendLayout();
            this.paneSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // labDescription1
            // 
            resources.ApplyResources(this.labDescription1, "labDescription1");
            this.labDescription1.BackColor = System.Drawing.SystemColors.Control;
            this.labDescription1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.labDescription1.Name = "labDescription1";
            // 
            // cboxReplace
            // 
            resources.ApplyResources(this.cboxReplace, "cboxReplace");
            this.cboxReplace.Name = "cboxReplace";
            this.cboxReplace.UseVisualStyleBackColor = true;
            this.cboxReplace.CheckedChanged += new System.EventHandler(this.cboxReplace_CheckedChanged);
            // 
            // labInputLine
            // 
            resources.ApplyResources(this.labInputLine, "labInputLine");
            this.labInputLine.Name = "labInputLine";
            this.labInputLine.Tag = "{0}/{1}";
            // 
            // chooseRadioButton
            // 
            resources.ApplyResources(this.chooseRadioButton, "chooseRadioButton");
            this.chooseRadioButton.Checked = true;
            this.chooseRadioButton.Name = "chooseRadioButton";
            this.chooseRadioButton.TabStop = true;
            this.chooseRadioButton.UseVisualStyleBackColor = true;
            // 
            // inputRadioButton
            // 
            resources.ApplyResources(this.inputRadioButton, "inputRadioButton");
            this.inputRadioButton.Name = "inputRadioButton";
            this.inputRadioButton.UseVisualStyleBackColor = true;
            // 
            // chooseTreeView
            // 
            this.chooseTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.chooseTreeView, "chooseTreeView");
            this.chooseTreeView.Name = "chooseTreeView";
            this.chooseTreeView.ReadOnly = false;
            // 
            // chooseImageBtn
            // 
            this.chooseImageBtn.DescriptionFont = new System.Drawing.Font("Tahoma", 9F);
            resources.ApplyResources(this.chooseImageBtn, "chooseImageBtn");
            this.chooseImageBtn.Name = "chooseImageBtn";
            this.chooseImageBtn.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chooseImageBtn.UseVisualStyleBackColor = true;
            this.chooseImageBtn.Click += new System.EventHandler(this.chooseImageBtn_Click);
            // 
            // txtSearch
            // 
            resources.ApplyResources(this.txtSearch, "txtSearch");
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyUp);
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.DescriptionFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnSearch.ExtraTextSize = new System.Drawing.Size(4, 0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click_1);
            // 
            // paneTreeView
            // 
            this.paneTreeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.paneTreeView.Controls.Add(this.panelTree);
            this.paneTreeView.Controls.Add(this.paneSearch);
            resources.ApplyResources(this.paneTreeView, "paneTreeView");
            this.paneTreeView.Name = "paneTreeView";
            // 
            // panelTree
            // 
            resources.ApplyResources(this.panelTree, "panelTree");
            this.panelTree.Controls.Add(this.chooseTreeView);
            this.panelTree.Name = "panelTree";
            // 
            // paneSearch
            // 
            resources.ApplyResources(this.paneSearch, "paneSearch");
            this.paneSearch.Controls.Add(this.btnSearch);
            this.paneSearch.Controls.Add(this.txtSearch);
            this.paneSearch.Name = "paneSearch";
            // 
            // btnMediaLib
            // 
            this.btnMediaLib.DescriptionFont = new System.Drawing.Font("Tahoma", 9F);
            resources.ApplyResources(this.btnMediaLib, "btnMediaLib");
            this.btnMediaLib.Name = "btnMediaLib";
            this.btnMediaLib.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMediaLib.UseVisualStyleBackColor = true;
            this.btnMediaLib.Click += new System.EventHandler(this.btnMediaLib_Click);
            // 
            // wizardInputTextBox1
            // 
            resources.ApplyResources(this.wizardInputTextBox1, "wizardInputTextBox1");
            this.wizardInputTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.wizardInputTextBox1.IsShowDefaultLinks = false;
            this.wizardInputTextBox1.Name = "wizardInputTextBox1";
            // 
            // BeidouImportPreBulkInput
            // 
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.btnMediaLib);
            this.Controls.Add(this.paneTreeView);
            this.Controls.Add(this.chooseImageBtn);
            this.Controls.Add(this.inputRadioButton);
            this.Controls.Add(this.chooseRadioButton);
            this.Controls.Add(this.wizardInputTextBox1);
            this.Controls.Add(this.labInputLine);
            this.Controls.Add(this.cboxReplace);
            this.Controls.Add(this.labDescription1);
            this.MinimumSize = new System.Drawing.Size(730, 505);
            this.Name = "BeidouImportPreBulkInput";
            this.paneTreeView.ResumeLayout(false);
            this.panelTree.ResumeLayout(false);
            this.paneSearch.ResumeLayout(false);
            this.paneSearch.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
