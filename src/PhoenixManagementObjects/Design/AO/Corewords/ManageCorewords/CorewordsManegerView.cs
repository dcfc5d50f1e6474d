/*
 * Runs a dialog where the user browses an account tree, filters the keywords under the chosen
 * node, and moves them into or out of a selected core-word list held by
 * CorewordsManagerModel.Instance. The tree, the keyword grid and the selected grid raise events
 * that this form routes to refresh each other and the add and remove controls. The search text and
 * the current tree node are kept in fields, so a search can re-filter without a new tree choice.
 * On OK, or on closing with unsaved changes, Submit runs the online delete and add requests on a
 * task runner while the UI thread waits, then redownloads the core-word package. Flags set by
 * Submit decide whether the dialog may close.
 */
using GarveRel.PhoenixManagementObjects.AO.Online;
using GarveRel.PhoenixManagementObjects.Design.AO.Corewords.Utils;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.AO.Corewords.ManageCorewords
{
    /// <summary>
    /// 核心词管理界面
    /// </summary>
    public partial class CorewordsManegerView : Form
    {
        /// <summary>
        /// Order matters: the designer code must create the child controls before InitEvent,
        /// InitAllPaintEvent and InitControl attach handlers to them and set their text;
        /// InitPanelColor then replaces the designer's LightGray form colour.
        /// </summary>
        public CorewordsManegerView()
        {
            InitializeComponent();
            InitEvent();
            InitAllPaintEvent();
            InitControl();
            InitPanelColor();
        }

        #region 成员变量
        /// <summary>
        /// 忽略事件
        /// </summary>
        private bool ignoreEvent;

        #region 是否保存
        /// <summary>
        /// 需要保存
        /// </summary>
        public bool NeedRefresh { get; set; }

        /// <summary>
        /// 控制关闭
        /// </summary>
        private bool needClosedForm;
        #endregion

        #region 搜索
        /// <summary>
        /// 搜索文本
        /// </summary>
        private string _searchText;

        #endregion

        #region 当前层级的节点
        /// <summary>
        /// Tree node whose keywords are shown. It is set only by the tree's ChangeKeywordsParent
        /// handler and is reused by onQuickSearch, so a new search re-filters the same node; it
        /// stays null until the tree raises that event.
        /// </summary>
        private GarveRel.SEMObjects.SEMObjectBase _currentLevelSemObj;
        #endregion

        #region 颜色定义
        /// <summary>
        /// 边缘颜色
        /// </summary>
        private Color _colorBorder = ColorTranslator.FromHtml("#BBBBBB");
        #endregion
        #endregion

        #region 加载、事件、初始化

        #region 初始化界面
        /// <summary>
        /// Runs at load time, after the constructor has subscribed the grid and tree events, so
        /// anything these calls raise already reaches the handlers below.
        /// </summary>
        private void CorewordsManegerView_Load(object sender, EventArgs e)
        {
            cwSelectedCorewordsGridView.Init();
            cwObjTreeView.Init();
            cwKeywordsGridView.Init();

            cwObjTreeView.SelectAccountNode();

            // Fills the selected grid from the model, then brings both action controls in line
            // with the starting selection.
            cwSelectedCorewordsGridView.UpdateDataCollection();
            UpdateAddButtonState();
            UpdateRemoveButtonState();
        }
        #endregion

        #region 初始化事件
        /// <summary>
        /// 初始化事件
        /// </summary>
        private void InitEvent()
        {
            // The tree's choice decides which keywords the middle grid lists.
            this.cwObjTreeView.ChangeKeywordsParent += cwObjTreeView_ChangeKeywordsParent;
            cwKeywordsGridView.KeywordOnAddLink += cwKeywordsGridView_KeywordOnAddLink;
            cwKeywordsGridView.SelectionChanged += cwKeywordsGridView_SelectionChanged;

            this.cwSelectedCorewordsGridView.CorewordOnRemove += cwSelectedCorewordsGridView_CorewordOnRemove;
            cwSelectedCorewordsGridView.SelectionChanged += cwSelectedCorewordsGridView_SelectionChanged;

            rbs_addToSelected.ButtonClick += addToSelected_ButtonClick;

            // Assigned rather than added with +=, so this is the one search callback the control
            // holds.
            quickSearchCtrl.onSearch = this.onQuickSearch;
        }
        #endregion

        #region 初始化控件
        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitControl()
        {
            // The caption is set before the button is measured, because GetHintSize is used to fit
            // the width to the localized text.
            AdjustAddToSelectedButton();
            this.rbs_addToSelected.Image = SEMObjectDesignUtils.DicContextMenuImages[ContextMenuImage.RIGHTCIRCLE];
            this.quickSearchCtrl.SearchButtonText = SR.AO_MANAGE_COREWORD_SEARCH;
            // Shows the model's count from the first paint, before Load runs.
            UpdateSelectedCorewordsCount();
        }
        #endregion

        /// <summary>
        /// 初始化背景颜色
        /// </summary>
        private void InitPanelColor()
        {
            // Both top strips and the form use the same #F6F6F6, overriding the designer's White
            // and LightGray.
            Color panelColor = ColorTranslator.FromHtml("#F6F6F6");
            this.panelLeftTop.BackColor = panelColor;
            this.panelRightTop.BackColor = panelColor;
            Color mainBackColor = ColorTranslator.FromHtml("#F6F6F6");
            this.BackColor = mainBackColor;
        }
        #endregion

        #region 功能方法
        #region 更新关键词
        /// <summary>
        /// 更新关键词
        /// </summary>
        /// <param name="semObj"></param>
        private void UpdateKeywords(SEMObjectBase semObj)
        {
            // Both tree changes and searches pass through here, so the grid always shows the
            // current node's keywords with the current filter applied.
            List<PhoenixOrderItem> keywords = GetKeywordsWidthSearchFilter(semObj);
            this.cwKeywordsGridView.SetKeywordsData(keywords);
        }
        #endregion

        #region 调整添加按钮宽度
        /// <summary>
        /// 调整添加按钮宽度符合中英文文案需求
        /// </summary>
        private void AdjustAddToSelectedButton()
        {
            this.rbs_addToSelected.LineText = SR.AO_MANAGE_COREWORD_ADD_SELECTED;
            Size hintSize = this.rbs_addToSelected.GetHintSize();
            rbs_addToSelected.Width = hintSize.Width;
        }
        #endregion

        #region 更新已选核心词数目显示
        /// <summary>
        /// 更新已选核心词数目显示
        /// </summary>
        private void UpdateSelectedCorewordsCount()
        {
            int selectedCount = CorewordsManagerModel.Instance.SelectedCorewordsCollection.Count;

            // The fixed 50 is passed to the localized text together with the model's current
            // count.
            this.labelSelectedCorwordsCount.Text = SR.AO_MANAGE_COREWORD_SELECTED_KEYWORDS(selectedCount, 50);
        }
        #endregion

        #region 获取带搜索过滤的关键词
        /// <summary>
        /// 获取带搜索过滤的关键词
        /// </summary>
        /// <param name="semObj"></param>
        /// <returns></returns>
        private List<PhoenixOrderItem> GetKeywordsWidthSearchFilter(SEMObjectBase semObj)
        {
            List<PhoenixOrderItem> keywords = CorewordsManagerModel.GetKeywords(semObj);

            // A null or empty search text means no filter; otherwise the test is an ordinal,
            // case-sensitive substring match, so searching "shoe" keeps "red shoes" but drops
            // "Shoes".
            if (!string.IsNullOrEmpty(_searchText))
            {
                return keywords.Where(x => x.Name.Contains(_searchText)).ToList();
            }
            else
            {
                return keywords;
            }
        }
        #endregion

        #region 更新“添加选中按钮的状态”
        /// <summary>
        /// 更新“添加选中按钮的状态”
        /// </summary>
        private void UpdateAddButtonState()
        {
            // Follows the keyword grid's HasNewSelectedCorewords answer; this is rechecked after
            // adds, after removes and after keyword selection changes.
            this.rbs_addToSelected.Enabled = cwKeywordsGridView.HasNewSelectedCorewords();
        }

        #endregion

        #region 更新“删除选中”按钮状态
        /// <summary>
        /// 更新“删除选中”按钮状态
        /// </summary>
        private void UpdateRemoveButtonState()
        {
            // With no selected rows the link is disabled and grey; any selection enables it in
            // blue.
            bool IsSelected = this.cwSelectedCorewordsGridView.SelectedRows.Count > 0;
            Color color = IsSelected ? Color.Blue : Color.LightGray;
            this.linkLabelRemoveWords.Enabled = IsSelected;
            this.linkLabelRemoveWords.ForeColor = color;
        }
        #endregion
        #endregion

        #region 处理事件

        #region 账户选择树控件
        /// <summary>
        /// 账户选择树控件
        /// </summary>
        /// <param name="semObj"></param>
        void cwObjTreeView_ChangeKeywordsParent(SEMObjectBase semObj)
        {
            // Remembered so that a later search filters the same node.
            _currentLevelSemObj = semObj;
            UpdateKeywords(semObj);
        }
        #endregion

        #region 中间关键词增加选中
        /// <summary>
        /// 中间关键词增加选中
        /// </summary>
        void cwKeywordsGridView_KeywordOnAddLink()
        {
            // After keywords are added, the right grid reloads from the model, and the count and
            // the add button are refreshed to match.
            this.cwSelectedCorewordsGridView.UpdateDataCollection();
            UpdateSelectedCorewordsCount();
            UpdateAddButtonState();
        }
        #endregion

        #region 右边核心词删除选中
        /// <summary>
        /// 右边核心词删除选中选择
        /// </summary>
        void cwSelectedCorewordsGridView_CorewordOnRemove()
        {
            // Redraws the keyword grid after a removal, then brings the count and the add button
            // state up to date.
            this.cwKeywordsGridView.Refresh();
            UpdateSelectedCorewordsCount();
            UpdateAddButtonState();
        }
        #endregion

        #region 添加选中
        /// <summary>
        /// 添加选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void addToSelected_ButtonClick(object sender, EventArgs e)
        {
            // The grid performs the add itself; this handler updates no counts or other controls.
            this.cwKeywordsGridView.AddSelectedCorewords();
        }
        #endregion

        #region 清空选中核心词
        /// <summary>
        /// 清空选中核心词
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabelRemoveWords_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The selected grid performs the removal itself; this handler refreshes nothing else
            // directly.
            this.cwSelectedCorewordsGridView.RemoveSelectedCorewords();
        }
        #endregion

        #region 选中状态变化

        #region 关键词区域
        void cwKeywordsGridView_SelectionChanged(object sender, EventArgs e)
        {
            UpdateAddButtonState();
        }
        #endregion

        #region 已选核心词区域
        void cwSelectedCorewordsGridView_SelectionChanged(object sender, EventArgs e)
        {
            UpdateRemoveButtonState();
        }
        #endregion

        #endregion

        #region 搜索
        /// <summary>
        /// 快速搜索
        /// </summary>
        /// <param name="searchText"></param>
        private void onQuickSearch(string searchText)
        {
            // Stored so that later tree changes keep applying the same filter; an empty string
            // clears it.
            this._searchText = searchText;

            UpdateKeywords(_currentLevelSemObj);
        }
        #endregion

        #endregion

        #region 界面绘制事件

        #region 初始化绘制事件
        /// <summary>
        /// 初始化界面绘制事件
        /// </summary>
        private void InitAllPaintEvent()
        {
            // Only these five panels get custom borders; all other controls keep their default
            // painting.
            this.panelLeftLv2.Paint += panelLeftLv2_Paint;
            this.panelLeftTop.Paint += panelLeftTop_Paint;

            this.panelRightLv2.Paint += panelRightLv2_Paint;
            this.panelRightTop.Paint += panelRightTop_Paint;

            this.panelTree.Paint += panelTree_Paint;
        }
        #endregion

        #region 绘制区域
        #region 底部边线
        private void PaintBottomLine(Graphics g, Rectangle rect)
        {
            using (Pen pen = new Pen(_colorBorder))
            {
                // Bottom - 1 and Right - 1 keep the line on the last visible pixel row, since
                // Bottom and Right lie just outside the client area.
                g.DrawLine(pen, new Point(rect.Left, rect.Bottom - 1), new Point(rect.Right - 1, rect.Bottom - 1));
            }
        }
        #endregion

        #region 边框
        private void PaintRectangle(Graphics g, Rectangle rect)
        {
            using (Pen pen = new Pen(_colorBorder))
            {
                // DrawRectangle outlines Width+1 by Height+1 pixels, so each side is reduced by
                // one to keep the right and bottom edges visible; a 200x100 panel gets a 199x99
                // rectangle covering pixels 0 to 199 and 0 to 99.
                g.DrawRectangle(pen, new Rectangle(rect.Left, rect.Top, rect.Width - 1, rect.Height - 1));
            }
        }
        #endregion

        #region 右边边线
        private void PaintRightLine(Graphics g, Rectangle rect)
        {
            using (Pen pen = new Pen(_colorBorder))
            {
                // Draws on the last pixel column, for the same reason as the bottom line.
                g.DrawLine(pen, new Point(rect.Right - 1, rect.Top), new Point(rect.Right - 1, rect.Bottom - 1));
            }
        }
        #endregion
        #endregion

        #region 事件绘制
        private void panelLeftLv2_Paint(object sender, PaintEventArgs e)
        {
            PaintRectangle(e.Graphics, this.panelLeftLv2.ClientRectangle);
        }

        private void panelLeftTop_Paint(object sender, PaintEventArgs e)
        {
            PaintBottomLine(e.Graphics, this.panelLeftTop.ClientRectangle);
        }

        private void panelRightLv2_Paint(object sender, PaintEventArgs e)
        {
            PaintRectangle(e.Graphics, this.panelRightLv2.ClientRectangle);
        }

        private void panelRightTop_Paint(object sender, PaintEventArgs e)
        {
            PaintBottomLine(e.Graphics, this.panelRightTop.ClientRectangle);
        }

        private void panelTree_Paint(object sender, PaintEventArgs e)
        {
            PaintRightLine(e.Graphics, this.panelTree.ClientRectangle);
        }
        #endregion

        #endregion

        #region 确定、取消、关闭

        #region 确定
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With no changes the dialog closes at once. With changes it closes only if Submit
            // left needClosedForm true; a failed password check, an exceeded limit or an exception
            // keeps it open.
            if (CorewordsManagerModel.Instance.IsCorewordsModified())
            {
                Submit();

                if (needClosedForm)
                {
                    // Set before Close so that OnClosing skips its unsaved-changes check, which
                    // would otherwise consult the model again and could prompt a second time.
                    ignoreEvent = true;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        #endregion

        #region 取消
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Cancel still passes through OnClosing, which offers to save any modified core words.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion

        #region 关闭验证
        protected override void OnClosing(CancelEventArgs e)
        {
            // A close that follows a successful submit from the OK button skips the save prompt.
            if (ignoreEvent)
            {
                base.OnClosing(e);
                return;
            }

            // The prompt appears only when the model reports changes; answering Cancel, like
            // having no changes, lets the form close without saving.
            if (CorewordsManagerModel.Instance.IsCorewordsModified() && SageMessageBox.Show(this, SR.AO_MANAGE_COREWORD_SAVE_OR_NOT, string.Empty, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                Submit();

                // If Submit did not allow closing, the close is cancelled so the user can change
                // the selection or retry.
                if (needClosedForm)
                {
                    this.DialogResult = DialogResult.OK;
                    base.OnClosing(e);
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                base.OnClosing(e);
            }
        }
        #endregion
        #endregion

        #region 对线上交互
        private void Submit()
        {
            // A failed password check returns before any flag is set, so needClosedForm keeps its
            // earlier value and nothing is sent online.
            if (!AOUtil.VerifiedPassword())
            {
                return;
            }

            // Success is assumed up front; the worker clears these flags on the exceed-limit
            // answer, and clears needClosedForm on an exception.
            NeedRefresh = true;
            needClosedForm = true;

            // The UI thread waits on this event until the worker's finally block sets it, so
            // Submit returns only after the online work ends, even when it fails.
            AutoResetEvent are = new AutoResetEvent(false);

            using (WaitCursor wait = new WaitCursor(this))
            {
                string errorMessage = string.Empty;
                // errorMessage is written by the worker and read only after WaitOne, so the wait
                // orders the write before the read.
                Shared.TaskRunner.TaskRunnerInstance.RunAction(() =>
                {
                    // 加入语言环境
                    System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture = Shared.CultureChanger.CultureChanger.CurrentCultureInfo;

                    // Because the culture was copied first, this message and any SR text built on
                    // the worker use the dialog's language.
                    Shared.TaskRunner.TaskRunnerInstance.ReportMessage(null, SR.AO_CoreWords_Submit_Online_Info);

                    // Progress advances in fixed steps: 20 before deleting, 40 after deleting, 60
                    // after adding and 100 at the end.
                    Shared.TaskRunner.TaskRunnerInstance.ReportProgress(20, 100);
                    try
                    {
                        List<PhoenixOrderItem> selectedCorewords;
                        List<PhoenixOrderItem> deletedCorewords;
                        // The model splits pending changes into words to add and words to delete;
                        // the deletes are sent first.
                        CorewordsManagerModel.Instance.GetNeedUpdatedCoreWords(out selectedCorewords, out deletedCorewords);

                        // A null or empty list skips its request.
                        if (deletedCorewords != null && deletedCorewords.Count > 0)
                        {
                            AOOnlineDataManager.Instance.DeleteCoreWord(SEMObjectManagementManager.Manager.CurrentAccount, GetCorewordsRequest(deletedCorewords));
                        }

                        Shared.TaskRunner.TaskRunnerInstance.ReportProgress(40, 100);

                        if (selectedCorewords != null && selectedCorewords.Count > 0)
                        {
                            AddCoreWordResponse result = AOOnlineDataManager.Instance.AddCoreWord(SEMObjectManagementManager.Manager.CurrentAccount, GetCorewordsRequest(selectedCorewords));
                            // The response codes are read as flags, and the else-if gives
                            // ExceedLimit priority: if both the limit and the deleted bits are
                            // set, only the limit message is shown, and the dialog stays open with
                            // no refresh.
                            AddCoreWordErrorCodes errorCodes = (AddCoreWordErrorCodes)((int)result.errorcodes);
                            if ((errorCodes & AddCoreWordErrorCodes.ExceedLimit) == AddCoreWordErrorCodes.ExceedLimit)
                            {
                                this.needClosedForm = false;
                                this.NeedRefresh = false;
                                errorMessage = SR.AO_Add_CoreWords_Exceed_Limit;
                            }
                            else if ((errorCodes & AddCoreWordErrorCodes.Deleted) == AddCoreWordErrorCodes.Deleted)
                            {
                                // Some words were rejected, yet needClosedForm stays true; the
                                // user is told which words failed, and the package is reloaded.
                                this.NeedRefresh = true;
                                errorMessage = GetErrorMessage(result.errorcorewords, selectedCorewords);
                            }
                        }

                        Shared.TaskRunner.TaskRunnerInstance.ReportProgress(60, 100);

                        // NeedRefresh is false here only after the limit answer; otherwise the
                        // core-word package is downloaded and bound again.
                        if (this.NeedRefresh)
                        {
                            AODownloadTask task = new AODownloadTask(SEMObjectManagementManager.Manager.CurrentAccount);
                            task.DownloadAOPackages(new int[] { (int)AOPackageType.CoreWords });
                            if (task.Status == DownloadStatus.Failed)
                            {
                                // A failed download adds its text to any earlier message but does
                                // not stop the dialog from closing.
                                errorMessage += SR.AO_CoreWords_Refresh_Failed;
                            }
                            else
                            {
                                AOPackage aoPackage = AOIdeaEngine.Instance.CurrentAOIdeaManager.GetAOPackage(AOPackageType.CoreWords);
                                AOIdeaEngine.Instance.CurrentAOIdeaManager.DataBind(aoPackage);
                            }
                        }

                        Shared.TaskRunner.TaskRunnerInstance.ReportProgress(100, 100);
                    }
                    catch (Exception ex)
                    {
                        // Any exception text is shown to the user and keeps the dialog open;
                        // NeedRefresh is left as it was.
                        errorMessage = ex.Message;

                        this.needClosedForm = false;
                    }
                    finally
                    {
                        are.Set();
                    }
                }, false, true, true);

                // 等待线程完成
                are.WaitOne();

                // Shown on the UI thread after the wait, with any limit, deleted-word, refresh or
                // exception text combined.
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    SageMessageBox.Show(errorMessage, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private CoreWordRequest GetCorewordsRequest(List<PhoenixOrderItem> corewords)
        {
            CoreWordRequest request = new CoreWordRequest();

            request.winfoids = new List<long>();
            // Every word's ID goes into winfoids, in list order.
            request.winfoids.AddRange(corewords.Select(x => x.ID));

            request.condition = new Dictionary<string, string>();
            // optid carries the current account's ParentID, and ucType carries the role code from
            // GetUCType.
            request.condition.Add("client", "editor");
            request.condition.Add("optid", SEMObjectManagementManager.Manager.CurrentAccount.ParentID.ToString());
            request.condition.Add("ucType", GetUCType().ToString());

            return request;
        }

        /// <summary>
        /// Maps the parent user's role to the ucType number sent online: SEM_SALE is 1, SEM_AGENT is 2,
        /// SEM_MASTER is 3, and any other role is sent as 2.
        /// </summary>
        private int GetUCType()
        {
            // The account's Parent is cast with as, so a parent that is not a SEMUserBase is
            // passed as null.
            var currentUserType = SEMObjectManagementManager.Manager.GetUserType(SEMObjectManagementManager.Manager.CurrentAccount.Parent as SEMUserBase);
            switch (currentUserType)
            {
                case RoleType.SEM_SALE:
                    return 1;
                case RoleType.SEM_AGENT:
                    return 2;
                case RoleType.SEM_MASTER:
                    return 3;
                default:
                    return 2;
            }
        }

        private string GetErrorMessage(List<ErrorCoreWord> errors, List<PhoenixOrderItem> corewords)
        {
            // Builds a heading line followed by the names of submitted words rejected with
            // errorcode 1, matched by winfoid; other codes and unmatched IDs are skipped. A null
            // errors list yields an empty string, so no message box appears.
            StringBuilder stringBuilder = new StringBuilder();

            if (errors != null)
            {
                int index = 0;
                // Names on a line have no separator between them: with more than 30 submitted
                // words two names share a line, otherwise each name gets its own line. For
                // example, 31 submitted words with failures A, B and C give "AB\nC".
                int step = corewords.Count > 30 ? 2 : 1;

                stringBuilder.Append(SR.AO_Add_CoreWords_Failed_By_Deleted + "\n");
                foreach (var err in errors)
                {
                    if (err.errorcode == 1)
                    {
                        PhoenixOrderItem cw = corewords.Find(x => x.ID == err.winfoid);
                        if (cw != null)
                        {
                            stringBuilder.Append(cw.Name);
                            index++;
                            if (index % step == 0)
                            {
                                stringBuilder.Append("\n");
                            }
                        }
                    }
                }
            }

            return stringBuilder.ToString();
        }
        #endregion

    }
}
