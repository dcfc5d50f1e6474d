/*
 * A wizard page where the user pastes comma- or tab-separated rows to bulk import or bulk delete
 * objects under a chosen destination. On entry, Init runs once. It reads TitleObject and
 * DestinationType from Wizard.Inputs, sets up labels, sample formats and the optional KR query
 * checkbox, and sets static ReadExcelEngine flags. Each text edit updates a "valid lines / limit"
 * counter and marks NeedPreScan. On leaving, the text becomes a rectangular string grid stored in
 * Wizard.Inputs["Source"]. A pre-scan then runs through ReadExcelEngine, and Next is enabled only
 * if that scan produced objects or unrecognized rows.
 */
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PhoenixManagementObjects.Design.KR;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.AdManagement.Import.Wizard;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared.ConfigManage;
using GarveRel.Shared.WizardFramework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.Controls;

namespace GarveRel.Search.AdManagement.Import.Wizard
{
    public class ImportPreBulkInput : WizardPage, IImportDisposableDelegate, IImportWizardPageCancel
    {
        /// <summary>
        /// Bounds for the configured line limit; a configured value outside 500..1000000 falls back
        /// to DefaultBulkInputSize.
        /// </summary>
        private const int BulkInputMinSize = 500;
        private const int BulkInputMaxSize = 1000000;
        private const int DefaultBulkInputSize = 5000;
        /// <summary>
        /// Line limit used instead of the configured one when keyword (OrderItem) input includes
        /// parent columns.
        /// </summary>
        private const int ExpandWordsBulkInputSizeIncludeParent = 10000;
        private const char SplitCharComma = ',';
        private const char SplitCharTab = '\t';

        /// <summary>
        /// Guards Init so the page is set up only on its first entry; later entries only refresh
        /// the title.
        /// </summary>
        private bool inited;
        private bool isBulkDelete;
        private DestinationType destinationType;
        private SEMObjectType importObjectType;
        private int bulkInputSize;
        private ConvertSheetlUtils convertUtils;
        /// <summary>
        /// Holds the limit to restore when include-parent is turned off again; it starts at the
        /// default until the first switch saves the real value.
        /// </summary>
        private int PreWordsBulkInputSizeIncludeParent = DefaultBulkInputSize;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labTarget;
        private System.Windows.Forms.Label labObjectType;
        private System.Windows.Forms.Label labDescription1;
        private System.Windows.Forms.CheckBox cboxReplace;
        private System.Windows.Forms.Label labInputLine;
        private ImportDestination importDestination1;
        private WizardInputTextBox wizardInputTextBox1;
        private System.Windows.Forms.CheckBox checkBoxKRQuery;
        private System.Windows.Forms.PictureBox pictureBoxKR;

        #region ctors
        public ImportPreBulkInput()
            : this(null)
        {
        }

        public ImportPreBulkInput(WizardFrameForm wizard)
            : base(wizard)
        {
            InitializeComponent();
            // An unparsable value leaves bulkInputSize at 0, which is below the minimum, so the
            // check below resets it to 5000; a value such as 20000 is kept.
            Int32.TryParse(ConfigService.GetConfigService<IFileConfig>()["BulkInputSize"], out bulkInputSize);
            if (bulkInputSize < BulkInputMinSize || bulkInputSize > BulkInputMaxSize)
            {
                bulkInputSize = DefaultBulkInputSize;
            }
            // The text box is created by the designer, but its TextChanged is wired here so that
            // typing drives the counter and the Next button.
            this.wizardInputTextBox1.BulkInputTextBox.TextChanged += new EventHandler(tbBulkInput_TextChanged);
        }
        #endregion
        #region event handlers
        public override void OnEnterWizardPage()
        {
            base.OnEnterWizardPage();
            Init();
            this.Wizard.SetCurrentPageInfo(0);
        }

        private void Init()
        {
            if (!inited)
            {
                // Both inputs must already be in Wizard.Inputs: parent is used without a null
                // check, and the enum cast would fail on a missing entry.
                TitleObject parent = Wizard.Inputs["TitleObject"] as TitleObject;
                destinationType = (DestinationType)Wizard.Inputs["DestinationType"];
                SEMObjectBase am = SEMObjectManagementManager.Manager.CurrentAccount;
                // The destination control must be initialized before SetSelectedNode and before
                // InitForImport reads its TemplateParameter.
                this.importDestination1.Initialize(null, parent, destinationType, new SEMObjectBase[] { am });
                SEMObjectBase campaign, adgroup;
                switch (parent.DestParent.ObjectType)
                {
                    case SEMObjectType.Campaign: //上级级为推广系列，显示广告字段信息
                        campaign = parent.DestParent;
                        adgroup = null;
                        break;
                    case SEMObjectType.AdGroup: //上级级为推广组，显示上级推广系列和推广组
                        campaign = parent.DestParent.Parent;
                        adgroup = parent.DestParent;
                        break;
                    default:
                        campaign = null;
                        adgroup = null;
                        break;
                }
                // For any parent type other than Campaign or AdGroup, only the account node is
                // preselected.
                this.importDestination1.SetSelectedNode(am, campaign, adgroup);
                if (destinationType == DestinationType.Delete)
                {
                    InitForDelete(parent.ObjectType);
                }
                else
                {
                    InitForImport(parent.ObjectType);
                }
                // Replace-mode is offered only for imports whose object type is not AdGroup.
                if (parent.ObjectType == SEMObjectType.AdGroup || destinationType == DestinationType.Delete)
                {
                    this.cboxReplace.Visible = false;
                }

                // KR query needs a keyword import that passed the password check and a destination
                // node that is actually selected.
                if (CanKRQuery(parent.ObjectType, destinationType) && importDestination1.HasSelectedNode())
                {
                    checkBoxKRQuery.Text = SR.Import_IsNeedKRQuery;
                    checkBoxKRQuery.Visible = true;
                    // The handler is attached before Checked is set, so setting true also runs
                    // cboxKRQuery_CheckedChanged; the next line sets the flag explicitly as well.
                    checkBoxKRQuery.CheckedChanged += (cboxKRQuery_CheckedChanged);
                    checkBoxKRQuery.Checked = true;//default
                    ReadExcelEngine.isNeedKRQuery = true;//default
                    pictureBoxKR.Left = checkBoxKRQuery.Right;
                    pictureBoxKR.Visible = true;
                    pictureBoxKR.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.KRIcon];
                }
                else
                {
                    // Removing the controls and nulling the checkbox reference is the signal
                    // importDestination1_TemplateParaChanged later uses to skip all KR handling.
                    this.Controls.Remove(checkBoxKRQuery);
                    this.Controls.Remove(pictureBoxKR);
                    checkBoxKRQuery = null;
                    ReadExcelEngine.isNeedKRQuery = false;
                }
                // This is the starting operation; cboxReplace_CheckedChanged may later switch it
                // between Import and Both.
                ReadExcelEngine.OperateType = destinationType;
                importObjectType = parent.ObjectType;
                // Recomputes the counter so any text already present is measured against the final
                // limit.
                UpdateInputLine();
                inited = true;
            }
            // Runs on every entry, not just the first, so the wizard title follows the current
            // destinationType.
            this.RefreshWizardFormUI();
        }

        private bool CanKRQuery(SEMObjectType objectType, DestinationType destinationType)
        {
            if (objectType == SEMObjectType.OrderItem && destinationType != DestinationType.Delete)
            {
                // The password-check callback must be assigned before HasRightPassword, which
                // depends on it.
                KRUtil.CheckUserPassword = AccountConfirmManagement.CheckCurrentUserPassword;
                return KRUtil.HasRightPassword();
            }
            return false;
        }

        private void InitForImport(SEMObjectType objectType)
        {
            string typeText = SEMObjectUtils.GetObjectTypeText(objectType);
            this.labTarget.Text = SR.Bulk_Op_Target(typeText);
            this.PageTitle = SR.Bulk_Replace_Form_Title(typeText);
            this.labObjectType.Text = SR.Bulk_Import_Object_Type_Label(typeText);

            this.labDescription1.Text = SR.Bulk_Update_Description(typeText.ToLower());
            this.cboxReplace.Text = SR.Bulk_Update_Replace(typeText.ToLower());

            // GetSampleMessage throws for object types other than AdGroup, OrderItem, Ad and
            // SublinkAd, so import mode supports only those four.
            string[] sampleMessage = GetSampleMessage(objectType, false, importDestination1.TemplateParameter.DestParent);
            this.wizardInputTextBox1.SetDataFormatPanelVisible(true);
            this.wizardInputTextBox1.SetDataExamplePanelVisible(true);
            this.wizardInputTextBox1.SetDataFormatInfo(sampleMessage[0]);
            this.wizardInputTextBox1.SetDataExampleInfo(sampleMessage[1]);

            isBulkDelete = false;
        }

        private void InitForDelete(SEMObjectType objectType)
        {
            string typeText = SEMObjectUtils.GetObjectTypeText(objectType);
            this.labTarget.Text = SR.Bulk_Op_Target(typeText);
            this.PageTitle = SR.Bulk_Delete_Form_Title(typeText.ToLower());
            this.labObjectType.Text = SR.Bulk_Delete_Input_Title(typeText);

            // Delete mode starts with the without-parent text;
            // importDestination1_TemplateParaChanged swaps it when include-parent changes.
            InitDeleteMessageControl(false);

            isBulkDelete = true;
        }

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

        public override void OnLeaveWizardPage(CancelEventArgs e, bool isForward)
        {
            // Uses the same non-blank line count that the counter label shows, so the red label
            // and this refusal always agree.
            if (GetValidInputLines() > bulkInputSize)
            {
                SageMessageBox.Show(SR.BulkInputExceedSize(bulkInputSize.ToString()), SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
            else
            {
                // Tab wins if the text holds any tab: every line is then split on tabs only. For
                // example, "a,b\tc" gives the fields "a,b" and "c".
                Wizard.Inputs["Source"] = new SheetParameter()
                {
                    SheetData = InputDateToArray(wizardInputTextBox1.BulkInputTextBox.Lines,
                        wizardInputTextBox1.BulkInputTextBox.Text.Contains('\t'), (Wizard.Inputs["TitleObject"] as TitleObject).DetailType),
                    SheetType = SourceType.BulkInput
                };

                // Both steps run synchronously while the page is being left: BeginPreScan disables
                // Next and scans, then EndPreScan re-enables Next from the scan result.
                BeginPreScan();
                EndPreScan();
            }
        }

        public override bool NextCanBeEnabled()
        {
            // Tabs and commas become spaces before trimming, so input such as ",,\t" counts as
            // empty and keeps Next disabled.
            return !string.IsNullOrEmpty(wizardInputTextBox1.BulkInputTextBox.Text.Replace('\t', char.Parse(" ")).Replace(',', char.Parse(" ")).Trim());
        }

        #endregion
        #region IImportDisposableDelegate Members

        /// <summary>
        /// The disposable-delegate and cancel members do nothing here: the page never reports busy
        /// and holds nothing to release.
        /// </summary>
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

        private void tbBulkInput_TextChanged(object sender, EventArgs e)
        {
            UpdateInputLine();
            Wizard.NextEnabled = NextCanBeEnabled();
            // Any edit invalidates an earlier pre-scan.
            Wizard.Inputs["NeedPreScan"] = true;
        }

        private void cboxReplace_CheckedChanged(object sender, EventArgs e)
        {
            // Checked means Both (import plus replace), unchecked means plain Import. The local
            // field follows so RefreshWizardFormUI shows the matching title.
            ReadExcelEngine.OperateType = cboxReplace.Checked ? DestinationType.Both : DestinationType.Import;
            destinationType = ReadExcelEngine.OperateType;
            this.RefreshWizardFormUI();
        }

        private void cboxKRQuery_CheckedChanged(object sender, EventArgs e)
        {
            ReadExcelEngine.isNeedKRQuery = checkBoxKRQuery.Checked;
        }

        /// <summary>
        /// Raised by importDestination1 when the user changes the field template or the parent
        /// selection.
        /// </summary>
        private void importDestination1_TemplateParaChanged(TemplateParameter templateParameter)
        {
            if (isBulkDelete)
            {
                InitDeleteMessageControl(templateParameter.IncludeParent);
            }
            else
            {
                string[] sampleMessage = GetSampleMessage(templateParameter.ObjectType, templateParameter.IncludeParent, templateParameter.DestParent);
                this.wizardInputTextBox1.SetDataFormatInfo(sampleMessage[0]);
                this.wizardInputTextBox1.SetDataExampleInfo(sampleMessage[1]);
            }
            // BeginPreScan later reads this entry to refresh the ReadExcelEngine template.
            Wizard.Inputs["TemplateParameter"] = templateParameter;
            Wizard.Inputs["NeedPreScan"] = true;
            //当推广字段或者上级选择改变时，解析上限不同，需要重新设置
            if (importObjectType == SEMObjectType.OrderItem)
            {
                if (templateParameter.IncludeParent)
                {
                    // Example: with a configured 5000, turning include-parent on saves 5000 and
                    // switches to 10000, and turning it off restores 5000.
                    PreWordsBulkInputSizeIncludeParent = bulkInputSize;
                    bulkInputSize = ExpandWordsBulkInputSizeIncludeParent;
                    UpdateInputLine();
                }
                else
                {
                    bulkInputSize = PreWordsBulkInputSizeIncludeParent;
                    UpdateInputLine();
                }
            }

            // A null checkbox means Init found KR query unavailable, so there is nothing to show
            // or hide.
            if (checkBoxKRQuery != null)
            {
                // KR query is off whenever parent columns are included; the early return skips the
                // re-show logic below.
                if (templateParameter.IncludeParent)
                {
                    checkBoxKRQuery.Visible = false;
                    pictureBoxKR.Visible = false;
                    ReadExcelEngine.isNeedKRQuery = false;
                    return;
                }

                // The checkbox keeps its Checked state while hidden, so showing it again re-syncs
                // the engine flag from that state.
                if (!checkBoxKRQuery.Visible)
                {
                    checkBoxKRQuery.Visible = true;
                    pictureBoxKR.Visible = true;
                    ReadExcelEngine.isNeedKRQuery = checkBoxKRQuery.Checked;
                }
            }
        }

        /// <summary>
        /// Order matters: the template is refreshed from TemplateParameter first, then the
        /// ReadObject lists are reset, and only then is PreScan run on the Source grid.
        /// </summary>
        void BeginPreScan()
        {
            ImportWizardHelper.ShowWaitCursor(this.Wizard);
            SetNextButtonEnable(false);

            // Clears any cancel left over from an earlier run so this scan is not aborted at once.
            ReadExcelEngine.UserCancel = false;
            //更新模版
            TemplateParameter para = this.Wizard.Inputs["TemplateParameter"] as TemplateParameter;
            ReadExcelEngine.GetTemplate(para);

            SheetParameter param = Wizard.Inputs["Source"] as SheetParameter;

            //this can fix duplicated object import results in empty list problem
            // cause some import data requires recalculate all properties rather than just copying
            // and we don't want to save objects repeatively
            ReadObject readObject = ReadExcelEngine.ImportManager.ReadObject;
            // The instance is kept in a field. Writing readObject back after the ref call makes
            // the manager hold whatever object InitlReadObjectList left in the variable.
            convertUtils = new ConvertSheetlUtils();
            convertUtils.InitlReadObjectList(ref readObject);
            ReadExcelEngine.ImportManager.ReadObject = readObject; 

            ReadExcelEngine.PreScan(param, para);
        }

        /// <summary>
        /// Restores the cursor, marks that the next page must validate, and sets Next from what the
        /// pre-scan produced.
        /// </summary>
        void EndPreScan()
        {
            ImportWizardHelper.DisposeWaitCursor(this.Wizard);
            Wizard.Inputs["NeedValidation"] = true;
            //for dynamic refresh nextbutton info
            Action action = delegate()
            {
                // A null unrecognized table counts as zero rows.
                int unrecognizedCount = ReadExcelEngine.ImportManager.ReadObject.UnRecognizedTable == null ? 0 :
                    ReadExcelEngine.ImportManager.ReadObject.UnRecognizedTable.Rows.Count;

                // Next stays disabled only when every bucket (new, delete, ignored, update,
                // convert, unrecognized) is empty; a single unrecognized row is enough to enable
                // it.
                if (ReadExcelEngine.ImportManager.ReadObject.NewObjects.Count < 1 && ReadExcelEngine.ImportManager.ReadObject.DeleteObjects.Count < 1 && ReadExcelEngine.ImportManager.ReadObject.IgnorObjects.Count < 1 && ReadExcelEngine.ImportManager.ReadObject.UpdateObjects.Count < 1 && ReadExcelEngine.ImportManager.ReadObject.ConvertObjects.Count < 1 && unrecognizedCount < 1)
                {
                    SetNextButtonEnable(false);
                }
                else
                {
                    SetNextButtonEnable(true);
                }
            };

            // Invoke runs the check on the UI thread and waits for it to finish.
            this.Invoke(action);
        }

        void SetNextButtonEnable(bool enable)
        {
            // Calls from a non-UI thread are re-dispatched onto the UI thread before touching the
            // wizard button.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(SetNextButtonEnable), new object[] { enable });
            }
            else
            {
                this.Wizard.NextEnabled = enable;
            }
        }

        private void RefreshWizardFormUI()
        {
            // The title depends on destinationType, which the replace checkbox can change after
            // Init.
            ImportWizardHelper.ResetTitle(Wizard, destinationType, importObjectType);
        }

        int GetValidInputLines()
        {
            // Whitespace-only lines are not counted; for example, "a", "  ", "b" gives 2.
            return this.wizardInputTextBox1.BulkInputTextBox.Lines.Count(item => !string.IsNullOrEmpty(item.Trim()));
        }

        void UpdateInputLine()
        {
            var validInputLines = GetValidInputLines();
            // Shown as count/limit, e.g. "120/5000", and painted red once the count passes the
            // limit.
            labInputLine.Text = validInputLines + "/" + bulkInputSize;
            labInputLine.ForeColor = validInputLines > bulkInputSize ? Color.Red : Color.Black;
        }

        /// <summary>
        /// Returns [format text, example text] for the chosen type and parent mode, and throws for
        /// any other object type.
        /// </summary>
        private static string[] GetSampleMessage(SEMObjectType type, bool includeParent, SEMObjectBase destParent)
        {
            string[] ret = new string[2] { string.Empty, string.Empty };
            switch (type)
            {
                case SEMObjectType.AdGroup:
                    if (!includeParent)
                    {
                        ret[0] = SR.Bulk_Import_AdGroup_Format;
                        ret[1] = SR.Bulk_Import_AdGroup_Example;
                    }
                    else
                    {
                        ret[0] = SR.Bulk_Import_AdGroup_Format_With_Parent;
                        ret[1] = SR.Bulk_Import_AdGroup_Example_With_Parent;
                    }
                    break;
                case SEMObjectType.OrderItem:
                    if (!includeParent)
                    {
                        string[] ss = GetSampleMsgByDevice(type, destParent);
                        ret[0] = ss[0];
                        ret[1] = ss[1];
                    }
                    else
                    {
                        ret[0] = SR.Bulk_Import_Keyword_Format_With_Parent;
                        ret[1] = SR.Bulk_Import_Keyword_Example_With_Parent;
                    }
                    break;
                case SEMObjectType.Ad:
                    if (!includeParent)
                    {
                        string[] ss = GetSampleMsgByDevice(type, destParent);
                        ret[0] = ss[0];
                        ret[1] = ss[1];
                    }
                    else
                    {
                        ret[0] = SR.Bulk_Import_Ad_Format_With_Parent;
                        ret[1] = SR.Bulk_Import_Ad_Example_With_Parent;
                    }
                    break;
                case SEMObjectType.SublinkAd:
                    if (!includeParent)
                    {
                        ret[0] = SR.Bulk_Import_Sublink_Ad_Format;
                        ret[1] = SR.Bulk_Import_Sublink_Ad_Example;
                    }
                    else
                    {
                        ret[0] = SR.Bulk_Import_Sublink_Ad_Format_With_Parent;
                        ret[1] = SR.Bulk_Import_Sublink_Ad_Example_With_Parent;
                    }
                    break;
                default:
                    throw new ApplicationException();
            }
            return ret;
        }

        /// <summary>
        /// For Ad and keyword types, the text depends on the campaign's device setting. The
        /// campaign is destParent itself when it is a Campaign, otherwise destParent's Parent. A
        /// null or non-PhoenixCampaign gives the default text; other types get two empty strings.
        /// </summary>
        private static string[] GetSampleMsgByDevice(SEMObjectType type, SEMObjectBase destParent)
        {
            string[] ret = new string[2] { string.Empty, string.Empty };

            if (type != SEMObjectType.Ad && type != SEMObjectType.OrderItem)
            {
                return ret;
            }

            bool isAd = (type == SEMObjectType.Ad);
            PhoenixCampaign campaign = null;
            if (destParent != null)
            {
                if (destParent.ObjectType == SEMObjectType.Campaign)
                {
                    campaign = destParent as PhoenixCampaign;
                }
                else
                {
                    campaign = destParent.Parent as PhoenixCampaign;
                }
            }

            if (campaign != null && campaign.Device == DeviceStatus.OnlyM)
            {
                if (isAd)
                {
                    ret[0] = SR.Bulk_Import_Ad_Format_OnlyM;
                    ret[1] = SR.Bulk_Import_Ad_Example_OnlyM;
                }
                else
                {
                    ret[0] = SR.Bulk_Import_Keyword_Format_OnlyM;
                    ret[1] = SR.Bulk_Import_Keyword_Example_OnlyM;
                }
            }
            else
            {
                if (isAd)
                {
                    ret[0] = SR.Bulk_Import_Ad_Format;
                    ret[1] = SR.Bulk_Import_Ad_Example;
                }
                else
                {
                    ret[0] = SR.Bulk_Import_Keyword_Format;
                    ret[1] = SR.Bulk_Import_Keyword_Example;
                }
            }

            return ret;
        }

        /// <summary>
        /// Two passes: first keep only non-blank rows and find the widest, then copy fields into a
        /// grid of that width. Shorter rows leave their trailing cells null. Example: "a,b", "",
        /// "c" gives a 2×2 grid of [a,b] and [c,null].
        /// </summary>
        private static string[,] InputDateToArray(string[] strings, bool isTabSplit, SEMObjectDetailType detailType)
        {
            char split = isTabSplit ? SplitCharTab : SplitCharComma;
            List<string[]> resultGroups = new List<string[]>(strings.Length);
            int maxSizeColumn = 0;
            foreach (string line in strings)
            {
                string[] resultGroup = line.Split(split);
                // Blankness is judged on the joined fields, so a line such as ", ," (which joins
                // to " ") is dropped as empty.
                if (resultGroup.Length != 0 && !string.IsNullOrEmpty(string.Join("", resultGroup).Trim()))
                {
                    maxSizeColumn = Math.Max(maxSizeColumn, resultGroup.Length);
                    resultGroups.Add(resultGroup);
                }
            }
            var resutArray = new string[resultGroups.Count, maxSizeColumn];
            int rowIndex = 0, columnIndex = 0;

            // Keyword detail types get PhoenixObjectUtils.NormalizedString; every other type gets
            // GetTrimString.
            Func<string, string> processStringMethod = GetProcessStringMethod(detailType);

            foreach (string[] resultGroup in resultGroups)
            {
                foreach (string field in resultGroup)
                {
                    resutArray[rowIndex, columnIndex++] = processStringMethod(field);
                }
                ++rowIndex;
                columnIndex = 0;
            }
            return resutArray;
        }

        private static Func<string, string> GetProcessStringMethod(SEMObjectDetailType detailType)
        {
            switch (detailType)
            {
                case SEMObjectDetailType.PhoenixKeyword:
                case SEMObjectDetailType.KTLocalKeyword:
                    return PhoenixObjectUtils.NormalizedString;
                default:
                    return PhoenixObjectUtils.GetTrimString;
            }
        }

        /// <summary>
        /// Standard designer dispose: releases the components container, then the base page.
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
        /// Designer-generated layout. It wires cboxReplace and importDestination1 events here,
        /// while the text box and KR checkbox handlers are attached in code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportPreBulkInput));
            this.labTarget = new System.Windows.Forms.Label();
            this.labObjectType = new System.Windows.Forms.Label();
            this.labDescription1 = new System.Windows.Forms.Label();
            this.cboxReplace = new System.Windows.Forms.CheckBox();
            this.labInputLine = new System.Windows.Forms.Label();
            this.checkBoxKRQuery = new System.Windows.Forms.CheckBox();
            this.wizardInputTextBox1 = new WizardInputTextBox();
            this.importDestination1 = new ImportDestination();
            this.pictureBoxKR = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxKR)).BeginInit();
            this.SuspendLayout();
            // 
            // labTarget
            // 
            resources.ApplyResources(this.labTarget, "labTarget");
            this.labTarget.Name = "labTarget";
            // 
            // labObjectType
            // 
            resources.ApplyResources(this.labObjectType, "labObjectType");
            this.labObjectType.Name = "labObjectType";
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
            // checkBoxKRQuery
            // 
            resources.ApplyResources(this.checkBoxKRQuery, "checkBoxKRQuery");
            this.checkBoxKRQuery.Name = "checkBoxKRQuery";
            this.checkBoxKRQuery.UseVisualStyleBackColor = true;
            // 
            // wizardInputTextBox1
            // 
            resources.ApplyResources(this.wizardInputTextBox1, "wizardInputTextBox1");
            this.wizardInputTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.wizardInputTextBox1.Name = "wizardInputTextBox1";
            // 
            // importDestination1
            // 
            resources.ApplyResources(this.importDestination1, "importDestination1");
            this.importDestination1.Account = null;
            this.importDestination1.Name = "importDestination1";
            this.importDestination1.TemplateParameter = null;
            this.importDestination1.TemplateParaChanged += new System.Action<TemplateParameter>(this.importDestination1_TemplateParaChanged);
            // 
            // pictureBoxKR
            // 
            resources.ApplyResources(this.pictureBoxKR, "pictureBoxKR");
            this.pictureBoxKR.Name = "pictureBoxKR";
            this.pictureBoxKR.TabStop = false;
            // 
            // ImportPreBulkInput
            // 
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pictureBoxKR);
            this.Controls.Add(this.checkBoxKRQuery);
            this.Controls.Add(this.wizardInputTextBox1);
            this.Controls.Add(this.importDestination1);
            this.Controls.Add(this.labInputLine);
            this.Controls.Add(this.cboxReplace);
            this.Controls.Add(this.labObjectType);
            this.Controls.Add(this.labDescription1);
            this.Controls.Add(this.labTarget);
            this.MinimumSize = new System.Drawing.Size(730, 505);
            this.Name = "ImportPreBulkInput";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxKR)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
