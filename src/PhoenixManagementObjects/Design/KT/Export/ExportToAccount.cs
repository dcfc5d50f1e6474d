/*
 * Turns either plain keyword strings or second categories with their keywords into campaigns, ad
 * groups and keywords inside a target account. Both Export overloads first compare the target
 * account's ID with the manager's current account. If they match, objects are created through
 * SEMObjectManagementManager. Otherwise an EditorDataService is loaded for the account, the
 * objects are created through it, and it is unloaded. The constructor-supplied account, campaign,
 * ad group and match type are the shared state. The string overload reads camp and adGroup, so it
 * needs one of the constructors that sets them, while the category overload reads only account and
 * matchType.
 */
using System;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.KT;
using GarveRel.SEMObjectManagement.KT.Service;
using GarveRel.SEMObjects;
using static GarveRel.Shared.TaskRunner;
using TaskRunner = GarveRel.Shared.TaskRunner;
using com.phoenix.v2;
using System.Collections.Generic;
using System.Linq;
using GarveRel.PhoenixManagementObjects.KT;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Export
{
    internal class ExportToAccount : IExport
    {
        private SEMObjectBase account;
        private SEMObjectBase camp;
        private SEMObjectBase adGroup;
        /// <summary>
        /// Applied to every keyword created by either overload; the one- and three-argument
        /// constructors set it to KeywordTypeMatchType.Unknown.
        /// </summary>
        private KeywordTypeMatchType matchType;

        /// <summary>
        /// Leaves every field at its default, so account, camp and adGroup stay null until
        /// assigned.
        /// </summary>
        public ExportToAccount()
        {
        }

        public ExportToAccount(SEMObjectBase account)
            : this(account, KeywordTypeMatchType.Unknown)
        {
            
        }

        public ExportToAccount(SEMObjectBase account, KeywordTypeMatchType matchType)
        {
            this.account = account;
            this.matchType = matchType;
        }

        public ExportToAccount(SEMObjectBase account, SEMObjectBase camp, SEMObjectBase adgroup)
            : this(account, camp, adgroup, KeywordTypeMatchType.Unknown)
        {
        }

        public ExportToAccount(SEMObjectBase account, SEMObjectBase camp, SEMObjectBase adgroup, KeywordTypeMatchType matchType)
        {
            this.account = account;
            this.camp = camp;
            this.adGroup = adgroup;
            this.matchType = matchType;
        }

        /// <summary>
        /// Each string becomes one keyword parented to adGroup. Progress runs inside a new nested
        /// level; the service path adds and immediately ends sub-tasks weighted 0.4, 0.3 and 0.1
        /// after loading, creating and unloading.
        /// </summary>
        public void Export(string[] keywords)
        {
            TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();

            List<SEMObjectBase> kws = new List<SEMObjectBase>();
            foreach(var k in keywords)
            {
                var keyword = PhoenixObjectUtils.CreateKeyword();
                keyword.Name = k;
                keyword.MatchType = this.matchType;
                // Parent is set to the constructor's ad group object; in the service path adGroup
                // may later be replaced by a matched or new object, but these keywords keep this
                // original reference.
                keyword.Parent = this.adGroup;
                kws.Add(keyword);
            }

            if (SEMObjectManagementManager.Manager.CurrentAccount != null
                && SEMObjectManagementManager.Manager.CurrentAccount.ID == this.account.ID)
            {
                SEMObjectManagementManager.Manager.CreateObjects(this.adGroup, kws, true);
            }
            else
            {
                EditorDataService service = new EditorDataService(this.account as SEMAccountBase);
                service.Load();
                TaskRunner.TaskRunnerInstance.EndProgressTask(
                    TaskRunner.TaskRunnerInstance.AddProgressTask(0.4));

                // An ID of -1 marks a campaign not yet in the account: a new campaign is created
                // under the account and stored in camp, so the ad-group step below parents to it.
                if(this.camp.ID == -1L)
                {
                    this.camp = PhoenixObjectUtils.CreateCampaign(this.account, true);
                    service.CreateObject(this.account, this.camp);
                }
                else
                {
                    // Swaps camp for the account's child with the same ID, so later steps use the
                    // instance loaded by the service; if no child matches, the passed object is
                    // kept.
                    foreach(var c in this.account.Children)
                    {
                        if(c.ID == this.camp.ID)
                        {
                            this.camp = c;
                            break;
                        }
                    }
                }

                // Same rule as for the campaign: -1 creates a new ad group under the resolved
                // camp, otherwise the matching child of camp is taken.
                if(this.adGroup.ID == -1L)
                {
                    this.adGroup = PhoenixObjectUtils.CreateAdGroup(this.camp, true);
                    service.CreateObject(this.camp, this.adGroup);
                }
                else
                {
                    foreach(var a in this.camp.Children)
                    {
                        if(a.ID == this.adGroup.ID)
                        {
                            this.adGroup = a;
                            break;
                        }
                    }
                }

                service.CreateObjects(this.adGroup, kws, true);
                TaskRunner.TaskRunnerInstance.EndProgressTask(
                    TaskRunner.TaskRunnerInstance.AddProgressTask(0.3));

                service.Unload();
                TaskRunner.TaskRunnerInstance.EndProgressTask(
                    TaskRunner.TaskRunnerInstance.AddProgressTask(0.1));
            }

            TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
        }

        /// <summary>
        /// Creation runs top-down: all campaigns, then each campaign's ad groups, then each ad
        /// group's keywords, so a parent exists before its children are added. Progress is a
        /// percentage: 20 after the first step, then ceil(80 / campaign count) per campaign. With 3
        /// campaigns each adds ceil(26.67) = 27, so the running value reaches 101 before the final
        /// report of 100.
        /// </summary>
        public void Export(IEnumerable<KTSecondCategory> secondCategories)
        {
            int locationInPercentage = 0;

            var camps = this.ConvertKTSecCatToPhoenixCamps(secondCategories);

            if (SEMObjectManagementManager.Manager.CurrentAccount != null
                && SEMObjectManagementManager.Manager.CurrentAccount.ID == this.account.ID)
            {
                SEMObjectManagementManager.Manager.CreateObjects(this.account, camps, true);
                locationInPercentage += 20;
                // Progress reporting is switched on only around each ReportProgress call, with a
                // 10 ms sleep before it is switched off again.
                TaskRunner.TaskRunnerInstance.EnableProgressTask = true;
                TaskRunner.TaskRunnerInstance.ReportProgress(locationInPercentage, 100);
                System.Threading.Thread.Sleep(10);
                TaskRunner.TaskRunnerInstance.EnableProgressTask = false;

                foreach (var c in camps)
                {
                    SEMObjectManagementManager.Manager.CreateObjects(c, c.Children);
                    foreach (var g in c.Children)
                    {
                        SEMObjectManagementManager.Manager.CreateObjects(g, (g as PhoenixAdGroup).Keywords.Cast<SEMObjectBase>());
                    }
                    locationInPercentage += (int)Math.Ceiling((double)80 / camps.Count());
                    TaskRunner.TaskRunnerInstance.EnableProgressTask = true;
                    TaskRunner.TaskRunnerInstance.ReportProgress(locationInPercentage, 100);
                    System.Threading.Thread.Sleep(10);
                    TaskRunner.TaskRunnerInstance.EnableProgressTask = false;
                }
            }
            else
            {
                EditorDataService service = new EditorDataService(this.account as SEMAccountBase);
                service.Load();
                locationInPercentage += 20;
                TaskRunner.TaskRunnerInstance.EnableProgressTask = true;
                TaskRunner.TaskRunnerInstance.ReportProgress(locationInPercentage, 100);
                System.Threading.Thread.Sleep(10);
                TaskRunner.TaskRunnerInstance.EnableProgressTask = false;

                // The snapshot is taken before the service creates anything, from the ad groups'
                // Keywords lists at that moment.
                Dictionary<string, List<SEMObjectBase>> keywordsDict = null;
                this.RestructureKeywordsByAdgroup(camps, out keywordsDict);

                service.CreateObjects(this.account, camps, true);
                foreach (var c in camps)
                {
                    service.CreateObjects(c, c.Children);
                    foreach (var g in c.Children)
                    {
                        PhoenixAdGroup adgroup = g as PhoenixAdGroup;
                        List<SEMObjectBase> keywords = new List<SEMObjectBase>();
                        // Uses the ad group's own Keywords when it still has any; otherwise falls
                        // back to the snapshot stored under its campaign-and-name key.
                        if (adgroup.Keywords.Count > 0)
                        {
                            keywords.AddRange(adgroup.Keywords.Cast<SEMObjectBase>());
                        }
                        else
                        {
                            keywords = keywordsDict[GetKey(adgroup)];
                            // A null snapshot entry skips that ad group, so no keywords are
                            // created for it.
                            if (keywords == null) continue;
                        }
                        service.CreateObjects(adgroup, keywords);
                    }
                    locationInPercentage += (int)Math.Ceiling((double)80 / camps.Count());
                    TaskRunner.TaskRunnerInstance.EnableProgressTask = true;
                    TaskRunner.TaskRunnerInstance.ReportProgress(locationInPercentage, 100);
                    System.Threading.Thread.Sleep(10);
                    TaskRunner.TaskRunnerInstance.EnableProgressTask = false;
                }
                // The dictionary is emptied before the service is unloaded; it is local to this
                // call.
                keywordsDict.Clear();
                service.Unload();
            }

            // The final 100% report is made on both paths and leaves progress reporting enabled.
            TaskRunner.TaskRunnerInstance.EnableProgressTask = true;
            TaskRunner.TaskRunnerInstance.ReportProgress(100, 100);
        }

        /// <summary>
        /// Returns an empty list for null or empty input. Each group of second categories sharing a parent ID becomes
        /// one campaign named after that parent from the cache. Each second category becomes one ad
        /// group holding its keywords.
        /// </summary>
        private IEnumerable<SEMObjectBase> ConvertKTSecCatToPhoenixCamps(IEnumerable<KTSecondCategory> secondCategories)
        {
            if (secondCategories == null || secondCategories.Count() == 0) return new List<SEMObjectBase>();
            List<SEMObjectBase> ret = new List<SEMObjectBase>();

            // Second categories are grouped by their parent's ID; the cache lookup by that ID
            // supplies the campaign name, and the result is cast to KTCategory.
            foreach (var refCat in secondCategories.GroupBy<KTSecondCategory, long>(s => s.Parent.ID))
            {
                var t = KTCategoryCache.Instance.Get(refCat.Key) as KTCategory;
                SEMObjectBase camp = PhoenixObjectUtils.CreateCampaign(this.account, false);
                camp.Name = t.Name;

                foreach (var sc in refCat)
                {
                    PhoenixAdGroup adGroup = PhoenixObjectUtils.CreateAdGroup(sc.Name);
                    foreach (var k in sc.Children)
                    {
                        var keyword = PhoenixObjectUtils.CreateKeyword();
                        // Keyword text comes from each child read as KTLocalKeyword and is stored
                        // in Keyword, whereas the string overload sets Name.
                        keyword.Keyword = (k as KTLocalKeyword).Keyword;
                        keyword.MatchType = this.matchType;
                        keyword.Parent = adGroup;
                        adGroup.Keywords.Add(keyword);
                    }
                    // Links are set both ways, with the child's Parent and the parent's Children
                    // or Keywords list, so the later top-down walk over Children finds every ad
                    // group.
                    adGroup.Parent = camp;
                    camp.Children.Add(adGroup);
                }

                camp.Parent = this.account;

                ret.Add(camp);
            }

            return ret;
        }

        /// <summary>
        /// Copies each ad group's current keywords into a fresh list keyed by GetKey. Children that
        /// are not PhoenixAdGroup are skipped. When two ad groups produce the same key, only the
        /// first one's keywords are stored.
        /// </summary>
        private void RestructureKeywordsByAdgroup(IEnumerable<SEMObjectBase> camps, out Dictionary<string, List<SEMObjectBase>> keywordsDict)
        {
            keywordsDict = new Dictionary<string, List<SEMObjectBase>>();
            foreach (var c in camps)
            {
                foreach (var g in c.Children)
                {
                    PhoenixAdGroup pg = g as PhoenixAdGroup;
                    if(pg != null && !keywordsDict.ContainsKey(GetKey(pg)))
                    {
                        List<SEMObjectBase> kws = new List<SEMObjectBase>();
                        kws.AddRange(pg.Keywords.Cast<SEMObjectBase>());
                        keywordsDict.Add(GetKey(pg), kws);
                    }
                }
            }
        }

        /// <summary>
        /// Joins the parent campaign name and the ad group name with an underscore, e.g. campaign
        /// "Shoes" and ad group "Boots" give "Shoes_Boots". Names that contain underscores can give
        /// equal keys, as "A_B" + "C" and "A" + "B_C" both give "A_B_C".
        /// </summary>
        private string GetKey(PhoenixAdGroup adgroup)
        {
            return adgroup.Parent.Name + "_" + adgroup.Name;
        }
    }
}
