/*
 * Singleton holding AO tab UI state. It keeps callbacks that the UI assigns, so other code can
 * close, open or query the AO tab. It also keeps per-account tab-open flags, per-ID expand flags
 * and per-package-type shrink flags. Callers read and fill the dictionaries directly. Reset clears
 * the expand and shrink flags but leaves the tab-open flags.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.AO
{
    public class AOStateManager
    {
        private static AOStateManager _instance;
        /// <summary>
        /// Assigned by the UI. When it is null, OnCloseAOTab does nothing.
        /// </summary>
        public Action CloseAOTab;
        public Action OpenAOTab;
        /// <summary>
        /// When it is null, IsAOCurrentTab reports false.
        /// </summary>
        public Func<bool> isAOCurrentTab; 

        private AOStateManager()
        { }

        public static AOStateManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (typeof(AOStateManager))
                    {
                        if (_instance == null)
                        {
                            _instance = new AOStateManager();
                        }
                    }
                }
                return _instance;
            }
        }

        private Dictionary<long, bool> aoTabStateDict = new Dictionary<long, bool>();
        public Dictionary<long, bool> AOTabStateDict
        {
            get { return aoTabStateDict; }
        }

        /// <summary>
        /// An account with no entry counts as closed.
        /// </summary>
        public bool IsAOTabOpen(long accountId)
        {
            return aoTabStateDict.ContainsKey(accountId) && aoTabStateDict[accountId];
        }

        public void OnCloseAOTab()
        {
            if (CloseAOTab != null)
            {
                CloseAOTab();            
            }
        }

        public void OnOpenAOTab()
        {
            if (OpenAOTab != null)
            {
                OpenAOTab();
            }
        }

        /// <summary>
        /// AOTimerController calls this every tick to decide whether to refresh.
        /// </summary>
        public bool IsAOCurrentTab()
        {
            if (isAOCurrentTab != null)
            {
                return isAOCurrentTab();
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 是否多选AO包时提示
        /// </summary>
        public bool NotNotifyForBulkAdoption { get; set; }

        /// <summary>
        /// 记录是否展开或者收缩
        /// </summary>
        private Dictionary<long, bool> selectedStateDict = new Dictionary<long, bool>();
        public Dictionary<long, bool> SelectedStateDict
        {
            get { return selectedStateDict; }
        }


        /// <summary>
        /// 记录树视图是否是收缩状态
        /// </summary>
        private Dictionary<AOPackageType, bool> shrinkDict = new Dictionary<AOPackageType, bool>();
        public Dictionary<AOPackageType, bool> ShrinkStateDict
        {
            get { return shrinkDict; }
        }

        /// <summary>
        /// AOTabStateDict is not cleared here.
        /// </summary>
        public void Reset()
        {
            selectedStateDict.Clear();
            ShrinkStateDict.Clear();
        }

    }
}
