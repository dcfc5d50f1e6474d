/*
 * Runs a two-step SMS check. The user first enters an 11-character mobile number and asks for a
 * code, then types the 6-character code and confirms. Sending goes through the caller's
 * SendMsgAction. On success the code box is enabled and the send button is locked behind a
 * countdown, driven by a one-second Timer and the counter field starting at 59. Confirming passes
 * the code to the caller's VerifyAction and maps its VerifyResult onto the dialog: Pass closes it
 * with OK, the failure results keep it open with an error box, and FailWithMax disables all input.
 * Closing the form stops the countdown.
 */
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.SecurityManager
{
    public partial class VerifyMobileMessageDialog : SageForm
    {
        /// <summary>
        /// Returns the outcome of the check. Only errMsg is shown, and only for VerifyResult.Other;
        /// errTimes is not read by this dialog.
        /// </summary>
        public delegate VerifyResult VerifyAction(string code,out int errTimes, out string errMsg);

        /// <summary>
        /// Returning true means the code was sent; false leaves the dialog unchanged and shows no
        /// message.
        /// </summary>
        public delegate bool SendMsgAction(string mobile);

        /// <summary>
        /// Seconds left before the code can be sent again; timer_Tick counts it down.
        /// </summary>
        private int counter;
        private Timer timer;
        private VerifyAction verifyCode;
        private SendMsgAction sendMsg;

        public VerifyMobileMessageDialog(VerifyAction verifyAction,SendMsgAction sendAction)
        {
            InitializeComponent();

            this.verifyCode = verifyAction;
            this.sendMsg = sendAction;

            InitControl();
        }

        void InitControl()
        {
            // These limits match the length checks in btnSendVCode_Click (11) and btnOK_Click (6).
            this.txtMobile.MaxByteLength = 11;
            this.txtVCode.MaxByteLength = 6;

            this.btnSendVCode.Text = SR.Security_Send_Mobile_Verify_Code;

            this.btnOK.Enabled = false;
            this.txtVCode.Enabled = false;
            this.lblError.Visible = false;

            // OK is enabled whenever the code box holds any text; the exact length is checked only
            // when OK is clicked.
            this.txtVCode.TextChanged += (a, b) =>
                {
                    this.btnOK.Enabled = !string.IsNullOrEmpty(this.txtVCode.Text);
                    int n = 0;
                    if (this.lblError.Visible && Int32.TryParse(this.txtVCode.Text, out n))
                    {
                        this.lblError.Visible = false;
                    }
                };
            this.txtMobile.KeyPress += MobileTextBox_KeyPress;
            this.txtVCode.KeyPress += VCode_KeyPress;
        }
        
        /// <summary>
        /// Only typed keys pass through KeyPress, so this filters typing, allowing digits and
        /// backspace; it does not filter pasted text.
        /// </summary>
        void MobileTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\b' && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Unlike the mobile box, this box accepts letters as well as digits.
        /// </summary>
        void VCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\b' && !Char.IsLetterOrDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Stops the countdown, so the timer no longer ticks against a closed dialog.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            this.StopTimer();
            base.OnClosing(e);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var vcodeInput = this.txtVCode.Text.Trim();
            if (string.IsNullOrEmpty(vcodeInput))
            {
                return;
            }
            // The length is checked on the trimmed text. For example, a 5-character code shows the
            // limit message and is never sent to verifyCode.
            if (this.txtVCode.Text.Trim().Length != 6)
            {
                SageMessageBox.Show(SR.SMS_Validate_Code_Limit, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // With no verifyCode delegate, the click does nothing.
            if (null != this.verifyCode)
            {
                int errTimes;
                string errMsg;
                VerifyResult ret = this.verifyCode(vcodeInput, out errTimes, out errMsg);

                switch (ret)
                {
                    case VerifyResult.Pass:
                        this.DialogResult = DialogResult.OK;
                        break;
                    case VerifyResult.Fail:
                        // DialogResult None keeps the modal dialog open for another try.
                        this.DialogResult = DialogResult.None;
                        ShowError(SR.Security_SEM_WrongNumber);
                        this.txtVCode.Select();
                        break;
                    // All four input controls are disabled, so the user can only cancel.
                    case VerifyResult.FailWithMax:
                        this.DialogResult = DialogResult.None;
                        ShowError(SR.Security_SEM_WrongNumber_ExceedLimit);
                        this.btnOK.Enabled = false;
                        this.txtVCode.Enabled = false;
                        this.btnSendVCode.Enabled = false;
                        this.txtMobile.Enabled = false;
                        break;
                    // Only OK is disabled here; editing the code fires TextChanged, which enables
                    // it again.
                    case VerifyResult.Other:
                        this.DialogResult = DialogResult.None;
                        this.btnOK.Enabled = false;
                        ShowError(errMsg);
                        break;
                        
                }
            }
        }

        void ShowError(string errMsg)
        {
            SageMessageBox.Show(errMsg, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void btnSendVCode_Click(object sender, EventArgs e)
        {
            try
            {
                // A null sendMsg, or any exception it throws, lands in the catch below, where it
                // is logged and shown in an error box.
                if (string.IsNullOrEmpty(this.txtMobile.Text.Trim()))
                {
                    return;
                }
                if (this.txtMobile.Text.Trim().Length != 11)
                {
                    SageMessageBox.Show(SR.SMS_Mobile_Number, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (this.sendMsg(this.txtMobile.Text))
                {
                    // Clearing the code box fires TextChanged with empty text, and OK is then
                    // disabled explicitly.
                    this.txtVCode.Text = string.Empty;
                    this.txtVCode.Enabled = true;
                    this.btnOK.Enabled = false;
                    this.btnSendVCode.Enabled = false;

                    // The count takes 59 one-second ticks. The button shows 59, then 58 down to 1;
                    // on the 59th tick it shows the resend text and is enabled again.
                    counter = 59;
                    this.btnSendVCode.Text = GetCounterDisplay(counter);
                    this.StartTimer();
                }
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex.Message);
                SageMessageBox.Show(ex.Message, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Any running timer is stopped first, so only one Tick handler counts down at a time.
        /// </summary>
        private void StartTimer()
        {
            if (timer != null)
            {
                StopTimer();
            }
            timer = new Timer();
            timer.Interval = 1000;
            timer.Tick += timer_Tick;
            timer.Start();
        }

        private void StopTimer()
        {
            if (timer != null)
            {
                timer.Stop();
                timer = null;
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            counter--;
            // The timer is stopped as soon as the count reaches zero, so the counter never goes
            // below zero.
            if (counter == 0)
            {
                this.btnSendVCode.Text = SR.Security_ReSend;
                this.btnSendVCode.Enabled = true;
                this.StopTimer();
                return;
            }

            this.btnSendVCode.Text = GetCounterDisplay(counter);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SageMessageBox.Show(SR.Security_Failed_To_Contact_Customer, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// For example, 59 becomes "59" followed by SR.Security_Counter_Unit.
        /// </summary>
        private string GetCounterDisplay(int count)
        {
            return count.ToString() + SR.Security_Counter_Unit;
        }
    }
}
