/*
 * Turns keyword lines typed by the user into estimate requests at one bid price and one set of
 * region codes, then shows the results in a grid. From there the user can export the results to a
 * file or create the selected keywords under a campaign or ad group. Any later edit to the text,
 * the price or the regions sets isChanged. While it is set, both follow-up buttons only offer to
 * estimate again. The region codes live in RegionTargetsEdit.Tag as a string array, and the link
 * text only shows them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Runtime.CompilerServices;

using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design.Estimate;
using GarveRel.PhoenixManagementObjects.Estimate;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PhoenixManagementObjects.GeoTarget;
using GarveRel.PhoenixManagementObjects.Design.EditTool;
using GarveRel.Search.AdManagement.Export;
using GarveRel.Search.AdManagement.SecurityManager;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;
using static GarveRel.Shared.TaskRunner;
using System.Linq;

namespace GarveRel.Search.AdManagement.Estimate
{
    public partial class EstimateTool : SageForm
    {
        /// <summary>
        /// Each character of this pair is tested separately: the first must start the line and the
        /// second must end it, e.g. "[red shoes]".
        /// </summary>
        private const string ExactMatchSplit = "[]";
        private const string ExactMatchSplitFullWidth = "【】";

        /// <summary>
        /// A single ASCII quote both opens and closes a phrase, so ParseKeyword needs a length
        /// check before it can match one.
        /// </summary>
        private const string PhraseMatchSplit = "\"";
        private const string PhraseMatchSplitFullWidth = "“”";

        /// <summary>
        /// Upper limit on keyword lines per estimate. The text box counter shows it and
        /// btnEstimate_Click enforces it.
        /// </summary>
        private const int InputMaxSize = 100;
 
        /// <summary>
        /// The grid is created in the constructor rather than in the designer and docked to fill
        /// panel1.
        /// </summary>
        private EstimateKeywordSimpleGridView gridView;

        /// <summary>
        /// 用于判断是否预估结果互相匹配
        /// </summary>
        private bool isChanged = false;

        /// <summary>
        /// Backing delegate for OnAddKeywords. btnAddKeyword_Click calls it with the parent object
        /// after the new keywords are created.
        /// </summary>
        private Action<SEMObjectBase> addKeywordsHandler = null;
        public event Action<SEMObjectBase> OnAddKeywords
        {
            // Synchronized accessors lock on this instance, so subscribing from several threads at
            // once cannot lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                addKeywordsHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                addKeywordsHandler -= value;
            }
        }

        public EstimateTool()
        {
            InitializeComponent();

            // Starts with all locations selected: the link text shows the label, and Tag holds the
            // matching code from the geo target dictionary.
            this.RegionTargetsEdit.Text = SR.All_Locations;
            this.RegionTargetsEdit.Tag = new string[] { GeoTargetEngine.Instance.DicText2Code[SR.All_Locations] };
            // Both result buttons stay disabled until an estimate produces at least one keyword.
            this.btnExportResult.Enabled = false;
            this.btnAddKeyword.Enabled = false;

            // Clears the shared estimate store so that results from an earlier estimate do not
            // show in the new grid.
            EstimateKeywordManagement.Instance.Clear();

            this.gridView = new EstimateKeywordSimpleGridView();
            gridView.IsShowSelectColumn = false;
            this.gridView.Dock = DockStyle.Fill;
            this.panel1.Controls.Add(this.gridView);
            // The checkbox events keep btnAddKeyword enabled only while at least one row is
            // selected.
            this.gridView.OnCheckBoxClicked += new Action<bool>(gridView_OnCheckBoxClicked);
            this.gridView.HeaderCellCheckBoxClicked += new Action<bool>(gridView_OnAllCheckBoxClicked);
            this.gridView.ShowSEMObjects(QuickEditorSourceObject.Instance);
        }

        private double GetBidPrice()
        {
            // Rounds the control's decimal to two places through a string, then parses it as a
            // double. For example, 1.5 becomes "1.50" and then 1.5. Both steps use the current
            // culture, so the decimal separator matches.
            return double.Parse(numericUpDownBidPrice.Value.ToString("0.00"));
        }

        private int GetValidInputLines()
        {
            // Counts lines with the same call that GetEstimateKeywords uses to split them. The
            // counter and the limit check therefore see the same lines the estimate will send.
            return PhoenixObjectUtils.GetDistinctArray(this.tbKeywords.Text, false, false).Length;
        }

        /// <summary>
        /// 获取关键词信息
        /// </summary>
        private IEnumerable<PhoenixEstimateKeyword> GetEstimateKeywords()
        {
            //包含地域词
            string[] regionTargets = this.RegionTargetsEdit.Tag as string[];

            com.phoenix.v2.KeywordTypeMatchType matchType;

            // Every resulting item shares this regionTargets array instance and the single bid
            // price read from the control.
            string[] lines = PhoenixObjectUtils.GetDistinctArray(this.tbKeywords.Text, false, false);

            List<PhoenixEstimateKeyword> list = new List<PhoenixEstimateKeyword>(lines.Length);
            foreach (var line in lines)
            {
                // ParseKeyword runs before the blank check, but its result is used only for
                // non-blank lines.
                string keyword = ParseKeyword(line, out matchType);

                if (line.Trim().Length > 0)
                {
                    // A new local object gets a throwaway ID from a fresh Guid's hash code,
                    // because it has no server ID yet.
                    PhoenixEstimateKeyword item = new PhoenixEstimateKeyword() { LocalStatus = SEMObjectStatus.New, ID = System.Guid.NewGuid().GetHashCode() };
                    item.Keyword = keyword;
                    item.MatchType = matchType;
                    item.Price = GetBidPrice();
                    item.RegionTarget = regionTargets;

                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// 解析文本框中的关键词信息，所有的关键词用换行隔开一个关键词
        /// Phrase匹配方式用""隔开一个关键词
        /// Exact匹配方式用[]隔开一个关键词
        /// 两种关键词不能同时存在，即[]中的关键词不能有""
        /// </summary>
        /// <param name="value"></param>
        /// <param name="matchType"></param>
        /// <returns></returns>
        private static string ParseKeyword(string value, out com.phoenix.v2.KeywordTypeMatchType matchType)
        {
            // Lines without brackets or quotes keep this default match type and are returned
            // trimmed.
            matchType = com.phoenix.v2.KeywordTypeMatchType.AbroadMatch;
            value = value.Trim();

            // The half-width and full-width bracket pairs are accepted alike. "[red shoes]" and
            // "【red shoes】" both yield ExactMatch with "red shoes".
            if (value.StartsWith(ExactMatchSplit[0].ToString()) && value.EndsWith(ExactMatchSplit[1].ToString()) ||
                value.StartsWith(ExactMatchSplitFullWidth[0].ToString()) && value.EndsWith(ExactMatchSplitFullWidth[1].ToString()))
            {
                matchType = com.phoenix.v2.KeywordTypeMatchType.ExactMatch;
                // Drops the first and last characters, which are the delimiters, then trims the
                // spaces inside them.
                return value.Substring(1, value.Length - 2).Trim();
            }
            else if (value.Length >= 2 && value.StartsWith(PhraseMatchSplit) && value.EndsWith(PhraseMatchSplit) ||
                value.StartsWith(PhraseMatchSplitFullWidth[0].ToString()) && value.EndsWith(PhraseMatchSplitFullWidth[1].ToString()))
            {
                matchType = com.phoenix.v2.KeywordTypeMatchType.PhraseMatch;
                // Example: "\"red shoes\"" or "“red shoes”" gives PhraseMatch with "red shoes".
                return value.Substring(1, value.Length - 2).Trim();
            }

            return value;
        }

        private void ddlRegionTargetsEdit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (EstimateLocationEditor editor = new EstimateLocationEditor())
            {
                // The editor opens with the current codes preselected. Its selection replaces Tag
                // only when the dialog returns OK.
                editor.SetSelectedItems(this.RegionTargetsEdit.Tag as string[]);
                if (editor.ShowDialog(this) == DialogResult.OK)
                {
                    string[] selectedCodes = editor.GetSelectedTargetings();
                    this.RegionTargetsEdit.Tag = selectedCodes;
                    // The link text is rebuilt from the new codes so that the label and Tag stay
                    // in step.
                    this.RegionTargetsEdit.Text = PhoenixObjectUtils.GetRegionTargetDisplayText(selectedCodes, SEMObjectDetailType.PhoenixCampaign);

                    //地域替换，设置关键词数据为false
                    this.isChanged = true;
                }
            }
        }

        /// <summary>
        /// Checks run in order: account session, nonzero price, then a line count from 1 to
        /// InputMaxSize. Each failed check shows a message and returns before any request is sent.
        /// </summary>
        private void btnEstimate_Click(object sender, EventArgs e)
        {
            //预估出价之前的密码验证
            if (!SecurityManager.SecurityManager.CheckLastUseAPITime(SEMObjectManagementManager.Manager.CurrentUser as GarveRel.PhoenixManagementObjects.PhoenixUser))
            {
                 // When the last API use is too old, the user must confirm the account. If
                 // confirmation fails, the whole tool closes with Cancel.
                 SageMessageBox.Show(SR.MessageBox_Password_Timeout, SR.MessageBox_Caption_Information,
                     MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                bool isok = AccountConfirmManagement.ConfirmAccount();
                if (!isok)
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    return;
                }
            }

            // The bid price control can be left at zero, and an estimate needs a nonzero price.
            if (this.numericUpDownBidPrice.Value == 0)
            {
                SageMessageBox.Show(SR.NotSetEstimateKeywordBidPrice, SR.MessageBox_Caption_Warning,
                       MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            int lineCount = GetValidInputLines();
            if (lineCount == 0)
            {
                SageMessageBox.Show(SR.NotSetEstimateKeyword, SR.MessageBox_Caption_Warning,
                       MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (lineCount > InputMaxSize)
            {
                SageMessageBox.Show(SR.BulkInputExceedEstimateKeywordSize(InputMaxSize.ToString()), SR.MessageBox_Caption_Warning,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Shows the wait cursor during the request. The finally block restores it even if the
            // estimate throws.
            WaitCursor wait = new WaitCursor();
            try
            {
                IEnumerable<PhoenixEstimateKeyword> keywords = GetEstimateKeywords();

                //预估之后设置本地修改状态为false
                this.isChanged = false;

                // Lines that contain only whitespace are counted in lineCount but dropped here, so
                // the list can still be empty.
                if (keywords.Count() > 0)
                {
                    // The view must be set before Estimate runs, because the grid reads its rows
                    // from this shared store when it rebinds below.
                    EstimateKeywordManagement.Instance.EstimateKeywordsView = keywords.Cast<SEMObjectBase>();
                    EstimateKeywordManagement.Instance.Estimate(SEMObjectManagementManager.Manager.CurrentAccount, keywords, (string[])this.RegionTargetsEdit.Tag);

                    this.btnExportResult.Enabled = true;
                    this.btnAddKeyword.Enabled = true;
                    this.gridView.BindingGridView();
                    this.gridView.RefreshGrid();

                    // A total in the grid that differs from the number sent means some keywords
                    // did not come back. The user is then warned with the length-validation
                    // message.
                    if (this.gridView.TotalCount != keywords.Count())
                    {
                        SageMessageBox.Show(SR.Validation_Lenth((40).ToString()), SR.MessageBox_Caption_Warning,
                           MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                else
                {
                    // An empty keyword list disables both buttons, so stale results cannot be
                    // exported or added.
                    this.btnExportResult.Enabled = false;
                    this.btnAddKeyword.Enabled = false;
                }
            }
            finally
            {
                wait.Dispose();
            }
        }

        private void customTextBox_TextChanged(object sender, EventArgs e)
        {
            int lineCount = this.GetValidInputLines();
            // Shows usage as count/limit, for example "120/100", and turns the counter red once
            // the limit is passed.
            labInputLine.Text = lineCount + "/" + InputMaxSize;
            this.labInputLine.ForeColor = lineCount > InputMaxSize ? System.Drawing.Color.Red : System.Drawing.Color.Black;

            //设置关键词数据为false
            this.isChanged = true;
        }

        private void btnAddKeyword_Click(object sender, EventArgs e)
        {
            // While the grid is out of date, this offers to estimate again and stops there. The
            // user has to click Add again after the estimate has run.
            if (isChanged)
            {
                if (DialogResult.OK == ReEstimateDialog.ShowDialog(SR.Estimate_Changed_Info(Environment.NewLine), MessageBoxIcon.Exclamation))
                {
                    this.btnEstimate_Click(sender, e);
                }
            }
            else
            {
                SEMObjectBase currentAccount = SEMObjectManagementManager.Manager.CurrentAccount;
                // The picker chooses or creates the parent. If it has to create one, it calls
                // CreatedCampaign or CreateAdGroup.
                using (ParentLocalizerForm dialog = new ParentLocalizerForm(currentAccount, SEMObjectType.OrderItem, new ParentCreateMapping(CreatedCampaign, CreateAdGroup), true))
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        SEMObjectBase parent = dialog.FindParent;
                        using (WaitCursor wait = new WaitCursor())
                        {
                            IEnumerable<SEMObjectBase> selectedKeywords = gridView.GetSelectedEstimateKeywords();

                            List<SEMObjectBase> list = new List<SEMObjectBase>(selectedKeywords.Count());

                            foreach (SEMObjectBase value in selectedKeywords)
                            {
                                // Each selected row is copied into a new keyword object, taking
                                // only the keyword, match type and price. The estimate objects
                                // themselves are never created under the parent.
                                PhoenixOrderItem source = value as PhoenixOrderItem;
                                PhoenixOrderItem keyword = PhoenixObjectUtils.CreateKeyword();
                                keyword.Keyword = source.Keyword;
                                keyword.MatchType = source.MatchType;
                                keyword.Price = source.Price;
                                list.Add(keyword);
                            }

                            // The objects are created first and subscribers are notified after, so
                            // handlers see the new keywords under the returned parent.
                            SEMObjectManagementManager.Manager.CreateObjects(parent, list, true);

                            if (addKeywordsHandler != null)
                            {
                                addKeywordsHandler(parent);
                            }

                            this.Close();
                        }
                    }
                }
            }
        }
        private PhoenixCampaign CreatedCampaign(SEMObjectBase parent)
        {
            PhoenixCampaign campaign = PhoenixObjectUtils.CreateCampaign(parent);
            // A new campaign gets the regions that were used for the estimate, so it targets the
            // same locations.
            campaign.RegionTarget = this.RegionTargetsEdit.Tag as string[];
            return campaign;
        }

        private PhoenixAdGroup CreateAdGroup(SEMObjectBase parent)
        {
            PhoenixAdGroup adgroup = PhoenixObjectUtils.CreateAdGroup(parent);
            return adgroup;
        }

        private void gridView_OnAllCheckBoxClicked(bool state)
        {   
            // The header checkbox selects or clears every row, so its state alone decides the
            // button.
            this.btnAddKeyword.Enabled = state;
        }

        private void gridView_OnCheckBoxClicked(bool state)
        {
            if (state)
            {
                this.btnAddKeyword.Enabled = true;
            }
            else
            {
                // When a row is unchecked, other rows may still be checked, so the selection is
                // counted again.
                if (gridView.GetSelectedEstimateKeywords().Count() > 0) { this.btnAddKeyword.Enabled = true; }
                else { this.btnAddKeyword.Enabled = false; }
            }
        }

        private void btnExportResult_Click(object sender, EventArgs e)
        {
            // Uses the same out-of-date guard as btnAddKeyword_Click, so the exported file always
            // matches the current inputs.
            if (isChanged)
            {
                if (DialogResult.OK == ReEstimateDialog.ShowDialog(SR.Estimate_Changed_Info(Environment.NewLine), MessageBoxIcon.Exclamation))
                {
                    this.btnEstimate_Click(sender, e);
                }
            }
            else
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();

                saveFileDialog.OverwritePrompt = true;
                saveFileDialog.AddExtension = true;
                saveFileDialog.Filter = ExportUtility.FileFiltersExportEstimateKeywords;
                saveFileDialog.DefaultExt = ExportUtility.DefaultExtention;
                saveFileDialog.Title = SR.ExportEstimateResult;
                // The default name is built from the resource prefix, the account name and today's
                // date in yyyyMMdd form.
                saveFileDialog.FileName = this.GetDefaultFileName();

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // ExportToFile sets this event when its work finishes, whether or not it
                    // failed. WaitOne blocks the UI thread until then.
                    AutoResetEvent are = new AutoResetEvent(false);

                    string errorMessage = string.Empty;
                    errorMessage = ExportToFile(are, this.gridView.GetAllEstimateKeywords(), saveFileDialog.FileName);
                    are.WaitOne();
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        SageMessageBox.Show(errorMessage, SR.TitleError,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        SageMessageBox.Show(SR.ExportFinishMsg, SR.ExportFinishMsg,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        private string GetDefaultFileName()
        {
            // Parts are joined with underscores. The date format yyyyMMdd sorts names by day.
            string defaultFileName = SR.ExportEstimateResultDefaultFile + "_" + SEMObjectManagementManager.Manager.CurrentAccount.Name + "_" + DateTime.Now.ToString("yyyyMMdd");

            return defaultFileName;
        }

        private void ExportSummaryToFile(StreamWriter sw)
        {
            // The summary is written from the current Tag, which matches the estimate because
            // isChanged was false before exporting.
            string[] regionTargets = this.RegionTargetsEdit.Tag as string[];
            string regionText = PhoenixObjectUtils.GetRegionFullText(regionTargets, "|");
            // The output has four summary lines before the rows: header, price, regions and column
            // title. Price and regions are tab-separated from their labels, and several regions
            // are joined with "|".
            sw.WriteLine(SR.ExportEstimateResultHeader);
            sw.WriteLine(SR.ExportEstimateColumnName_KeywordPrice + "\t" + this.GetBidPrice().ToString());
            sw.WriteLine(SR.ExportEstimateColumnName_RegionTarget + "\t" + regionText);
            sw.WriteLine(SR.ExportEstimateResultTitle);
        }

        private string ExportToFile(AutoResetEvent are, IEnumerable<SEMObjectBase> keywords, string path)
        {
            string errorMessage = string.Empty;
            // The work runs through the task runner. The local errorMessage is captured by the
            // delegate and written from inside it.
            TaskRunnerInstance.RunAction(
             delegate
             {
                 // Copies the application culture onto the worker thread, so the resource strings
                 // written to the file use the same language as the UI.
                 Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;
                 TaskRunnerInstance.ReportMessage(null, SR.ExportEstimateKeywordsMessage);
                 TaskRunnerInstance.ReportProgress(null, InputMaxSize);
                 try
                 {
                     using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                     {
                         if (fs.CanWrite)
                         {
                             // UTF-16 encoding keeps non-Latin keywords intact in the exported
                             // text.
                             using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Unicode))
                             {
                                 ExportSummaryToFile(sw);
                                 ExportManagement.Instance.Run(sw, keywords);
                             }
                         }
                     }
                 }
                 catch (IOException ex)
                 {
                     ExceptionHandler.LogError(ex);
                     // File errors become a message that names the path and are not rethrown.
                     errorMessage = SR.CreateFileError(path);
                 }
                 catch (Exception ex)
                 {
                     ExceptionHandler.LogError(ex);
                     errorMessage = ex.Message;
                     // Other exceptions are logged, their message is stored, and they are rethrown
                     // to the task runner.
                     throw;
                 }
                 finally
                 {
                     // Setting the event in finally means the waiting UI thread is released on
                     // success and on every exception path.
                     are.Set();
                 }
             }, false, true, true
            );
            return errorMessage;
        }

        private void numericUpDownBidPrice_ValueChanged(object sender, EventArgs e)
        {
            // Any price change makes the shown results out of date until the next estimate.
            this.isChanged = true;
        }

      
    }
}
