/*
 * Process-wide singleton holding the state of the current import run. Importers call Reset at the
 * start and poll IsCancel. KeywordImportService fills in the added and too-long counts and the
 * category written to. Afterwards the caller can use NeedRefreshUI, RefreshUI and ShowResult.
 */
using System;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation.Controls;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Import
{
    public class ImportTaskResult
    {
        /// <summary>
        /// Created lazily on first access to Instance.
        /// </summary>
        private static ImportTaskResult _instance = null;

        /// <summary>
        /// UI callback; RefreshUI invokes it only when both it and CurrentCategory are set.
        /// </summary>
        public System.Action<SEMCategoryBase> RefreshKT;

        public int ImportedKeywordCount
        {
            get;
            set;
        }

        public int FailedLontKeywordCount
        {
            get;
            set;
        }

        public bool IsCancel
        {
            get;
            set;
        }

        public SEMCategoryBase CurrentCategory
        {
            get;
            set;
        }

        private ImportTaskResult()
        {
        }

        public static ImportTaskResult Instance
        {
            get
            {
                // Double-checked locking: the unlocked check skips the lock once the instance
                // exists, and the second check inside the lock keeps two threads from each
                // creating one.
                if (_instance == null)
                {
                    lock (typeof(ImportTaskResult))
                    {
                        if (_instance == null)
                        {
                            _instance = new ImportTaskResult();
                        }
                    }
                }
                return _instance;
            }
        }

        public void Reset()
        {
            this.ImportedKeywordCount = 0;
            this.FailedLontKeywordCount = 0;
            this.IsCancel = false;
            this.CurrentCategory = null;
        }

        public void RefreshUI()
        {
            if (RefreshKT != null && this.CurrentCategory != null)
            {
                RefreshKT(this.CurrentCategory);
            }
        }

        public bool NeedRefreshUI
        {
            // True only if at least one keyword was added; failed keywords alone do not trigger a
            // refresh.
            get { return ImportedKeywordCount > 0; }
        }

        public void ShowResult()
        {
            // Zero failures shows the plain success count, e.g. "3 imported". A positive count
            // adds the failure count. A negative value matches neither branch, so no message is
            // shown.
            if (FailedLontKeywordCount == 0)
            {
                SageMessageBox.Show(string.Format(SR.KT_Import_Succeed_Info, ImportedKeywordCount),"", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (FailedLontKeywordCount > 0)
            {
                SageMessageBox.Show(string.Format(SR.KT_Import_SucceedAndFailed_Info, ImportedKeywordCount, FailedLontKeywordCount),"", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
        }
    }
}
