/*
 * Shows an image code, decoded from base64 data, and collects the user's answer for a login. The
 * caller supplies two delegates. PreLogin fetches a fresh image and returns false on a server
 * failure; DoLogin submits the typed code and reports a LoginState. Verify submits the trimmed
 * code. A WrongAuthCode result clears the box, loads a new image and keeps the dialog open, while
 * any other state closes it with OK. The refresh link reloads the image through PreLogin, and
 * errors from either path are written to the red error label.
 */
using GarveRel.Search.AdManagement.Properties;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.SecurityManager
{
    public partial class VerificationCodeDialog : SageForm
    {
        /// <summary>
        /// Returning true means imgtype and imgdata hold a new image; false is shown as a server
        /// error with no further detail.
        /// </summary>
        public delegate bool PreLoginFunction(out string imgtype, out string imgdata);

        public PreLoginFunction PreLogin;
        /// <summary>
        /// Receives the trimmed code the user typed and returns the outcome; only WrongAuthCode
        /// keeps the dialog open.
        /// </summary>
        public Func<string, LoginState> DoLogin;

        /// <summary>
        /// Trimmed the same way as the value sent by VerifyButton_Click.
        /// </summary>
        public string AuthCodeInput
        {
            get
            {
                return AuthCodeText.Text.Trim();
            }
        }

        /// <summary>
        /// imgdata must be valid base64 image data. Decoding is not wrapped in a try here, so bad
        /// data makes the constructor throw.
        /// </summary>
        public VerificationCodeDialog(string imgtype, string imgdata, PreLoginFunction prelogin, Func<string, LoginState> doLogin)
        {
            InitializeComponent();
            InitData(imgtype, imgdata);
            this.PreLogin = prelogin;
            this.DoLogin = doLogin;
        }

        void InitData(string imgtype, string imgdata)
        {
            byte[] bs = Convert.FromBase64String(imgdata);
            MemoryStream ms = new MemoryStream(bs);
            ms.Position = 0;
            // GDI+ needs the stream that an Image was loaded from to stay open while the image is
            // in use, so it is not closed here.
            Image img = Image.FromStream(ms);
            AuthCodeImage.Image = img;
        }

        private void ChangeLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ErrorMessageLabel.Text = string.Empty;
            loadingLabel.Text = SR.Security_Code_Loading;
            loadingLabel.Visible = true;
            AuthCodeImage.Visible = false;
            // Application.DoEvents lets the loading label paint before the blocking PreLogin call
            // runs under the wait cursor.
            Application.DoEvents();
            using (WaitCursor wait = new WaitCursor())
            {
                string imgType = "", imgData = "";
                try
                {
                    var result = PreLogin(out imgType, out imgData);
                    if (result)
                    {
                        InitData(imgType, imgData);
                        // Clearing the text fires TextChanged, which also clears the error label.
                        AuthCodeText.Text = string.Empty;
                        ErrorMessageLabel.Text = string.Empty;
                    }
                    else
                    {
                        //服务器错误，因为接口的限制，无法给出具体的错误信息
                        AuthCodeImage.Image = Resources.errorPic1;
                        ErrorMessageLabel.Text = SR.Security_Code_ServerError;
                    }
                }
                catch (Exception ex)
                {
                    AuthCodeImage.Image = Resources.errorPic1;
                    ErrorMessageLabel.Text = ex.Message;
                }
            }

            // These run after both success and failure, because the catch keeps any exception
            // inside the using block.
            loadingLabel.Visible = false;
            AuthCodeImage.Visible = true;
        }

        private void VerifyButton_Click(object sender, EventArgs e)
        {
            string inputAuthCode = AuthCodeText.Text.Trim();
            if (string.IsNullOrEmpty(inputAuthCode))
            {
                ErrorMessageLabel.Text = SR.Security_Code_BlankError;
                AuthCodeText.Select();
                return;
            }

            LoginState ret;
            using (WaitCursor wait = new WaitCursor())
            {
                // DoLogin is not wrapped in a try, so an exception from it leaves this click
                // handler with the dialog still open.
                ret = DoLogin(inputAuthCode);
                if (LoginState.WrongAuthCode == ret)
                {
                    // Clearing the box fires TextChanged and empties the error label. The
                    // wrong-code message is therefore set later, after this line.
                    AuthCodeText.Text = "";
                    AuthCodeText.Select();
                    string imgType = "", imgData = "";
                    // As with the refresh link, an exception from PreLogin here is shown in the error label.
                    try
                    {
                        if (PreLogin(out imgType, out imgData))
                        {
                            InitData(imgType, imgData);
                            ErrorMessageLabel.Text = SR.Security_Code_Wrong;
                        }
                        else
                        {
                            AuthCodeImage.Image = Resources.errorPic1;
                            ErrorMessageLabel.Text = SR.Security_Code_ServerError;
                        }
                    }
                    catch (Exception ex)
                    {
                        AuthCodeImage.Image = Resources.errorPic1;
                        ErrorMessageLabel.Text = ex.Message;
                    }
                    return;
                }
            }

            // Every LoginState other than WrongAuthCode ends here; setting DialogResult on a modal
            // form closes it.
            DialogResult = DialogResult.OK;
            return;
        }

        private void AuthCodeText_TextChanged(object sender, EventArgs e)
        {
            // Any change to the text clears the last error, including changes the code makes
            // itself, which is why messages are set after those changes.
            ErrorMessageLabel.Text = string.Empty;
        }
    }
}
