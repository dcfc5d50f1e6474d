/*
 * Lets the user check ad groups in an account tree and trades in an embedded trade control, then
 * applies the chosen trades to every checked group. Both controls raise SelectChanged into
 * TreeSelectChanged, which recomputes the group × trade product against a 5000 cap, turns the
 * count label red when it is exceeded, and enables OK only when both counts are nonzero. Closing
 * with OK treats that red colour as the over-limit flag, then runs BatchAddTrade. BatchAddTrade
 * gathers objects to revert, update and create for each group inside a TaskRunner function and
 * applies them in that order. SetParent can pre-check one group before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Manager;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using static GarveRel.Shared.TaskRunner;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Beidou.Design
{
    public partial class BatchAddTradeForm : Form
    {
        public BatchAddTradeForm()
        {
            // InitializeComponent must run first because it creates pnlTrade and the tree;
            // InitTradeControl must precede InitControl, which subscribes to tradeCtrl and calls
            // DisalbeLabel on it.
            InitializeComponent();

            InitTradeControl();
            InitControl();
        }

        /// <summary>
        /// Built in code rather than in the designer, from the engine's StaticTradeList, and docked
        /// to fill pnlTrade.
        /// </summary>
        private TabPages.GroupMarketPages.AddTradeCtrl tradeCtrl;
        private void InitTradeControl()
        {
            tradeCtrl = new TabPages.GroupMarketPages.AddTradeCtrl(BeidouTradeEngine.Instance.StaticTradeList);
            tradeCtrl.Dock = DockStyle.Fill;
            pnlTrade.Controls.Add(tradeCtrl);
        }

        private void InitControl()
        {
            // The predicate passed with the current account admits only groups whose
            // TargetRangeType is Custom and whose DisplayType is not SearchDynamic.
            accountTreeWithSearchButton1.SetAccount(SEMObjectManagementManager.Manager.CurrentAccount, x => ((x as BeidouAdGroup).TargetRangeType == AdgroupTargetRangeType.Custom) && ((x as BeidouAdGroup).DisplayType != AdgroupDisplayTypes.SearchDynamic));
            tradeCtrl.DisalbeLabel();

            // Both controls share one handler so the count labels and the OK button follow changes
            // on either side.
            accountTreeWithSearchButton1.SelectChanged += new Action(TreeSelectChanged);
            tradeCtrl.SelectChanged += new Action(TreeSelectChanged);
            this.FormClosing += new FormClosingEventHandler(BatchAddTradeForm_FormClosing);

            accountTreeWithSearchButton1.TopLineWidth = 0;
            this.Load += new EventHandler(BatchAddTradeForm_Load);
        }

        private void BatchAddTradeForm_Load(object sender, EventArgs e)
        {
            tradeCtrl.UpdateBar();
        }

        /// <summary>
        /// Acts only when DialogResult is OK, which btnOK sets; setting e.Cancel keeps the dialog
        /// open so the user can shrink the selection.
        /// </summary>
        private void BatchAddTradeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                // The red foreground is the only over-limit flag. TreeSelectChanged sets it when
                // groupCount × tradeCount exceeds 5000, so 60 groups × 90 trades = 5400 is
                // rejected here; the two checks must change together.
                if (lblTradeCount.ForeColor == Color.Red)
                {
                    SageMessageBox.Show(this, "一次批量添加的行业不能超过5000个", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    return;
                }
                if (chkReplace.Checked)
                {
                    SageMessageBox.Show(this,"所选推广组自选行业原有设置将被清空", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Runs synchronously while the form is still closing, before the close completes.
                BatchAddTrade(chkReplace.Checked);
            }
        }

        private void TreeSelectChanged()
        {
            // A null result from GetCheckedNodes counts as zero groups.
            int groupCount = 0;
            var ts = accountTreeWithSearchButton1.GetCheckedNodes();
            if (ts != null)
            {
                groupCount = ts.Count;
            }
            int tradeCount = tradeCtrl.GetCheckedCount();
            lblTradeCount.Text = String.Format("{0}×{1}={2}/5000", groupCount, tradeCount, groupCount * tradeCount);
            lblGroupCount.Text = String.Format("已选择：{0}个推广组", groupCount);
            // The AutoSize text changes width, for example from "0×0=0/5000" to "12×30=360/5000".
            // The label is therefore re-placed 23 pixels in from the form's outer right edge.
            lblTradeCount.Location = new Point(this.Width - lblTradeCount.Width - 23, lblTradeCount.Location.Y);
            lblTradeCount.ForeColor = ((groupCount * tradeCount) > 5000) ? Color.Red : Color.Black;
            btnOK.Enabled = groupCount != 0 && tradeCount != 0;
        }

        #region public
        /// <summary>
        /// Pre-checks the object only if it is a BeidouAdGroup; null or any other type leaves the
        /// tree unchanged.
        /// </summary>
        public void SetParent(SEMObjectBase obj)
        {
            //需要确认添加行业的对象
            if (obj != null && obj.ObjectDetailType == SEMObjectDetailType.BeidouAdGroup)
            {
                accountTreeWithSearchButton1.SetCheckedNodes(new long[] { obj.ID });
            }
        }
        #endregion

        #region private
        private void BatchAddTrade(bool isReplace)
        {
            List<SEMObjectBase> AddTotal = new List<SEMObjectBase>();
            List<SEMObjectBase> RevertTotal = new List<SEMObjectBase>();
            List<SEMObjectBase> UpdateTotal = new List<SEMObjectBase>();

            List<SEMObjectBase> objs = accountTreeWithSearchButton1.GetCheckedNodes();
            // The checked groups and selected trade IDs are captured before the task starts, so
            // the task works from this snapshot.
            List<long> selectTradeIDs = tradeCtrl.GetResultTrade().Select(x => (x as BeidouTrade).TradeID).ToList();

            // The progress steps add up to 0.1 + 0.2 + 0.1 + 0.2 + 0.1 + 0.2 = 0.9.
            TaskRunnerInstance.RunFunction(param =>
            {
                TaskRunnerInstance.BeginAllProgressTasks();
                TaskRunnerInstance.BeginNewLevelProgressTask();
                TaskRunnerInstance.EndProgressTask(TaskRunnerInstance.AddProgressTask(0.1));

                //删除现有行业
                if (isReplace)
                {
                    List<SEMObjectBase> oldTrades = new List<SEMObjectBase>();
                    foreach (SEMObjectBase o in objs)
                    {
                        BeidouAdGroup adgroup = o as BeidouAdGroup;
                        if (adgroup != null)
                        {
                            // In replace mode, every trade of each group that is not already
                            // marked Delete is gathered. They are all marked Delete in one
                            // UpdateObjects call before the new trades are computed.
                            oldTrades.AddRange(adgroup.AdgroupTrade.Where(x => x.LocalStatus != SEMObjectStatus.Delete).Cast<SEMObjectBase>());
                        }
                    }
                    if (oldTrades.Count > 0)
                    {
                        SEMObjectManagementManager.Manager.UpdateObjects(oldTrades, "LocalStatus", SEMObjectStatus.Delete);
                    }
                }
                TaskRunnerInstance.EndProgressTask(TaskRunnerInstance.AddProgressTask(0.2));

                foreach (SEMObjectBase o in objs)
                {
                    BeidouAdGroup group = o as BeidouAdGroup;
                    if (group != null)
                    {
                        //添加行业，添加定位，操作行业
                        List<SEMObjectBase> newObjs = new List<SEMObjectBase>();
                        List<SEMObjectBase> removeObjs = new List<SEMObjectBase>();
                        List<SEMObjectBase> changeObjs = new List<SEMObjectBase>();
                        
                        // New trade objects are created for each group from StaticTradeDict,
                        // because each group's copies later get their own Parent.
                        List<SEMObjectBase> selTrades = selectTradeIDs
                            .Select(x => BeidouObjectUtils.CreateTrade(BeidouTradeEngine.Instance.StaticTradeDict[x]))
                            .Cast<SEMObjectBase>().ToList();
                        // The two out lists from CopyTradeAndIntrst feed the revert and update
                        // totals.
                        BeidouUtility.CopyTradeAndIntrst(group, selTrades, out removeObjs, out changeObjs);
                        
                        //删除行业？
                        if (removeObjs.Count > 0)
                        {
                            RevertTotal.AddRange(removeObjs);
                        }
                        // The IDs come from every AdgroupTrade entry, whatever its LocalStatus.
                        // Only selected IDs that are absent from the group entirely count as new.
                        List<long> ids = group.AdgroupTrade.Select(x => x.TradeID).ToList();
                        //添加行业
                        newObjs = selTrades.Where(x => (x is BeidouTrade && !ids.Contains((x as BeidouTrade).TradeID))).ToList();
                        if (newObjs.Count > 0)
                        {
                            foreach (SEMObjectBase newObj in newObjs)
                            {
                                newObj.Parent = group;
                            }
                            AddTotal.AddRange(newObjs);
                        }
                        //操作行业
                        if (changeObjs.Count > 0)
                        {
                            UpdateTotal.AddRange(changeObjs);
                        }
                    }
                }
                TaskRunnerInstance.EndProgressTask(TaskRunnerInstance.AddProgressTask(0.1));

                //先删后增
                if (RevertTotal.Count > 0)
                {
                    // Reverts run first, then updates, then creations, as the preceding comment
                    // requires.
                    SEMObjectManagementManager.Manager.RevertObjects(RevertTotal); 
                }
                TaskRunnerInstance.EndProgressTask(TaskRunnerInstance.AddProgressTask(0.2));
                if (UpdateTotal.Count > 0)
                {
                    SEMObjectManagementManager.Manager.UpdateObjects(UpdateTotal, "LocalStatus", SEMObjectStatus.Modified);
                }
                TaskRunnerInstance.EndProgressTask(TaskRunnerInstance.AddProgressTask(0.1));
                if (AddTotal.Count > 0)
                {
                    SEMObjectManagementManager.Manager.CreateObjects(AddTotal);
                }
                TaskRunnerInstance.EndProgressTask(TaskRunnerInstance.AddProgressTask(0.2));
                return null;
            }, null, false,true,true);
            // Shown after RunFunction returns; the text depends on whether replace mode was used.
            SageMessageBox.Show(this, isReplace ? "批量替换成功" : "批量添加成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion
    }
}
