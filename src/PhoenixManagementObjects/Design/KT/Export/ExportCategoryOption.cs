/*
 * Presents a choice between exporting to a file and exporting to an account, and reports whether
 * that choice is complete. The constructor gathers the current user's child accounts and lists
 * their names after a placeholder first item, so combo index i maps to accounts[i - 1]. Radio
 * clicks toggle the combo box, and any radio click or combo selection change raises RefreshUI so
 * the host can re-read ReadyForExport and SelectedAccount.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.KT;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Export
{
    public partial class ExportCategoryOption : UserControl
    {
        public bool IsExportToFile
        {
            get
            {
                return this.exportToFileRatioBtn.Checked;
            }
        }

        private string exportInfo = SR.KT_Selected_Directories_Info;

        /// <summary>
        /// Holds accounts in the same order as the combo items that follow the placeholder, and is
        /// filled once by GetAllAccounts.
        /// </summary>
        private List<SEMObjectBase> accounts = new List<SEMObjectBase>();

        public SEMObjectBase SelectedAccount
        {
            get
            {
                // Index 0 is the placeholder, so it means no account is chosen; for example, index
                // 2 returns accounts[1].
                if (this.accountComboBox.SelectedIndex == 0)
                {
                    return null;
                }

                return accounts[this.accountComboBox.SelectedIndex - 1];
            }
        }

        public bool ReadyForExport
        {
            get
            {
                // File export needs no further choice, while account export is ready only once a
                // real account is picked.
                if (this.IsExportToFile)
                {
                    return true;
                }

                return this.SelectedAccount != null;
            }
        }

        public ExportCategoryOption()
        {
            InitializeComponent();
            InitControl();
        }

        private void InitControl()
        {
            exportInfoLbl.Text = string.Format(exportInfo, 0);

            InitAccountComboBox();

            // File export is the starting mode, so the combo box starts disabled to match it.
            exportToFileRatioBtn.Checked = true;
            accountComboBox.Enabled = false;

            exportToAccountRadioBtn.Click += (a, c) =>
            {
                accountComboBox.Enabled = true;

                OnRefreshUI();
            };

            exportToFileRatioBtn.Click += (a, c) =>
            {
                accountComboBox.Enabled = false;

                OnRefreshUI();
            };

            accountComboBox.SelectedIndexChanged += (a, c) =>
            {
                OnRefreshUI();
            };
        }

        private void InitAccountComboBox()
        {
            GetAllAccounts();

            // Accounts are gathered first so each name added here sits one slot after the
            // placeholder, matching its list index.
            accountComboBox.Items.Clear();
            accountComboBox.Items.Add(SR.KT_Selected_Account);

            foreach (SEMObjectBase account in accounts)
            {
                accountComboBox.Items.Add(account.Name);
            }

            accountComboBox.SelectedIndex = 0;
        }

        public void SetExportInfo(int secCategoryCount)
        {
            this.exportInfoLbl.Text = string.Format(exportInfo, secCategoryCount);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;

            Rectangle borderRect = new Rectangle(Point.Empty, new Size(this.Bounds.Width - 1, this.Bounds.Height - 1));
            Pen borderPen = new Pen(new SolidBrush(Color.FromArgb(168, 204, 237)));

            Pen dashLine = new Pen(Color.FromArgb(204, 204, 204), 1);
            dashLine.DashStyle = DashStyle.Dot;

            graphics.DrawRectangle(borderPen, borderRect);
            // A solid line at y=30 and a dotted line at y=70, inset 10 pixels on each side, split
            // the control into bands.
            graphics.DrawLine(borderPen, new Point(0, 30), new Point(this.Width, 30));
            graphics.DrawLine(dashLine, new Point(10, 70), new Point(this.Width - 10, 70));

            base.OnPaint(e);
        }

        private void GetAllAccounts()
        {
            IEnumerable<SEMObjectBase> users = SEMObjectManagementManager.Manager.GetAllUsers();

            if (users != null)
            {
                foreach (SEMObjectBase user in users)
                {
                    // Children are appended once for each user whose ID equals the current user's
                    // ID.
                    if (user.ID == KTObjectManagementManager.Manager.CurrentUser.ID)
                    {
                        accounts.AddRange(user.Children);
                    }
                }
            }
        }

        /// <summary>
        /// Optional host callback, which OnRefreshUI skips when it is null.
        /// </summary>
        public System.Action RefreshUI;

        private void OnRefreshUI()
        {
            if (RefreshUI != null)
            {
                RefreshUI();
            }
        }

    }
}
