/*
 * Imports a whole account's online campaigns into the keyword tree. Import fetches the campaigns
 * through an EditorDataService, converts them to KTCategory objects, deduplicates them by name,
 * and hands the result to BulkImportService. Progress and status go to the shared monitor. The
 * shared ImportTaskResult singleton is reset at the start, and its cancel flag is checked between
 * steps. The static OnlineDataService.AllCampaigns collection is cleared on every exit path.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.Search.Presentation;
using GarveRel.SEMObjectManagement.KT;
using GarveRel.SEMObjectManagement.KT.Service;
using GarveRel.SEMObjectManagement.KT.Monitor;
using GarveRel.SEMObjects;
using System.Windows.Forms;
using GarveRel.Shared;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Import
{
    /// <summary>
    /// 按账户导入
    /// </summary>
    internal class ImportByAccount : ImportBase
    {
        /// <summary>
        /// Source account; it is cast to SEMAccountBase when the data service is built, so any
        /// other type reaches the service as null.
        /// </summary>
        protected SEMObjectBase account;
        /// <summary>
        /// Passed unchanged to EditorDataService; the shorter constructors default it to true.
        /// </summary>
        protected bool preferNative;
        /// <summary>
        /// Leaves account null, so Account must be set before Import is called.
        /// </summary>
        public ImportByAccount() { }
        public ImportByAccount(SEMObjectBase account) : this(account, true) { }
        public ImportByAccount(SEMObjectBase account,bool preferNative)
        {
            this.account = account;
            this.preferNative = preferNative;
        }
        public ImportByAccount(SEMObjectBase account, SEMCategoryBase category, SEMCategoryBase secondCat) : this(account, category, secondCat, true) { }
        /// <summary>
        /// The two categories go to ImportBase; this class does not read them itself.
        /// </summary>
        public ImportByAccount(SEMObjectBase account, SEMCategoryBase category, SEMCategoryBase secondCat,bool preferNative) : base(category, secondCat) 
        {
            this.account = account;
            this.preferNative = preferNative;
        }

        public SEMObjectBase Account
        {
            get { return account; }
            set { account = value; }
        }

        public override bool Import()
        {
            try
            {
                try
                {
                    // Resets the shared result first, so the cancel flag and the keyword count
                    // only reflect this run.
                    ImportTaskResult.Instance.Reset();
                    EditorDataService dataService = new EditorDataService(account as SEMAccountBase, preferNative);
                    Monitor.MonitorInstance.ReportMessage(SR.KT_Start_Fetch_Data, "");
                    // Cancellation is checked here and after each slow step, and it returns false
                    // without showing a dialog.
                    if (ImportTaskResult.Instance.IsCancel)
                    {
                        return false;
                    }
                    //fetch source data
                    IEnumerable<SEMObjectBase> camps = dataService.GetAllCampaigns(true);

                    if (ImportTaskResult.Instance.IsCancel)
                    {
                        return false;
                    }
                    //empty validation
                    if (camps == null || camps.Count() == 0)
                    {
                        SafeDialogService.ShowDialog(SR.KT_Account_Empty_Info, SR.MessageBox_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    Monitor.MonitorInstance.ReportMessage(SR.KT_Fetch_Data_Succeed, "");
                    // Setting progress to 100 closes the fetch phase, and resetting it to 0 starts
                    // the import phase on the same monitor.
                    Monitor.MonitorInstance.ReportProgress(100);
                    Monitor.MonitorInstance.ReportMessage(SR.KT_Start_Import_Data, "");
                    Monitor.MonitorInstance.ReportProgress(0);
                    if (ImportTaskResult.Instance.IsCancel)
                    {
                        return false;
                    }
                    ImportCampsToKT(camps);
                    // Logs the keyword count that the import recorded in ImportTaskResult.
                    LogUtil.Info("当前整账户导入实际导入的关键词总数是" + ImportTaskResult.Instance.ImportedKeywordCount);
                    return true;
                }
                catch (FailedException)
                {
                    // FailedException returns false with no dialog of its own.
                    return false;
                }
                catch (Exception ex)
                {
                    string message = ex.Message;
                    // Keeps only the text after the first "_code"; for example, "E_code42: denied"
                    // is shown as "42: denied".
                    if (message.Contains("_code"))
                    {
                        int index = message.IndexOf("_code");
                        message = message.Substring(index + 5);
                    }
                    SafeDialogService.ShowDialog(message, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            finally
            {
                // Runs on every exit path, including cancellation, the empty case and errors, so
                // fetched campaigns do not stay in the static cache.
                OnlineDataService.AllCampaigns.Clear();
            }
        }
        /// <summary>
        /// 将在线数据转成关键词树形式并导入到核心工作区
        /// </summary>
        /// <param name="camps"></param>
        protected void ImportCampsToKT(IEnumerable<SEMObjectBase> camps)
        {
            // A null input imports nothing; the method never calls BulkImportService with null.
            if (camps == null)
            {
                return;
            }
            IEnumerable<KTCategory> kts = KTObjectUtil.ConvertPhoenixCampaignToKTCategory(camps);
            // Same-named top-level categories must be combined before the bulk import.
            kts = SelfMerge(kts);
            BulkImportService.Import(kts);
        }
        #region 自身合并（合并dic中重复的东西）
        /// <summary>
        /// Drops categories with empty names. The first category with each name has its own
        /// children deduplicated. Each later category with that name is folded into the stored one
        /// through Merge.
        /// </summary>
        private IEnumerable<KTCategory> SelfMerge(IEnumerable<KTCategory> categories)
        {
            if (categories == null)
            {
                return null;
            }
            List<KTCategory> ret = new List<KTCategory>();
            Dictionary<string, KTCategory> catDic = new Dictionary<string, KTCategory>();
            for (int i = 0; i < categories.Count(); i++)
            {
                KTCategory cat = categories.ElementAt(i);
                if (string.IsNullOrEmpty(cat.Name))
                {
                    continue;
                }
                if (!catDic.ContainsKey(cat.Name))
                {
                    catDic.Add(cat.Name, SelfMerge(cat));
                }
                else
                {
                    KTCategory merged = Merge(cat, catDic[cat.Name]) as KTCategory;
                    // A null result from Merge keeps the stored category and discards the
                    // duplicate.
                    if (merged != null)
                    {
                        catDic[cat.Name] = merged;
                    }
                }
            }
            ret.AddRange(catDic.Values);
            catDic.Clear();
            return ret;
        }
        /// <summary>
        /// Deduplicates the category's direct children by name, in place, and returns the same
        /// instance; children with empty names are removed.
        /// </summary>
        private KTCategory SelfMerge(KTCategory category)
        {
            Dictionary<string, SEMObjectBase> decDic = new Dictionary<string, SEMObjectBase>();
            foreach (SEMObjectBase obj in category.Children)
            {
                if (string.IsNullOrEmpty(obj.Name))
                {
                    continue;
                }
                if (!decDic.ContainsKey(obj.Name))
                {
                    decDic.Add(obj.Name, obj);
                }
                else
                {
                    SEMObjectBase merged = Merge(obj, decDic[obj.Name]);
                    if (merged != null)
                    {
                        decDic[obj.Name] = merged;
                    }
                }
            }
            // The child list is rebuilt from the dictionary, so each name keeps one entry, merged
            // where possible.
            category.Children.Clear();
            category.Children.AddRange(decDic.Values);
            decDic.Clear();
            return category;
        }
        /// <summary>
        /// Combines two same-named objects into a new object and leaves both inputs unchanged. It
        /// returns null for any pair that is not two KTSecondCategory or two KTCategory objects,
        /// and callers then keep their existing entry.
        /// </summary>
        private SEMObjectBase Merge(SEMObjectBase left, SEMObjectBase right)
        {
            //null check
            if (left == null && right == null)
            {
                return null;
            }
            
            SEMObjectBase Merged = null;
            //ktsecondcategory merge
            if ((left.ObjectDetailType == SEMObjectDetailType.KTSecondCategory) && (right.ObjectDetailType == SEMObjectDetailType.KTSecondCategory))
            {
                // Two second-level categories become one that takes its name and parent from left.
                // Their children are concatenated without removing duplicates.
                Merged = new KTSecondCategory();
                Merged.Name = left.Name;
                Merged.Parent = left.Parent;
                ((KTSecondCategory)Merged).Children.AddRange(((KTSecondCategory)left).Children);
                ((KTSecondCategory)Merged).Children.AddRange(((KTSecondCategory)right).Children);
                return Merged;
            }
            //ktcategory merge
            if ((left.ObjectDetailType == SEMObjectDetailType.KTCategory) && (right.ObjectDetailType == SEMObjectDetailType.KTCategory))
            {
                // Two categories become one named after left, with no parent set. Their combined
                // children are deduplicated by name recursively. For example, children {A, B} and
                // {B, C} give A, C and one merged B.
                Merged = new KTCategory();
                Merged.Name = left.Name;
                Dictionary<string, SEMObjectBase> decDic = new Dictionary<string, SEMObjectBase>();
                List<SEMObjectBase> children = new List<SEMObjectBase>();
                children.AddRange(((KTCategory)left).Children);
                children.AddRange(((KTCategory)right).Children);
                foreach (SEMObjectBase obj in children)
                {
                    if (string.IsNullOrEmpty(obj.Name))
                    {
                        continue;
                    }
                    if (!decDic.ContainsKey(obj.Name))
                    {
                        decDic.Add(obj.Name, obj);
                    }
                    else
                    {
                        // A nested same-named pair, such as two second-level categories, is merged
                        // through the same rules.
                        SEMObjectBase merged = Merge(obj, decDic[obj.Name]);
                        if (merged != null)
                        {
                            decDic[obj.Name] = merged;
                        }
                    }
                }
                ((KTCategory)Merged).Children.AddRange(decDic.Values);
                decDic.Clear();
                return Merged;
            }
            return null;
        }
        #endregion
    }
}
