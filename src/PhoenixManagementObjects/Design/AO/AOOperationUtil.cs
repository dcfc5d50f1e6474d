/*
 * Applies account-optimization ideas picked in the UI to SEM objects: it adopts bid, match-type
 * and pause suggestions, creates suggested keywords, and opens the ad editor for new or changed
 * creatives. Suggestion adoption sets one property per target and sends all changed objects in one
 * UpdateObjects call. Keyword adoption runs on the TaskRunner, where it finds or creates each
 * keyword's ad group and campaign and then creates the keywords grouped by parent. Meanwhile the
 * calling thread waits on a shared AutoResetEvent and shows any error afterward. The ad methods
 * act only when exactly one item is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.Shared.CultureChanger;
using static GarveRel.Shared.TaskRunner;
using GarveRel.Shared.TraceManage;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    internal class AOOperationUtil
    {
        /// <summary>
        /// Shared by every AdoptNewKeywords call: the background action sets it in its finally
        /// block and the caller waits on it, and auto-reset lets each wait take one signal.
        /// </summary>
        private static System.Threading.AutoResetEvent are = new System.Threading.AutoResetEvent(false);      
        
        public static void AdoptSuggestion(AOIdeaBase targetIdea, List<GarveRel.SEMObjects.AOIdeaItemBase> selectedItems)
        {
            // A null or empty selection does nothing, not even an empty update.
            if (selectedItems != null && selectedItems.Count > 0)
            {
                List<SEMObjectBase> changed = new List<SEMObjectBase>();
                // The property writes happen while the disabler is alive; the batch update below
                // runs only after it has been disposed.
                using (ChangedMapDisabler disabler = new ChangedMapDisabler())
                {
                    foreach (var item in selectedItems)
                    {
                        var target = item.Target;                    
                        var accessor = null as DataAccess.FastReflection.IPropertyAccessor;
                        switch (targetIdea.SuggestType)
                        {
                            case SuggestType.KeywordsAvgPrice:
                                accessor = AOUtil.GetPropertyAccessor(target, "MatchType");
                                accessor.SetValue(target, item.Properties["recmwmatch"]);
                                break;
                            case SuggestType.KeywordsMarketPrice:
                                accessor = AOUtil.GetPropertyAccessor(target, "Price");
                                accessor.SetValue(target, item.Properties["recmbid"]);
                                break;
                            case SuggestType.StopKeyword:
                                accessor = AOUtil.GetPropertyAccessor(target, "Pause");
                                accessor.SetValue(target, false);
                                break;
                            // Any other suggestion type sets no property, but its target is still
                            // traced and sent in the update.
                            default:
                                break;
                        }
                        // Traced once per item, so three adopted items make three trace calls with
                        // the same idea ID.
                        TraceUtils.GetInstance().TraceAccountOptimization(targetIdea.ID);
                        changed.Add(target);
                    }
                }
                SEMObjectManagementManager.Manager.UpdateObjects(changed, null, null);
            }
        }
     
        public static void AdoptNewKeywords(AOIdeaBase targetIdea, List<GarveRel.SEMObjects.AOIdeaItemBase> selectedItems, bool adoptAll)
        {
            List<AOIdeaItemBase> items = null;
            // With adoptAll every data item of the idea is used and selectedItems is ignored.
            if (adoptAll)
            {
                items = targetIdea.DataItems;
            }
            else
            {
                items = selectedItems;
            }

            // Returning here also skips the task and the wait, so no message appears.
            if (items == null || items.Count == 0)
            {
                return;
            }
            // The lambda captures this; it is written on the worker and read only after WaitOne,
            // so the caller sees the final value.
            string errorMessage = string.Empty;
            TaskRunnerInstance.RunAction(() => 
        {
            // Worker threads do not inherit the UI culture, so it is set here for the SR texts
            // reported from this thread.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;
            TaskRunnerInstance.ReportMessage(null,SR.KT_Wait);
            // A fixed 40 of 100; no further progress is reported.
            TaskRunnerInstance.ReportProgress(40,100);
            try
            {
                // The query is lazy, so GetPhoenixKeyword, and with it any campaign or ad group
                // creation, runs inside CreateKeywords on this worker thread.
                CreateKeywords(from x in items
                               select GetPhoenixKeyword(x));
                // Items are marked Adopted only after all keywords are created; if creation
                // throws, no item is marked, though parents created before the failure stay.
                items.ForEach(x => {
                    x.Status = OptimizeStatus.Adopted;
                    TraceUtils.GetInstance().TraceAccountOptimization(targetIdea.ID);
                });
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }          
            finally
            {
                // Signalling in finally releases the waiting caller on success and on failure
                // alike.
                are.Set();
            }
        },false,true,true);
            // Blocks the calling thread until the background action has finished.
            are.WaitOne();
            if (!string.IsNullOrEmpty(errorMessage))
            {
                SageMessageBox.Show(errorMessage, SR.MessageBox_Caption_Error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Groups by the Parent reference and makes one CreateObjects call per parent: five
        /// keywords under two ad groups give two calls.
        /// </summary>
        private static void CreateKeywords(IEnumerable<SEMObjectBase> keywords)
        {
            foreach (var item in keywords.GroupBy(x => x.Parent))
            {
                SEMObjectManagementManager.Manager.CreateObjects(item.Key, item);
            }
        }

        /// <summary>
        /// A keyword comes from the item's Target when one is set, else it is built from the item;
        /// a parent is resolved only when the keyword has none.
        /// </summary>
        private static PhoenixOrderItem GetPhoenixKeyword(AOIdeaItemBase item)
        {
            PhoenixOrderItem keyword = null;
            if (item.Target != null)
            {
                keyword = item.Target as PhoenixOrderItem;
            }
            else
            {
                keyword = PhoenixUtility.CreateKeyword(item);
            }
            if (keyword.Parent == null)
            {
                keyword.Parent = GetParent(item);
            }
            return keyword;
        }

        private static SEMObjectBase GetParent(AOIdeaItemBase item)
        {
            string keyword = item.Properties["showword"] as string;
            string campName = item.Properties["recmplanname"] as string;
            string adgroupName = item.Properties["recmunitname"] as string;
            // Unboxing casts: the stored IDs must be boxed long values or these lines throw, which
            // AdoptNewKeywords reports as an error message.
            long campId = (long)item.Properties["recmplanid"];
            long adgroupId = (long)item.Properties["recmunitid"];

            #region retrieving adgroup
            // The ad group found by ID is used first, unless it is marked deleted locally.
            SEMObjectBase adgroup = SEMObjectManagementManager.Manager.GetObject(adgroupId, SEMObjectDetailType.PhoenixAdGroup);
            if (adgroup != null && adgroup.LocalStatus != SEMObjectStatus.Deleted)
            {
                return adgroup; 
            }
            #endregion

            #region retrieving campaign
            SEMObjectBase camp = SEMObjectManagementManager.Manager.GetObject(campId, SEMObjectDetailType.PhoenixCampaign);
            if (camp == null || camp.LocalStatus == SEMObjectStatus.Deleted)
            {
                // Fallback: the first account campaign whose name equals the suggested name
                // exactly, case-sensitive.
                camp = (from x in SEMObjectManagementManager.Manager.CurrentAccount.Children
                        where (!string.IsNullOrEmpty(x.Name) && x.Name.Equals(campName))
                        select x).FirstOrDefault();
            }
            if (camp == null || camp.LocalStatus == SEMObjectStatus.Deleted)
            {
                // With no usable campaign, a new campaign and a new ad group are created, so no ad
                // group lookup by name is needed.
                camp = PhoenixUtility.CreateCampaign(campName);
                SEMObjectManagementManager.Manager.CreateObject(SEMObjectManagementManager.Manager.CurrentAccount, camp);
                adgroup = PhoenixUtility.CreateAdGroup(adgroupName);
                SEMObjectManagementManager.Manager.CreateObject(camp, adgroup);
                return adgroup;
            }
            #endregion
            #region retrieving adgroup if campaign exists
            // The campaign exists, so its ad group is looked up by exact name and created under it
            // only if missing or deleted.
            adgroup = (from x in camp.Children
                       where (!string.IsNullOrEmpty(x.Name) && x.Name.Equals(adgroupName))
                       select x).FirstOrDefault();
            if (adgroup == null || adgroup.LocalStatus == SEMObjectStatus.Deleted)
            {
                adgroup = PhoenixUtility.CreateAdGroup(adgroupName);
                SEMObjectManagementManager.Manager.CreateObject(camp, adgroup);
            }
            #endregion
            return adgroup;
        }

        public static void NewAd(List<AOIdeaItemBase> selectedItems)
        {
            // Zero or several selected items leave the method without opening the dialog.
            if (selectedItems == null || selectedItems.Count != 1)
            {
                return;
            }
            var ideaItem = selectedItems[0];
            SEMObjectBase parent = null;
            SEMObjectBase target = null;
            // An ad group item (the new-creative idea 302) is itself the new ad's ad group; a keyword
            // item (the quality idea 303) has it as its parent. Any other type leaves parent null
            // and returns.
            if (ideaItem.ObjectDetailType == SEMObjects.SEMObjectDetailType.PhoenixAdGroup)
            {
                parent = ideaItem.Target;
                target = parent;
            }
            else if (ideaItem.ObjectDetailType == SEMObjects.SEMObjectDetailType.PhoenixKeyword)
            {
                parent = ideaItem.Target.Parent;
                target = ideaItem.Target;
            }
            if (parent == null)
            {
                return;
            }

            // Add mode with no source idea; target is the ad group itself or the keyword, while
            // parent is always the ad group.
            using (var dialog = new AOAdEditDialog(SEMObjects.Design.QuickEditorSourceObject.Instance, parent,null, target, OperaionType.Add))
            {
                dialog.ShowDialog();
            }
        }

        public static void ModifyAd(List<AOIdeaItemBase> selectedItems)
        {
            if (selectedItems == null || selectedItems.Count != 1)
            {
                return;
            } 
            // Nothing is changed unless the user confirms with OK.
            if(System.Windows.Forms.DialogResult.OK!=
                SageMessageBox.Show(SR.AO_Edit_Creative_Question,SR.MessageBox_Caption_Question,System.Windows.Forms.MessageBoxButtons.OKCancel,
                System.Windows.Forms.MessageBoxIcon.Question))
            {
                return;
            }
            var ideaItem = selectedItems[0];
            SEMObjectBase parent = null;
            SEMObjectBase idea = null;
            SEMObjectBase target =null;
            if (ideaItem.ObjectDetailType == SEMObjects.SEMObjectDetailType.PhoenixAdGroup)
            {
                var ideaId = (long)ideaItem.Properties["ideaid"];
                // For an ad group, -1 in ideaid means there is no source idea, so the dialog gets a
                // null idea.
                if (ideaId != -1)
                {
                    idea = SEMObjectManagementManager.Manager.GetObject(ideaId, SEMObjects.SEMObjectDetailType.PhoenixAd);
                }
                parent = ideaItem.Target;
                target = parent;
            }
            else if (ideaItem.ObjectDetailType == SEMObjects.SEMObjectDetailType.PhoenixKeyword)
            {
                var ideaId = (long)ideaItem.Properties["ideaid"];
                // For a keyword item the ideaid value is looked up without the -1 check used for
                // ad groups.
                idea = SEMObjectManagementManager.Manager.GetObject(ideaId, SEMObjects.SEMObjectDetailType.PhoenixAd);
                parent = ideaItem.Target.Parent;
                target = ideaItem.Target;
            }
            if (parent == null)
            {
                return;
            }
            // Edit mode; the idea may be null when the ad group item had -1 or the lookup found
            // nothing.
            using (var dialog = new AOAdEditDialog(SEMObjects.Design.QuickEditorSourceObject.Instance, parent,idea, target, OperaionType.Edit))
            {
                dialog.ShowDialog();
            }
        }
    }
}
