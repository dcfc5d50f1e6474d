/*
 * Collects keywords typed one per line, lets the user pick target lexicon categories, and runs a
 * keyword import on a background worker while a progress monitor is shown. Each text change
 * recounts the non-blank lines, updates the count label and, together with the category control's
 * readiness, decides whether OK is enabled. OK builds an import object from the cleaned keywords
 * and the chosen categories, then starts the worker. The worker waits on an AutoResetEvent that is
 * also handed to the monitor. Results are shown only if the worker's import returned true.
 */
#region using directives
using GarveRel.Search.Presentation.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement.KT.Monitor;
using GarveRel.SEMObjectManagement.KT;
using GarveRel.Shared.CultureChanger;
using Monitor = GarveRel.SEMObjectManagement.KT.Monitor.Monitor;
#endregion

namespace GarveRel.PhoenixManagementObjects.Design.KT.Import
{
    public partial class HandImportDialog : SageForm
    {
        #region Fields
        /// <summary>
        /// Soft limit on keyword lines: going above it only turns the count label red; it neither
        /// blocks input nor disables OK. The label texts write 5000 literally, so they must change
        /// along with this value.
        /// </summary>
        private const int MAX_LINE_COUNT = 5000;

        /// <summary>
        /// Set on each text change when at least one non-blank line exists; OnRefreshUI combines it
        /// with the category control's state.
        /// </summary>
        private bool keywordsReady = false;
        private CategorySelectionCtrl categorySelCtrl = null;
        /// <summary>
        /// 用来监控正在运行的长时间操作对象
        /// </summary>
        private readonly AutoResetEvent autoMonitorEvent = new AutoResetEvent(false);
        /// <summary>
        /// 此Panel的边框颜色
        /// </summary>
        private readonly Color panelBorderColor = Color.FromArgb(168, 204, 237);
        /// <summary>
        /// 含耗时操作的后台线程
        /// </summary>
        private BackgroundWorker worker;
        /// <summary>
        /// 导入业务对象
        /// </summary>
        private IImport importService;
        /// <summary>
        /// 是否导入成功
        /// </summary>
        private bool importSuccessful = false;
        #endregion
        #region Constructors
        /// <summary>
        /// 构造函数
        /// </summary>
        public HandImportDialog()
        {
            InitializeComponent();
            // InitializeComponent must run first because this call attaches handlers to, and adds
            // a control into, the panels and text box it creates.
            InitControl();
            InitBackWorker();
        }
        #endregion
        #region UI event handlers
        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitControl()
        {
            DrawPanelBorder();
            InitCategorySelCtrl();
            selectedkwCountLbl.Text = "0/5000";
            okButton.Enabled = false;
            this.keywordTextBox.TextChanged += new EventHandler(keywordTextBox_TextChanged);
        }
        /// <summary>
        /// 初始化后台线程
        /// </summary>
        private void InitBackWorker()
        {
            this.worker = new BackgroundWorker();
            worker.WorkerSupportsCancellation = true;
            // Runs on a thread-pool thread: it copies the application culture so resource strings
            // and formatting match the UI, then blocks until autoMonitorEvent is set before
            // calling Import. Any exception from Import is swallowed and recorded as a failed
            // import.
            worker.DoWork += (a, c) =>
                {
                    try
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = 
                            System.Threading.Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;
                        autoMonitorEvent.WaitOne();
                        if (importService != null)
                        {
                            importSuccessful = importService.Import();
                        }
                    }
                    catch (Exception)
                    {
                        importSuccessful = false;
                    }
                };
            // Stops the progress monitor once DoWork has ended, whether the import succeeded,
            // failed or threw.
            worker.RunWorkerCompleted += (a, c) =>
                {

#pragma warning disable 618
                    Monitor.MonitorInstance.Stop();
#pragma warning restore 618
                };
        }
        /// <summary>
        /// 初始化关键词词库选择界面
        /// </summary>
        private void InitCategorySelCtrl()
        {
            this.categorySelCtrl = new CategorySelectionCtrl();
            categorySelCtrl.Location = new Point(10, 35);
            // The category control calls this back when its selection changes, so OK stays in step
            // with both the category choice and the keyword text.
            categorySelCtrl.NeedRefreshUI = new Action(OnRefreshUI);
            this.categorySelPanel.Controls.Add(categorySelCtrl);
        }
        /// <summary>
        /// 画Panel的边框和分割线
        /// </summary>
        private void DrawPanelBorder()
        {
            this.textInputPanel.Paint += new PaintEventHandler(panel_Paint);
            this.categorySelPanel.Paint += new PaintEventHandler(panel_Paint);
        }
        /// <summary>
        /// 触发panel的paint事件时画线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panel_Paint(object sender, PaintEventArgs e)
        {
            Panel panel = sender as Panel;

            // Draws a one-pixel solid border on all four sides of whichever panel raised Paint;
            // only textInputPanel and categorySelPanel are hooked to this handler.
            ControlPaint.DrawBorder(e.Graphics, panel.ClientRectangle, panelBorderColor, 1, ButtonBorderStyle.Solid, panelBorderColor, 1, ButtonBorderStyle.Solid,
                                        panelBorderColor, 1, ButtonBorderStyle.Solid, panelBorderColor, 1, ButtonBorderStyle.Solid);
        }
        /// <summary>
        /// 关键词文本框文本改变事件的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void keywordTextBox_TextChanged(object sender, EventArgs e)
        {
            //去掉空行
            int keyWordCount = GetValidInputLineCount(keywordTextBox.Lines);

            // Example: 5001 non-blank lines gives red text "5001/5000", yet keywordsReady is still
            // true, so OK can remain enabled.
            if (MAX_LINE_COUNT < keyWordCount)
            {
                selectedkwCountLbl.ForeColor = Color.Red;
            }
            else
            {
                selectedkwCountLbl.ForeColor = Color.Black;
            }

            selectedkwCountLbl.Text = string.Format("{0}/5000", keyWordCount);
            this.keywordsReady = keyWordCount > 0;
            OnRefreshUI();
        }
        /// <summary>
        /// 刷新UI的回调方法
        /// </summary>
        private void OnRefreshUI()
        {
            this.okButton.Enabled = this.keywordsReady && categorySelCtrl.ReadyForImport;
        }
        /// <summary>
        /// 确定按钮的单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void okButton_Click(object sender, EventArgs e)
        {
            SEMCategoryBase category = null;
            SEMCategoryBase secondCat = null;
            categorySelCtrl.GetTargetCategory(out category, out secondCat);
            // Keywords are filtered and cleaned by GetSeletectKeywords here; a null import object
            // leaves the dialog open with nothing started.
            importService = ImportModeObjectProvider.GetImport(GetSeletectKeywords(), category, secondCat);

            if (importService == null) return;
            // Pumps messages until any earlier run of the worker finishes, since RunWorkerAsync
            // throws while the worker is still busy.
            while (worker.IsBusy)
            {
                Application.DoEvents();
            }
            worker.RunWorkerAsync();

            // OnCancel is subscribed before Start so that a cancel from the monitor sets the flag
            // that the import checks between its steps.
            Monitor.MonitorInstance.Cancel += OnCancel;
            Monitor.MonitorInstance.Start(SR.KT_Wait, SR.KT_Import_To_Lexicon, autoMonitorEvent);

            // importSuccessful is read once Start returns, so it reflects this run only if the
            // worker has finished by then; on false the dialog closes without showing results.
            if (importSuccessful)
            {
                KTObjectValidation.Validate();
                ImportTaskResult.Instance.ShowResult();
                ImportTaskResult.Instance.RefreshUI();
                ImportTaskResult.Instance.Reset();
            }

            // The worker is disposed before closing, whether or not the import succeeded.
            ReleaseResource();
            Close();

        }
        /// <summary>
        /// 取消按钮单击事件的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            ReleaseResource();
            Close();
        }
        /// <summary>
        /// 进度监控界面的取消回调方法
        /// </summary>
        private void OnCancel()
        {
            // Only raises a flag; the running import stops at its next IsCancel check rather than
            // being aborted.
            ImportTaskResult.Instance.IsCancel = true;
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        private void ReleaseResource()
        {
            if (worker != null)
            {
                worker.Dispose();
            }
        }
        #endregion
        #region Public methods
        /// <summary>
        /// 获得导入时的关键词信息
        /// </summary>
        /// <returns></returns>
        public string[] GetSeletectKeywords()
        {
            List<string> retVal = new List<string>();
            foreach (string keyword in keywordTextBox.Lines)
            {
                // Lines that are null, empty or whitespace-only are skipped, the same test
                // GetValidInputLineCount uses, so the returned length matches the count shown.
                // Example: lines "a", "", "  ", "b" give two entries.
                if (!(string.IsNullOrEmpty(keyword) || string.IsNullOrEmpty(keyword.Trim())))
                {
                    retVal.Add(TextUtil.RemoveMatchPattern(keyword));
                }
            }

            return retVal.ToArray();
        }
        #endregion
        #region Private methods
        /// <summary>
        /// 获取有效的行数
        /// </summary>
        /// <param name="arrStr"></param>
        /// <returns></returns>
        private int GetValidInputLineCount(string[] arrStr)
        {
            // Returns 0 for a null or empty array, which is what TextBox.Lines gives for empty
            // text.
            if (arrStr == null || arrStr.Length == 0)
            {
                return 0;
            }

            return arrStr.Count(item => !string.IsNullOrEmpty(item) && !string.IsNullOrEmpty(item.Trim()));
        }
        #endregion
    }
}
