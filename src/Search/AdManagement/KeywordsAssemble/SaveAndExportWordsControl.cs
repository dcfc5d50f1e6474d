/*
 * Lets the user save the keywords chosen on a SelectionPageControl into an account, campaign and
 * ad group picked in a KRParentCtl, or export them to a text file. Init must be called first,
 * since it stores the account and source parent and creates the parent picker that the save path
 * reads. The owner must also set SelectionPageControl before any button is used. The main part of
 * each split button passes a default match type with the specified flag off, and each drop-down
 * item passes its own match type with the flag on. Saving uses the service's KeywordTypeMatchType,
 * while export uses the KR MatchType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.PhoenixManagementObjects.Design.KR;
using GarveRel.SEMObjectManagement;
using GarveRel.Search.AdManagement.Export;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Shared;
using GarveRel.Shared.TraceManage;

namespace GarveRel.Search.AdManagement.KeywordsAssemble
{
    public partial class SaveAndExportWordsControl : UserControl
    {
        public SaveAndExportWordsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="account"></param>
        /// <param name="sourceParent"></param>
        public void Init(GarveRel.SEMObjects.SEMObjectBase account, GarveRel.SEMObjects.SEMObjectBase sourceParent)
        {
            _account = account;
            _sourceParent = sourceParent;
            InitParentControl();

            // The whole tool strip stays disabled until the owner enables it through
            // SetSaveAndExportButtonEnabled.
            SetSaveAndExportButtonEnabled(false);
        }

        private void InitParentControl()
        {
            _semObjParentCtl = new KRParentCtl(_account, _sourceParent);
            _semObjParentCtl.Margin = new Padding(2);
            // Placed in the first column of the table, beside the tool strip that the designer
            // puts in column 1.
            tableLayoutPanel1.Controls.Add(_semObjParentCtl, 0, 0);
        }

        public void SetSaveAndExportButtonEnabled(bool enabled)
        {
            sageToolStrip1.Enabled = enabled;
        }

        /// <summary>
        /// Either failed check shows an information box owned by the selection page and returns
        /// without saving or clearing anything. On success the selected words are cleared, so a
        /// second click has nothing new to save until words are selected again.
        /// </summary>
        private void SaveKeywords(com.phoenix.v2.KeywordTypeMatchType matchType, bool matchTypeSpec)
        {
            if (!_semObjParentCtl.CanAddKeywords())
            {
                SageMessageBox.Show(this.SelectionPageControl, SR.KeywordsAdd_SelectInfo, SR.MessageBox_Caption_Information,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (SelectionPageControl.OverMaxSelectedCountLimit)
            {
                SageMessageBox.Show(this.SelectionPageControl, SR.KeywordsAdd_ExceedMaxNumber, SR.MessageBox_Caption_Information,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            
            NewObjectType newObjectType = _semObjParentCtl.GetNewObjectType();
            // Passed by ref, so SaveKeywords can replace it, but the new value only lives in this
            // local.
            GarveRel.SEMObjects.SEMObjectBase selectedCampaign = _semObjParentCtl.SelectedCampaign;
            
            string[] words = SelectionPageControl.GetAllSelectedWords().ToArray();
            // Logs kind 4 with the number of words about to be saved.
            TraceUtils.GetInstance().TraceAssembly(4, words.Count());

            WordsSaveUtility.SaveKeywords(newObjectType, _semObjParentCtl.SelectedAccount, ref selectedCampaign,
                _semObjParentCtl.SelectedAdgroup, words, matchType, matchTypeSpec, false);
            SelectionPageControl.ClearSelectedWords();
        }

        private void btnSave_AbroadMatch_Click(object sender, EventArgs e)
        {
            SaveKeywords(com.phoenix.v2.KeywordTypeMatchType.AbroadMatch, true);
        }

        private void btnSave_PhraseMatch_Click(object sender, EventArgs e)
        {
            SaveKeywords(com.phoenix.v2.KeywordTypeMatchType.PhraseMatch, true);
        }

        private void btnSave_ExactMatch_Click(object sender, EventArgs e)
        {
            SaveKeywords(com.phoenix.v2.KeywordTypeMatchType.ExactMatch, true);
        }

        private void btnSave_ButtonClick(object sender, EventArgs e)
        {
            // The main button saves with AbroadMatch but leaves matchTypeSpec false, so that match
            // type is not marked as specified to WordsSaveUtility.
            SaveKeywords(com.phoenix.v2.KeywordTypeMatchType.AbroadMatch, false);
        }

        /// <summary>
        /// Cancelling the dialog exports nothing. The callback captures matchType and matchTypeSpec
        /// and is run by SimpleExportUtility with a writer for the chosen path. A non-empty msg
        /// from that call is shown as an error; otherwise a finish message is shown.
        /// </summary>
        private void ExportKeywords(GarveRel.PhoenixManagementObjects.KR.MatchType matchType, bool matchTypeSpec)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = ExportUtility.FileFiltersExportRecommendKeywords;
                sfd.DefaultExt = ExportUtility.DefaultExtention;
                sfd.Title = SR.KR_EXPORT_MSG_TITLE;
                sfd.FileName = GetDefaultExportFileName();
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    string exportFilePath = sfd.FileName;
                    Action<System.IO.StreamWriter> exportCallback =
                        sw =>
                        {
                            this.ExportCallback(sw, matchType, matchTypeSpec);
                        };
                    string msg;
                    SimpleExportUtility.ExportToFile(exportFilePath, exportCallback,out msg);
                    if (!string.IsNullOrEmpty(msg))
                    {
                        SageMessageBox.Show(msg, SR.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        SageMessageBox.Show(SR.ExportFinishMsg, SR.ExportFinishMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        private string GetDefaultExportFileName()
        {
            // Gives the account name, an underscore, the resource file name, another underscore,
            // then today's local date as eight digits in year, month, day order. The dialog's
            // DefaultExt supplies the extension when the user types none.
            return _account.Name + "_" + SR.KeywordsAssemble_Export_FileName + "_" + System.DateTime.Now.ToString("yyyyMMdd");
        }

        /// <summary>
        /// Writes a header row of keyword, match type and daily PV, then one row per selected word.
        /// </summary>
        private void ExportCallback(System.IO.StreamWriter sw, GarveRel.PhoenixManagementObjects.KR.MatchType matchType, bool matchTypeSpec)
        {
            var wordsOfSelected = SelectionPageControl.GetAllSelectedWords();

            List<string> list = new List<string>();
            list.Add(SimpleExportUtility.ConcatColumnsText(
                SR.KeywordsAssemble_Column_Keyword, 
                SR.KR_EXPORT_COLUMN_NAME_KEYWORD_MATCH_TYPE, 
                SR.KeywordsAssemble_Column_Daily_PV));

            var selectWordsModel = AssembleModelsManager.Instance.WordsSelectionModel;

            foreach (var word in wordsOfSelected)
            {
                GarveRel.PhoenixManagementObjects.KR.MatchType matchTypeOfWord;
                // ParseKeyword returns the word with its match notation removed and reports the
                // match type that notation carried.
                string wordNotMatch = KRUtil.ParseKeyword(word, out matchTypeOfWord);

                //匹配类型
                if (matchTypeSpec)
                {
                    matchTypeOfWord = matchType;
                }
                string strMatchType = KRResultUtil.GetMatchTypeStr(matchTypeOfWord);

                //每日PV
                int pv;
                string strPV;
                // PV is looked up by the stripped word. A word missing from the selection model
                // gets an empty PV cell rather than zero.
                if (selectWordsModel.TryGetPV(wordNotMatch, out pv))
                {
                    strPV = KRResultUtil.GetPVDisplayStr(pv);
                }
                else
                {
                    strPV = string.Empty;
                }

                //加保存
                list.Add(GarveRel.Shared.SimpleExportUtility.ConcatColumnsText(wordNotMatch, strMatchType, strPV));
            }
            // Rows are written header first, then in the order GetAllSelectedWords returned the
            // words.
            SimpleExportUtility.Export(SR.Exporting_Message, sw, list);
        }

        private void btnExport_AbroadMatch_Click(object sender, EventArgs e)
        {
            ExportKeywords(GarveRel.PhoenixManagementObjects.KR.MatchType.BroadMatch, true);
        }

        private void btnExport_PhraseMatch_Click(object sender, EventArgs e)
        {
            ExportKeywords(GarveRel.PhoenixManagementObjects.KR.MatchType.PhraseMatch, true);
        }

        private void btnExport_ExactMatch_Click(object sender, EventArgs e)
        {
            ExportKeywords(GarveRel.PhoenixManagementObjects.KR.MatchType.PreciseMatch, true);
        }

        /// <summary>
        /// BroadMatch is passed but not used, because the flag is false, so each exported word
        /// keeps its parsed type.
        /// </summary>
        private void btnExport_ButtonClick(object sender, EventArgs e)
        {
            ExportKeywords(GarveRel.PhoenixManagementObjects.KR.MatchType.BroadMatch, false);
        }
    }
}
