/*
 * Imports the existing keywords of one ad group under an account into a lexicon category. Import
 * fetches the keywords through EditorDataService, converts them into KT keywords and passes them
 * to KeywordImportService. Along the way it reports progress messages to the shared Monitor and
 * checks the ImportTaskResult cancel flag before the fetch and before the conversion. Each failure
 * path returns false rather than throwing.
 */
#region using directives
using System;
using System.Linq;
using GarveRel.SEMObjectManagement.KT;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement.KT.Monitor;
using GarveRel.SEMObjectManagement.KT.Service;
using System.Windows.Forms;
#endregion

namespace GarveRel.PhoenixManagementObjects.Design.KT.Import
{
    internal class ImportByAccountAdgroup : ImportByAccount
    {
        #region Fields
        /// <summary>
        /// 推广单元对象
        /// </summary>
        protected SEMObjectBase adgroup;

        /// <summary>
        /// Stored and exposed through Campaign, but Import does not read it; keywords are fetched
        /// by adgroup only.
        /// </summary>
        protected SEMObjectBase camp;
        #endregion
        #region Contructors
        public ImportByAccountAdgroup()
        {
        }
        /// <summary>
        /// Passes preferNative as true; the chained constructor already stores camp and adgroup.
        /// </summary>
        public ImportByAccountAdgroup(SEMObjectBase account, SEMObjectBase camp, SEMObjectBase adgroup, SEMCategoryBase category, SEMCategoryBase secondCat)
            : this(account, camp, adgroup, category, secondCat, true)
        {
            this.camp = camp;
            this.adgroup = adgroup;
        }

        public ImportByAccountAdgroup(SEMObjectBase account, SEMObjectBase camp, SEMObjectBase adgroup, SEMCategoryBase category, SEMCategoryBase secondCat, bool preferNative)
            : base(account, category, secondCat, preferNative)
        {
            this.camp = camp;
            this.adgroup = adgroup;
        }
        #endregion
        #region Properties
        public SEMObjectBase Campaign
        {
            get
            {
                return camp;
            }
            set
            {
                camp = value;
            }
        }
        /// <summary>
        /// 推广单元对象
        /// </summary>
        public SEMObjectBase Adgroup
        {
            get
            {
                return adgroup;
            }
            set
            {
                adgroup = value;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// 执行导入
        /// </summary>
        /// <returns></returns>
        public override bool Import()
        {
            try
            {
                ImportTaskResult.Instance.Reset();

                // 指定具体账户和层级导入
                EditorDataService editorDataService = new EditorDataService(this.account as SEMAccountBase, this.preferNative);
                Monitor.MonitorInstance.ReportMessage(SR.KT_Start_Fetch_Keywords, "");

                // Cancellation is seen only at these checkpoints; a GetKeywords or import call
                // that is already running completes first.
                if (ImportTaskResult.Instance.IsCancel) return false;
                var phoenixKeywords = editorDataService.GetKeywords(this.adgroup);
                // A null or empty keyword set counts as failure: the user gets a warning and
                // Import returns false, so the dialog shows no results.
                if (phoenixKeywords == null || phoenixKeywords.Count() == 0)
                {
                    SafeDialogService.ShowDialog(SR.KT_NoKeywords_Info, SR.MessageBox_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                Monitor.MonitorInstance.ReportMessage(SR.KT_Fetch_Keywords_Succeed, "");
                Monitor.MonitorInstance.ReportProgress(60);

                Monitor.MonitorInstance.ReportMessage(SR.KT_Start_Import_Data, "");
                if (ImportTaskResult.Instance.IsCancel) return false;
                var ktKeywords = KTObjectUtil.ConvertPhoenixKeywordToKTKeyword(phoenixKeywords);
                // Keywords go to secondCategory only; this import does not use firstCategory.
                KeywordImportService.Import(this.secondCategory, ktKeywords);
                Monitor.MonitorInstance.ReportMessage(SR.KT_Import_Data_Succeed, "");
                Monitor.MonitorInstance.ReportProgress(100);
                return true;
            }
            catch (FailedException)
            {
                return false;
            }
            catch (Exception ex)
            {
                SafeDialogService.ShowDialog(ex.Message, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion
    }
}
