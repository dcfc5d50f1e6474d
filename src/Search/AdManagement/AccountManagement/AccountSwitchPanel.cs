#region usings

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace GarveRel.Search.AdManagement.AccountManagement
{
    /// <summary>
    /// The drop-down of the editors' account button: one link per opened account (picking one raises
    /// SelectAccount with the object given for it) and a last link that raises AddNewAccount.
    /// The Beidou editor's panel takes that editor's link colour.
    /// </summary>
    public class AccountSwitchPanel : UserControl
    {
        private static readonly Color PhoenixLinkColor = Color.FromArgb(49, 49, 88);
        private static readonly Color BeidouLinkColor = Color.FromArgb(0, 102, 204);
        private const int ItemHeight = 24;
        private const int MinWidth = 160;

        private readonly List<KeyValuePair<string, object>> items = new List<KeyValuePair<string, object>>();
        private readonly Color linkColor;

        /// <summary>Raised when the user asks to open another account.</summary>
        public event Action AddNewAccount;

        /// <summary>Raised with the object of the account the user picked.</summary>
        public event Action<object> SelectAccount;

        public AccountSwitchPanel() : this(false)
        {
        }

        public AccountSwitchPanel(bool isBeidou)
        {
            linkColor = isBeidou ? BeidouLinkColor : PhoenixLinkColor;
            this.BackColor = Color.White;
        }

        /// <summary>Adds an account to the list; UpdateView shows it.</summary>
        public void AddAccountItem(string name, object account)
        {
            items.Add(new KeyValuePair<string, object>(name, account));
        }

        /// <summary>Rebuilds the links from the accounts added and sizes the panel to them.</summary>
        public void UpdateView()
        {
            this.SuspendLayout();
            this.Controls.Clear();
            int width = MinWidth;
            int top = 0;
            foreach (KeyValuePair<string, object> item in items)
            {
                object account = item.Value;
                LinkLabel link = CreateLink(item.Key, top);
                link.LinkClicked += (s, e) =>
                {
                    if (SelectAccount != null)
                    {
                        SelectAccount(account);
                    }
                };
                width = Math.Max(width, link.PreferredWidth + 16);
                top += ItemHeight;
            }
            LinkLabel addLink = CreateLink(SR.Tray_Editor_OpenOrSwitchAccount, top);
            addLink.LinkClicked += (s, e) =>
            {
                if (AddNewAccount != null)
                {
                    AddNewAccount();
                }
            };
            width = Math.Max(width, addLink.PreferredWidth + 16);
            top += ItemHeight;
            foreach (Control c in this.Controls)
            {
                c.Width = width - 16;
            }
            this.Size = new Size(width, top);
            this.ResumeLayout();
        }

        private LinkLabel CreateLink(string text, int top)
        {
            LinkLabel link = new LinkLabel();
            link.Text = text;
            link.AutoSize = false;
            link.Location = new Point(8, top);
            link.Height = ItemHeight;
            link.TextAlign = ContentAlignment.MiddleLeft;
            link.LinkBehavior = LinkBehavior.HoverUnderline;
            link.LinkColor = linkColor;
            link.ActiveLinkColor = linkColor;
            this.Controls.Add(link);
            return link;
        }
    }
}
