/*
 * Gathers keywords in a collapsible page: the user types one keyword per line into a rich text
 * box, or imports the keywords of an ad group or campaign, either downloaded online or read from a
 * local database. Opening the header, or switching the import mode, fills the campaign combo box.
 * Picking a campaign fills the ad-group combo box, and picking a group enables the import button.
 * Imports run on the thread pool behind an overlay, then marshal back to the UI thread to append
 * text. The add button keeps only valid lines, hands them to the keyword controller and then
 * raises AfterMoveDataHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GarveRel.Beidou.OnlineService.Proxy;
using System.Threading;
using GarveRel.Beidou.Entity;
using GarveRel.Search.Presentation.Controls;
using GarveRel.PhoenixManagementObjects.Design.EditTool;
using System.Drawing;
using System.Text.RegularExpressions;
using GarveRel.SEMObjects;
using GarveRel.Beidou.Manager;
using GarveRel.SEMObjectManagement;
using GarveRel.Search.Presentation.EditorControl;

namespace GarveRel.Beidou.Design.EditTool.KR {
    public partial class BeidouKRInputPage : UserControl {
        /// <summary>
        /// 当前账户
        /// </summary>
        private SEMAccountBase _account;
        private SEMObjectBase _user;
        /// <summary>
        /// While true, both radio-button handlers return at once, so InitControls can set the
        /// default mode without binding campaigns before the panel is opened.
        /// </summary>
        private bool isIgnoreEvent = false;
        /// <summary>
        /// While true, the campaign combo handler ignores selection changes; SetCbItems sets it
        /// around its reset of the selected index.
        /// </summary>
        private bool isIgnoreCbEvent = false;
        /// <summary>
        /// Cache of keyword lists read from the local database, keyed by ad-group ID for a
        /// single-group load or by campaign ID for an all-groups load; only successful reads
        /// (result 0) are stored, and entries are kept for the life of the control.
        /// </summary>
        private Dictionary<long, List<string>> kwsLocal = new Dictionary<long, List<string>>();
        WaitingControl waitControl;
        private Color BORDER_COLOR = Color.FromArgb(198, 210, 223);//边框

        /// <summary>
        /// 本地fc账户
        /// </summary>
        List<BeidouFCBase> camsLocal;
        /// <summary>
        /// Result code of the database read of campaigns: 0 is success, 1 selects the
        /// missing-database message, any other value the missing-local-account message.
        /// </summary>
        int resCamsLocal;

        /// <summary>
        /// Optional gate checked before online binding and online import; when it is set and
        /// returns false, those operations do nothing.
        /// </summary>
        public Func<bool> CheckAccount;
        public BeidouKRInputPage() {
            InitializeComponent();
            // Read once at construction, so this instance keeps the account current at that
            // moment; _user stays null when there is no account.
            _account = SEMObjectManagementManager.Manager.CurrentAccount;
            if(_account != null) {
                _user = _account.Parent;
            }
        }

        private void label1_Click(object sender, EventArgs e) {
            // The label, its panel and the arrow panel all route here; campaigns are bound again
            // on every opening in online mode, and BindFCObjects decides whether cached campaigns
            // can be reused.
            pnlInput.Visible = !pnlInput.Visible;
            if (pnlInput.Visible) {
                pnlHead2.BackgroundImage = Properties.Resources.BeidouKR_UpArrow;
                if (_account != null && _user != null && rdBtnOnline.Checked) {
                    BindFCObjects();
                }
            } else {
                pnlHead2.BackgroundImage = Properties.Resources.BeidouKR_DownArrow;
            }
        }
        private void BeidouKRInputPage_Load(object sender, EventArgs e) {
            InitControls();
        }

        private void InitControls() {
            pnlInput.Visible = false;
            #region 动态添加组件
            isIgnoreEvent = true;
            rdBtnOnline.Checked = true;
            isIgnoreEvent = false;
            cbCampaign.DisplayMember = "Name";
            cbAdgroup.DisplayMember = "Name";
            btnInput.Enabled = false;
            toolStripButton1.Image = GarveRel.SEMObjects.Design.SEMObjectDesignUtils.DicContextMenuImages[ GarveRel.SEMObjects.Design.ContextMenuImage.添加关键词];
            pnlHead2.BackgroundImage = Properties.Resources.BeidouKR_DownArrow;

            SetCbItems(cbCampaign, null, "选择推广计划", null);
            SetCbItems(cbAdgroup, null, "选择推广单元", null);

            waitControl = new WaitingControl();
            this.waitControl.Name = "WaitingControl";
            this.waitControl.Visible = false;
            // Centered on the control's size at load time; the position is not recomputed later.
            this.waitControl.Location = new System.Drawing.Point((this.Width - this.waitControl.Width) / 2, (this.Height - this.waitControl.Height) / 2);
            #endregion
        }

        /// <summary>
        /// Rebuilds a combo box as a placeholder at index 0, an optional second fixed text item,
        /// then the objects. Selection returns to the placeholder without running the campaign
        /// handler, and import is disabled, so every rebind needs a fresh group choice.
        /// </summary>
        private void SetCbItems(ComboBox cb, List<BeidouFCBase> objs, string defaultItem, string secDefaultItem) {
            cb.Items.Clear();
            cb.Items.Add(defaultItem);
            if (!String.IsNullOrEmpty(secDefaultItem)) {
                cb.Items.Add(secDefaultItem);
            }
            if (objs != null && objs.Count > 0) {
                objs.ForEach(j => {
                    cb.Items.Add(j);
                });
            }
            isIgnoreCbEvent = true;
            cb.SelectedIndex = 0;
            isIgnoreCbEvent = false;

            btnInput.Enabled = false;
        }

        /// <summary>
        /// 绑定账户结构
        /// </summary>
        public void BindFCObjects() {
            if (CheckAccount != null && !CheckAccount()) {
                return;
            }
            BeidouFCBase[] camps = null;
            // When this returns false, camps holds the cached campaigns the manager hands back,
            // and no download happens.
            bool needDownload = BeidouKRManager.Manager.NeedDownloadFCCamps(_account, out camps);
            if (needDownload) {
                // Blocks behind a modal waiting form until the online fetch ends; the result can
                // be null on failure or cancellation.
                camps = LoadDataAsync();
            }
            // With nothing to show, both combos fall back to their placeholders only.
            if (camps == null || camps.Length == 0) {
                SetCbItems(cbCampaign, null, "选择推广计划", null);
                SetCbItems(cbAdgroup, null, "选择推广单元", null);
                return;
            }
            //去除没有单元的推广计划
            camps = camps.Where(j => j.Children != null && j.Children.Count > 0).ToArray();

            SetCbItems(cbCampaign, camps.ToList(), "选择推广计划", null);
            SetCbItems(cbAdgroup, null, "选择推广单元", null);
        }

        /// <summary>
        /// 绑定账户结构(perhoenix数据库版)
        /// </summary>
        public void BindFCLocalObjects() {
            string err = null;
            //缓存
            if (camsLocal == null) {
                // The database is read only while camsLocal is null; once a list is loaded, later
                // calls reuse it without querying.
                resCamsLocal = SEMObjectManagementManager.Manager.GetCurrentPhoenixCampsFromDB(out camsLocal, out err);
            }
            if (resCamsLocal != 0) {
                if (string.IsNullOrEmpty(err)) {
                    // A message from the manager takes precedence; the fixed texts are used only
                    // when none was supplied.
                    err = resCamsLocal == 1 ? "数据库不存在" : "本地账户不存在";
                }
                SetCbItems(cbCampaign, null, "选择推广计划", null);
                SetCbItems(cbAdgroup, null, "选择推广单元", null);
                SageMessageBox.Show(this, err, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //去除没有单元的推广计划
            camsLocal = camsLocal.Where(j => j.Children != null && j.Children.Count > 0).ToList();

            SetCbItems(cbCampaign, camsLocal, "选择推广计划", null);
            SetCbItems(cbAdgroup, null, "选择推广单元", null);
        }

        /// <summary>
        /// Runs the online campaign fetch on the thread pool while a modal WaitingForm blocks this
        /// call; ShowDialog returns once the worker closes the form, so the caller gets the result
        /// directly despite the background thread.
        /// </summary>
        public BeidouFCBase[] LoadDataAsync() {
            BeidouFCBase[] camps = null;
            string err = "";
            WaitingForm waitingForm = new WaitingForm();
            ThreadPool.QueueUserWorkItem((obj) => {
                camps = BeidouVTRTManager.Manager.GetOnlineFCCamps(_account, _user, out err);
                // The worker polls every 100 ms until the dialog is visible, so Close is not
                // issued before ShowDialog has shown the form.
                while (!waitingForm.Visible) {
                    System.Threading.Thread.Sleep(100);
                }
                if (waitingForm.Visible) {
                    this.Invoke(new MethodInvoker(() => {
                        waitingForm.Close();
                    }));
                }
            });
            waitingForm.ShowDialog();
            while (waitingForm.Visible) {
                System.Threading.Thread.Sleep(100);
            }
            // An error that contains the cancel message is treated as a cancellation and not
            // shown.
            if (!string.IsNullOrEmpty(err) && !err.Contains(BeidouVTRTManager.CancelMsg)) {
                SageMessageBox.Show(this, err, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            return camps;
        }

        /// <summary>
        /// 导入FC关键词
        /// </summary>
        private void InputOnlineFCKws() {
            if (CheckAccount != null && !CheckAccount()) {
                return;
            }
            // Index 0 is the placeholder, so no group has been chosen.
            if (cbAdgroup.SelectedIndex == 0) {
                SageMessageBox.Show(this, "请选择推广组.", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The group ID is read on the UI thread before the work is queued, so the worker does
            // not touch the combo box.
            long groupId = (cbAdgroup.SelectedItem as BeidouFCBase).ID;
            TransparentLayer.Show(this, Color.FromArgb(150, 255, 255, 255));
            this.Controls.Add(waitControl);
            waitControl.Text = "正在下载关键词...";
            waitControl.BackColor = Color.FromArgb(245, 245, 245);
            waitControl.Visible = true;
            waitControl.BringToFront();
            System.Threading.ThreadPool.QueueUserWorkItem(_ => {
                FCKeyword kws = null;
                string errMsg = null;
                //需要从线上下载关键词
                if (BeidouKRManager.Manager.NeedDownloadFCKws(groupId, out kws)) {
                    kws = BeidouKRManager.Manager.GetFCKws(groupId, _account, _user, out errMsg);            
                }
                // The error box, overlay removal and text append all touch controls, so they run
                // through Invoke when called from the worker thread.
                Action d = new Action(() => {
                    if (!String.IsNullOrEmpty(errMsg)) {
                        SageMessageBox.Show(this, errMsg, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    this.Controls.Remove(waitControl);
                    TransparentLayer.Close();
                    // The success message appears whenever a keyword object came back, even if its
                    // keyword array is null or empty, which InputKws ignores.
                    if (kws != null) {
                        InputKws(kws.keywords == null ? null : kws.keywords.ToList());
                        toolStripLabel1.Text = "已添加关键词" + GetCurrentCount() + "个";
                        SageMessageBox.Show(this, "导入成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                });
                if (InvokeRequired) {
                    Invoke(d);
                } else {
                    d();
                }
            });
        }

        /// <summary>
        /// 导入FC关键词(数据库版)
        /// </summary>
        private void InputLocalFCKws() {
            if (cbAdgroup.SelectedIndex == 0) {
                SageMessageBox.Show(this, "请选择推广组.", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            long groupId = 0;
            long campId = 0;
            long[] groupIds = null;
            bool isAllGroups = false;
            //选择的某组单元下面地关键词
            if (cbAdgroup.SelectedItem is BeidouFCBase) {
                groupId = (cbAdgroup.SelectedItem as BeidouFCBase).ID;
            } else {
                isAllGroups = true;
                campId = (cbCampaign.SelectedItem as BeidouFCBase).ID;
                groupIds = (cbCampaign.SelectedItem as BeidouFCBase).Children.Select(j => j.ID).ToArray();
            }

            TransparentLayer.Show(this, Color.FromArgb(150, 255, 255, 255));
            this.Controls.Add(waitControl);
            waitControl.Text = "正在加载关键词...";
            waitControl.BackColor = Color.FromArgb(245, 245, 245);
            waitControl.Visible = true;
            waitControl.BringToFront();
            System.Threading.ThreadPool.QueueUserWorkItem(_ => {
                string errMsg = null;
                List<string> kws = null;
                int res = 0;
                if (!isAllGroups) {
                    if (!kwsLocal.TryGetValue(groupId, out kws)) {
                        res = SEMObjectManagementManager.Manager.GetCurrentFCKeywordsFromDB(groupId, out kws, out errMsg);
                        //添加缓存
                        if (res == 0) {
                            kwsLocal.Add(groupId, kws);
                        }
                    }
                } else {
                    if (!kwsLocal.TryGetValue(campId, out kws)) {
                        res = SEMObjectManagementManager.Manager.GetCurrentFCKeywordsFromDB(groupIds, out kws, out errMsg);
                        if (res == 0) {
                            kwsLocal.Add(campId, kws);
                        }
                    }
                }
                Action d = new Action(() => {
                    // Even on failure kws is handed to InputKws, which returns at once for a null
                    // or empty list.
                    if (res != 0) {
                        if (string.IsNullOrEmpty(errMsg)) {
                            errMsg = res == 1 ? "数据库不存在" : "当前账户为空";
                        }
                        SageMessageBox.Show(this, errMsg, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    this.Controls.Remove(waitControl);
                    TransparentLayer.Close();
                    InputKws(kws);
                    if (res == 0) {
                        toolStripLabel1.Text = "已添加关键词" + GetCurrentCount() + "个";
                        SageMessageBox.Show(this, "导入成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                });
                if (InvokeRequired) {
                    Invoke(d);
                } else {
                    d();
                }
            });
        }

        /// <summary>
        /// 添加KEYWORD
        /// </summary>
        /// <param name="kws"></param>
        private void InputKws(List<string> kws) {
            // Joins the keywords with Environment.NewLine and appends them, first starting a new
            // line unless the box is empty or ends in '\n'. Example: text "abc" with ["x", "y"]
            // becomes "abc", NewLine, "x", NewLine, "y".
            if (kws == null || kws.Count == 0) {
                return;
            }
            string kw = "";
            for (int i = 0; i < kws.Count - 1; i++) {
                kw += kws[i] + Environment.NewLine;
            }
            kw += kws[kws.Count - 1];
            // An empty box counts as ending in a newline, so no leading blank line is added.
            char c = rtxtInput.Text.Length > 0 ? rtxtInput.Text[rtxtInput.Text.Length - 1] : '\n';
            if (c.ToString() == Environment.NewLine || c == '\n') {
                rtxtInput.Text += kw;
            } else {
                rtxtInput.Text += Environment.NewLine + kw;
            }
        }

        /// <summary>
        /// 验证关键词
        /// </summary>
        /// <param name="kw"></param>
        /// <returns></returns>
        private bool ValidateKw(string kw) {
            if (string.IsNullOrEmpty(kw)) {
                return false;
            }
            // GB2312 stores a Chinese character in 2 bytes and an ASCII character in 1, so the
            // 40-byte cap allows 20 Chinese characters or 40 ASCII characters; "鲜花 shop" counts
            // 2×2 + 1 + 4 = 9 bytes.
            int len = Encoding.GetEncoding("GB2312").GetByteCount(kw);
            if (len < 1 || len > 40) {
                return false;
            }
            // Any character other than ASCII letters, digits, '.', '+', '#', '/', space, '-' or
            // the CJK range from 一 to 龥 rejects the keyword; "c++ 教程" passes, "a_b" fails on '_'.
            Regex invalidChar = new Regex(@"[^a-zA-Z0-9\.\+\#\/\ \-一-龥]");
            Match match = invalidChar.Match(kw);
            if (match.Success) {
                return false;
            }
            return true;
        }

        private void rdBtnOnline_CheckedChanged(object sender, EventArgs e) {
            // CheckedChanged fires both on the button being cleared and on it being set; only the
            // newly checked one binds.
            if (isIgnoreEvent || !rdBtnOnline.Checked) {
                return;
            }
            BindFCObjects();
        }

        private void rdBtnLocal_CheckedChanged(object sender, EventArgs e) {
            if (isIgnoreEvent || !rdBtnLocal.Checked) {
                return;
            }
            BindFCLocalObjects();
        }

        private void btnInput_Click(object sender, EventArgs e) {
            if (rdBtnOnline.Checked) {
                InputOnlineFCKws();
            } else {
                InputLocalFCKws();
            }
        }

        private void cbCampaign_SelectedIndexChanged(object sender, EventArgs e) {
            if (isIgnoreCbEvent) {
                return;
            }
            if (cbCampaign.SelectedIndex == 0) {
                SetCbItems(cbAdgroup, null, "选择推广单元", null);
                return;
            }
            string secItem = null;
            // Only local mode offers the all-groups entry; the online import reads one group ID.
            if (rdBtnLocal.Checked) {
                secItem = "所有推广单元";
            }
            SetCbItems(cbAdgroup, (cbCampaign.SelectedItem as BeidouFCBase).Children, "选择推广单元", secItem);
        }

        private void cbAdgroup_SelectedIndexChanged(object sender, EventArgs e) {
            // Any choice other than the placeholder, including the all-groups entry, enables
            // import.
            if (cbAdgroup.SelectedIndex == 0) {
                btnInput.Enabled = false;
            } else {
                btnInput.Enabled = true;
            }
        }

        private void pnlTab_Paint(object sender, PaintEventArgs e) {
            // DrawBorder takes left, top, right and bottom in that order; the bottom edge is left
            // open here.
            ControlPaint.DrawBorder(e.Graphics, pnlTab.ClientRectangle,
                BORDER_COLOR, 1, ButtonBorderStyle.Solid,
                BORDER_COLOR, 1, ButtonBorderStyle.Solid,
                BORDER_COLOR, 1, ButtonBorderStyle.Solid,
                BORDER_COLOR, 0, ButtonBorderStyle.None);
        }

        private void pnlHead2_Paint(object sender, PaintEventArgs e) {
            // Only the left edge is drawn, separating the arrow panel from the label panel.
            ControlPaint.DrawBorder(e.Graphics, pnlHead2.ClientRectangle,
                BORDER_COLOR, 1, ButtonBorderStyle.Solid,
                BORDER_COLOR,0, ButtonBorderStyle.None,
                BORDER_COLOR, 0, ButtonBorderStyle.None,
                BORDER_COLOR, 0, ButtonBorderStyle.None);
        }

        private void pnlInput_Paint(object sender, PaintEventArgs e) {
            ControlPaint.DrawBorder(e.Graphics, pnlInput.ClientRectangle,
                BORDER_COLOR, 1, ButtonBorderStyle.Solid,
                BORDER_COLOR, 1, ButtonBorderStyle.Solid,
                BORDER_COLOR, 1, ButtonBorderStyle.Solid,
                BORDER_COLOR, 0, ButtonBorderStyle.None);
        }

        private void pnlOper_Paint(object sender, PaintEventArgs e) {
            ControlPaint.DrawBorder(e.Graphics, pnlOper.ClientRectangle, BORDER_COLOR, ButtonBorderStyle.Solid);
        }

        private void pnlKw_Paint(object sender, PaintEventArgs e) {
            // Left and right edges only.
            ControlPaint.DrawBorder(e.Graphics, pnlKw.ClientRectangle,
                BORDER_COLOR, 1, ButtonBorderStyle.Solid,
                BORDER_COLOR, 0, ButtonBorderStyle.None,
                BORDER_COLOR, 1, ButtonBorderStyle.Solid,
                BORDER_COLOR, 0, ButtonBorderStyle.None);
        }

        private void pnlTips_Paint(object sender, PaintEventArgs e) {
            // Top edge only.
            ControlPaint.DrawBorder(e.Graphics, pnlTips.ClientRectangle,
                BORDER_COLOR, 0, ButtonBorderStyle.None,
                BORDER_COLOR, 1, ButtonBorderStyle.Solid,
                BORDER_COLOR, 0, ButtonBorderStyle.None,
                BORDER_COLOR, 0, ButtonBorderStyle.None);
        }

        private void toolStripButton1_Click(object sender, EventArgs e) {
            // Only lines that pass ValidateKw are kept, and the box is then cleared, so invalid
            // lines are discarded rather than left for correction.
            var kws = rtxtInput.Lines.Where(kw => ValidateKw(kw)).ToArray();
            rtxtInput.Text = string.Empty;
            if( kws == null || kws.Length == 0 ) {
                return;
            }
            BeidouKRController.Controller.AddSelectKeywords(kws);

            // Raised only after valid keywords were handed to the controller; an empty result
            // returns before this point.
            if( AfterMoveDataHandler != null ) {
                AfterMoveDataHandler();
            }
        }

        public Action AfterMoveDataHandler;
        private void rtxtInput_TextChanged(object sender, EventArgs e) {
            toolStripLabel1.Text = "已添加关键词" + GetCurrentCount() + "个";
        }

        private int GetCurrentCount() {
            // Counts lines that are non-blank after trimming, valid or not; the lines "a", "", "
            // ", "b" give 2.
            return rtxtInput.Lines.Where(j => !(String.IsNullOrEmpty(j.Trim()))).Count();
        }
    }
}
