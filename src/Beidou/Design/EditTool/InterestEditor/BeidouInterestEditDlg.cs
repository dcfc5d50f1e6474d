/*
 * Lets the user pick either unrestricted interests or a custom set of included or excluded
 * interests for an ad group, then compares that pick with the group's existing interest records.
 * The constructor passes switchMode to the embedded interest control as a callback, so the control
 * can make the dialog grow or shrink by a fixed height and re-center it over the process main
 * window. When the dialog is shown, the interest groups are loaded. UpdateSelectStatus seeds the
 * control from an ad group. After OK, isAll and GetInterestResult turn the selection into lists of
 * records to add, delete, revert and update.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Beidou.Design.EditTool.InterestEditor
{
    /// <summary>
    /// 编辑兴趣设置界面
    /// </summary>
    public partial class BeidouInterestEditDlg : SageForm
    {
        /// <summary>
        /// Pixel amount switchMode adds or removes from the form, the interest panel and the
        /// control, and by which it shifts the button panel, so the four stay aligned.
        /// </summary>
        private int excludeHight = 201;

        public BeidouInterestEditDlg()
        {
            InitializeComponent();
            // The control stores this method and calls it to resize the dialog; the dialog never
            // calls switchMode itself here.
            beidouInterestControl1.switchMode = switchMode;
            Shown += BeidouInterestEditDlg_Shown;
        }

        /// <summary>
        /// Runs on each Shown event: it hides the exclude label, then loads the interest groups
        /// into the control.
        /// </summary>
        void BeidouInterestEditDlg_Shown(object sender, System.EventArgs e)
        {
            beidouInterestControl1.HideExcludeLabel();
            beidouInterestControl1.LoadInterestGroup();
        }

        /// <summary>
        /// 初始化选中状态
        /// </summary>
        /// <param name="group"></param>
        public void UpdateSelectStatus(BeidouAdGroup group)
        {
            // The control updates its own selection first; the dialog then sets a radio button
            // only for the Custom type, and any other type leaves both buttons as they were.
            beidouInterestControl1.UpdateSelectStatus(group);
            if (group.AdGroupInterestType == AdgroupInterestInfoType.Custom)
            {
                rbtCustom.Checked = true;
            }
        }

        /// <summary>
        /// Returns false when neither button is checked, as well as when custom is checked.
        /// </summary>
        public bool isAll()
        {
            return rtnAll.Checked;
        }

        public void switchMode(bool isExclude)
        {
            // Each call shifts the layout by the full 201 pixels without checking the current
            // size, so two calls with the same argument grow or shrink the dialog twice.
            if (isExclude)
            {
                //通投
                Height += excludeHight;
                paneInterestSelect.Height += excludeHight;
                beidouInterestControl1.Height += excludeHight;
                paneOk.Location = new Point(paneOk.Location.X, paneOk.Location.Y + excludeHight);
            }
            else
            {
                //不通投
                Height -= excludeHight;
                paneInterestSelect.Height -= excludeHight;
                beidouInterestControl1.Height -= excludeHight;
                paneOk.Location = new Point(paneOk.Location.X, paneOk.Location.Y - excludeHight);
            }
            // Centers the dialog vertically on the main window. Example: main Top 100 and Height
            // 800 with dialog Height 670 (469 + 201) gives Top = (800 - 670) / 2 + 100 = 165. This
            // needs the main window to be a Form in this process, because frm is used without a
            // null check.
            var frm = GetMainForm();
            Top = (frm.Height - Height) / 2 + frm.Top;
        }

        private Form GetMainForm()
        {
            // Control.FromHandle gives null for a handle that no control in this process owns, and
            // the as cast gives null for a control that is not a Form.
            return Control.FromHandle(Process.GetCurrentProcess().MainWindowHandle) as Form;
        }

        private void rtnAll_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only the checked side acts here; unchecking is left to the other button's handler.
            if (rtnAll.Checked)
            {
                beidouInterestControl1.UpdateUI(false);
            }
        }

        /// <summary>
        /// 获取设置后数据
        /// </summary>
        public void GetInterestResult(bool isInterest,BeidouAdGroup adgroup, out List<SEMObjectBase> toBeAdd, out List<SEMObjectBase> toBeDel, out List<SEMObjectBase> toBeRevert, out List<SEMObjectBase> toBeUpdate)
        {
            // The four lists are created before the null check, so a null adgroup returns four
            // empty lists, never nulls.
            toBeAdd = new List<SEMObjectBase>();
            toBeDel = new List<SEMObjectBase>();
            toBeRevert = new List<SEMObjectBase>();
            toBeUpdate = new List<SEMObjectBase>();

            if (adgroup == null)
                return;
            List<BeidouStaticInterest> allSelectedInterest = null;
            // Both branches follow the same steps. This one uses AdgroupInterest,
            // AllSelectedInterest and CreateInterest; the exclude branch uses the exclude
            // collections and CreateInterestDel.
            if (isInterest)
            {
                //兴趣
                allSelectedInterest = beidouInterestControl1.AllSelectedInterest;
                // Splits existing records into live ones and ones locally marked Deleted; selected
                // IDs found among the deleted ones are reverted instead of being created again.
                List<BeidouInterest> oldInterestList = adgroup.AdgroupInterest.Where(j => j.LocalStatus != SEMObjectStatus.Deleted).ToList();
                List<BeidouInterest> delInterestList = adgroup.AdgroupInterest.Where(j => j.LocalStatus == SEMObjectStatus.Deleted).ToList();
                List<long> delInterestIds = delInterestList.Select(j => j.InterestID).ToList();
                // Live top-level records (no parent) are the only candidates for toBeUpdate when
                // one of their children is added or deleted.
                var toBeAddTempList = oldInterestList.Where(j => j.ParentInterestID == null).Cast<SEMObjectBase>().ToList();
                var toBeAddTempIds = allSelectedInterest.Select(j => j.ID).ToList();
                // Any live record whose InterestID is not selected is deleted. Example: live {1,
                // 2} with selection {2, 3} puts 1 in toBeDel.
                foreach (var item in oldInterestList)
                {
                    if (!toBeAddTempIds.Contains(item.InterestID))
                    {
                        //包括新添加且已删除的 兴趣没有 重设兴趣的 则删除

                        toBeDel.Add(item);
                    }
                }
                // From here on toBeAddTempIds holds live IDs, not selected IDs.
                toBeAddTempIds = oldInterestList.Select(j => j.InterestID).ToList();
                foreach (var selObj in allSelectedInterest)
                {

                    // Continuing the example: if 3 is among the deleted records they are reverted,
                    // otherwise a new record is created; 2 is already live and left alone.
                    if (delInterestIds.Contains(selObj.ID))
                    {
                        //存在则取消删除
                        toBeRevert.AddRange(delInterestList.Where(j => j.InterestID == selObj.ID));
                    }
                    else if (!toBeAddTempIds.Contains(selObj.ID))
                    {
                        //新建或重设兴趣
                        toBeAdd.Add(BeidouObjectUtils.CreateInterest(selObj));
                    }
                }
                List<long> tempIds = new List<long>();
                List<long> subIds = new List<long>();
                if (toBeAdd.Count > 0)
                {
                    // An added child whose parent is not itself being added marks the live
                    // top-level parent for update. Example: adding child 12 under parent 10, with
                    // 10 live and not in toBeAdd, puts record 10 in toBeUpdate.
                    tempIds = toBeAdd.Where(j => (j as BeidouInterest).ParentInterestID == null).Select(j => (j as BeidouInterest).InterestID).ToList();
                    subIds = toBeAdd.Where(j => (j as BeidouInterest).ParentInterestID != null && !tempIds.Contains((j as BeidouInterest).ParentInterestID.Value)).Select(j => (j as BeidouInterest).ParentInterestID.Value).ToList();
                    toBeUpdate.AddRange(toBeAddTempList.Where(j => subIds.Contains((j as BeidouInterest).InterestID)));//插入的子id
                }
                if (toBeDel.Count > 0)
                {
                    // Same rule for deletions; tempIds and subIds are recomputed from toBeDel.
                    tempIds = toBeDel.Where(j => (j as BeidouInterest).ParentInterestID == null).Select(j => (j as BeidouInterest).InterestID).ToList();
                    subIds = toBeDel.Where(j => (j as BeidouInterest).ParentInterestID != null && !tempIds.Contains((j as BeidouInterest).ParentInterestID.Value)).Select(j => (j as BeidouInterest).ParentInterestID.Value).ToList();
                    toBeUpdate.AddRange(toBeAddTempList.Where(j => subIds.Contains((j as BeidouInterest).InterestID)));//删除的子id
                }

                //选中的其他兴趣
                List<BeidouInterest> oldSel = null;
                List<BeidouInterest> newSel = null;
                // For each reverted top-level record, its deleted children are compared with the
                // children being reverted. A different count, or any deleted child not reverted,
                // marks the parent for update. Example: deleted children {11, 12} with only 11
                // reverted gives counts 2 and 1.
                var otherInterest = toBeRevert.Where(j => (j as BeidouInterest).ParentInterestID == null).ToList();
                foreach (var obj in otherInterest)
                {

                    oldSel = delInterestList.Where(j => j.ParentInterestID.HasValue && j.ParentInterestID == (obj as BeidouInterest).InterestID).ToList();
                    newSel = toBeRevert.Where(j => (j as BeidouInterest).ParentInterestID.HasValue && (j as BeidouInterest).ParentInterestID == (obj as BeidouInterest).InterestID).Cast<BeidouInterest>().ToList();
                    if (oldSel.Count != newSel.Count)
                    {
                        toBeUpdate.Add(obj);
                    }
                    else
                    {
                        // delInterestIds is reused here to hold the IDs of the reverted children.
                        delInterestIds = newSel.Select(j => j.InterestID).ToList();
                        foreach (var item in oldSel)
                        {
                            if (!delInterestIds.Contains(item.InterestID))
                            {
                                //存在不同，需要清除
                                toBeUpdate.Add(obj);
                                // One missing child is enough; stopping here keeps the parent from
                                // being added more than once by this loop.
                                break;
                            }
                        }
                    }
                }
                // Only toBeUpdate drops records whose LocalStatus is New; the other three lists
                // are returned unfiltered.
                toBeUpdate =
                    toBeUpdate.Where(j => j.LocalStatus != SEMObjectStatus.New).ToList();
            }
            else
            {
                //排除
                allSelectedInterest = beidouInterestControl1.AllSelectedExcludeInterest;
                // Exclude records, diffed step for step like the included ones above, with the
                // casts to BeidouExcludeInterest.
                List<BeidouExcludeInterest> oldExcludeInterestList = adgroup.AdgroupExcludeInterest.Where(j => j.LocalStatus != SEMObjectStatus.Deleted).ToList();
                List<BeidouExcludeInterest> delExcludeInterestList = adgroup.AdgroupExcludeInterest.Where(j => j.LocalStatus == SEMObjectStatus.Deleted).ToList();
                List<long> delInterestIds = delExcludeInterestList.Select(j => j.InterestID).ToList();
                var toBeAddTempList = oldExcludeInterestList.Where(j => j.ParentInterestID == null).Cast<SEMObjectBase>().ToList();
                var toBeAddTempIds = allSelectedInterest.Select(j => j.ID).ToList();
                foreach (var item in oldExcludeInterestList)
                {
                    if (!toBeAddTempIds.Contains(item.InterestID))
                    {
                        //包括新添加且已删除的 排除兴趣没有 重设排除兴趣的 则删除

                        toBeDel.Add(item);
                    }
                }
                toBeAddTempIds = oldExcludeInterestList.Select(j => j.InterestID).ToList();
                foreach (var selObj in allSelectedInterest)
                {

                    if (delInterestIds.Contains(selObj.ID))
                    {
                        //存在则取消删除
                        toBeRevert.AddRange(delExcludeInterestList.Where(j => j.InterestID == selObj.ID));
                    }
                    else if (!toBeAddTempIds.Contains(selObj.ID))
                    {
                        //新建或重设兴趣
                        toBeAdd.Add(BeidouObjectUtils.CreateInterestDel(selObj));
                    }
                }
                List<long> tempIds = new List<long>();

                List<long> subIds = new List<long>();
                if (toBeAdd.Count > 0)
                {
                    tempIds = toBeAdd.Where(j => (j as BeidouExcludeInterest).ParentInterestID == null).Select(j => (j as BeidouExcludeInterest).InterestID).ToList();
                    subIds = toBeAdd.Where(j => (j as BeidouExcludeInterest).ParentInterestID != null && !tempIds.Contains((j as BeidouExcludeInterest).ParentInterestID.Value)).Select(j => (j as BeidouExcludeInterest).ParentInterestID.Value).ToList();
                    // An added exclude child whose parent is not also added marks the live
                    // top-level exclude parent for update.
                    toBeUpdate.AddRange(toBeAddTempList.Where(j => subIds.Contains((j as BeidouExcludeInterest).InterestID)));//插入的子id
                }
                if (toBeDel.Count > 0)
                {
                    tempIds = toBeDel.Where(j => (j as BeidouExcludeInterest).ParentInterestID == null).Select(j => (j as BeidouExcludeInterest).InterestID).ToList();
                    subIds = toBeDel.Where(j => (j as BeidouExcludeInterest).ParentInterestID != null && !tempIds.Contains((j as BeidouExcludeInterest).ParentInterestID.Value)).Select(j => (j as BeidouExcludeInterest).ParentInterestID.Value).ToList();
                    toBeUpdate.AddRange(toBeAddTempList.Where(j => subIds.Contains((j as BeidouExcludeInterest).InterestID)));//删除的子id
                }


                //选中的其他兴趣
                List<BeidouExcludeInterest> oldSel = null;
                List<BeidouExcludeInterest> newSel = null;
                // Same parent and child comparison for reverted exclude records.
                var otherInterest = toBeRevert.Where(j => (j as BeidouExcludeInterest).ParentInterestID == null).ToList();
                foreach (var obj in otherInterest)
                {

                    oldSel = delExcludeInterestList.Where(j => j.ParentInterestID.HasValue && j.ParentInterestID == (obj as BeidouExcludeInterest).InterestID).ToList();
                    newSel = toBeRevert.Where(j => (j as BeidouExcludeInterest).ParentInterestID.HasValue && (j as BeidouExcludeInterest).ParentInterestID == (obj as BeidouExcludeInterest).InterestID).Cast<BeidouExcludeInterest>().ToList();
                    if (oldSel.Count != newSel.Count)
                    {
                        toBeUpdate.Add(obj);
                    }
                    else
                    {
                        delInterestIds = newSel.Select(j => j.InterestID).ToList();
                        foreach (var item in oldSel)
                        {
                            if (!delInterestIds.Contains(item.InterestID))
                            {
                                //存在不同，需要清除
                                toBeUpdate.Add(obj);
                                break;
                            }
                        }
                    }
                }
                // As in the other branch, New records are dropped from toBeUpdate only.
                toBeUpdate =
                   toBeUpdate.Where(j => j.LocalStatus != SEMObjectStatus.New).ToList();
            }
        }

        private void rbtCustom_CheckedChanged(object sender, System.EventArgs e)
        {
            // Checking custom switches the control to UpdateUI(true); unchecking is left to the
            // unrestricted button's handler.
            if (rbtCustom.Checked)
            {
                beidouInterestControl1.UpdateUI(true);
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (rbtCustom.Checked)
            {
                // Only the included-interest selection is checked here; an empty exclude selection
                // passes. Choosing unrestricted skips the check entirely.
                if (beidouInterestControl1.AllSelectedInterest == null
                    || beidouInterestControl1.AllSelectedInterest.Count == 0)
                {
                    SageMessageBox.Show(this, "请至少选择一个兴趣/组合", "错误提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Returning without setting DialogResult leaves the modal dialog open, so the
                    // user can correct the selection.
                    return;
                }
            }

            // Setting DialogResult on a modal form closes it, and the caller then reads isAll and
            // GetInterestResult.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closes the dialog with Cancel; none of the selection is read back here.
            DialogResult = DialogResult.Cancel;
        }
    }
}
