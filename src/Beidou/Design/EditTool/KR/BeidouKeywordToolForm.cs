/*
 * Runs a two-step modal dialog for adding keywords in bulk: on the edit page the user picks groups
 * and keywords, then a validation page checks them, and finishing applies the validated deletions
 * and creations. The IsValidation flag records the current step, and SetPage swaps the control
 * that fills paneBody and relabels all three buttons to match. The step data is shared through
 * BeidouKRController.Controller and BeidouKRValidationManager.Instance. SetValidateCondition
 * copies the selections into the manager before validation starts, and ImportValidatedObjects
 * later reads the DeleteKeywords and NewKeywords lists that the manager holds.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.Beidou.KR;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Beidou.Design.EditTool.KR
{
    /// <summary>
    /// Beidou KeywordTool表单
    /// </summary>
    public class BeidouKeywordToolForm : Form
    {
        #region Fields

        /// <summary>
        /// 编辑页面结构
        /// </summary>
        private BeidouKeywordToolBody editBody;

        /// <summary>
        /// 验证导入数据页面
        /// </summary>
        private BeidouKRValidationPage validatePage;

        /// <summary>
        /// 是否验证页面状态
        /// </summary>
        private bool IsValidation;

        /// <summary>
        /// The parent object passed in by the caller; it is only used to pre-check its node in the
        /// account tree when it is an ad group.
        /// </summary>
        private SEMObjectBase selectObj;
        private SEMAccountBase account;

        private System.ComponentModel.IContainer components;
        private Panel paneTitle;
        private Panel paneBody;
        private Panel paneSubmit;
        private SageButton btnThird;
        private SageButton btnSecond;
        private SageButton btnFirst;
        private Label lblInput;
        private PictureBox pictureBoxNext;
        private Label lblValidation;

        /// <summary>
        /// 账户树 - 初始默认选中节点是否可选 
        /// 默认false：不可选
        /// </summary>
        public Func<bool> ConfirmAccount { set { editBody.ConfirmAccount = value; } }

        /// <summary>
        /// 最大个数
        /// </summary>
        public int MaxCount { get { return editBody.COUNT_MAX; } }

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first because InitControl wires events on its buttons, and
        /// InitControl must precede SetPage and SetAccountTree because both use editBody; Reset
        /// runs before the edit body is created.
        /// </summary>
        public BeidouKeywordToolForm(SEMAccountBase account, SEMObjectBase currentParent)
        {
            InitializeComponent();
            BeidouKRController.Controller.Reset();

            this.account = account;
            selectObj = currentParent;
            InitControl();
            SetPage();
            SetAccountTree();
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitControl()
        {
            editBody = new BeidouKeywordToolBody();
            validatePage = new BeidouKRValidationPage();

            //event handle
            btnFirst.Click += new EventHandler(btnFirst_Click);
            btnSecond.Click += new EventHandler(btnSecond_Click);
            btnThird.Click += new EventHandler(btnThird_Click);
            this.Shown += new EventHandler(BeidouKeywordToolForm_Shown);

            //test event `edit body's next button status changed` handle
            editBody.NextButtonEnableChanged += UpdateNextButton;

            //test event `validation done` handle 
            //填写 UpdateSubmitButton 方法
            //用来在页面验证完成之后 更新'完成'按钮的状态 - 是否可单击
            validatePage.ValidationComplete += UpdateSubmitButton;

        }

        void BeidouKeywordToolForm_Shown(object sender, EventArgs e)
        {
        }

        #endregion

        #region Main Private Methods

        /// <summary>
        /// 第三个按钮单击事件
        /// </summary>
        private void btnThird_Click(object sender, EventArgs e)
        {
            // In the validation step this button reads 完成 and submits; in the edit step it reads
            // 取消 and closes the form.
            if (IsValidation)
                SubmitClick();
            else
                CancelClick();
        }

        /// <summary>
        /// 第二个按钮单击事件
        /// </summary>
        private void btnSecond_Click(object sender, EventArgs e)
        {
            if (!IsValidation)
            {
                // Each selected keyword is added to each selected group, so the rows are the
                // product: 3 groups × 40 keywords = 120 rows, and if MaxCount is 100 the form
                // stays on the edit page.
                int selectSum = editBody.GetSelectGroups().Count * BeidouKRController.Controller.BakSelectedKeywords.Count;
                if (selectSum > MaxCount)
                {
                    SageMessageBox.Show(this, "一次批量添加的内容不能超过" + MaxCount.ToString() + "行", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The flag is set before SetPage so that SetPage builds the validation page.
                IsValidation = true;
                SetPage();
            }
            else
            {
                // In the validation step this button reads 取消.
                CancelClick();
            }
        }

        /// <summary>
        /// 第一个按钮单击事件
        /// </summary>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            // editBody is created once in InitControl and is only detached from paneBody, so going
            // back shows the same instance with its selections still in place.
            IsValidation = false;
            SetPage();
        }
        #endregion

        #region Tool Methods
        /// <summary>
        /// 根据IsValidation参数 设置表单页面
        /// </summary>
        private void SetPage()
        {
            //初始化
            paneBody.Controls.Clear();

            // Clear only detaches the child controls; both pages are the same instances on every
            // switch.
            if (!IsValidation)
            {
                //编辑页面
                editBody.Dock = DockStyle.Fill;
                paneBody.Controls.Add(editBody);
            }
            else
            {
                //验证页面
                validatePage.Dock = DockStyle.Fill;
                // SetValidateCondition fills the shared manager before BeginValidate is called.
                paneBody.Controls.Add(validatePage);

                //设置验证条件
                SetValidateCondition();
                //开始验证
                validatePage.BeginValidate();
            }

            // The first button is hidden on the edit page; on the validation page it starts
            // disabled, and UpdateSubmitButton re-enables it once validation completes.
            btnFirst.Visible = IsValidation;
            btnFirst.Enabled = false;
            btnSecond.Text = IsValidation ? "取消" : "下一步";
            btnThird.Text = IsValidation ? "完成" : "取消";
            // 完成 also stays disabled until validation completes.
            btnThird.Enabled = !IsValidation;

            // The label for the current step is drawn bold and black, and the other step is drawn
            // regular and gray.
            lblInput.Font = IsValidation ? new Font("宋体", 12f, FontStyle.Regular) : new Font("宋体", 12f, FontStyle.Bold);
            lblInput.ForeColor = IsValidation ? Color.Gray : Color.Black;
            lblValidation.Font = IsValidation ? new Font("宋体", 12f, FontStyle.Bold) : new Font("宋体", 12f, FontStyle.Regular);
            lblValidation.ForeColor = IsValidation ? Color.Black : Color.Gray;
        }

        /// <summary>
        /// 默认 设置账户树Account 和 默认选中Group
        /// </summary>
        private void SetAccountTree()
        {
            // With a null account the tree is left unset.
            if (null != account)
            {
                editBody.SetAccount(account);
            }

            // Only a parent of type BeidouAdGroup is pre-checked, by its ID; any other parent is
            // ignored.
            if (null != selectObj
                && selectObj.ObjectDetailType == SEMObjectDetailType.BeidouAdGroup)
            {
                editBody.SetAccountTreeCheckNode(new long[] { selectObj.ID });
            }
        }

        /// <summary>
        /// 设置验证过程中 使用的数据值
        /// </summary>
        private void SetValidateCondition()
        {
            //选中的Group
            BeidouKRValidationManager.Instance.SelectGroups = editBody.GetSelectGroups();
            //选中的KR和SR的词
            BeidouKRValidationManager.Instance.SelectKeywords = BeidouKRController.Controller.BakSelectedKeywords;
            //是否启用Replace
            BeidouKRValidationManager.Instance.IsReplace = editBody.GetReplaceChecked();
            //设置精确匹配模式
            BeidouKRValidationManager.Instance.IsAdvanceMatchModel = editBody.GetAdvanceMatchModelChecked();
        }

        /// <summary>
        /// 用户单击'取消'按钮 关闭表单
        /// </summary>
        private void CancelClick()
        {
            // The caller sees Cancel both from 取消 on the edit page and from 取消 on the validation
            // page.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 用户单击'完成'按钮 将验证过的数据更新（SEMObjectManager）到系统当中
        /// </summary>
        private void SubmitClick()
        {
            string message = string.Empty;
            // On failure the form stays open and shows the exception message, so the user can go
            // back or try again.
            if (ImportValidatedObjects(out message))
            {
                SageMessageBox.Show(this, "添加成功", "添加成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            else
            {
                SageMessageBox.Show(this, message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
        private void paneTitle_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Handler for the edit body's NextButtonEnableChanged; btnSecond starts disabled in the
        /// designer until this fires.
        /// </summary>
        void UpdateNextButton(bool isEnable)
        {
            btnSecond.Enabled = isEnable;
        }

        /// <summary>
        /// Handler for ValidationComplete; it unlocks 上一步 and decides whether 完成 is usable.
        /// </summary>
        void UpdateSubmitButton()
        {
            btnFirst.Enabled = true;
            // 完成 is enabled only if validation left at least one keyword to delete or create.
            if ((BeidouKRValidationManager.Instance.DeleteKeywords.Count + BeidouKRValidationManager.Instance.NewKeywords.Count) > 0)
            {
                btnThird.Enabled = true;
            }
            else
            {
                btnThird.Enabled = false;
            }
        }

        private bool ImportValidatedObjects(out string message)
        {
            bool result = true;
            message = string.Empty;

            try
            {
                // New keywords are grouped by Parent so that CreateObjects runs once per parent: 5
                // new keywords, 3 under group A and 2 under group B, give two calls.
                Dictionary<SEMObjectBase, List<SEMObjectBase>> groupByParent = new Dictionary<SEMObjectBase, List<SEMObjectBase>>();

                foreach (SEMObjectBase kr in BeidouKRValidationManager.Instance.NewKeywords)
                {
                    if (groupByParent.ContainsKey(kr.Parent))
                    {
                        groupByParent[kr.Parent].Add(kr);
                    }
                    else
                    {
                        groupByParent.Add(kr.Parent, new List<SEMObjectBase>() { kr });
                    }
                }

                List<SEMObjectBase> deleteKeywords = BeidouKRValidationManager.Instance.DeleteKeywords;
                // With 2 deletions and 5 new keywords under parents A(3) and B(2), totalCount is 7
                // and progress reports 0, 2, 5, then 7.
                int totalCount = BeidouKRValidationManager.Instance.NewKeywords.Count + deleteKeywords.Count;
                int index = 0;

                validatePage.SetProcess("开始导入数据", index, totalCount);
                // Deletions are applied first, in one batch, by setting LocalStatus to Deleted;
                // creations follow.
                SEMObjectManagementManager.Manager.UpdateObjects(deleteKeywords, "LocalStatus", SEMObjectStatus.Deleted);
                index += deleteKeywords.Count;
                validatePage.SetProcess("开始导入数据", index, totalCount);

                foreach (KeyValuePair<SEMObjectBase, List<SEMObjectBase>> keys in groupByParent)
                {
                    SEMObjectManagementManager.Manager.CreateObjects(keys.Key, keys.Value);
                    index += keys.Value.Count;
                    validatePage.SetProcess("开始导入数据", index, totalCount);
                }

                validatePage.SetProcess("导入数据完成", index, totalCount);
            }
            catch (Exception ex)
            {
                // Any exception ends the import at the step that threw, and its message is passed
                // out for SubmitClick to display.
                message = ex.Message;
                result = false;
            }
            return result;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Standard designer disposal of the components container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a 48-pixel title bar with the step labels, a 508-pixel body panel, and
        /// a button bar; btnFirst starts hidden and btnSecond starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BeidouKeywordToolForm));
            this.paneTitle = new Panel();
            this.lblValidation = new Label();
            this.pictureBoxNext = new PictureBox();
            this.lblInput = new Label();
            this.paneBody = new Panel();
            this.paneSubmit = new Panel();
            this.btnFirst = new SageButton();
            this.btnThird = new SageButton();
            this.btnSecond = new SageButton();
            this.paneTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNext)).BeginInit();
            this.paneSubmit.SuspendLayout();
            this.SuspendLayout();
            // 
            // paneTitle
            // 
            this.paneTitle.Controls.Add(this.lblValidation);
            this.paneTitle.Controls.Add(this.pictureBoxNext);
            this.paneTitle.Controls.Add(this.lblInput);
            this.paneTitle.Dock = DockStyle.Top;
            this.paneTitle.Location = new Point(0, 0);
            this.paneTitle.Name = "paneTitle";
            this.paneTitle.Size = new Size(800, 48);
            this.paneTitle.TabIndex = 0;
            this.paneTitle.Paint += new PaintEventHandler(this.paneTitle_Paint);
            // 
            // lblValidation
            // 
            this.lblValidation.AutoSize = true;
            this.lblValidation.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblValidation.Location = new Point(148, 16);
            this.lblValidation.Name = "lblValidation";
            this.lblValidation.Size = new Size(94, 16);
            this.lblValidation.TabIndex = 2;
            this.lblValidation.Text = "2.验证数据";
            // 
            // pictureBoxNext
            // 
            this.pictureBoxNext.Image = ((Image)(resources.GetObject("pictureBoxNext.Image")));
            this.pictureBoxNext.Location = new Point(118, 16);
            this.pictureBoxNext.Name = "pictureBoxNext";
            this.pictureBoxNext.Size = new Size(16, 16);
            this.pictureBoxNext.TabIndex = 1;
            this.pictureBoxNext.TabStop = false;
            // 
            // lblInput
            // 
            this.lblInput.AutoSize = true;
            this.lblInput.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblInput.Location = new Point(11, 16);
            this.lblInput.Name = "lblInput";
            this.lblInput.Size = new Size(94, 16);
            this.lblInput.TabIndex = 0;
            this.lblInput.Text = "1.输入内容";
            // 
            // paneBody
            // 
            this.paneBody.Dock = DockStyle.Top;
            this.paneBody.Location = new Point(0, 48);
            this.paneBody.Name = "paneBody";
            this.paneBody.Size = new Size(800, 508);
            this.paneBody.TabIndex = 1;
            // 
            // paneSubmit
            // 
            this.paneSubmit.Controls.Add(this.btnFirst);
            this.paneSubmit.Controls.Add(this.btnThird);
            this.paneSubmit.Controls.Add(this.btnSecond);
            this.paneSubmit.Dock = DockStyle.Fill;
            this.paneSubmit.Location = new Point(0, 556);
            this.paneSubmit.Name = "paneSubmit";
            this.paneSubmit.Size = new Size(800, 53);
            this.paneSubmit.TabIndex = 2;
            // 
            // btnFirst
            // 
            this.btnFirst.DescriptionFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnFirst.Location = new Point(527, 15);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new Size(80, 23);
            this.btnFirst.TabIndex = 2;
            this.btnFirst.Text = "上一步";
            this.btnFirst.TextFont = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnFirst.UseVisualStyleBackColor = true;
            this.btnFirst.Visible = false;
            // 
            // btnThird
            // 
            this.btnThird.DescriptionFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnThird.Location = new Point(699, 15);
            this.btnThird.Name = "btnThird";
            this.btnThird.Size = new Size(80, 23);
            this.btnThird.TabIndex = 1;
            this.btnThird.Text = "取消";
            this.btnThird.TextFont = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnThird.UseVisualStyleBackColor = true;
            // 
            // btnSecond
            // 
            this.btnSecond.DescriptionFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnSecond.Enabled = false;
            this.btnSecond.Location = new Point(613, 15);
            this.btnSecond.Name = "btnSecond";
            this.btnSecond.Size = new Size(80, 23);
            this.btnSecond.TabIndex = 0;
            this.btnSecond.Text = "下一步";
            this.btnSecond.TextFont = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnSecond.UseVisualStyleBackColor = true;
            // 
            // BeidouKeywordToolForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(800, 609);
            this.Controls.Add(this.paneSubmit);
            this.Controls.Add(this.paneBody);
            this.Controls.Add(this.paneTitle);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new Size(806, 637);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(806, 637);
            this.Name = "BeidouKeywordToolForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "关键词工具";
            this.paneTitle.ResumeLayout(false);
            this.paneTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNext)).EndInit();
            this.paneSubmit.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
