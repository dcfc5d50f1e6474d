/*
 * Dialog that lets the user choose which campaigns of the current account to download, fetch
 * recent updates for, or upload, and whether to include folders or images. The constructor sets
 * the mode flags and checks the "all" radio button. That raises radioButton_CheckedChanged, which
 * fills the grid through InitGridView and computes cantDownloadAll before UpdateUI reads it. The
 * three radio buttons switch the grid between the account's local children and a server list that
 * EnsureServerCampaigns fetches. Ticking a row moves the choice to the selected-campaigns button.
 * btnOK_Click validates the choice and publishes Campaigns (null means all) and IsIncludedFolders,
 * then closes with DialogResult.OK.
 */
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.Shared.TraceManage;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static GarveRel.SEMObjectManagement.SEMOnlineManager;
using GarveRel.Shared;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Search.AdManagement
{
    /// <summary>计划选择列表控件</summary>
    public class CampaignSelectDialog : SageForm
    {
        /// <summary>是否存在可以下载最近更新的计划</summary>
        public bool CanDownloadRecentChanged { get; private set; }

        /// <summary>选择的计划列表</summary>
        public IEnumerable<SEMCampaignBase> Campaigns { get; private set; }

        /// <summary>服务器上的计划列表</summary>
        private List<SEMObjectBase> serverCampaigns;

        /// <summary>如果 isLocalSource = true 那么我们只会改变grid选中的值而不会改变grid的数据源,优化大数据量情况下加载多个计划会出现假死的情况</summary>
        private bool isLocalSource = false;

        /// <summary>
        /// 是否下载最近更新项
        /// </summary>
        /// <remarks>
        /// 下载界面上点下载按钮，上传界面隐藏（值统一）
        /// </remarks>
        private bool isDownloadMode;

        /// <summary>
        /// 是下载或者更新
        /// </summary>
        private bool isGetRecentUpdate;
        /// <summary>
        /// 不能下载全部的情况：存在不能下载最近更新的计划，或者账户从来没有下载过
        /// </summary>
        private bool cantDownloadAll;

        /// <summary>
        /// 名称：是否在选择计划的时候也选择图片
        /// </summary>
        public bool IsIncludedFolders { get; set; }

        /// <summary>
        /// 名称：是否在选择计划的时候也选择图片
        /// </summary>
        public bool IsIncludedImages
        {
            // Returns the same flag as IsIncludedFolders; there is no separate image setting.
            get { return IsIncludedFolders; }
        }

        /// <summary>
        /// Localized verb (upload, download or update) chosen in UpdateUI and inserted into the
        /// title, caption, checkbox text and the empty-selection messages.
        /// </summary>
        private string actionName;

        private System.ComponentModel.IContainer components = null;
        private RadioButton rbAllCampaigns;
        private RadioButton rbRecentCampaigns;
        private Label labCaption;
        private SageButton btnOK;
        private SageButton btnCancel;
        private SageGridView dgvCampaigns;
        /// <summary>
        /// The grid's first column, index 0; every Cells[0] access reads or writes this check
        /// state.
        /// </summary>
        private EditorDataGridViewCheckBoxColumn Column1;
        /// <summary>
        /// The grid's second column, index 1, holding the campaign name; it is read-only so only
        /// the check column becomes dirty.
        /// </summary>
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private RadioButton rbServerLoadedCampaigns;
        private CheckBox cbxIncludeFolder;
        private Label lblCampaignWarning;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;

        /// <summary>
        /// 创建计划选择对话框
        /// </summary>
        /// <param name="isDownload">是下载还是上传</param>
        /// <param name="isGetRecentUpdate">是获取近期更新计划还是普通的下载</param>
        public CampaignSelectDialog(bool isDownload, bool isGetRecentUpdate)
        {
            InitializeComponent();
            isDownloadMode = isDownload;
            this.isGetRecentUpdate = isGetRecentUpdate;
            rbAllCampaigns.Checked = true;
            lblCampaignWarning.Visible = false;
            UpdateUI();
        }
        /// <summary>
        /// Adjusts text and layout to the mode. It must run only once, because Text,
        /// labCaption.Text and cbxIncludeFolder.Text are overwritten by their own formatted result
        /// and a second call would have nothing left to fill.
        /// </summary>
        private void UpdateUI()
        {
            if (isDownloadMode)
            {
                actionName = isGetRecentUpdate ? SR.Update : SR.Download;
                rbAllCampaigns.Text = SR.CampaignSelect_Download_All_Label;
                rbRecentCampaigns.Text = SR.CampaignSelect_Download_Select_Label;
                // For recent-update mode, an extra info label takes the caption's old position,
                // and the caption, the warning and the three radio buttons each move down by its
                // height while the form grows by the same amount.
                if (isGetRecentUpdate)
                {
                    //把信息请放到lbCaption上面
                    Label label = new Label() { AutoSize = true, Text = SR.NotifyInfo_Recent };
                    Height += label.Height;
                    label.Location = new Point(labCaption.Location.X, labCaption.Location.Y);
                    labCaption.Location = new Point(labCaption.Location.X, labCaption.Location.Y + label.Height);
                    lblCampaignWarning.Location = new Point(lblCampaignWarning.Location.X, lblCampaignWarning.Location.Y + label.Height);
                    rbServerLoadedCampaigns.Location = new Point(rbServerLoadedCampaigns.Location.X, rbServerLoadedCampaigns.Location.Y + label.Height);
                    rbRecentCampaigns.Location = new Point(rbRecentCampaigns.Location.X, rbRecentCampaigns.Location.Y + label.Height);
                    rbAllCampaigns.Location = new Point(rbAllCampaigns.Location.X, rbAllCampaigns.Location.Y + label.Height);
                    Controls.Add(label);

                }
                // cantDownloadAll was already set by InitGridView when the constructor checked the
                // "all" button. When some campaigns cannot be updated, or the account has never
                // downloaded, "all" is disabled and the choice is forced to selected campaigns.
                if (cantDownloadAll && isGetRecentUpdate)
                {
                    rbAllCampaigns.Enabled = false;
                    rbRecentCampaigns.Checked = true;
                    lblCampaignWarning.Text = SR.Campaign_Over_Deadline;
                    var addHeight = lblCampaignWarning.Height;
                    Height += addHeight;
                    rbServerLoadedCampaigns.Location = new Point(rbServerLoadedCampaigns.Location.X, rbServerLoadedCampaigns.Location.Y + addHeight);
                    rbRecentCampaigns.Location = new Point(rbRecentCampaigns.Location.X, rbRecentCampaigns.Location.Y + addHeight);
                    rbAllCampaigns.Location = new Point(rbAllCampaigns.Location.X, rbAllCampaigns.Location.Y + addHeight);

                    lblCampaignWarning.Visible = true;
                }
            }
            else
            {
                actionName = SR.Upload;
                // Upload mode has no server list, so the form shrinks by the gap between the
                // server radio button and the grid, and that button is hidden and disabled.
                Height = Height - (dgvCampaigns.Location.Y - this.rbServerLoadedCampaigns.Location.Y);
                this.rbServerLoadedCampaigns.Visible = this.rbServerLoadedCampaigns.Enabled = false;
                rbAllCampaigns.Text = SR.CampaignSelect_Upload_All_Label;
                rbRecentCampaigns.Text = SR.CampaignSelect_Upload_Select_Label;
            }
            Text = string.Format(Text, actionName);
            labCaption.Text = string.Format(labCaption.Text, actionName.ToLower());
            // For Phoenix accounts, choosing all campaigns always includes folders and locks the
            // checkbox; any other choice unlocks it.
            if (SEMObjectManagementManager.Manager.CurrentAccount.SearchEngineID == SearchEngineType.Phoenix)//信息流
            {
                if (rbAllCampaigns.Checked)
                {
                    cbxIncludeFolder.Checked = true;
                    cbxIncludeFolder.Enabled = false;
                }
                else
                {
                    cbxIncludeFolder.Enabled = true;
                }
                cbxIncludeFolder.Text = string.Format(cbxIncludeFolder.Text, actionName.ToLower());
            }
            else if (isDownloadMode)
            {
                // Non-Phoenix downloads relabel the checkbox and tick it by default; for uploads
                // it is unticked and hidden, so IsIncludedFolders ends up false.
                cbxIncludeFolder.Text = "同时下载图片文件";
                cbxIncludeFolder.Checked = true;
                cbxIncludeFolder.Enabled = true;
            }
            else
            {
                cbxIncludeFolder.Checked = false;
                cbxIncludeFolder.Visible = false;
            }
        }

        /// <summary>
        /// Fills the grid with the account's children, sorted with SEMObjectBase's default ordering
        /// and, when downloading, without objects whose LocalStatus is New. An empty grid disables
        /// the selected-campaigns button.
        /// </summary>
        private void InitData()
        {
            List<SEMObjectBase> campaigns;
            if (isDownloadMode)
            {
                campaigns = SEMObjectManagementManager.Manager.CurrentAccount.Children.Where(campaign => campaign.LocalStatus != SEMObjectStatus.New).ToList();
            }
            else
            {
                campaigns = SEMObjectManagementManager.Manager.CurrentAccount.Children.ToList();
            }
            campaigns.Sort();

            foreach (var campaign in campaigns)
            {
                int index = dgvCampaigns.Rows.Add();
                var row = dgvCampaigns.Rows[index];
                row.Cells[1].Value = campaign.Name;
                row.Tag = campaign;
            }
            if (dgvCampaigns.Rows.Count == 0)
            {
                this.rbRecentCampaigns.Enabled = false;
            }
        }

        /// <summary>验证界面的输入信息并确认选择</summary>
        private void btnOK_Click(object sender, EventArgs e)
        {            

            // If too much time has passed since the user's last API call, the user is told and
            // must confirm the account again; declining cancels and closes the whole dialog.
            if (!SecurityManager.SecurityManager.CheckLastUseAPITime(SEMObjectManagementManager.Manager.CurrentUser))
            {
                SageMessageBox.Show(SR.MessageBox_Password_Timeout, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (!AccountConfirmManagement.ConfirmAccount())
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    this.Close();
                    return;
                }
            }     

            // Only recent-update downloads are traced, with one code for each radio button.
            if (isDownloadMode && isGetRecentUpdate)
            {
                if (rbAllCampaigns.Checked)
                {
                    TraceUtils.GetInstance().TraceClickActionMain(4000);
                }
                else if (rbRecentCampaigns.Checked)
                {
                    TraceUtils.GetInstance().TraceClickActionMain(4001);
                }
                else
                {
                    TraceUtils.GetInstance().TraceClickActionMain(4002);
                }
            }

            var campaigns = new List<SEMCampaignBase>();
            // Choosing all sets Campaigns to null, which is how the caller is told to take every
            // campaign. Recent updates skip the replace confirmation.
            if (rbAllCampaigns.Checked)
            {
                if (!isGetRecentUpdate
                    && !ConfirmDownload(SR.Download_Replace))
                {
                    return;
                }
                campaigns = null;
            }
            else
            {
                // Selected and server modes both collect the ticked rows; a cell whose Value is
                // still null counts as unticked.
                foreach (DataGridViewRow row in dgvCampaigns.Rows)
                {
                    if (row.Cells[0].Value != null && (bool)row.Cells[0].Value)
                    {
                        campaigns.Add(row.Tag as SEMCampaignBase);
                    }
                }
                // Phoenix accepts an empty selection as long as folders are included. Beidou
                // refuses an empty selection outright, and other engines let an empty list
                // through.
                if (campaigns.Count == 0 && !cbxIncludeFolder.Checked && SEMObjectManagementManager.Manager.CurrentAccount.SearchEngineID == SearchEngineType.Phoenix)//信息流
                {
                    SageMessageBox.Show(SR.Campaign_SelectNone(actionName),
                                    SR.MessageBox_Caption_Information,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    return;
                }
                if (campaigns.Count == 0 && SEMObjectManagementManager.Manager.CurrentAccount.SearchEngineID == SearchEngineType.Beidou)//北斗
                {
                    SageMessageBox.Show(SR.Campaign_SelectNone_Beidou(actionName),
                                    SR.MessageBox_Caption_Information,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    return;
                }
                // ConfirmDownload asks only in download mode; answering No leaves the dialog open
                // with nothing published.
                if (!isGetRecentUpdate
                    && !ConfirmDownload(SR.Download_Replace_Selected))
                {
                    return;
                }
            }
            Campaigns = campaigns;
            IsIncludedFolders = cbxIncludeFolder.Checked;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>取消界面操作</summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing here still returns Cancel, because the designer sets btnCancel.DialogResult
            // to Cancel.
            dgvCampaigns.Rows.Clear();
            Close();
        }

        /// <summary>
        /// Shared by all three radio buttons. Each switch raises it once for the button that is
        /// cleared and once for the one that is set, so the cleared call returns at once and the
        /// work runs only once.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!(sender as RadioButton).Checked)
            {
                return;
            }
            // Repeats UpdateUI's folder-checkbox rules so they follow every change of choice.
            if (SEMObjectManagementManager.Manager.CurrentAccount.SearchEngineID == SearchEngineType.Phoenix)//信息流
            {
                if (rbAllCampaigns.Checked)
                {
                    cbxIncludeFolder.Checked = true;
                    cbxIncludeFolder.Enabled = false;
                }
                else
                {
                    cbxIncludeFolder.Enabled = true;
                }
            }
            else if (isDownloadMode)
            {
                cbxIncludeFolder.Text = "同时下载图片文件";
                cbxIncludeFolder.Checked = true;
                cbxIncludeFolder.Enabled = true;
            }
            else
            {
                cbxIncludeFolder.Checked = false;
                cbxIncludeFolder.Visible = false;
            }
            //如果选择所有计划则直接从当前账户取值
            if (rbAllCampaigns.Checked)
            {
                // The local list loads only once. isLocalSource then stays true, so switching
                // between "all" and "selected" changes only the check state and not the rows.
                if (!isLocalSource)
                {
                    isLocalSource = true;
                    InitGridView(SEMObjectManagementManager.Manager.CurrentAccount.Children.ToList());
                }
                // When the restriction is active, rows are already grayed one by one by
                // SetGridViewRowEnabled, so the whole-column gray is not applied over them.
                if (!cantDownloadAll || !isGetRecentUpdate)
                {
                    ChangeTextColumnStyle(Color.Gray);
                    rbRecentCampaigns.Enabled = dgvCampaigns.Rows.Count > 0 ? true : false;
                }
            }
            else if (rbServerLoadedCampaigns.Checked)
            {
                // The grid is about to hold server rows, so the next local choice must reload the
                // local list.
                isLocalSource = false;
                EnsureServerCampaigns();
                // The fetch failed or returned nothing. Switching back to a local button raises
                // this handler again and restores the local rows.
                if (serverCampaigns == null)
                {
                    if (cantDownloadAll && isGetRecentUpdate)
                    {
                        rbRecentCampaigns.Checked = true;
                    }
                    else
                    {
                        rbAllCampaigns.Checked = true;
                    }
                    return;
                }
                ChangeTextColumnStyle(Color.Black);
                // While this button is checked, AllowDownloadRecentChanged swaps each server
                // campaign for its local copy when one exists.
                InitGridView(this.serverCampaigns);
            }
            else
            {
                // Choosing selected campaigns keeps the current ticks and returns before
                // ResetGridView, so rows ticked in the grid stay ticked after
                // UpdateRadioButtonState switches to this button.
                if (!cantDownloadAll || !isGetRecentUpdate)
                {
                    ChangeTextColumnStyle(Color.Black);
                }
                if (!isLocalSource)
                {
                    InitGridView(SEMObjectManagementManager.Manager.CurrentAccount.Children.ToList());
                }
                rbRecentCampaigns.Enabled = dgvCampaigns.Rows.Count > 0 ? true : false;
                return;
            }

            // The all and server choices start with every row unticked.
            ResetGridView();
        }

        /// <summary>当单元格被修改的时候马上响应操作</summary>
        private void dgvCampaigns_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            UpdateRadioButtonState();
        }

        /// <summary>dataGridView上的单元格点击事件响应</summary>
        private void dgvCampaigns_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click anywhere in a row flips that row's check cell. EditedFormattedValue includes
            // an edit that has not been committed yet. Making the check cell current lets
            // UpdateRadioButtonState read its new state.
            DataGridViewCheckBoxCell checkboxCell = dgvCampaigns.Rows[e.RowIndex].Cells[0] as DataGridViewCheckBoxCell;
            checkboxCell.Value = !(bool)checkboxCell.EditedFormattedValue;
            dgvCampaigns.CurrentCell = checkboxCell;
            UpdateRadioButtonState();
        }

        /// <summary>如果在grid上勾选了计划则切换到选择计划上</summary>
        private void UpdateRadioButtonState()
        {
            //主要不在当前账户数据未加载的情况下更新最新的计划状态(不更改数据源的情况下)
            if (isLocalSource && !rbRecentCampaigns.Checked)
            {
                if ((bool)dgvCampaigns.CurrentCell.EditedFormattedValue
                    || HasCheckedCell())
                {
                    this.rbRecentCampaigns.Checked = true;
                }
            }
        }

        /// <summary>判断grid是否有打选择的单元格</summary>
        private bool HasCheckedCell()
        {
            // Uses EditedFormattedValue so a tick still being edited counts.
            foreach (DataGridViewRow row in dgvCampaigns.Rows)
            {
                if ((bool)row.Cells[0].EditedFormattedValue)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gray text marks the all choice, where single ticks do not matter; black marks a choice
        /// in which ticks are used.
        /// </summary>
        private void ChangeTextColumnStyle(Color foreColor)
        {
            Column2.DefaultCellStyle.SelectionForeColor = foreColor;
            foreach (DataGridViewRow row in dgvCampaigns.Rows)
            {
                row.Cells[1].Style.ForeColor = foreColor;
            }
        }

        private void InitGridView(List<SEMObjectBase> campaigns)
        {
            // A null list becomes an empty one. Downloads drop New objects, matching InitData.
            campaigns = campaigns ?? new List<SEMObjectBase>(0);
            if (isDownloadMode)
            {
                campaigns = campaigns.Where(campaign => campaign.LocalStatus != SEMObjectStatus.New).ToList();
            }
            dgvCampaigns.SuspendLayout();
            this.dgvCampaigns.Rows.Clear();
            // With no rows left, cantDownloadAll and CanDownloadRecentChanged keep the values from
            // the previous load.
            if (campaigns.Count > 0)
            {
                campaigns.Sort();
                // Adds every row in one call, and the loop then fills them by index in sorted
                // order.
                dgvCampaigns.Rows.Add(campaigns.Count);
                int index = 0;
                bool allSetDisabled = true;
                cantDownloadAll = false;
                foreach (SEMObjectBase item in campaigns)
                {
                    SEMObjectBase campaign = item;
                    // The check may replace campaign with its local copy, so Tag stores that copy
                    // while the name shown comes from the listed item.
                    bool setDisabled= SetGridViewRowEnabled(dgvCampaigns.Rows[index], AllowDownloadRecentChanged(ref campaign));
                    dgvCampaigns.Rows[index].Cells[1].Value = item.Name;
                    dgvCampaigns.Rows[index].Tag = campaign;
                    // Example: three rows with one disabled give allSetDisabled false and
                    // cantDownloadAll true, so CanDownloadRecentChanged is true but all cannot be
                    // chosen in recent-update mode.
                    allSetDisabled &= setDisabled;
                    cantDownloadAll |= setDisabled;
                    index++;
                }
                // An account that has never been downloaded also blocks the all choice.
                cantDownloadAll |= SEMObjectManagementManager.Manager.CurrentAccount.LastDownloadDate == null;
                CanDownloadRecentChanged = !allSetDisabled;
            }

            dgvCampaigns.ResumeLayout();
        }

        private void ResetGridView()
        {
            dgvCampaigns.ClearSelection();
            // The dirty-state handler is detached while ticks are cleared, so the reset does not
            // reach UpdateRadioButtonState and switch the choice.
            dgvCampaigns.CurrentCellDirtyStateChanged -= new EventHandler(dgvCampaigns_CurrentCellDirtyStateChanged);
            foreach (DataGridViewRow dr in dgvCampaigns.Rows)
            {
                dr.Cells[0].Value = false;
            }
            dgvCampaigns.CurrentCellDirtyStateChanged += new EventHandler(dgvCampaigns_CurrentCellDirtyStateChanged);
        }

        /// <summary>
        /// 占时网络请求一次
        /// </summary>
        private void EnsureServerCampaigns()
        {
            // Fetches only when nothing is cached; an empty result is fetched again on the next
            // server choice. LoadingRender shows a message over the grid during the call and is
            // disposed afterwards.
            if (serverCampaigns == null || serverCampaigns.Count == 0)
            {
                using (LoadingRender render = new LoadingRender(this.dgvCampaigns, SR.Account_LoadingMessage))
                {
                    try
                    {
                        // Phoenix accounts use PhoenixUploadOnlineManager; every other engine goes
                        // through the Beidou online service.
                        if (SEMObjectManagementManager.Manager.CurrentAccount.SearchEngineID == SearchEngineType.Phoenix)//信息流
                        {
                            serverCampaigns = PhoenixUploadOnlineManager.GetAllCampaigns(SEMObjectManagementManager.Manager.CurrentAccount, SEMObjectManagementManager.Manager.CurrentAccount, SEMObjectDetailType.PhoenixCampaign).ToList();
                        }
                        else
                        {
                            serverCampaigns = GarveRel.Beidou.OnlineService.Manager.BeidouOnlineService.OnlineService.GetChildObjects(SEMObjectManagementManager.Manager.CurrentAccount, SEMObjectManagementManager.Manager.CurrentAccount, SEMObjectDetailType.BeidouCampaign).ToList();
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.LogError(ex);
                        string errorMessage = ex.Message;
                        try
                        {
                            // Keeps the text after the "_code" marker, five characters long, and
                            // removes "_content". For example, "e_code12_contentx" becomes "12x".
                            // If trimming throws, the raw message is used.
                            if (errorMessage.Contains("_code"))
                            {
                                int index = errorMessage.IndexOf("_code");
                                errorMessage = errorMessage.Substring(index + 5);
                            }
                            if (errorMessage.Contains("_content"))
                            {
                                errorMessage = errorMessage.Replace("_content", "");
                            }
                        }
                        catch (Exception)
                        {
                            errorMessage = ex.Message;
                        }
                        // After the error the dialog closes and serverCampaigns keeps its previous
                        // value, so the caller sees null and falls back to a local choice.
                        SageMessageBox.Show(this,errorMessage, SR.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Close();
                    }
                }
            }
        }

        private bool ConfirmDownload(string message)
        {
            // Upload mode returns true without asking.
            return !isDownloadMode || SageMessageBox.Show(this, message, SR.TitleQuesion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }


        private T GetService<T>() where T : class
        {
            // Asks the current account's Site for a service of type T; a null result stays null
            // through the reference cast.
            return (T)SEMObjectManagementManager.Manager.CurrentAccount.Site.GetService(typeof(T));
        }

        /// <summary>判断计划是否允许下载最近更新</summary>
        private bool AllowDownloadRecentChanged(ref SEMObjectBase camp)
        {
            if(camp==null)
            {
                return false;
            }
            if (!isDownloadMode)
            {
                return true;
            }
            // For server rows, a campaign with no local copy, looked up as PhoenixCampaign by ID,
            // is allowed. When a local copy exists, camp is replaced by it through ref and its
            // download date decides.
            if (rbServerLoadedCampaigns.Checked)
            {
                var loadedCampaign = SEMObjectManagementManager.Manager.GetObject(camp.ID, SEMObjectDetailType.PhoenixCampaign);
                if (loadedCampaign == null)
                {
                    return true;
                }
                else
                {
                    camp = loadedCampaign;
                }
            }
            SEMCampaignBase campaign = camp as SEMCampaignBase;
            if (campaign.LastDownloadDate == null)
            {
                return false;
            }
            // Only calendar months count, not days. Allowed cases: the same month, or the month
            // before in the same year (now month 3, last 2: month 1, true; last 1: month 2,
            // false). Across a year boundary, now January and last December gives year 1 and month
            // -11, true.
            int month = (DateTime.Now.Month - campaign.LastDownloadDate.Value.Month);
            var year = (DateTime.Now.Year - campaign.LastDownloadDate.Value.Year);
            return (year == 1 && month <= -11) || (year == 0 && (month == 0 || month == 1));
        }

        /// <summary>
        /// Returns true only when it disables the row, which happens only in recent-update mode for
        /// a campaign that is not allowed. The name is grayed and the check cell is locked.
        /// </summary>
        private bool SetGridViewRowEnabled(DataGridViewRow row, bool enabled)
        {
            if (enabled)
            {
                return false;
            }
            if (!isGetRecentUpdate)
            {
                return false;
            }
            row.Cells[1].Style.ForeColor = Color.Gray;
            row.Cells[1].Style.SelectionForeColor = Color.Gray;
            (row.Cells[0] as EditorDataGridViewCheckBoxCell).Enabled = false;
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, if one was created, before the base
            // form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates the controls, applies the localized resources and wires the
        /// events. The texts loaded here are the formats that UpdateUI fills with actionName. All
        /// three radio buttons share radioButton_CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CampaignSelectDialog));
            this.rbAllCampaigns = new RadioButton();
            this.rbRecentCampaigns = new RadioButton();
            this.labCaption = new Label();
            this.btnOK = new SageButton();
            this.btnCancel = new SageButton();
            this.dgvCampaigns = new SageGridView();
            this.Column1 = new EditorDataGridViewCheckBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.rbServerLoadedCampaigns = new RadioButton();
            this.cbxIncludeFolder = new CheckBox();
            this.lblCampaignWarning = new Label();
            this.dataGridViewCheckBoxColumn1 = new DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCampaigns)).BeginInit();
            this.SuspendLayout();
            // 
            // rbAllCampaigns
            // 
            resources.ApplyResources(this.rbAllCampaigns, "rbAllCampaigns");
            this.rbAllCampaigns.Name = "rbAllCampaigns";
            this.rbAllCampaigns.TabStop = true;
            this.rbAllCampaigns.UseVisualStyleBackColor = true;
            this.rbAllCampaigns.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbRecentCampaigns
            // 
            resources.ApplyResources(this.rbRecentCampaigns, "rbRecentCampaigns");
            this.rbRecentCampaigns.Name = "rbRecentCampaigns";
            this.rbRecentCampaigns.TabStop = true;
            this.rbRecentCampaigns.UseVisualStyleBackColor = true;
            this.rbRecentCampaigns.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // labCaption
            // 
            resources.ApplyResources(this.labCaption, "labCaption");
            this.labCaption.Name = "labCaption";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DescriptionFont = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Name = "btnOK";
            this.btnOK.TextFont = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DescriptionFont = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ExtraTextSize = new Size(2, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TextFont = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // dgvCampaigns
            // 
            this.dgvCampaigns.AllowSelect = false;
            this.dgvCampaigns.AllowUserToAddRows = false;
            this.dgvCampaigns.AllowUserToDeleteRows = false;
            this.dgvCampaigns.AllowUserToOrderColumns = true;
            this.dgvCampaigns.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvCampaigns, "dgvCampaigns");
            this.dgvCampaigns.ColumnHeadersVisible = false;
            this.dgvCampaigns.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.dgvCampaigns.FirstSelectRowIndex = -1;
            this.dgvCampaigns.Name = "dgvCampaigns";
            this.dgvCampaigns.PreviousSelectedRow = null;
            this.dgvCampaigns.RowHeight = 22;
            this.dgvCampaigns.StyleName = "DisibleGridView";
            this.dgvCampaigns.OffSetWidth = false;
            this.dgvCampaigns.CellClick += new DataGridViewCellEventHandler(this.dgvCampaigns_CellClick);
            this.dgvCampaigns.CurrentCellDirtyStateChanged += new EventHandler(this.dgvCampaigns_CurrentCellDirtyStateChanged);
            // 
            // Column1
            // 
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.Resizable = DataGridViewTriState.False;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // rbServerLoadedCampaigns
            // 
            resources.ApplyResources(this.rbServerLoadedCampaigns, "rbServerLoadedCampaigns");
            this.rbServerLoadedCampaigns.Name = "rbServerLoadedCampaigns";
            this.rbServerLoadedCampaigns.TabStop = true;
            this.rbServerLoadedCampaigns.UseVisualStyleBackColor = true;
            this.rbServerLoadedCampaigns.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // cbxIncludeFolder
            // 
            resources.ApplyResources(this.cbxIncludeFolder, "cbxIncludeFolder");
            this.cbxIncludeFolder.Checked = true;
            this.cbxIncludeFolder.CheckState = CheckState.Checked;
            this.cbxIncludeFolder.Name = "cbxIncludeFolder";
            this.cbxIncludeFolder.UseVisualStyleBackColor = true;
            // 
            // lblCampaignWarning
            // 
            this.lblCampaignWarning.ForeColor = SystemColors.InfoText;
            resources.ApplyResources(this.lblCampaignWarning, "lblCampaignWarning");
            this.lblCampaignWarning.Name = "lblCampaignWarning";
            // 
            // dataGridViewCheckBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewCheckBoxColumn1, "dataGridViewCheckBoxColumn1");
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.Resizable = DataGridViewTriState.False;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // CampaignSelectDialog
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblCampaignWarning);
            this.Controls.Add(this.cbxIncludeFolder);
            this.Controls.Add(this.dgvCampaigns);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labCaption);
            this.Controls.Add(this.rbServerLoadedCampaigns);
            this.Controls.Add(this.rbRecentCampaigns);
            this.Controls.Add(this.rbAllCampaigns);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CampaignSelectDialog";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.dgvCampaigns)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
