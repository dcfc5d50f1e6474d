/*
 * Shows a modal login form for three cases that differ only in what comes filled in and whether
 * the name can be edited. The caller builds it with a DialogType and an optional name and
 * password, sets UserLogin_Click and shows it. The OK handler first checks that a name was typed,
 * then calls that delegate. It maps the returned LoginState to one of three outcomes: close with
 * OK, clear the password for another try, or leave everything as it is. The delegate reads the
 * typed values back through UserName and Password.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Search.AdManagement.SecurityManager
{
    /// <summary>
    /// The login dialog: user name and password. Login asks UserLogin_Click (SecurityManager) to
    /// log in; the dialog closes with OK when the login succeeded or goes on to a question or
    /// text-message check, and stays open otherwise.
    /// </summary>
    public class UserLoginDialog : SageForm
    {
        public enum DialogType
        {
            /// <summary>A new user: name and password are typed.</summary>
            NewUserLogin,
            /// <summary>The keyword tool's login: name and password come filled in.</summary>
            KTLogin,
            /// <summary>A known user confirms its password: the name is fixed.</summary>
            ConfirmAccount,
        }

        /// <summary>
        /// Runs the login with UserName and Password; the state tells whether the dialog closes.
        /// </summary>
        public Func<LoginState> UserLogin_Click;

        private readonly DialogType _type;
        private Label labelUserName;
        private Label labelPassword;
        private TextBox textBoxUserName;
        private TextBox textBoxPassword;
        private Button buttonLogin;
        private Button buttonCancel;

        /// <summary>
        /// Both shorter constructors pass empty strings, so every form is built by the
        /// three-argument constructor.
        /// </summary>
        public UserLoginDialog(DialogType type)
            : this(type, string.Empty, string.Empty)
        {
        }

        public UserLoginDialog(DialogType type, string userName)
            : this(type, userName, string.Empty)
        {
        }

        public UserLoginDialog(DialogType type, string userName, string password)
        {
            _type = type;
            InitializeComponent();
            // A null name or password becomes an empty text box.
            textBoxUserName.Text = userName ?? string.Empty;
            textBoxPassword.Text = password ?? string.Empty;
            // A confirmed account keeps its name; only the password is asked.
            textBoxUserName.ReadOnly = type == DialogType.ConfirmAccount;
        }

        public DialogType Type
        {
            get { return _type; }
        }

        public string UserName
        {
            // Trimmed, so a name of only spaces counts as empty both in the login check and in the
            // focus choice.
            get { return textBoxUserName.Text.Trim(); }
        }

        public string Password
        {
            get { return textBoxPassword.Text; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Focus goes to the password when the name cannot be changed or already came filled
            // in, as for KTLogin; otherwise the name is typed first.
            if (textBoxUserName.ReadOnly || UserName.Length > 0)
            {
                textBoxPassword.Select();
            }
            else
            {
                textBoxUserName.Select();
            }
        }

        private void buttonLogin_Click(object sender, EventArgs e)
        {
            if (UserName.Length == 0)
            {
                SageMessageBox.Show(SR.Please_input_your_username, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBoxUserName.Select();
                return;
            }
            // With no delegate attached the result is Failed, so the dialog stays open.
            LoginState state = UserLogin_Click != null ? UserLogin_Click() : LoginState.Failed;
            switch (state)
            {
                case LoginState.Succeed:
                // The two verification states close with OK just like success; the question or
                // text-message check itself is not done in this dialog.
                case LoginState.VerifyQuestion:
                case LoginState.VerifySms:
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                case LoginState.WrongPassword:
                    // Only the password is cleared; the name stays for the next attempt.
                    textBoxPassword.Text = string.Empty;
                    textBoxPassword.Select();
                    return;
                // Failed and any other state leave both fields as typed and the dialog open.
                default:
                    return;
            }
        }

        private void InitializeComponent()
        {
            labelUserName = new Label();
            labelPassword = new Label();
            textBoxUserName = new TextBox();
            textBoxPassword = new TextBox();
            buttonLogin = new Button();
            buttonCancel = new Button();
            SuspendLayout();

            labelUserName.AutoSize = true;
            labelUserName.Location = new Point(20, 24);
            labelUserName.Text = "User name:";
            textBoxUserName.Location = new Point(100, 20);
            textBoxUserName.Size = new Size(200, 21);
            textBoxUserName.TabIndex = 0;

            labelPassword.AutoSize = true;
            labelPassword.Location = new Point(20, 58);
            labelPassword.Text = "Password:";
            textBoxPassword.Location = new Point(100, 54);
            textBoxPassword.Size = new Size(200, 21);
            textBoxPassword.UseSystemPasswordChar = true;
            textBoxPassword.TabIndex = 1;

            buttonLogin.Location = new Point(144, 94);
            buttonLogin.Size = new Size(75, 23);
            buttonLogin.Text = "OK";
            buttonLogin.TabIndex = 2;
            buttonLogin.Click += new EventHandler(buttonLogin_Click);

            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(225, 94);
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.Text = SR.Security_PP_Cancel;
            buttonCancel.TabIndex = 3;

            AcceptButton = buttonLogin;
            CancelButton = buttonCancel;
            ClientSize = new Size(320, 132);
            Controls.Add(labelUserName);
            Controls.Add(textBoxUserName);
            Controls.Add(labelPassword);
            Controls.Add(textBoxPassword);
            Controls.Add(buttonLogin);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = SR.Security_PP_Caption;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
