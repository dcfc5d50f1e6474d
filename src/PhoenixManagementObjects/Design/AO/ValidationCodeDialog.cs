/*
 * Shows a verification image fetched from the Eos service, then sends the typed code together with
 * the image's token as part of a trade-reference or keyword-recommendation query. The
 * ValidationType constructor requests a code up to six times, and if none arrives it closes the
 * form with Cancel as soon as it loads. Before showing the dialog, a caller sets RecmTradeRequest
 * or RecmKeyordRequest; after the dialog closes with OK, it reads QueryResultType. A wrong code
 * clears the input and fetches a fresh image and token, so the dialog stays open for another try.
 */
#region namespace
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using GarveRel.Search.Presentation;
using GarveRel.Shared;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects.AO;
using GarveRel.PhoenixManagementObjects.AO.Online;

using System.IO;

using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design.Properties;

#endregion

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// 显示验证码的对话框控件类
    /// </summary>
    public class ValidationCodeDialog : SageForm
    {
        #region constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        public ValidationCodeDialog()
        {
            // Designer path: validationType keeps its default value and no code is fetched.
            InitializeComponent();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="vType">验证类型</param>
        public ValidationCodeDialog(ValidationType vType)
        {
            InitializeComponent();
            this.validationType = vType;
            this.lblError.Text = string.Empty;
            this.lblLoading.Visible = false;

            //加载验证码数据并显示出来
            for (int i = 0; !this.getVCodeSuccessful && i <= 5; i++)
            {
                // The loop stops at the first success; with i running from 0 to 5, at most six
                // requests are made.
                this.GetValidationCode();
            }

            // Closing once the form has loaded ends with Cancel, so callers must check DialogResult
            // before using the query result.
            if (!this.getVCodeSuccessful)
            {
                this.DialogResult = DialogResult.Cancel;
                // Close runs from Load because the form has no window yet while the constructor is
                // running.
                this.Load += delegate { this.Close(); };
            }
        }
        #endregion

        #region property
        /// <summary>
        /// 获取或设置推广参考预估请求对象
        /// </summary>
        public EosRecmTradeRequest RecmTradeRequest { get; set; }

        /// <summary>
        /// 获取或设置无线关键词推荐预估请求对象
        /// </summary>
        public EosRecmWordRequest RecmKeyordRequest{ get; set; }

        /// <summary>
        /// 获取或设置查询结果的类型
        /// </summary>
        public EosQueryResultType QueryResultType
        {
            get { return this.qrType; }
            set { this.qrType = value; }
        }
        #endregion
        
        #region private field
        /// <summary>
        /// 表示验证类型
        /// </summary>
        private ValidationType validationType;

        /// <summary>
        /// 表示验证码的结果
        /// </summary>
        private EosValidationCode validationCode;

        /// <summary>
        /// Starts as FailedByVCode, so after a Cancel the caller sees this value unless a query has
        /// run.
        /// </summary>
        private EosQueryResultType qrType = EosQueryResultType.FailedByVCode;

        /// <summary>
        /// 表示能否成功获取验证码
        /// </summary>
        private bool getVCodeSuccessful;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtInput;
        private System.Windows.Forms.PictureBox imgVCode;
        private SageButton btnVerify;
        private SageButton btnCancel;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.LinkLabel lblChange;
        private System.Windows.Forms.Label lblLoading;
        #endregion

        #region method
        /// <summary>
		/// 设备验证码
		/// </summary>
        /// <param name="vcode">验证码结果</param>
        public void SetValidationCode(EosValidationCode vcode)
        {
            // Kept so that btnVerify_Click can copy its Token into the outgoing request.
            this.validationCode = vcode;
            using (MemoryStream ms = new MemoryStream())
            {
                // The stream is written and rewound; the decoded image is copied so that it does
                // not depend on the stream once the stream is disposed.
                ms.Write(vcode.VCode, 0, vcode.VCode.Length);
                ms.Position = 0;
                using (Image img = Image.FromStream(ms))
                {
                    this.imgVCode.Image = new Bitmap(img);
                }
            }
        }

        #endregion

        //加载验证码数据并显示出来
        private void GetValidationCode()
        {
            try
            {
                // GetValidationRequest chooses the request type from validationType.
                EosValidationCodeResult result = EosDataManager.Instance.GetValidationCode(SEMObjectManagementManager.Manager.CurrentAccount, GetValidationRequest());
                if (result.Status == EosResStatus.OK)
                {
                    this.SetValidationCode(result.ValidationCode);
                    this.getVCodeSuccessful = true;
                }
                else
                {
                    // The error image is scaled to 80 by 20 pixels, and the flag stays false so
                    // the constructor loop tries again.
                    this.imgVCode.Image = Resources.errorPic1.GetThumbnailImage(80, 20, null, IntPtr.Zero);
                    this.lblError.Text = SR.Security_Code_ServerError;
                    getVCodeSuccessful = false;
                }
            }
            catch (Exception)
            {
                //显示异常验证码
                this.imgVCode.Image = Resources.errorPic1.GetThumbnailImage(80, 20, null, IntPtr.Zero);
                this.lblError.Text = SR.Security_Code_ServerError;
                // Any exception is handled like a non-OK status, so a thrown fetch also counts as
                // a failed attempt.
                getVCodeSuccessful = false;
            }
        }

        #region event handlers

        private void btnVerify_Click(object sender, EventArgs e)
        {
            //判断输入值
            if (string.IsNullOrEmpty(this.txtInput.Text) || string.IsNullOrEmpty(this.txtInput.Text.Trim()))
            {
                // The Trim check rejects input that is only whitespace, while the text sent below
                // is the untrimmed original.
                this.lblError.Text = SR.Security_Code_BlankError;
                this.txtInput.Select();
                return;
            }

            // The cursor stays busy for the whole query, which runs on the UI thread.
            using (new WaitCursor())
            {
                // Each branch needs its request object; if the type matches neither branch or the
                // request is null, no query runs and the dialog closes with OK, leaving qrType
                // unchanged.
                if (this.validationType == ValidationType.TradeRerf && this.RecmTradeRequest != null)
                {
                    //给验证码赋值
                    this.RecmTradeRequest.token = this.validationCode.Token;
                    this.RecmTradeRequest.vcode = this.txtInput.Text;

                    //进行验证并查询数据库,返回查询结果
                    this.qrType = EosQueyController.Controller.GetRecmTrade(this.RecmTradeRequest);

                    //如果验证码输入错误，重新获取验证码进行验证
                    if (this.qrType == EosQueryResultType.FailedByVCode)
                    {
                        this.txtInput.Text = "";
                        this.lblError.Text = SR.Security_Code_Wrong;

                        // Fetches a new image and token so the next attempt pairs new input with
                        // the new token; returning keeps the dialog open.
                        GetValidationCode();

                        return;
                    }
                }
                else if (this.validationType == ValidationType.RecommendKeyword && this.RecmKeyordRequest != null)
                {
                    //给验证码赋值
                    this.RecmKeyordRequest.token = this.validationCode.Token;
                    this.RecmKeyordRequest.vcode = this.txtInput.Text;

                    //进行验证并查询数据库,返回查询结果
                    this.qrType = EosQueyController.Controller.GetRecmWords(this.RecmKeyordRequest);

                    //如果验证码输入错误，重新获取验证码进行验证
                    if (this.qrType == EosQueryResultType.FailedByVCode)
                    {
                        this.txtInput.Text = "";
                        this.lblError.Text = SR.Security_Code_Wrong;

                        // Same retry path as in the trade branch.
                        GetValidationCode();

                        return;
                    }
                }
                //验证OK
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void txtInput_Change(object sender, EventArgs e)
        {
            // Any edit clears the previous error message.
            this.lblError.Text = string.Empty;
        }

        private void txtInput_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter submits, the same as clicking the verify button.
            if (e.KeyCode == Keys.Return)
            {
                btnVerify_Click(sender, e);
            }
        }
        #endregion

        #region help procedures

        /// <summary>
        /// 获取验证码请求
        /// </summary>
        /// <returns></returns>
        private EosValidateCodeRequest GetValidationRequest()
        {
            // 请求类型：账户信息 = 1,通投推荐词请求 = 100,推荐词请求 = 101;
            int requestType = 0;
            // TradeRerf maps to 100 and RecommendKeyword to 101; any other type sends 0.
            if (validationType == ValidationType.TradeRerf)
            {
                requestType = 100;
            }
            else if (validationType == ValidationType.RecommendKeyword)
            {
                requestType = 101;
            }

            // Uses the current account's ID, the same account passed to GetValidationCode.
            EosValidateCodeRequest request = new EosValidateCodeRequest(
                SEMObjectManagementManager.Manager.CurrentAccount.ID,
                requestType);

            return request;
        }

        #endregion

        private void lblChange_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.lblError.Text = string.Empty;
            this.lblLoading.Text = SR.Security_Code_Loading;
            this.lblLoading.Visible = true;
            this.imgVCode.Visible = false;
            // Lets the loading label and hidden image repaint before the blocking fetch.
            Application.DoEvents();

            using (new WaitCursor())
            {
                this.GetValidationCode();
            }
            // Restored after the fetch whether or not it succeeded, because GetValidationCode
            // catches its own exceptions and shows an error image on failure.
            this.lblLoading.Visible = false;
            this.imgVCode.Visible = true;
        }

        #region designer
        /// <summary>
        /// 释放所使用的资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, before the base form
            // releases itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValidationCodeDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.btnVerify = new SageButton();
            this.btnCancel = new SageButton();
            this.lblError = new System.Windows.Forms.Label();
            this.imgVCode = new System.Windows.Forms.PictureBox();
            this.lblChange = new System.Windows.Forms.LinkLabel();
            this.lblLoading = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.imgVCode)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // txtInput
            // 
            this.txtInput.AccessibleDescription = null;
            this.txtInput.AccessibleName = null;
            resources.ApplyResources(this.txtInput, "txtInput");
            this.txtInput.BackgroundImage = null;
            this.txtInput.Font = null;
            this.txtInput.Name = "txtInput";
            this.txtInput.TextChanged += new System.EventHandler(this.txtInput_Change);
            this.txtInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInput_KeyDown);
            // 
            // btnVerify
            // 
            this.btnVerify.AccessibleDescription = null;
            this.btnVerify.AccessibleName = null;
            resources.ApplyResources(this.btnVerify, "btnVerify");
            this.btnVerify.BackgroundImage = null;
            this.btnVerify.DescriptionFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnVerify.Name = "btnVerify";
            this.btnVerify.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVerify.UseVisualStyleBackColor = true;
            this.btnVerify.Click += new System.EventHandler(this.btnVerify_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DescriptionFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ExtraTextSize = new System.Drawing.Size(2, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblError
            // 
            this.lblError.AccessibleDescription = null;
            this.lblError.AccessibleName = null;
            resources.ApplyResources(this.lblError, "lblError");
            this.lblError.Font = null;
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Name = "lblError";
            // 
            // imgVCode
            // 
            this.imgVCode.AccessibleDescription = null;
            this.imgVCode.AccessibleName = null;
            resources.ApplyResources(this.imgVCode, "imgVCode");
            this.imgVCode.BackgroundImage = null;
            this.imgVCode.Font = null;
            this.imgVCode.ImageLocation = null;
            this.imgVCode.Name = "imgVCode";
            this.imgVCode.TabStop = false;
            // 
            // lblChange
            // 
            this.lblChange.AccessibleDescription = null;
            this.lblChange.AccessibleName = null;
            resources.ApplyResources(this.lblChange, "lblChange");
            this.lblChange.Font = null;
            this.lblChange.Name = "lblChange";
            this.lblChange.TabStop = true;
            this.lblChange.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblChange_LinkClicked);
            // 
            // lblLoading
            // 
            this.lblLoading.AccessibleDescription = null;
            this.lblLoading.AccessibleName = null;
            resources.ApplyResources(this.lblLoading, "lblLoading");
            this.lblLoading.Font = null;
            this.lblLoading.Name = "lblLoading";
            // 
            // ValidationCodeDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.lblLoading);
            this.Controls.Add(this.lblChange);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnVerify);
            this.Controls.Add(this.imgVCode);
            this.Controls.Add(this.txtInput);
            this.Controls.Add(this.label1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ValidationCodeDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.imgVCode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
