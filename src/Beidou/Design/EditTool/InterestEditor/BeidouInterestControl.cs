/*
 * A WinForms panel for editing an ad group's targeting interests: a tree selector on the left, and
 * two lists on the right for included and excluded interests and interest groups. Ticking or
 * unticking in the tree comes back through callbacks and updates whichever pair of lists is active
 * (include or exclude), and the matching right-hand display is then redrawn. Deleting from a
 * display is routed back to the tree. After each change of mode or data, tree entries already used
 * by the other mode are disabled. Interest groups load from a cache or are downloaded while the
 * caller blocks, and group check states are then applied again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Interest;
using GarveRel.Beidou.Manager;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.SEMObjectManagement;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Beidou.Design.EditTool.InterestEditor
{
    /// <summary>
    /// Holds four lists (included and excluded interests, included and excluded group names) and a
    /// single isExclude flag. The flag decides which pair every add, delete and redraw works on.
    /// </summary>
    public class BeidouInterestControl : UserControl
    {
        // 该浮动条2015.03 ui调整 350 = 440-90+常量
        private const int SINGLE_HEIGHT = 350;

        /// <summary>
        /// Returns the live list, not a copy. UpdateSelectStatus and InitialData replace this list
        /// with a new instance, so a reference taken earlier stops tracking the control.
        /// </summary>
        public List<BeidouStaticInterest> SelectInterest
        {
            get
            {
                return selectInterest;
            }
        }
        /// <summary>
        /// Live reference to the excluded interests; it is replaced the same way as SelectInterest.
        /// </summary>
        public List<BeidouStaticInterest> ExcludeInterest
        {
            get
            {
                return excludeInterest;
            }
        }
        /// <summary>
        /// Group names rather than objects. This list can hold names that are missing from the
        /// selector's loaded group list, because ad-group composition names are unioned in.
        /// </summary>
        public List<string> SelectInterestGroup
        {
            get
            {
                return selectInterestGroup;
            }
        }
        public List<string> ExcludeInterestGroup
        {
            get
            {
                return excludeInterestGroup;
            }
        }

        // 一次只能选一个
        public List<SEMObjectBase> selectObject = new List<SEMObjectBase>();

        /// <summary>
        /// Single (tree) interests in display order: a child is placed after its parent and after
        /// any earlier siblings already present; see AddInterest.
        /// </summary>
        private List<BeidouStaticInterest> selectInterest;
        private List<BeidouStaticInterest> excludeInterest;

        private List<string> selectInterestGroup;
        private List<string> excludeInterestGroup;

        /// <summary>
        /// Called with the new isExclude value whenever the mode is switched through
        /// switchDisplayMode or lblExclude_Click. The button handlers do not call it.
        /// </summary>
        public Action<bool> switchMode;
        /// <summary>
        /// Set only when exactly one object is selected and it is a BeidouAdGroup; otherwise null.
        /// LoadInterestGroup reads it to decide whether the selector stays enabled.
        /// </summary>
        private BeidouAdGroup adGroup;

        /// <summary>
        /// False means tree edits go to the include lists; true sends them to the exclude lists. It
        /// starts false, which matches the exclude display being created disabled.
        /// </summary>
        private bool isExclude;
        /// <summary>
        /// Flipped on every click of lblExclude. It is separate from isExclude, so the two can
        /// differ after a button click.
        /// </summary>
        private bool isExpand;

        private IContainer components;
        private BeidouInterestSelector beidouInterestSelector;
        private BeidouInterestDisplay selectBeidouInterestDisplay;
        private BeidouInterestDisplay excludeBeidouInterestDisplay;
        private Button btnSelect;
        private Button btnExclude;
        private Label lblExclude;

        /// <summary>
        /// InitializeComponent must run first, because InitialData and InitialControl use the child
        /// controls it creates. With selectObject empty, InitialData only creates the empty lists
        /// and refreshes the enable state.
        /// </summary>
        public BeidouInterestControl()
        {
            InitializeComponent();
            InitialData();
            InitialControl();

            //关键词树默认模式
            excludeBeidouInterestDisplay.setLblText("已排除",true);
        }

        /// <summary>
        /// selectObject is assigned before InitialData so that the ad group's stored interests are
        /// loaded into the tree and displays. The mode argument is not used here.
        /// </summary>
        public BeidouInterestControl(List<SEMObjectBase> selectObjects,InterestCtrlShowMode mode)
        {
            InitializeComponent();
            selectObject = selectObjects;
            // adGroup stays null for multiple selections, or when the single object is not a
            // BeidouAdGroup.
            adGroup = selectObjects.Count == 1 ? selectObjects[0] as BeidouAdGroup : null;
            InitialData();
            InitialControl();
        }

        // 已经选择的兴趣点 （用于每日详细里兴趣点meta 信息）
        public List<BeidouStaticInterest> AllSelectedInterest
        {
            get
            {
                // Concatenates the single interests with one object per selected group name. A
                // name is resolved from the selector's loaded groups first. Otherwise, when an ad
                // group is set, a Composition object is built from the ad group's stored interest
                // of that name. A name found in neither place is skipped when adGroup is null.
                List<BeidouStaticInterest> result = new List<BeidouStaticInterest>();
                result.AddRange(SelectInterest);
                foreach (string name in SelectInterestGroup)
                {
                    if (beidouInterestSelector.allInterestGroupList.Exists(x => x.Name == name))
                    {
                        result.Add(beidouInterestSelector.allInterestGroupList.First(x => x.Name == name));
                    }
                    else
                    {
                        if (adGroup != null)
                        {
                            // First throws InvalidOperationException if no stored interest has
                            // this name, so group names that came only from the tree must already
                            // be in allInterestGroupList.
                            var tempInterest = adGroup.AdgroupInterest.First(x => x.InterestName == name);
                            BeidouStaticInterest temp = new BeidouStaticInterest();
                            temp.Name = tempInterest.InterestName;
                            temp.ID = tempInterest.InterestID;
                            temp.InterestType = BeidouInterestType.Composition;
                            result.Add(temp);
                        }
                    }
                }
                return result;
            }
        }

        public List<BeidouStaticInterest> AllSelectedExcludeInterest
        {
            get
            {
                // Same resolution as AllSelectedInterest, but it reads the exclude lists and falls
                // back to AdgroupExcludeInterest.
                List<BeidouStaticInterest> result = new List<BeidouStaticInterest>();
                result.AddRange(ExcludeInterest);
                foreach (string name in ExcludeInterestGroup)
                {
                    if (beidouInterestSelector.allInterestGroupList.Exists(x => x.Name == name))
                    {
                        result.Add(beidouInterestSelector.allInterestGroupList.First(x => x.Name == name));
                    }
                    else
                    {
                        if (adGroup != null)
                        {
                            var tempInterest = adGroup.AdgroupExcludeInterest.First(x => x.InterestName == name);
                            BeidouStaticInterest temp = new BeidouStaticInterest();
                            temp.Name = tempInterest.InterestName;
                            temp.ID = tempInterest.InterestID;
                            temp.InterestType = BeidouInterestType.Composition;
                            result.Add(temp);
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Builds a single-pane variant. InitLayout runs after InitialData and InitialControl,
        /// because in ExcludeInterest mode it switches the mode, and that relies on the callbacks
        /// and lists already existing.
        /// </summary>
        public BeidouInterestControl(InterestCtrlShowMode mode)
        {
            InitializeComponent();
            InitialData();
            InitialControl();
            InitLayout(mode);
            //故意
            excludeBeidouInterestDisplay.setLblText("已排除",false);
        }

        /// <summary>
        /// 关键词层级展示
        /// </summary>
        /// <param name="mode">标识显示已选择框还是排除框</param>
        private void InitLayout(InterestCtrlShowMode mode)
        {
            // Both transfer buttons are hidden, and both displays move to the button column so
            // that the single visible pane sits next to the tree.
            btnSelect.Visible = false;
            btnExclude.Visible = false;
            selectBeidouInterestDisplay.Left = btnSelect.Left;
            excludeBeidouInterestDisplay.Left = btnSelect.Left;
            switch (mode)
            {
                //关键词已选择显示
                case InterestCtrlShowMode.Interest:
                    {
                        beidouInterestSelector.Height = SINGLE_HEIGHT;                      
                        selectBeidouInterestDisplay.Height = 354;                      
                        selectBeidouInterestDisplay.Location = new System.Drawing.Point(selectBeidouInterestDisplay.Location.X, 5);
                        // Only the include pane remains. It moves up to y=5 and gets the 354
                        // height.
                        excludeBeidouInterestDisplay.Hide();
                        lblExclude.Visible = false;                  
                        break;
                    }
                //关键词排除
                case InterestCtrlShowMode.ExcludeInterest:
                    {
                        beidouInterestSelector.Height = SINGLE_HEIGHT;                       
                        excludeBeidouInterestDisplay.Height = 354;                      
                        excludeBeidouInterestDisplay.Location = new System.Drawing.Point(excludeBeidouInterestDisplay.Location.X, 5);
                        // isExclude is still false here, so this one toggle puts the control into
                        // exclude mode. That enables the exclude display and disables the tree
                        // entries already included.
                        lblExclude_LinkClicked(null,null);
                        selectBeidouInterestDisplay.Hide();
                        lblExclude.Visible = false;                      
                        break;
                    }
               }
        }

        // 选择adgroup,切换adgroup selectObject.count ==1变回来...
        public void UpdateSelectStatus(BeidouAdGroup group)
        {
            // A null group leaves the current state unchanged.
            if (group == null)
            {
                return;
            }
            adGroup = group;
            // Replaces any earlier selection with this one group, so the Count == 1 check below
            // always holds once this line has run.
            selectObject.Clear();
            selectObject.Add(group);

            // 清空treeview
            beidouInterestSelector.InitSelectState();

            if(selectObject.Count == 1 && selectObject[0] is BeidouAdGroup)
            {
                // 现在只能初始化adgroup兴趣
                selectInterest = beidouInterestSelector.setCheckedInterest(getAdGroupInterest(true));
                // setCheckedInterestGroup returns the names it could check in the tree. The union
                // adds the ad group's own composition names, so groups not yet loaded still
                // appear. Union also drops duplicates, for example ["a"] ∪ ["a","b"] gives
                // ["a","b"].
                selectInterestGroup = beidouInterestSelector.setCheckedInterestGroup(getAdGroupInterest(false)).Union(getAdGroupInterest(false).Select(x => x.InterestName)).ToList();
                selectBeidouInterestDisplay.setInterest(selectInterest);
                selectBeidouInterestDisplay.setInterestGroup(selectInterestGroup);

                excludeInterest = beidouInterestSelector.setCheckedExcludeInterest(getAdGroupExcludeInterest(true));
                // Same merge for excluded groups.
                excludeInterestGroup = beidouInterestSelector.setCheckedExcludeInterestGroup(getAdGroupExcludeInterest(false)).Union(getAdGroupExcludeInterest(false).Select(x=> x.InterestName)).ToList();
                excludeBeidouInterestDisplay.setInterest(excludeInterest);
                excludeBeidouInterestDisplay.setInterestGroup(excludeInterestGroup);
            }
            // Runs after both lists are rebuilt, so the enable flags reflect the new ad group.
            setInterestSelectorEnable();
        }

        /// <summary>
        /// ifInterest true returns Single interests, false returns Composition ones. Entries marked
        /// ToBeDeleted are left out in both cases. It returns null when selectObject[0] is not an
        /// ad group, and it indexes [0] directly, so callers check Count == 1 first.
        /// </summary>
        private List<BeidouInterest> getAdGroupInterest(bool ifInterest)
        {
            var adgroup = selectObject[0] as BeidouAdGroup;
            if (adgroup == null)
            {
                return null;
            }
            if (ifInterest)
            {
                return (from x in adgroup.AdgroupInterest where (x.InterestType == BeidouInterestType.Single && x.LocalStatus != SEMObjectStatus.ToBeDeleted) select x).ToList();
            }
            else
            {
                return (from x in adgroup.AdgroupInterest where (x.InterestType == BeidouInterestType.Composition && x.LocalStatus != SEMObjectStatus.ToBeDeleted) select x).ToList();
            }
        }

        /// <summary>
        /// Mirror of getAdGroupInterest over AdgroupExcludeInterest.
        /// </summary>
        private List<BeidouExcludeInterest> getAdGroupExcludeInterest(bool ifInterest)
        {
            var adgroup = selectObject[0] as BeidouAdGroup;
            if (adgroup == null)
            {
                return null;
            }
            if (ifInterest)
            {
                return (from x in adgroup.AdgroupExcludeInterest where (x.InterestType == BeidouInterestType.Single && x.LocalStatus != SEMObjectStatus.ToBeDeleted) select x).ToList();
            }
            else
            {
                return (from x in adgroup.AdgroupExcludeInterest where (x.InterestType == BeidouInterestType.Composition && x.LocalStatus != SEMObjectStatus.ToBeDeleted) select x).ToList();
            }
        }

        private void InitialControl()
        {
            //treeview最终选中兴趣点
            beidouInterestSelector.OnSelectInterestChanged = OnSelectInterestChanged;
            // The tree reports interest changes as a list plus an add/remove flag, and group
            // changes as a single name.
            beidouInterestSelector.OnSelectInterestGroupChanged = OnSelectInterestGroupChanged;

            // 右列表删除事件
            selectBeidouInterestDisplay.OnDeleteInterest = DeleteFromRight;
            // Both displays share the same handlers; the handlers read isExclude to pick the list.
            excludeBeidouInterestDisplay.OnDeleteInterest = DeleteFromRight;
            selectBeidouInterestDisplay.OnDeleteInterestGroup = DeleteGroupFromRight;
            excludeBeidouInterestDisplay.OnDeleteInterestGroup = DeleteGroupFromRight;
        }

        private void InitialData()
        {
            // Each list is created fresh even when the ad-group branch below replaces it. With no
            // single ad group selected, the control starts with four empty lists.
            selectInterest = new List<BeidouStaticInterest>();
            selectInterestGroup = new List<string>();
            excludeInterest = new List<BeidouStaticInterest>();
            excludeInterestGroup = new List<string>();

            if (selectObject.Count == 1 && selectObject[0] is BeidouAdGroup)
            {
                selectInterest = beidouInterestSelector.setCheckedInterest(getAdGroupInterest(true));
                selectInterestGroup = beidouInterestSelector.setCheckedInterestGroup(getAdGroupInterest(false)).Union(getAdGroupInterest(false).Select(x => x.InterestName)).ToList();
                selectBeidouInterestDisplay.setInterest(selectInterest);
                selectBeidouInterestDisplay.setInterestGroup(selectInterestGroup);

                excludeInterest = beidouInterestSelector.setCheckedExcludeInterest(getAdGroupExcludeInterest(true));
                excludeInterestGroup = beidouInterestSelector.setCheckedExcludeInterestGroup(getAdGroupExcludeInterest(false)).Union(getAdGroupExcludeInterest(false).Select(x => x.InterestName)).ToList();
                excludeBeidouInterestDisplay.setInterest(excludeInterest);
                excludeBeidouInterestDisplay.setInterestGroup(excludeInterestGroup);
            }
            setInterestSelectorEnable();
        }

        public void UpdateUI(bool isEnable)
        {
            // The tree, both displays, the label and the control itself are all switched together.
            beidouInterestSelector.UpdateUI(isEnable);
            selectBeidouInterestDisplay.Enabled = isEnable;
            excludeBeidouInterestDisplay.Enabled = isEnable;
            lblExclude.Enabled = isEnable;
            this.Enabled = isEnable;
        }

        // 加载兴趣点组
        public void LoadInterestGroup()
        {
            // When no download is needed, NeedDownloadIT fills result through the out parameter;
            // when one is, result is taken from the blocking download instead.
            CustomInterestType[] result = null;

            // 先验证是否需要下载
            if (BeidouInterestManager.Manager.NeedDownloadIT(SEMObjectManagementManager.Manager.CurrentAccount, out result))
            {
                result = LoadDataAsync();
            }

            if (result != null)
            {
                // An empty array returns before the selector's group list is replaced, so the
                // previous groups and enable state stay in place.
                if (result.Length == 0)
                {
                    return;
                }
                List<BeidouStaticInterest> allInterestGroupList = new List<BeidouStaticInterest>();
                for (int i = 0; i < result.Count(); i++)
                {
                    BeidouStaticInterest temp = new BeidouStaticInterest();
                    CustomInterestType t = result[i];
                    // Each downloaded item becomes a Composition interest with the same ID and
                    // name.
                    temp.ID = t.customItId;
                    temp.Name = t.customItName;
                    temp.InterestType = BeidouInterestType.Composition;
                    allInterestGroupList.Add(temp);
                }
                beidouInterestSelector.allInterestGroupList = allInterestGroupList;
                beidouInterestSelector.LoadInterestGroupList();

                // Groups can only be checked once the list is loaded, so the ad-group group names
                // are applied again here, using the same union as in UpdateSelectStatus.
                if (selectObject.Count == 1 && selectObject[0] is BeidouAdGroup)
                {
                    selectInterestGroup = beidouInterestSelector.setCheckedInterestGroup(getAdGroupInterest(false)).Union(getAdGroupInterest(false).Select(x => x.InterestName)).ToList();
                    selectBeidouInterestDisplay.setInterestGroup(selectInterestGroup);
                    excludeInterestGroup = beidouInterestSelector.setCheckedExcludeInterestGroup(getAdGroupExcludeInterest(false)).Union(getAdGroupExcludeInterest(false).Select(x => x.InterestName)).ToList();
                    excludeBeidouInterestDisplay.setInterestGroup(excludeInterestGroup);
                }
                setInterestSelectorEnable();

                // With no ad group, or an ad group whose interest type is All, the tree is left
                // disabled after loading.
                if (adGroup == null || adGroup.AdGroupInterestType == AdgroupInterestInfoType.All)
                {
                    beidouInterestSelector.UpdateUI(false);
                }
            }
        }

        /// <summary>
        /// Despite the name, this blocks the calling thread until the background action finishes.
        /// The event is set in the finally block, so WaitOne returns even when the fetch throws.
        /// The result is null when the task is cancelled or the fetch assigns nothing.
        /// </summary>
        public CustomInterestType[] LoadDataAsync()
        {
            CustomInterestType[] plist = null;

            // Subscribed for each call; the handler unsubscribes itself on its first run.
            TaskRunner.TaskRunnerInstance.RunWorkerCompleted += ShowExceptionMessage;

            AutoResetEvent autoEventLoading = new AutoResetEvent(false);
            TaskRunner.TaskRunnerInstance.RunActionOpti(() =>
            {
                try
                {
                TaskRunner.TaskRunnerInstance.ReportMessage(null, "正在下载...");
                TaskRunner.TaskRunnerInstance.BeginAllProgressTasks();
                TaskRunner.TaskRunnerInstance.ReportProgress(10, 100);

                // If a cancel is pending, CancelTask runs and no request is made, so plist stays
                // null.
                if (TaskRunner.TaskRunnerInstance.IsCancelPending)
                {
                    TaskRunner.TaskRunnerInstance.CancelTask();
                }
                else
                {
                    string error = "";
                    plist = BeidouInterestManager.Manager
                        .GetOnlineITGroup(SEMObjectManagementManager.Manager.CurrentAccount,SEMObjectManagementManager.Manager.CurrentAccount.Parent, out error);
                    // A non-empty error is shown, but plist is still returned as the manager set
                    // it.
                    if (!string.IsNullOrEmpty(error))
                    {
                        SageMessageBox.Show(this, error, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                }
                finally
                {
                TaskRunner.TaskRunnerInstance.EndAllProgressTasks();
                autoEventLoading.Set();
                }
            }, false, true,true);
            autoEventLoading.WaitOne();

            return plist;
        }
        protected void ShowExceptionMessage(object sender, RunWorkerCompletedEventArgs e)
        {
            // Unsubscribes at once so that later tasks on the shared runner do not show this
            // control's messages.
            TaskRunner.TaskRunnerInstance.RunWorkerCompleted -= ShowExceptionMessage;
            // Cancellation is not treated as an error, so no message appears.
            if (TaskRunner.TaskRunnerInstance.IsCancelPending)
            {
                return;
            }
            if (e.Error != null)
            {
                SageMessageBox.Show(this, e.Error.Message, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #region event
        private void DeleteGroupFromRight(string name)
        {
            beidouInterestSelector.DeleteGroupFromRight(name);
        }

        /// <summary>
        /// The tree is always told about the deletion. This method edits the active list itself
        /// only for an item with children: it removes the parent and every child present, then
        /// redraws. For a leaf it changes no list here.
        /// </summary>
        private void DeleteFromRight(BeidouStaticInterest inputInterest)
        {
            beidouInterestSelector.DeleteInterestFromRight(inputInterest);
            if (inputInterest != null &&
                inputInterest.Children != null &&
                inputInterest.Children.Count != 0)
            {
                List<BeidouStaticInterest> list = isExclude ? excludeInterest : selectInterest;
                if (list.Contains(inputInterest))
                {
                    list.Remove(inputInterest);
                }
                foreach (BeidouStaticInterest child in inputInterest.Children)
                {
                    if (list.Contains(child))
                    {
                        list.Remove(child);
                    }
                }
                if (isExclude)
                {
                    excludeBeidouInterestDisplay.setInterest(excludeInterest);
                }
                else
                {
                    selectBeidouInterestDisplay.setInterest(selectInterest);
                }
            }
        }

        /// <summary>
        /// ifExpand is not used. After the add or delete, only the display for the current mode is
        /// redrawn.
        /// </summary>
        private void OnSelectInterestChanged(List<BeidouStaticInterest> inputList, bool ifAdd, bool ifExpand)
        {
            if (ifAdd)
            {
                AddInterest(inputList);
            }
            else
            {
                deleteInterest(inputList);
            }
            if (isExclude)
            {
                excludeBeidouInterestDisplay.setInterest(excludeInterest);
            }
            else
            {
                selectBeidouInterestDisplay.setInterest(selectInterest);
            }
        }

        private void OnSelectInterestGroupChanged(string inputString, bool ifAdd)
        {
            if (ifAdd)
            {
                AddInterestGroup(inputString);
            }
            else
            {
                deleteInterestGroup(inputString);
            }
            if (isExclude)
            {
                excludeBeidouInterestDisplay.setInterestGroup(excludeInterestGroup);
            }
            else
            {
                selectBeidouInterestDisplay.setInterestGroup(selectInterestGroup);
            }
            // The scroll bar is adjusted only after an add. The exclude and include displays are
            // passed different second arguments.
            if (ifAdd)
            {
                if (isExclude)
                {
                    excludeBeidouInterestDisplay.setScrollBar(false, true, null);
                }
                else
                {
                    selectBeidouInterestDisplay.setScrollBar(false, false, null);
                }
            }
        }

        //add和delete又被分tree跟list了
        private void AddInterest(List<BeidouStaticInterest> inputList)
        {
            // Items already in the active list are filtered out first. The rest are added in input
            // order: a root item is appended, and a child is inserted after its parent and after
            // those earlier siblings already present. Example: addTo = [P, A], P.Children = [A, B,
            // C], adding C gives sequence 0 and offset 1 (A is present, B is not), so C is
            // inserted at 2, giving [P, A, C]. If the parent is absent, IndexOf gives -1 and the
            // child goes to index offset.
            List<BeidouStaticInterest> addTo = isExclude ? excludeInterest : selectInterest;

            List<BeidouStaticInterest> notExsitInterset = inputList.Where(x => !addTo.Contains(x)).ToList();
            
            foreach (BeidouStaticInterest item in notExsitInterset)
            {
                if (!item.ParentID.HasValue)
                {
                    addTo.Add(item);
                }
                else
                {
                    BeidouStaticInterest parent = item.ParentInterest;
                    int sequence = addTo.IndexOf(parent);
                    int offset = 0;
                    foreach (BeidouStaticInterest subitem in parent.Children)
                    {
                        if (subitem.ID == item.ID)
                        {
                            break;
                        }
                        if (addTo.Contains(subitem))
                        {
                            offset++;
                        }
                    }
                    addTo.Insert(sequence + offset + 1, item);
                }
            }
        }

        /// <summary>
        /// This is done in two passes so that parents are judged after their children are gone.
        /// Leaves are removed first. A parent is then removed only if none of its children remain
        /// in the list. Example: deleting [P, A] from [P, A, B] removes A, but P stays because B
        /// still has P as its parent.
        /// </summary>
        private void deleteInterest(List<BeidouStaticInterest> inputList)
        {
            List<BeidouStaticInterest> deleteTo = isExclude ? excludeInterest : selectInterest;
            List<BeidouStaticInterest> notExsitInterset = inputList.Where(x => deleteTo.Contains(x)).ToList();
            foreach (BeidouStaticInterest item in notExsitInterset)
            {
                if (item.Children == null || item.Children.Count == 0)
                {
                    deleteTo.Remove(item);
                }
            }
            foreach (BeidouStaticInterest interest in notExsitInterset)
            {
                if (interest.Children != null && interest.Children.Count != 0)
                {
                    int count = deleteTo.Where(x => x.ParentID == interest.ID).Count();
                    if (count == 0)
                    {
                        deleteTo.Remove(interest);
                    }
                }
            }
        }

        private void AddInterestGroup(string input)
        {
            // Adding a name that is already present does nothing, so the group lists never hold
            // duplicates.
            var list = isExclude ? excludeInterestGroup : selectInterestGroup;
            if (list.Contains(input))
            {
                return;
            }
            list.Add(input);
        }

        private void deleteInterestGroup(string input)
        {
            // Removing an absent name does nothing.
            var list = isExclude ? excludeInterestGroup : selectInterestGroup;
            if (!list.Contains(input))
            {
                return;
            }
            list.Remove(input);
        }
        #endregion

        /// <summary>
        /// Returns the list of the opposite mode. setInterestSelectorEnable uses it to block, in
        /// the tree, entries already used by the other mode.
        /// </summary>
        private List<BeidouStaticInterest> getInterestList()
        {
            if (isExclude)
            {
                return selectInterest;
            }
            else
            {
                return excludeInterest;
            }
        }

        /// <summary>
        /// Group-name counterpart of getInterestList; it also returns the opposite mode's list.
        /// </summary>
        private List<string> getGroupList()
        {
            if (isExclude)
            {
                return selectInterestGroup;
            }
            else
            {
                return excludeInterestGroup;
            }
        }

        /// <summary>
        /// A leaf is disabled when it is in the other mode's list. A parent is enabled when at
        /// least one child is still enabled. Example: children A and B with only A in the other
        /// list give A false, B true and the parent true; with both present, the parent is false.
        /// Groups follow the same rule by name, and setEnableUI then applies the flags.
        /// </summary>
        private void setInterestSelectorEnable()
        {
            foreach (BeidouStaticInterest item in BeidouInterestEngine.Instance.RootStaticInterests)
            {
                if (item.Children == null ||
                    item.Children.Count == 0)
                {
                    if (getInterestList().Contains(item))
                    {
                        beidouInterestSelector.InterestEnable[item.ID] = false;
                    }
                    else
                    {
                        beidouInterestSelector.InterestEnable[item.ID] = true;
                    }
                }
                else
                {
                    bool ifEnable = false;
                    foreach (BeidouStaticInterest subitem in item.Children)
                    {
                        if (getInterestList().Contains(subitem))
                        {
                            beidouInterestSelector.InterestEnable[subitem.ID] = false;
                        }
                        else
                        {
                            beidouInterestSelector.InterestEnable[subitem.ID] = true;
                            ifEnable = true;
                        }
                    }
                    beidouInterestSelector.InterestEnable[item.ID] = ifEnable;
                }
            }
            foreach (BeidouStaticInterest item in beidouInterestSelector.allInterestGroupList)
            {
                if (getGroupList().Contains(item.Name))
                {
                    beidouInterestSelector.InterestGroupEnable[item.Name] = false;
                }
                else
                {
                    beidouInterestSelector.InterestGroupEnable[item.Name] = true;
                }
            }
            beidouInterestSelector.setEnableUI();
        }
        /// <summary>
        /// The single place that flips the mode and notifies switchMode. The displays' Enabled
        /// flags mirror the mode, so only the active pane accepts deletions.
        /// </summary>
        private void switchDisplayMode()
        {
            isExclude = !isExclude;
            if (isExclude)
            {
                btnExclude.Focus();
            }
            else
            {
                btnSelect.Focus();
            }
            selectBeidouInterestDisplay.Enabled = !isExclude;
            excludeBeidouInterestDisplay.Enabled = isExclude;
            if (switchMode != null)
            {
                switchMode(isExclude);
            }
            setInterestSelectorEnable();
        }


        private void lblExclude_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            switchDisplayMode();
        }

        /// <summary>
        /// On expanding, the mode always toggles. On collapsing, the control returns to include
        /// mode: through switchDisplayMode if currently excluding, or otherwise by reporting false
        /// directly. Either way, listeners receive false when the label collapses.
        /// </summary>
        private void lblExclude_Click(object sender, EventArgs e)
        {
            //渲染页其他点击事件标签改为关闭模式
            isExpand = !isExpand;
            if (isExpand)
            {
                switchDisplayMode();
            }
            else
            {
                if (isExclude)
                {
                    switchDisplayMode();
                }
                else
                {
                    if (switchMode != null)
                    {
                        switchMode(false);    
                    }
                    
                }
            }
            
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            // Acts only in exclude mode, and switches back to include mode without calling
            // switchMode or changing isExpand.
            if (isExclude)
            {
                isExclude = !isExclude;
                if (isExclude)
                {
                    btnExclude.Focus();
                }
                else
                {
                    btnSelect.Focus();
                }
                selectBeidouInterestDisplay.Enabled = !isExclude;
                excludeBeidouInterestDisplay.Enabled = isExclude;
                setInterestSelectorEnable();
            }            
        }

        private void btnExclude_Click(object sender, EventArgs e)
        {
            // Acts only in include mode and switches to exclude mode. Like btnSelect_Click, it
            // does not notify switchMode.
            if (!isExclude)
            {
                isExclude = !isExclude;
                if (isExclude)
                {
                    btnExclude.Focus();
                }
                else
                {
                    btnSelect.Focus();
                }
                selectBeidouInterestDisplay.Enabled = !isExclude;
                excludeBeidouInterestDisplay.Enabled = isExclude;
                setInterestSelectorEnable();
            }                        
        }

        public void HideExcludeLabel()
        {
            lblExclude.Visible = false;
            // With the label hidden, the include pane grows to the tree's height minus 8.
            selectBeidouInterestDisplay.Height = beidouInterestSelector.Height-8;
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so this branch runs only if
            // something else sets it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// In the default layout the tree is docked left at a width of 229. The include pane is at
        /// y=5 with height 290, and the exclude pane below it is at y=322 with height 195, created
        /// disabled. Each transfer button sits between the tree and its own pane.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnExclude = new System.Windows.Forms.Button();
            this.lblExclude = new System.Windows.Forms.Label();
            this.excludeBeidouInterestDisplay = new BeidouInterestDisplay();
            this.selectBeidouInterestDisplay = new BeidouInterestDisplay();
            this.beidouInterestSelector = new BeidouInterestSelector();
            this.SuspendLayout();
            // 
            // btnSelect
            // 
            this.btnSelect.Image = Properties.Resources.transfer;
            this.btnSelect.Location = new System.Drawing.Point(249, 111);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(23, 50);
            this.btnSelect.TabIndex = 4;
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnExclude
            // 
            this.btnExclude.BackColor = System.Drawing.Color.Transparent;
            this.btnExclude.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnExclude.Image = Properties.Resources.transfer;
            this.btnExclude.Location = new System.Drawing.Point(249, 405);
            this.btnExclude.Name = "btnExclude";
            this.btnExclude.Size = new System.Drawing.Size(23, 50);
            this.btnExclude.TabIndex = 5;
            this.btnExclude.UseVisualStyleBackColor = false;
            this.btnExclude.Click += new System.EventHandler(this.btnExclude_Click);
            // 
            // lblExclude
            // 
            this.lblExclude.AutoSize = true;
            this.lblExclude.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblExclude.ForeColor = System.Drawing.Color.Blue;
            this.lblExclude.Location = new System.Drawing.Point(290, 302);
            this.lblExclude.Name = "lblExclude";
            this.lblExclude.Size = new System.Drawing.Size(107, 12);
            this.lblExclude.TabIndex = 6;
            this.lblExclude.Text = "排除兴趣/组合设置";
            this.lblExclude.Click += new System.EventHandler(this.lblExclude_Click);
            // 
            // excludeBeidouInterestDisplay
            // 
            this.excludeBeidouInterestDisplay.Enabled = false;
            this.excludeBeidouInterestDisplay.Location = new System.Drawing.Point(292, 322);
            this.excludeBeidouInterestDisplay.Name = "excludeBeidouInterestDisplay";
            this.excludeBeidouInterestDisplay.Padding = new System.Windows.Forms.Padding(2);
            this.excludeBeidouInterestDisplay.Size = new System.Drawing.Size(205, 195);
            this.excludeBeidouInterestDisplay.StyleName = "SageUserControl";
            this.excludeBeidouInterestDisplay.TabIndex = 2;
            // 
            // selectBeidouInterestDisplay
            // 
            this.selectBeidouInterestDisplay.Location = new System.Drawing.Point(292, 5);
            this.selectBeidouInterestDisplay.Name = "selectBeidouInterestDisplay";
            this.selectBeidouInterestDisplay.Padding = new System.Windows.Forms.Padding(2);
            this.selectBeidouInterestDisplay.Size = new System.Drawing.Size(205, 290);
            this.selectBeidouInterestDisplay.StyleName = "SageUserControl";
            this.selectBeidouInterestDisplay.TabIndex = 1;
            // 
            // beidouInterestSelector
            // 
            this.beidouInterestSelector.Dock = System.Windows.Forms.DockStyle.Left;
            this.beidouInterestSelector.Location = new System.Drawing.Point(0, 0);
            this.beidouInterestSelector.Name = "beidouInterestSelector";
            this.beidouInterestSelector.Size = new System.Drawing.Size(229, 520);
            this.beidouInterestSelector.TabIndex = 0;
            // 
            // BeidouInterestControl
            // 
            this.Controls.Add(this.lblExclude);
            this.Controls.Add(this.btnExclude);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.excludeBeidouInterestDisplay);
            this.Controls.Add(this.selectBeidouInterestDisplay);
            this.Controls.Add(this.beidouInterestSelector);
            this.Name = "BeidouInterestControl";
            this.Size = new System.Drawing.Size(500, 520);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
