/*
 * Imports keywords typed in by hand into the second-level category. Import resets the shared
 * result state and rejects a null or empty list with a warning. It converts each string to a
 * KTLocalKeyword and checks for cancellation. It then passes the list to KeywordImportService,
 * reporting progress at 50 and then 100. Any exception is shown in an error dialog and turns into
 * false.
 */
using System;
using System.Collections.Generic;
using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.Shared;
using GarveRel.SEMObjectManagement.KT;
using GarveRel.SEMObjectManagement.KT.Monitor;
using System.Windows.Forms;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Import
{
    class ImportByInput:ImportBase
    {
        /// <summary>
        /// Null after the parameterless constructor, which Import treats as empty.
        /// </summary>
        string[] keywords;
        public ImportByInput()
        {
 
        }

        public ImportByInput(string[] keywords, SEMCategoryBase category,SEMCategoryBase secondCat) : 
            base(category,secondCat)
        {
            this.keywords = keywords;
        }

        public override bool Import()
        {
            try
            {
                ImportTaskResult.Instance.Reset();
                if (keywords == null || keywords.Length == 0)
                {
                    SafeDialogService.ShowDialog(SR.KT_Keywords_Empty_Info, SR.MessageBox_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                List<KTLocalKeyword> kws = new List<KTLocalKeyword>();
                foreach (string item in keywords)
                {
                    // Strings are converted one by one with no filtering here; duplicate and
                    // length checks happen inside KeywordImportService.
                    kws.Add(KTObjectUtil.CreateKTKeyword(item));
                }
                if (ImportTaskResult.Instance.IsCancel)
                {
                    return false;
                }
                Monitor.MonitorInstance.ReportProgress(50, SR.KT_Start_Import_Data, string.Empty);
                // Only the second category is the target; the first category given to the
                // constructor is not used in this method.
                KeywordImportService.Import(secondCategory, kws);
                Monitor.MonitorInstance.ReportMessage(SR.KT_Import_Data_Succeed, "");                    
                Monitor.MonitorInstance.ReportProgress(100);
                return true;
            }
            catch (Exception ex)
            {
                SafeDialogService.ShowDialog(ex.Message, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
