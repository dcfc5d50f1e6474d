/*
 * Lets the user pick an ad group and edit its interest or exclude-interest selection, then turns
 * that selection into lists of objects to add, delete, revert and update. The constructor builds a
 * BeidouInterestControl in the mode matching the given type and stores the parent. Load uses the
 * parent's kind to decide which campaign and ad group combo boxes appear, and Shown loads the
 * interest tree. The combo handlers keep the campaign and adgroup fields in step with the
 * selection and call UpdateStatus, which enables OK only once a target group is known. After OK,
 * the caller reads TargetGroup and calls GetResult, which compares the control's selection with
 * the group's existing interests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.Beidou.Entity;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;

namespace GarveRel.Beidou.Design.EditTool.InterestEditor
{
    public partial  class AddBeidouInterestDlg : SageForm
    {
        /// <summary>
        /// Interest picker created in InitControl and docked into pnlChooseIntrst; btnOk_Click and
        /// GetResult read its selection.
        /// </summary>
        BeidouInterestControl IntrstCtrl = null;
       
        /// <summary>
        /// Object the dialog was opened on; Load checks whether it is a campaign, an ad group or
        /// anything else to choose the target UI.
        /// </summary>
        SEMObjectBase parent = null;
        BeidouAccount account = null;
        BeidouCampaign campaign = null;
        /// <summary>
        /// Target group for TargetGroup and GetResult; it stays null until a real group is chosen
        /// or the parent is itself a group.
        /// </summary>
        BeidouAdGroup adgroup = null;
        /// <summary>
        /// Interest means normal interests; every other value is handled as exclude interests by
        /// InitControl.
        /// </summary>
        private SEMObjectType interestType;

        /// <summary>
        /// Builds only the designer layout: no interest control is created and no parent is set.
        /// </summary>
        [Obsolete]
        public AddBeidouInterestDlg()
        {
            InitializeComponent();
        }

        public AddBeidouInterestDlg(SEMObjectBase pa, SEMObjectType type)
        {
            InitializeComponent();
            // Only Load reads parent, and Load runs after construction, so assigning it after
            // InitControl is enough.
            InitControl(type);
            this.parent = pa;
        }

        //用于返回某个adgroup
        public BeidouAdGroup TargetGroup
        {
            get { return adgroup; }
        }

        /// <summary>
        /// 根据类型加载兴趣/组合兴趣控件
        /// </summary>
        /// <param name="interestType"></param>
        private void InitControl(SEMObjectType interestType)
        {
            if (interestType == SEMObjectType.Interest)
            {
                IntrstCtrl = new BeidouInterestControl(InterestCtrlShowMode.Interest);
            }
            else
            {
                IntrstCtrl = new BeidouInterestControl(InterestCtrlShowMode.ExcludeInterest);
            }
            IntrstCtrl.Dock = DockStyle.Fill;
            pnlChooseIntrst.Controls.Add(IntrstCtrl);

            this.interestType = interestType;
        }

        private void AddBeidouInterestDlg_Shown(object sender, EventArgs e)
        {
            // Shown fires after Load, so the target fields Load sets are in place when
            // UpdateStatus runs.
            IntrstCtrl.LoadInterestGroup();

            UpdateStatus();
        }

        private void AddBeidouInterestDlg_Load(object sender, EventArgs e)
        {
            if (parent == null)
            {
                return;
            }
            // With a campaign parent only the group combo is needed, so it moves into the hidden
            // campaign combo's slot and lists that campaign's groups.
            if (parent is BeidouCampaign)
            {
                cbxCampaign.Visible = false;
                this.cbxAdgroup.Left = this.cbxCampaign.Left;
                campaign = parent as BeidouCampaign;
                CreateAdGroupMenu();
            }
            else if (parent is BeidouAdGroup)
            {                
                cbxAdgroup.Visible = false;
                cbxCampaign.Visible = false;
                lblTarget.Visible = false;
                pnlChooseTarget.Visible = false;
                // The hidden target panel was docked at the top; shrinking the form by its height
                // keeps the Fill-docked button panel at its old size.
                this.Height -= this.pnlChooseTarget.Height;
                adgroup = parent as BeidouAdGroup;
            }
            else
            {
                // Any other parent is treated as an account, and both combos are filled. If the
                // cast fails, account is null and the campaign list holds only the prompt item.
                account = parent as BeidouAccount;
                CreateCampaignMenu();
                CreateAdGroupMenu();
            }
            // Only the ad-group-parent branch reaches here with adgroup set, because
            // CreateAdGroupMenu resets it to null.
            if (adgroup != null)
            {
                IntrstCtrl.UpdateSelectStatus(adgroup);
            }

            // Handlers are attached after the menus are filled, so the initial placeholder
            // selections made above don't run them.
            cbxCampaign.SelectedIndexChanged += new EventHandler(comboBoxCampaign_SelectedIndexChanged);
            cbxAdgroup.SelectedIndexChanged += new EventHandler(comboBoxGroup_SelectedIndexChanged);
        }

        private void CreateCampaignMenu()
        {
            cbxCampaign.Items.Clear();
            // A plain string prompt sits at index 0; the handlers see it as a non-ItemObject and
            // clear the selection.
            cbxCampaign.Items.Add("请选择推广计划");
            if (account != null)
            {
                cbxCampaign.Items.AddRange(GetItemObjects(account.Children.Where(cam =>
                {
                    // A campaign is listed if it is not deleted and has children; in Interest mode
                    // at least one child group must also have Custom interest type, while in
                    // exclude mode any child qualifies.
                    return cam.LocalStatus != SEMObjectStatus.Deleted && cam.Children.Count != 0 && cam.Children.Any(j => interestType ==SEMObjectType.Interest? (j as BeidouAdGroup).AdGroupInterestType ==  AdgroupInterestInfoType.Custom:true);
                }).OrderBy(j => j.Name)).ToArray());
            }
            // Selecting the prompt leaves no campaign chosen, which the next line makes explicit.
            cbxCampaign.SelectedItem = cbxCampaign.Items[0];
            campaign = null;
        }

        private void CreateAdGroupMenu()
        {
            cbxAdgroup.Items.Clear();
            cbxAdgroup.Items.Add("请选择推广组");
            if (campaign != null)
            {
                // Same filter one level down: groups that are not deleted, and in Interest mode
                // only Custom-type groups, sorted by name.
                cbxAdgroup.Items.AddRange(GetItemObjects(campaign.Children.Where(group => { return group.LocalStatus != SEMObjectStatus.Deleted && (interestType == SEMObjectType.Interest ? (group as BeidouAdGroup).AdGroupInterestType == AdgroupInterestInfoType.Custom : true); }).OrderBy(j => j.Name)).ToArray());
            }
            // If handlers are attached, this selection change can run
            // comboBoxGroup_SelectedIndexChanged, which sees the string prompt and clears adgroup.
            cbxAdgroup.SelectedItem = cbxAdgroup.Items[0];
            adgroup = null;
        }

        private void comboBoxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The prompt string fails this cast, so choosing it sets adgroup to null and disables
            // OK.
            ItemObject item = cbxAdgroup.SelectedItem as ItemObject;
            if (item != null)
            {
                adgroup = item.Value as BeidouAdGroup;
                // Refreshes the picker to show the newly chosen group's current selection.
                IntrstCtrl.UpdateSelectStatus(adgroup);
            }
            else
            {
                adgroup = null;
            }
            UpdateStatus();
        }

        private void comboBoxCampaign_SelectedIndexChanged(object sender, EventArgs e)
        {
            ItemObject item = cbxCampaign.SelectedItem as ItemObject;
            if (item != null)
            {
                campaign = item.Value as BeidouCampaign;
            }
            else
            {
                campaign = null;
            }
            // Rebuilding the group list resets adgroup to null, so after a campaign change OK
            // stays disabled until a group is picked again.
            CreateAdGroupMenu();
            if (adgroup != null)
            {
                IntrstCtrl.UpdateSelectStatus(adgroup);
            }

            UpdateStatus();
        }

        private void UpdateStatus()
        {
            // Account and campaign parents need both levels chosen. An ad group parent never sets
            // campaign, so it is handled by the next branch.
            if (campaign != null && adgroup != null)
            {
                btnOk.Enabled = true;
                // Enables or disables the picker in step with the OK button.
                IntrstCtrl.UpdateUI(true);
            }
            else if(parent is BeidouAdGroup && adgroup!=null)
            {
                btnOk.Enabled = true;
                IntrstCtrl.UpdateUI(true);
            }
            else
            {
                btnOk.Enabled = false;
                IntrstCtrl.UpdateUI(false);
            }
        }

        /// <summary>
        /// Wraps each object in an ItemObject so the combo handlers can read it back through Value.
        /// </summary>
        private List<ItemObject> GetItemObjects(IEnumerable<SEMObjectBase> col)
        {
            List<ItemObject> items = new List<ItemObject>();
            foreach (var item in col)
            {
                items.Add(new ItemObject(item));
            }
            return items;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {            
            // Only Interest mode requires a selection; in exclude mode OK with nothing selected
            // makes GetResult list every current exclusion for deletion.
            if (interestType == SEMObjectType.Interest)
            {
                if (IntrstCtrl.AllSelectedInterest == null || IntrstCtrl.AllSelectedInterest.Count == 0)
                {
                    SageMessageBox.Show(this, "请至少选择一个兴趣/组合", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // Setting DialogResult on a modal form closes it and returns this value to
            // ShowDialog's caller.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Compares the picker's selection with adgroup's interests. Items that exist but are
        /// unselected go to toBeDel, selected items that are locally deleted go to toBeRevert, and
        /// other selected items are created in toBeAdd. Existing top-level parents whose children
        /// change go to toBeUpdate. Any mode other than Interest or ExcludeInterest returns four
        /// empty lists.
        /// </summary>
        public void GetResult(
            out List<SEMObjectBase> toBeAdd,
            out List<SEMObjectBase> toBeDel, 
            out List<SEMObjectBase> toBeRevert,
            out List<SEMObjectBase> toBeUpdate)
        {
            toBeAdd = new List<SEMObjectBase>();
            toBeDel = new List<SEMObjectBase>();
            toBeRevert = new List<SEMObjectBase>();
            toBeUpdate = new List<SEMObjectBase>();

            // Without a target group there is nothing to compare, so all four lists are returned
            // empty.
            if (adgroup == null)
            {
                return;
            }

            if (interestType == SEMObjectType.Interest)
            {
                List<BeidouStaticInterest> selObjs = IntrstCtrl.AllSelectedInterest;
                List<BeidouInterest> currentObjs = adgroup.AdgroupInterest.Where(j => j.LocalStatus != SEMObjectStatus.Deleted).ToList();
                List<BeidouInterest> delObjs = adgroup.AdgroupInterest.Where(j => j.LocalStatus == SEMObjectStatus.Deleted).ToList();
                List<long> deletedId = delObjs.Select(j => j.InterestID).ToList();
                // Top-level items (no ParentInterestID) among the live interests, the only
                // candidates the cascade steps put in toBeUpdate.
                List<SEMObjectBase> firstLevelDel = currentObjs.Where(j => { return j.ParentInterestID.HasValue == false; }).Cast<SEMObjectBase>().ToList();
                List<long> selIds = selObjs.Select(j => j.ID).ToList();

                // Any live interest whose InterestID is not among the selected IDs is dropped.
                foreach (var item in currentObjs)
                {
                    if (!selIds.Contains(item.InterestID))
                    {
                        toBeDel.Add(item);
                    }
                }

                // selIds is reused to hold the live IDs, so the loop below tests each selection
                // against what the group already has.
                selIds = currentObjs.Select(j => j.InterestID).ToList();
                foreach (var selObj in selObjs)
                {
                    if (deletedId.Contains(selObj.ID))
                    {
                        // Every deleted object with the matching InterestID is revived rather than
                        // recreated.
                        toBeRevert.AddRange(delObjs.Where(j => { return j.InterestID == selObj.ID; }).Cast<SEMObjectBase>());
                    }
                    else if (!selIds.Contains(selObj.ID))
                    {
                        toBeAdd.Add(BeidouObjectUtils.CreateInterest(selObj));
                    }
                }

                List<long> tempIds = new List<long>();
                List<long> subIds = new List<long>();

                //级联添加的情况
                if(toBeAdd.Count>0)
                {
                    // A child is added under a parent that is not added itself. For example, with
                    // live top-level 10 and newly selected child 11 of 10, tempIds is empty,
                    // subIds is [10], and the live 10 goes to toBeUpdate.
                    tempIds = toBeAdd.Where(j => { return (j as BeidouInterest).ParentInterestID.HasValue == false; }).Select(j => (j as BeidouInterest).InterestID).ToList();
                    subIds = toBeAdd.Where(j => { return (j as BeidouInterest).ParentInterestID.HasValue && !(tempIds.Contains((j as BeidouInterest).ParentInterestID.Value)); }).Select(j => (j as BeidouInterest).ParentInterestID.Value).ToList();
                    toBeUpdate.AddRange(firstLevelDel.Where(j => subIds.Contains((j as BeidouInterest).InterestID)));
                }

                 //级联删除的情况
                if(toBeDel.Count>0)
                {
                    // Mirrors the add case: removing child 11 while its parent 10 stays selected
                    // puts the live 10 in toBeUpdate.
                    tempIds = toBeDel.Where(j => { return (j as BeidouInterest).ParentInterestID.HasValue == false; }).Select(j => (j as BeidouInterest).InterestID).ToList();
                    subIds = toBeDel.Where(j => { return (j as BeidouInterest).ParentInterestID.HasValue && !(tempIds.Contains((j as BeidouInterest).ParentInterestID.Value)); }).Select(j => (j as BeidouInterest).ParentInterestID.Value).ToList();
                    toBeUpdate.AddRange(firstLevelDel.Where(j => subIds.Contains((j as BeidouInterest).InterestID)));
                }

                
                // For each revived top-level item, its deleted children are compared with the
                // children revived alongside it.
                List<SEMObjectBase> selectedOneDel = toBeRevert.Where(j => { return (j as BeidouInterest).ParentInterestID.HasValue== false; }).ToList();
                foreach (var add in selectedOneDel)
                {
                    var selList = delObjs.Where(j => {
                        return j.ParentInterestID.HasValue && j.ParentInterestID == (add as BeidouInterest).InterestID;
                    }).ToList();

                    var restOf = toBeRevert.Where(j =>
                    {
                        return (j as BeidouInterest).ParentInterestID.HasValue && (j as BeidouInterest).ParentInterestID == (add as BeidouInterest).InterestID;
                    }).Cast<BeidouInterest>().ToList();

                    // Example: parent 10 was deleted with children 11 and 12, and the user selects
                    // 10 and 11. selList holds 11 and 12 while restOf holds only 11, so the counts
                    // differ and 10 is updated.
                    if (selList.Count != restOf.Count)
                    {
                        toBeUpdate.Add(add);
                    }
                    else
                    {
                        List<long> restList = restOf.Select(j => j.InterestID).ToList();
                        foreach (var child in selList)
                        {
                            if (!restList.Contains(child.InterestID))
                            {
                                toBeUpdate.Add(add);
                                break;
                            }
                        }
                    }
                }
                // Objects whose LocalStatus is New are dropped from the update list.
                toBeUpdate = toBeUpdate.Where(j => j.LocalStatus != SEMObjectStatus.New).ToList();
            }
            else if (interestType == SEMObjectType.ExcludeInterest)
            {
                // Same algorithm as the Interest branch, over AdgroupExcludeInterest and the
                // picker's exclude selection.
                List<BeidouStaticInterest> selObjs = IntrstCtrl.AllSelectedExcludeInterest;
                List<BeidouExcludeInterest> currentObjs = adgroup.AdgroupExcludeInterest.Where(j => j.LocalStatus != SEMObjectStatus.Deleted).ToList();
                List<BeidouExcludeInterest> delObjs = adgroup.AdgroupExcludeInterest.Where(j => j.LocalStatus == SEMObjectStatus.Deleted).ToList();
                List<long> deletedId = delObjs.Select(j => j.InterestID).ToList();
                List<SEMObjectBase> firstLevelDel = currentObjs.Where(j => { return j.ParentInterestID.HasValue == false; }).Cast<SEMObjectBase>().ToList();
                List<long> selIds = selObjs.Select(j => j.ID).ToList();

                foreach (var item in currentObjs)
                {
                    if (!selIds.Contains(item.InterestID))
                    {
                        toBeDel.Add(item);
                    }
                }

                selIds = currentObjs.Select(j => j.InterestID).ToList();
                foreach (var selObj in selObjs)
                {
                    if (deletedId.Contains(selObj.ID))
                    {
                        toBeRevert.AddRange(delObjs.Where(j => { return j.InterestID == selObj.ID; }).Cast<SEMObjectBase>());
                    }
                    else if (!selIds.Contains(selObj.ID))
                    {
                        // New exclusions are built with CreateInterestDel instead of
                        // CreateInterest.
                        toBeAdd.Add(BeidouObjectUtils.CreateInterestDel(selObj));
                    }
                }

                List<long> tempIds = new List<long>();
                List<long> subIds = new List<long>();

                //级联添加的情况
                if (toBeAdd.Count > 0)
                {
                    // A live top-level exclusion is updated when a child is added under it without
                    // the parent itself being added.
                    tempIds = toBeAdd.Where(j => { return (j as BeidouExcludeInterest).ParentInterestID.HasValue == false; }).Select(j => (j as BeidouExcludeInterest).InterestID).ToList();
                    subIds = toBeAdd.Where(j => { return (j as BeidouExcludeInterest).ParentInterestID.HasValue && !(tempIds.Contains((j as BeidouExcludeInterest).ParentInterestID.Value)); }).Select(j => (j as BeidouExcludeInterest).ParentInterestID.Value).ToList();
                    toBeUpdate.AddRange(firstLevelDel.Where(j => subIds.Contains((j as BeidouExcludeInterest).InterestID)));
                }

                //级联删除的情况
                if (toBeDel.Count > 0)
                {
                    // A live top-level exclusion is updated when one of its children is removed
                    // while it stays.
                    tempIds = toBeDel.Where(j => { return (j as BeidouExcludeInterest).ParentInterestID.HasValue == false; }).Select(j => (j as BeidouExcludeInterest).InterestID).ToList();
                    subIds = toBeDel.Where(j => { return (j as BeidouExcludeInterest).ParentInterestID.HasValue && !(tempIds.Contains((j as BeidouExcludeInterest).ParentInterestID.Value)); }).Select(j => (j as BeidouExcludeInterest).ParentInterestID.Value).ToList();
                    toBeUpdate.AddRange(firstLevelDel.Where(j => subIds.Contains((j as BeidouExcludeInterest).InterestID)));
                }

                List<BeidouExcludeInterest> selList = null;
                List<BeidouExcludeInterest> restOf = null;

                // For each revived top-level exclusion, the parent is updated unless every one of
                // its deleted children is revived too.
                List<SEMObjectBase> selectedOneDel = toBeRevert.Where(j => { return (j as BeidouExcludeInterest).ParentInterestID.HasValue == false; }).ToList();
                foreach (var add in selectedOneDel)
                {
                    selList = delObjs.Where(j =>
                    {
                        return j.ParentInterestID.HasValue && j.ParentInterestID == (add as BeidouExcludeInterest).InterestID;
                    }).ToList();

                    restOf = toBeRevert.Where(j =>
                    {
                        return (j as BeidouExcludeInterest).ParentInterestID.HasValue && (j as BeidouExcludeInterest).ParentInterestID == (add as BeidouExcludeInterest).InterestID;
                    }).Cast<BeidouExcludeInterest>().ToList();

                    if (selList.Count != restOf.Count)
                    {
                        toBeUpdate.Add(add);
                    }
                    else
                    {
                        List<long> restList = restOf.Select(j => j.InterestID).ToList();
                        foreach (var child in selList)
                        {
                            if (!restList.Contains(child.InterestID))
                            {
                                toBeUpdate.Add(add);
                                break;
                            }
                        }
                    }
                }
                // As in the Interest branch, objects still marked New are removed from the update
                // list.
                toBeUpdate = toBeUpdate.Where(j => j.LocalStatus != SEMObjectStatus.New).ToList();
            }
        }
    }
}
