using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.EditorControl;

namespace GarveRel.Search.AdManagement.Controls.Common
{
    /// <summary>
    /// The list shown under the account button of the middle panels: one link per account and,
    /// below them, a link to add a new account. The owner fills it with AddAccountItem, lays it out
    /// with UpdateView and shows it with PopupMenuTool; a click closes the popup and raises
    /// SelectAccount (with the item's tag) or AddNewAccount.
    /// </summary>
    public class AccountSwitchPanel : UserControl
    {
        private const int ItemHeight = 22;
        private const int PanelWidth = 200;
        private const int MaxVisibleItems = 15;

        private readonly bool isBeidou;
        private readonly List<KeyValuePair<string, object>> items = new List<KeyValuePair<string, object>>();

        /// <summary>
        /// The "add account" link was clicked.
        /// </summary>
        public event Action AddNewAccount;

        /// <summary>
        /// An account was clicked; the argument is the tag given to AddAccountItem.
        /// </summary>
        public event Action<object> SelectAccount;

        public AccountSwitchPanel()
            : this(false)
        {
        }

        /// <param name="isBeidou">The panel lists Beidou accounts (else Phoenix ones).</param>
        public AccountSwitchPanel(bool isBeidou)
        {
            this.isBeidou = isBeidou;
            this.BackColor = Color.White;
            this.Padding = new Padding(2);
        }

        public void AddAccountItem(string name, object tag)
        {
            this.items.Add(new KeyValuePair<string, object>(name, tag));
        }

        /// <summary>
        /// Builds the links from the items added so far, in the order they were added. The list
        /// scrolls when it has more than MaxVisibleItems accounts.
        /// </summary>
        public void UpdateView()
        {
            this.SuspendLayout();
            this.Controls.Clear();

            Panel list = new Panel();
            list.AutoScroll = true;
            list.Dock = DockStyle.Fill;
            int y = 0;
            foreach (KeyValuePair<string, object> item in this.items)
            {
                LinkLabel link = this.CreateLink(item.Key, y);
                object tag = item.Value;
                link.LinkClicked += (s, e) => this.OnSelectAccount(tag);
                list.Controls.Add(link);
                y += ItemHeight;
            }

            LinkLabel addLink = this.CreateLink(this.isBeidou ? "添加网盟账户..." : "添加账户...", 0);
            addLink.Dock = DockStyle.Bottom;
            addLink.LinkClicked += (s, e) => this.OnAddNewAccount();

            this.Controls.Add(list);
            this.Controls.Add(addLink);
            int visible = Math.Min(this.items.Count, MaxVisibleItems);
            this.Size = new Size(PanelWidth, (visible + 1) * ItemHeight + this.Padding.Vertical);
            this.ResumeLayout();
        }

        private LinkLabel CreateLink(string text, int y)
        {
            LinkLabel link = new LinkLabel();
            link.Text = text;
            link.AutoSize = false;
            link.AutoEllipsis = true;
            link.TextAlign = ContentAlignment.MiddleLeft;
            link.LinkBehavior = LinkBehavior.HoverUnderline;
            link.SetBounds(0, y, PanelWidth - SystemInformation.VerticalScrollBarWidth, ItemHeight);
            return link;
        }

        private void OnSelectAccount(object tag)
        {
            PopupMenuTool.RemovePopup(this);
            if (this.SelectAccount != null)
            {
                this.SelectAccount(tag);
            }
        }

        private void OnAddNewAccount()
        {
            PopupMenuTool.RemovePopup(this);
            if (this.AddNewAccount != null)
            {
                this.AddNewAccount();
            }
        }
    }
}
