using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.SEMObjectManagement;

namespace GarveRel.Search.AdManagement.AccountManagement
{
    /// <summary>
    /// The drop-down of the account button: one link per account (the open account in bold) and,
    /// under them, a link to open another account. Items are added with AddAccountItem and shown
    /// by UpdateView; choosing one closes the popup the panel is shown in.
    /// </summary>
    public class AccountSwitchPanel : UserControl
    {
        private readonly List<KeyValuePair<string, object>> items = new List<KeyValuePair<string, object>>();
        private readonly FlowLayoutPanel layoutPanel;
        private readonly bool showAddNewAccount;

        /// <summary>
        /// An account link was chosen; the argument is the account object given to AddAccountItem.
        /// </summary>
        public event Action<object> SelectAccount;

        /// <summary>
        /// The link to open another account was chosen.
        /// </summary>
        public event Action AddNewAccount;

        public AccountSwitchPanel()
            : this(true)
        {
        }

        public AccountSwitchPanel(bool showAddNewAccount)
        {
            this.showAddNewAccount = showAddNewAccount;
            this.BackColor = Color.White;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.layoutPanel = new FlowLayoutPanel
            {
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Padding = new Padding(6),
                Location = Point.Empty
            };
            this.Controls.Add(this.layoutPanel);
        }

        /// <summary>
        /// Adds an account to the list (shown by the next UpdateView).
        /// </summary>
        public void AddAccountItem(string name, object account)
        {
            this.items.Add(new KeyValuePair<string, object>(name, account));
        }

        /// <summary>
        /// Builds the links from the items added.
        /// </summary>
        public void UpdateView()
        {
            this.layoutPanel.SuspendLayout();
            this.layoutPanel.Controls.Clear();
            object current = SEMObjectManagementManager.Manager.CurrentAccount;
            foreach (KeyValuePair<string, object> item in this.items)
            {
                object account = item.Value;
                LinkLabel link = CreateLink(item.Key);
                if (account != null && account == current)
                {
                    link.Font = new Font(link.Font, FontStyle.Bold);
                }
                link.LinkClicked += (s, e) =>
                {
                    PopupMenuTool.RemovePopup(this);
                    if (SelectAccount != null)
                    {
                        SelectAccount(account);
                    }
                };
                this.layoutPanel.Controls.Add(link);
            }

            if (this.showAddNewAccount)
            {
                LinkLabel addLink = CreateLink(SR.Tray_Editor_OpenOrSwitchAccount);
                addLink.Margin = new Padding(3, this.items.Count > 0 ? 8 : 3, 3, 3);
                addLink.LinkClicked += (s, e) =>
                {
                    PopupMenuTool.RemovePopup(this);
                    if (AddNewAccount != null)
                    {
                        AddNewAccount();
                    }
                };
                this.layoutPanel.Controls.Add(addLink);
            }
            this.layoutPanel.ResumeLayout(true);
            this.Size = this.layoutPanel.PreferredSize;
        }

        private static LinkLabel CreateLink(string text)
        {
            return new LinkLabel
            {
                Text = text,
                AutoSize = true,
                LinkBehavior = LinkBehavior.HoverUnderline
            };
        }
    }
}
