/*
 * Feedback dialog that collects user type, name, optional company, contact and suggestion text,
 * then posts them as a trace. The name and suggestion boxes show grey placeholder text until the
 * user types. Two flags record whether typing happened, focus handlers clear or restore the
 * placeholders, and key-up handlers raise FormInputChanged to enable or disable submit. Submit
 * encodes every field as Base64 of its UTF-8 bytes and sends the set by HttpUtils POST. It closes
 * the form on success; otherwise it shows an error and stays open.
 */
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared.TraceManage;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement
{
    public partial class SuggestionsForm : SageForm
    {

        /// <summary>
        /// True once a key was pressed in that box since it was last reset to the placeholder.
        /// These flags are what separate user text from placeholder text.
        /// </summary>
        bool isInputedUsename = false;
        bool isInputedSuggestions = false;
        /// <summary>
        /// Raised by both key-up handlers; updateSubmitButtonStatus is its only subscriber.
        /// </summary>
        EventHandler FormInputChanged;
        public SuggestionsForm()
        {
            InitializeComponent();

            //添加事件
            this.txtUserName.GotFocus += new EventHandler(userName_gotFocus);
            this.txtUserName.KeyDown += new KeyEventHandler(userName_keyDown);
            this.txtUserName.KeyUp += new KeyEventHandler(userName_keyUp);
            this.txtUserName.LostFocus += new EventHandler(userName_lostFocus);

            this.txtSuggestions.GotFocus += new EventHandler(suggestions_gotFocus);
            this.txtSuggestions.KeyDown += new KeyEventHandler(suggestions_keyDown);
            this.txtSuggestions.KeyUp += new KeyEventHandler(suggestions_keyUp);
            this.txtSuggestions.LostFocus += new EventHandler(suggestions_lostFocus);
            
            this.cbUser.SelectedIndexChanged+=new EventHandler(cbUserType_SelectedIndexChanged);


            this.FormInputChanged += new EventHandler(updateSubmitButtonStatus);

            //图标
            Theme iconTheme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;
            // Set after InitializeComponent, which assigns Icon null.
            this.Icon = iconTheme.GetPixel16Icon(@"Feedback_Icon.gif");

            // Runs after the SelectedIndexChanged handler is attached, so selecting index 0 in
            // init already goes through that handler.
            init();
        }


        private void init()
        {
            cbUser.Items.Clear();
            // Index 0 is UserType.User, so the form starts in customer mode with the company field
            // hidden.
            cbUser.Items.Add(new ListItem(UserType.User, SR.Suggestions_UserType_Customer));
            cbUser.Items.Add(new ListItem(UserType.CustomerService, SR.Suggestions_UserType_MC));
            cbUser.SelectedIndex = 0;
            this.lblCompany.Visible = false;
            this.txtCompany.Visible = false;

            // Submit stays disabled until updateSubmitButtonStatus sees typed suggestion text.
            this.btnSubmit.Enabled = false;

        }

        private void userName_gotFocus(object sender, EventArgs e)
        {
            // Only placeholder text is cleared; anything the user typed survives a refocus.
            if (!isInputedUsename)
            {
                this.txtUserName.Text = string.Empty;
                this.txtUserName.ForeColor = Color.Black;
            }
        }
        private void userName_lostFocus(object sender, EventArgs e)
        {
            // Whitespace-only input counts as empty: it is replaced by the placeholder and the
            // flag is reset.
            if (string.IsNullOrEmpty(this.txtUserName.Text.Trim()))
            {
                this.txtUserName.ForeColor = Color.DarkGray;
                isInputedUsename = false;
                this.txtUserName.Text = SR.Please_input_your_username;
            }
        }
        /// <summary>
        /// Any key marks the box as typed in, and KeyDown fires before KeyUp raises
        /// FormInputChanged. The flag is therefore already set when the button state is recomputed.
        /// </summary>
        private void userName_keyDown(object sender, EventArgs e)
        {
            if (!isInputedUsename)
            {
                isInputedUsename = true;
                
            }
        }
        /// <summary>
        /// The name box also raises FormInputChanged, but the button rule looks only at the
        /// suggestions box.
        /// </summary>
        private void userName_keyUp(object sender, EventArgs e)
        {
            if (FormInputChanged != null)
            {
                FormInputChanged(sender, e);
            }
        }

        private void suggestions_gotFocus(object sender, EventArgs e)
        {
            if (!isInputedSuggestions)
            {
                this.txtSuggestions.Text = string.Empty;
                this.txtSuggestions.ForeColor = Color.Black;
            }
        }
        private void suggestions_lostFocus(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtSuggestions.Text.Trim()))
            {
                this.txtSuggestions.ForeColor = Color.DarkGray;
                isInputedSuggestions = false;
                this.txtSuggestions.Text = SR.Please_input_your_suggestions;
            }
        }
        private void suggestions_keyDown(object sender, EventArgs e)
        {
            if (!isInputedSuggestions)
            {
                isInputedSuggestions = true;

            }
        }
        private void suggestions_keyUp(object sender, EventArgs e)
        {
            if (FormInputChanged != null)
            {
                FormInputChanged(sender, e);
            }
        }

        private void cbUserType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Value is cast back to UserType, and the company label and box are shown only for
            // CustomerService.
            UserType type =(UserType)((this.cbUser.SelectedItem as ListItem).Value);
            lblCompany.Visible = txtCompany.Visible = (type == UserType.CustomerService );
        }


        private void updateSubmitButtonStatus(object sender , EventArgs e)
        {

            // Both checks are needed: the flag stops the placeholder from enabling submit, and the
            // trim stops blank text. For example, typing only spaces sets the flag, but Trim gives
            // an empty string, so the button stays disabled.
            if (  isInputedSuggestions  && !string.IsNullOrEmpty(txtSuggestions.Text.Trim()) )
            {
                this.btnSubmit.Enabled = true;
            }
            else
            {
                this.btnSubmit.Enabled = false;
            }
        }

        private void btnSubmit_Click(object sender , EventArgs e)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();

            
            UserType type = (UserType)((this.cbUser.SelectedItem as ListItem).Value);

            // Each value is UTF-8 encoded and then Base64 encoded, e.g. "abc" becomes "YWJj".
            data.Add("TraceType", "SUG");
            data.Add("Type", type.ToString());
            // The name is sent as the box holds it, which may still be its initial or placeholder
            // text if the user never typed there.
            data.Add("Name", System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(this.txtUserName.Text.Trim())));

            if (type == UserType.User)
            {
                // For the User type the company is sent empty even if the hidden box still holds
                // text from an earlier CustomerService selection.
                data.Add("Company", System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(string.Empty)));
            }
            else
            {
                data.Add("Company", System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(this.txtCompany.Text.Trim())));
            }
            
            data.Add("Contact", System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(this.txtContact.Text.Trim())));
            data.Add("Suggestions", System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(this.txtSuggestions.Text.Trim())));

            TraceUtils trace = TraceUtils.GetInstance();
            // The user agent depends on trace.IsPhoenix, and the returned bool alone decides
            // between closing and staying open.
            bool isSuccess = HttpUtils.GetInstance().DoWork(trace.IsPhoenix ? trace.userAgentPhoenix : trace.userAgentNova, data, HttpUtils.HttpMethod.POST, null, false);

            if (isSuccess)
            {
                SageMessageBox.Show(global::GarveRel.Search.AdManagement.SR.Suggestions_Submit_Success, global::GarveRel.Search.AdManagement.SR.Suggestions_Submit_Success_Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Close();
            }
            else
            {
                // On failure the form stays open with all input intact, so the user can submit
                // again. The newline strings passed in are inserted into the failure message.
                SageMessageBox.Show(global::GarveRel.Search.AdManagement.SR.Suggestions_Submit_Failed(System.Environment.NewLine + System.Environment.NewLine, System.Environment.NewLine),
                    global::GarveRel.Search.AdManagement.SR.Suggestions_Submit_Failed_Title,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
