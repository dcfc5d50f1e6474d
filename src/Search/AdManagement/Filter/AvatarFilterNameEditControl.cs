using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Filter
{
    /// <summary>
    /// The name row of an advanced-filter template: shows the template's name and lets the user
    /// edit it. Typing raises ValueBeenModified; leaving the box or SaveFilterName ends the edit
    /// and hands the name to UpdateFilterName. A dialog that rejects the name calls
    /// FilterNameTextGetFocus, which starts editing again.
    /// </summary>
    public class AvatarFilterNameEditControl : UserControl
    {
        private readonly Label nameLabel;
        private readonly TextBox nameTextBox;
        private bool isEditing;
        private bool saving;

        public event Action ValueBeenModified;

        public event Action<string> UpdateFilterName;

        public AvatarFilterNameEditControl()
            : this(string.Empty)
        {
        }

        public AvatarFilterNameEditControl(string filterName)
        {
            this.Height = 28;
            this.BackColor = Color.Transparent;

            nameLabel = new Label();
            nameLabel.AutoSize = false;
            nameLabel.TextAlign = ContentAlignment.MiddleLeft;
            nameLabel.Dock = DockStyle.Fill;
            nameLabel.Cursor = Cursors.IBeam;
            nameLabel.Text = filterName ?? string.Empty;
            nameLabel.Click += delegate { FilterNameTextGetFocus(); };

            nameTextBox = new TextBox();
            nameTextBox.Dock = DockStyle.Fill;
            nameTextBox.Text = nameLabel.Text;
            nameTextBox.Visible = false;
            nameTextBox.TextChanged += new EventHandler(NameTextBox_TextChanged);
            nameTextBox.LostFocus += delegate { SaveFilterName(); };
            nameTextBox.KeyDown += new KeyEventHandler(NameTextBox_KeyDown);

            Controls.Add(nameTextBox);
            Controls.Add(nameLabel);
        }

        /// <summary>
        /// True while the name box is open for editing.
        /// </summary>
        public bool IsFitlerNameEditing
        {
            get { return isEditing; }
        }

        public string GetFilterNameBoxtext()
        {
            return nameTextBox.Text.Trim();
        }

        /// <summary>
        /// Opens the name box and puts the caret in it.
        /// </summary>
        public void FilterNameTextGetFocus()
        {
            if (!Enabled)
                return;
            isEditing = true;
            nameLabel.Visible = false;
            nameTextBox.Visible = true;
            nameTextBox.Focus();
            nameTextBox.SelectAll();
        }

        /// <summary>
        /// Ends the edit and reports the name. The handler may reopen the box (a rejected name),
        /// which leaves IsFitlerNameEditing true.
        /// </summary>
        public void SaveFilterName()
        {
            if (!isEditing || saving)
                return;
            saving = true;
            try
            {
                isEditing = false;
                string name = GetFilterNameBoxtext();
                nameLabel.Text = name;
                nameTextBox.Visible = false;
                nameLabel.Visible = true;
                Action<string> handler = UpdateFilterName;
                if (handler != null)
                {
                    handler(name);
                }
            }
            finally
            {
                saving = false;
            }
        }

        private void NameTextBox_TextChanged(object sender, EventArgs e)
        {
            Action handler = ValueBeenModified;
            if (isEditing && handler != null)
            {
                handler();
            }
        }

        private void NameTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                SaveFilterName();
            }
        }
    }
}
