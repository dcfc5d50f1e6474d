using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Manager;
using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Design.EditTool
{
    /// <summary>
    /// Chooses the audiences (people who visited given pages) of an ad group, from the account's
    /// audiences (BeidouVTRTManager's cache, downloaded when stale). In the relation layout (the
    /// default, SetLayoutForRelation) it edits the audiences the group targets; in the exclusion
    /// layout (SetLayoutForExclude) those it excludes. GetAllSelectedPeople gives the audiences
    /// ticked; GetExcludeResult sorts them against the group's excluded audiences.
    /// </summary>
    public class BeidouVTEditor : SageForm
    {
        private readonly BeidouAdGroup group;
        private readonly List<PeopleType> people = new List<PeopleType>();
        private bool excludeLayout;

        private Label lblTip;
        private CheckedListBox clbPeople;
        private Button btnOK;
        private Button btnCancel;

        public BeidouVTEditor(SEMAccountBase account, SEMObjectBase user, BeidouAdGroup group)
        {
            InitializeComponent();
            this.group = group;
            PeopleType[] plist;
            if (BeidouVTRTManager.Manager.NeedDownloadVT(account, out plist))
            {
                string errorMessage;
                plist = BeidouVTRTManager.Manager.GetOnlineVT(account, user, out errorMessage);
                if (plist == null && !string.IsNullOrEmpty(errorMessage))
                {
                    this.lblTip.Text = errorMessage;
                }
            }
            if (plist != null)
            {
                this.people.AddRange(plist.Where(x => x != null));
            }
            foreach (PeopleType item in this.people)
            {
                this.clbPeople.Items.Add(new PeopleItem(item));
            }
            this.btnOK.Enabled = plist != null;
            SetLayoutForRelation();
        }

        /// <summary>
        /// Edits the audiences the group targets, ticking those it has.
        /// </summary>
        public void SetLayoutForRelation()
        {
            this.excludeLayout = false;
            this.Text = "到访定向人群";
            TickPeopleIDs(this.group == null ? new long[0]
                : this.group.AdGroupPeople.OfType<BeidouPeople>().Where(x => x.LocalStatus != SEMObjectStatus.Deleted).Select(x => x.PeopleID));
        }

        /// <summary>
        /// Edits the audiences the group excludes, ticking those it has.
        /// </summary>
        public void SetLayoutForExclude()
        {
            this.excludeLayout = true;
            this.Text = "排除人群";
            TickPeopleIDs(LiveExcludePeople().Select(x => x.PeopleID));
        }

        /// <summary>
        /// The audiences ticked.
        /// </summary>
        public List<BeidouPeople> GetAllSelectedPeople()
        {
            return TickedPeople().Select(x => new BeidouPeople
            {
                PeopleID = x.pid,
                Name = x.name,
                AliveDays = x.aliveDays,
                CookieNum = x.cookieNum,
            }).ToList();
        }

        /// <summary>
        /// For the exclusion layout: the excluded audiences to add (ticked, not in the group), to
        /// delete (in the group, no longer ticked) and to revert (deleted locally, ticked again).
        /// </summary>
        public void GetExcludeResult(BeidouAdGroup adGroup, out List<SEMObjectBase> toAdd, out List<SEMObjectBase> toDel, out List<SEMObjectBase> toRevert)
        {
            toAdd = new List<SEMObjectBase>();
            toDel = new List<SEMObjectBase>();
            toRevert = new List<SEMObjectBase>();
            List<PeopleType> ticked = TickedPeople();
            HashSet<long> tickedIds = new HashSet<long>(ticked.Select(x => x.pid));
            List<BeidouExcludePeople> existing = adGroup.AdgroupExcludePeople.ToList();
            foreach (BeidouExcludePeople item in existing)
            {
                bool deleted = item.LocalStatus == SEMObjectStatus.Deleted;
                if (tickedIds.Contains(item.PeopleID))
                {
                    if (deleted)
                    {
                        toRevert.Add(item);
                    }
                }
                else if (!deleted)
                {
                    toDel.Add(item);
                }
            }
            foreach (PeopleType item in ticked)
            {
                if (!existing.Any(x => x.PeopleID == item.pid))
                {
                    toAdd.Add(new BeidouExcludePeople
                    {
                        PeopleID = item.pid,
                        Name = item.name,
                        AliveDays = item.aliveDays,
                        CookieNum = item.cookieNum,
                    });
                }
            }
        }

        private IEnumerable<BeidouExcludePeople> LiveExcludePeople()
        {
            if (this.group == null)
            {
                return new BeidouExcludePeople[0];
            }
            return this.group.AdgroupExcludePeople.Where(x => x.LocalStatus != SEMObjectStatus.Deleted);
        }

        private void TickPeopleIDs(IEnumerable<long> ids)
        {
            HashSet<long> set = new HashSet<long>(ids);
            for (int i = 0; i < this.clbPeople.Items.Count; i++)
            {
                this.clbPeople.SetItemChecked(i, set.Contains(((PeopleItem)this.clbPeople.Items[i]).People.pid));
            }
        }

        private List<PeopleType> TickedPeople()
        {
            return this.clbPeople.CheckedItems.Cast<PeopleItem>().Select(x => x.People).ToList();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!this.excludeLayout && this.clbPeople.CheckedItems.Count == 0)
            {
                SageMessageBox.Show(this, "请至少选择一个人群。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private class PeopleItem
        {
            public PeopleItem(PeopleType people)
            {
                this.People = people;
            }

            public PeopleType People { get; private set; }

            public override string ToString()
            {
                return this.People.name;
            }
        }

        private void InitializeComponent()
        {
            this.lblTip = new Label();
            this.clbPeople = new CheckedListBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Location = new Point(12, 10);
            this.lblTip.Name = "lblTip";
            this.lblTip.Text = "请选择人群：";
            // 
            // clbPeople
            // 
            this.clbPeople.CheckOnClick = true;
            this.clbPeople.Location = new Point(12, 32);
            this.clbPeople.Name = "clbPeople";
            this.clbPeople.Size = new Size(336, 260);
            this.clbPeople.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(192, 304);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(273, 304);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            // 
            // BeidouVTEditor
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(360, 341);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.clbPeople);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BeidouVTEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
