/*
 * Copies a set of source objects under a target object and returns the new copies. When the target
 * is a Beidou ad group, a pre-filter first runs for the requested detail type. For trades and
 * interests it adds the child entries of the source ad group and lets
 * BeidouUtility.CopyTradeAndIntrst revert or re-mark entries already in the target. It then drops
 * items whose IDs the target already holds. For sites, IPs, people and words it drops items that
 * match the target's live exclusions. What remains goes through the ISEMObjectConversion service,
 * CreateObjectTree and validation, inside a ChangedMapDisabler scope and one nested progress
 * level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Versioning;
using GarveRel.Beidou;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Manager;
using GarveRel.DataAccess;
using GarveRel.LocationManagement;
using GarveRel.OptionConfig;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.Shared.ProgressTask;
namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// 提供对象管理功能的主类，是对象管理功能的主入口类。
    /// 管理和持有SEMObjectBase/SQLAccesser对象，为其提供创建，删除，替换和检索等功能。
    ///     该类是一个平台类，可用于竞价账户的创建，修改和拷贝，具体实现由各个具体业务实体类完成。
    ///     仅提供一些通用功能，并没有包含某种账户的业务逻辑。
    ///     <b>说明:</b>
    ///     1. 你要访问某个SEMObject, 必须通过该SEMObject对象在内存里存储的关系(如ParentID) 访问。
    ///     2. 拷贝是指拷贝由输入对象构成的对象树。输入对象可能是树中的节点的任何类型的子孙节点。
    ///     3. 该类包含针对用户界面编程的直接支持。特别的，UI代码可以通知该类自动保存某个属性的变化。
    ///     4. 该类支持判断对象是否可以被访问(创建/修改/删除/...) 功能，以保持数据的完整。
    /// </summary>
    public sealed partial class SEMObjectManagementManager : SEMManagementManagerBase, ISEMObjectManagementExt, ISEMObjectManagement
    {
        
        #region ISEMObjectManagement Members

        /// <summary>
        /// 拷贝SEMObject对象
        /// </summary>
        /// <param name="toSEMObject">粘贴该节点以及上级节点</param>
        /// <param name="fromSEMObject"></param>
        /// <param name="objectDetailType">要拷贝的SEMObject节点的具体类型，目标建议只能是一个组类型，比如KAdgroup，Region等。例如拷贝的节点为KAdgroup类，则该参数值为KAdgroupDetail</param>
        /// <param name="semObjects">该对象的所有子孙对象都会被拷贝，但不包含该对象本身。</param>
        /// <param name="isShallowCopy">是否进行浅拷贝，为false时进行深度拷贝。</param>
        /// <param name="isCopyTool"></param>
        /// <returns>返回拷贝生成的对象列表</returns>
        public IEnumerable<SEMObjectBase> CopyObjects(
            SEMObjectBase toSEMObject,
            SEMObjectBase fromSEMObject,
            SEMObjectDetailType objectDetailType,
            IEnumerable<SEMObjectBase> semObjects,
            bool isShallowCopy,
            bool isCopyTool)
        {
            // A target that is not a BeidouAdGroup, or a detail type with no branch below, skips
            // every pre-filter and sends semObjects to conversion unchanged.
            var adgroup = toSEMObject as BeidouAdGroup;
            if (adgroup != null && objectDetailType == SEMObjectDetailType.BeidouTrade)
            {
                var tradeList = new List<SEMObjectBase>();
                BeidouAdGroup sourceAdGroup = null;
                // With isCopyTool set, the caller's list is used as given, with no de-duplication
                // and no child expansion; the later ID filtering still applies.
                if (!isCopyTool)
                {
                    // A single item needs no de-duplication. With more than one, items that
                    // BeidouSemComparer treats as equal for the trade type are reduced to one.
                    if (semObjects.Count() > 1)
                    {
                        semObjects = semObjects.Distinct(new BeidouSemComparer(SEMObjectDetailType.BeidouTrade));
                    }
                    foreach (var semObject in semObjects)
                    {
                        var sourceObject = semObject;
                        sourceAdGroup = sourceObject.Parent as BeidouAdGroup;
                        if (sourceAdGroup != null)
                        {

                            // A deleted source trade pulls in all of its children, deleted ones
                            // included, but a live one pulls in only live children. Example: live
                            // trade 10 with live child 11 and deleted child 12 adds only 11.
                            if (sourceObject.LocalStatus == SEMObjectStatus.Deleted)
                            {
                                tradeList.AddRange(sourceAdGroup.AdgroupTrade.Where(j => j.ParentCategoryID == (sourceObject as BeidouTrade).TradeID).Cast<SEMObjectBase>());
                            }
                            else
                            {
                                tradeList.AddRange(sourceAdGroup.AdgroupTrade.Where(j => j.ParentCategoryID == (sourceObject as BeidouTrade).TradeID && j.LocalStatus != SEMObjectStatus.Deleted).Cast<SEMObjectBase>());
                            }
                        }
                    }
                    // Union uses default equality rather than BeidouSemComparer, so a child that
                    // was also selected directly is kept once only if both references compare
                    // equal.
                    semObjects = semObjects.Union(tradeList);
                }
                // When the account is not on the mobile white list, trades that BeidouTradeEngine
                // reports as mobile-only are removed before anything touches the target.
                if (!BeidouMobileWhiteListService.Instance.IsMobileList())
                {
                    semObjects = semObjects.Where(x => !BeidouTradeEngine.Instance.IsMobileOnlyTrade((x as BeidouTrade).TradeID)).ToList();
                }
                List<SEMObjectBase> objectsToRevert;
                List<SEMObjectBase> objectsToMarkModified;
                // CopyTradeAndIntrst works against the target ad group and gives back two lists.
                // One holds objects to revert and the other holds objects to mark Modified. Both
                // are applied through _uniqueInstance before the ID filter below, so that filter
                // sees the target's updated state.
                BeidouUtility.CopyTradeAndIntrst(adgroup, semObjects.ToList(), out objectsToRevert, out objectsToMarkModified);
                if (objectsToRevert.Count > 0)
                {
                    _uniqueInstance.RevertObjects(objectsToRevert);
                }
                if (objectsToMarkModified.Count > 0)
                {
                    _uniqueInstance.UpdateObjects(objectsToMarkModified, "LocalStatus", SEMObjectStatus.Modified);
                }
                // After those updates, any incoming trade whose TradeID matches a live trade of
                // the target is dropped, as are items that are not BeidouTrade. Only trades the
                // target does not yet hold reach conversion.
                var ids = adgroup.AdgroupTrade.Where(j => j.LocalStatus != SEMObjectStatus.Deleted).Select(j => j.TradeID).ToList();
                semObjects = semObjects.Where(j => j is BeidouTrade && !ids.Contains((j as BeidouTrade).TradeID)).ToList();
                if (semObjects.Count() <= 0)
                {
                    // Null, not an empty list, means nothing is left to copy, so callers must
                    // handle a null result.
                    return null;
                }
            }
            else if (adgroup != null && objectDetailType == SEMObjectDetailType.BeidouInterest)
            {
                var childInterests = new List<SEMObjectBase>();
                BeidouAdGroup sourceAdGroup = null;
                if (!isCopyTool)
                {
                    if (semObjects.Count() > 1)
                    {
                        semObjects = semObjects.Distinct(new BeidouSemComparer(SEMObjectDetailType.BeidouInterest));
                    }
                    foreach (var semObject in semObjects)
                    {
                        var sourceObject = semObject;
                        sourceAdGroup = sourceObject.Parent as BeidouAdGroup;
                        if (sourceAdGroup != null)
                        {
                            if (sourceObject.LocalStatus == SEMObjectStatus.Deleted)
                            {
                                // Same expansion rule as for trades, keyed on ParentInterestID: a
                                // deleted source interest brings all of its children, and a live
                                // one brings only live children.
                                childInterests.AddRange(sourceAdGroup.AdgroupInterest.Where(j => j.ParentInterestID == (sourceObject as BeidouInterest).InterestID).Cast<SEMObjectBase>());
                            }
                            else
                            {
                                childInterests.AddRange(sourceAdGroup.AdgroupInterest.Where(j => j.ParentInterestID == (sourceObject as BeidouInterest).InterestID && j.LocalStatus != SEMObjectStatus.Deleted).Cast<SEMObjectBase>());
                            }
                        }
                    }
                    semObjects = semObjects.Union(childInterests);
                }
                List<SEMObjectBase> objectsToRevert;
                List<SEMObjectBase> objectsToMarkModified;
                BeidouUtility.CopyTradeAndIntrst(adgroup, semObjects.ToList(), out objectsToRevert, out objectsToMarkModified);
                if (objectsToRevert.Count > 0)
                {
                    _uniqueInstance.RevertObjects(objectsToRevert);
                }
                if (objectsToMarkModified.Count > 0)
                {
                    _uniqueInstance.UpdateObjects(objectsToMarkModified, "LocalStatus", SEMObjectStatus.Modified);
                }
                // Blocked IDs are every live interest of the target and every live excluded
                // interest that has a parent.
                var ids = adgroup.AdgroupInterest.Where(j => j.LocalStatus != SEMObjectStatus.Deleted).Select(j => j.InterestID).ToList();
                ids.AddRange(adgroup.AdgroupExcludeInterest.Where(j => j.LocalStatus != SEMObjectStatus.Deleted && j.ParentInterestID != null).Select(j => j.InterestID));
                // Also blocked are live excluded interests that are Single, or that have no parent
                // and no loaded children. A top-level excluded interest with children therefore
                // does not block copying that ID as an interest.
                ids.AddRange(adgroup.AdgroupExcludeInterest.Where(j => j.LocalStatus != SEMObjectStatus.Deleted && (j.InterestType == BeidouInterestType.Single || (j.Interest?.Children == null && j.ParentInterestID == null))).Select(j => j.InterestID));
                semObjects = semObjects.Where(j => j is BeidouInterest && !ids.Contains((j as BeidouInterest).InterestID)).ToList();
                // 过滤重复：行为兴趣不可以放在剔除兴趣下面；自然人不可以放在剔除兴趣下面。竞价拷贝可以添加这个，而商业版不能添加。
                var interestsToCopy = semObjects.ToList();
                // DelRepeatAccordingReverse prunes the list in place against the target, which is
                // why it gets a separate list that then replaces semObjects.
                BeidouUtility.DelRepeatAccordingReverse(adgroup, interestsToCopy);
                semObjects = interestsToCopy;
                if (semObjects.Count() <= 0)
                {
                    return null;
                }
            }
            else if (adgroup != null && objectDetailType == SEMObjectDetailType.BeidouExcludeInterest)
            {
                var childExcludeInterests = new List<SEMObjectBase>();
                BeidouAdGroup sourceAdGroup = null;
                if (!isCopyTool)
                {
                    if (semObjects.Count() > 1)
                    {
                        semObjects = semObjects.Distinct(new BeidouSemComparer(SEMObjectDetailType.BeidouExcludeInterest));
                    }
                    foreach (var semObject in semObjects)
                    {
                        var sourceObject = semObject;
                        sourceAdGroup = sourceObject.Parent as BeidouAdGroup;
                        if (sourceAdGroup != null)
                        {

                            if (sourceObject.LocalStatus == SEMObjectStatus.Deleted)
                            {
                                childExcludeInterests.AddRange(sourceAdGroup.AdgroupExcludeInterest.Where(j => j.ParentInterestID == (sourceObject as BeidouExcludeInterest).InterestID).Cast<SEMObjectBase>());
                            }
                            else
                            {
                                childExcludeInterests.AddRange(sourceAdGroup.AdgroupExcludeInterest.Where(j => j.ParentInterestID == (sourceObject as BeidouExcludeInterest).InterestID && j.LocalStatus != SEMObjectStatus.Deleted).Cast<SEMObjectBase>());
                            }
                        }
                    }
                    semObjects = semObjects.Union(childExcludeInterests);
                }
                List<SEMObjectBase> objectsToRevert;
                List<SEMObjectBase> objectsToMarkModified;
                BeidouUtility.CopyTradeAndIntrst(adgroup, semObjects.ToList(), out objectsToRevert, out objectsToMarkModified);
                if (objectsToRevert.Count > 0)
                {
                    _uniqueInstance.RevertObjects(objectsToRevert);
                }
                if (objectsToMarkModified.Count > 0)
                {
                    _uniqueInstance.UpdateObjects(objectsToMarkModified, "LocalStatus", SEMObjectStatus.Modified);
                }
                // This mirrors the interest branch with the roles swapped. Live excluded interests
                // block, and so do live target interests that have a parent or are Single or
                // childless top-level ones.
                var ids = adgroup.AdgroupExcludeInterest.Where(j => j.LocalStatus != SEMObjectStatus.Deleted).Select(j => j.InterestID).ToList();
                ids.AddRange(adgroup.AdgroupInterest.Where(j => j.LocalStatus != SEMObjectStatus.Deleted && j.ParentInterestID != null).Select(j => j.InterestID));
                ids.AddRange(adgroup.AdgroupInterest.Where(j => j.LocalStatus != SEMObjectStatus.Deleted && (j.InterestType == BeidouInterestType.Single || (j.Interest?.Children == null && j.ParentInterestID == null))).Select(j => j.InterestID));
                semObjects = semObjects.Where(j => j is BeidouExcludeInterest && !ids.Contains((j as BeidouExcludeInterest).InterestID)).ToList();
                // 过滤重复：行为兴趣不可以放在剔除兴趣下面；自然人不可以放在剔除兴趣下面。竞价拷贝可以添加这个，而商业版不能添加。
                var excludeInterestsToCopy = semObjects.ToList();
                // The pruning step runs on a separate list and its result replaces semObjects, as
                // in the interest branch.
                BeidouUtility.DelRepeatAccordingReverse(adgroup, excludeInterestsToCopy);
                semObjects = excludeInterestsToCopy;
                if (semObjects.Count() <= 0)
                {
                    return null;
                }
            }
            else if (adgroup != null && objectDetailType == SEMObjectDetailType.BeidouSiteAdd)
            {
                var urls = adgroup.AdgroupSite.Select(j => j.URL).ToList();
                var exUrls = adgroup.AdgroupExcludeSite.Where(j => j.LocalStatus != SEMObjectStatus.Deleted).Select(j => j.URL).ToList();
                //判断重复
                semObjects = semObjects.Where(j => !exUrls.Contains((j as BeidouSite).URL)).ToList();
                if (semObjects.Count() <= 0)
                {
                    return null;
                }
            }
            else if (adgroup != null && objectDetailType == SEMObjectDetailType.BeidouExcludeSite)
            {
                // A HashSet of live excluded URLs gives constant-time lookups while filtering the
                // incoming sites.
                var exSites =
                    new HashSet<string>(
                        adgroup.AdgroupExcludeSite.Where(x => x.LocalStatus != SEMObjectStatus.Deleted).Select(
                            j => j.URL));
                semObjects = semObjects.Where(j => !exSites.Contains((j as BeidouExcludeSite).URL)).ToList();
                // When nothing is left outside the copy tool, this branch throws with a
                // user-facing message; the copy tool gets null instead.
                if (semObjects.Count() <= 0)
                {
                    if (!isCopyTool)
                    {
                        throw new Exception("您的推广组中已排除此网站，系统将自动过滤");
                    }
                    else
                    {
                        return null;
                    }
                }

            }
            else if (adgroup != null && objectDetailType == SEMObjectDetailType.BeidouExcludeWord)
            {
                //判断重复
                var exUrls = adgroup.AdGroupExWordTarget.Where(j => j.LocalStatus != SEMObjectStatus.Deleted).Select(j => j.Name).ToList();
                // This compares on the base Name, so incoming items need no cast here.
                semObjects = semObjects.Where(j => !exUrls.Contains(j.Name)).ToList();
                if (semObjects.Count() <= 0)
                {
                    return null;
                }
            }
            else if (adgroup != null && objectDetailType == SEMObjectDetailType.BeidouExcludeIp)
            {
                //只需要判断是否排除的时候
                var urls = adgroup.AdGroupExcludeIp.Where(x => x.LocalStatus != SEMObjectStatus.Deleted)
                            .Select(j => j.Name).ToList();
                // IPs are matched by Name against the target's live excluded IPs; an empty result
                // throws outside the copy tool and returns null inside it.
                semObjects = semObjects.Where(j => !urls.Contains((j as BeidouExcludeIp).Name)).ToList();
                if (semObjects.Count() <= 0)
                {
                    if (!isCopyTool)
                    {
                        throw new Exception("您的推广组中已排除此IP地址，系统将自动过滤");
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            else if (adgroup != null && objectDetailType == SEMObjectDetailType.BeidouExcludePeople)
            {
                //只需要判断是否排除的时候
                var urls = adgroup.AdgroupExcludePeople.Where(x => x.LocalStatus != SEMObjectStatus.Deleted)
                            .Select(j => j.Name).ToList();
                // Linked people are taken without a status filter, so a person linked to the
                // target but locally deleted still blocks the same name from being excluded.
                var relatedPeoples = adgroup.AdGroupPeople.Select(j => j.Name).ToList();
                // An incoming excluded person is kept only if its name is neither already excluded
                // (live) nor linked to the target.
                semObjects =
                    semObjects.Where(
                        j => !urls.Contains(((j as BeidouExcludePeople).Name))
                             && !relatedPeoples.Contains(((j as BeidouExcludePeople).Name))).ToList();
                if (semObjects.Count() <= 0)
                {
                    if (!isCopyTool)
                    {
                        throw new Exception("您的推广组中已关联或排除此到访人群，系统将自动过滤");
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            else if (adgroup != null && objectDetailType == SEMObjectDetailType.BeidouExcludeWord)
            {
                //判断重复
                var exWords = new HashSet<string>(adgroup.AdGroupExWordTarget.Where(x => x.LocalStatus != SEMObjectStatus.Deleted).Select(j => j.Name).ToList());
                semObjects = semObjects.Where(j => !exWords.Contains((j as BeidouExcludeWord).Name)).ToList();
                if (semObjects.Count() <= 0)
                {
                    if (!isCopyTool)
                    {
                        throw new Exception("您的推广组中已排除此关键词，系统将自动过滤");
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            // The disabler scope covers conversion, tree creation and validation, and it is
            // disposed on return or on any exception thrown inside.
            using (new ChangedMapDisabler())
            {
                // 需要拷贝的SEMObjects对象集合，需要将其转换成toSEMObject对应的类型。
                DateTime copyStartTime = DateTime.Now;
                //新方法引入       
                var sacCopyMgr = this.GetService<ISEMObjectConversion>();
                // Copying cannot proceed without a conversion service, so this case is logged as
                // fatal and raises an exception.
                if (sacCopyMgr == null)
                {
                    LogUtil.Fatal("No converter found");
                    throw new NotImplementedException("Fatal error, please add log here");
                }

                // This opens a nested progress level closed at 362. The four subtasks weigh 0.1 +
                // 0.6 + 0.2 + 0.1 = 1.0 of that level.
                TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();

                var taskEnd = TaskRunner.TaskRunnerInstance.AddProgressTask(0.1);
                DateTime convertStartTime = DateTime.Now;
                IEnumerable<SEMObjectBase> newSEMObjects = null;
                // Conversion targets the target's ChildObjectDetailType, and a deep copy is
                // requested whenever isShallowCopy is false.
                newSEMObjects = sacCopyMgr.ConvertTo(semObjects, toSEMObject,
                    toSEMObject.ChildObjectDetailType, !isShallowCopy);
                LogUtil.Debug("ConvertTo(ms):" + (DateTime.Now - convertStartTime).TotalMilliseconds);
                TaskRunner.TaskRunnerInstance.EndProgressTask(taskEnd);

                taskEnd = TaskRunner.TaskRunnerInstance.AddProgressTask(0.6);
                if (newSEMObjects != null && 0 < newSEMObjects.Count())
                {
                    // The whole batch is built with the ObjectType of the first converted item, so
                    // the items are expected to share one type.
                    CreateObjectTree(toSEMObject, newSEMObjects, !isShallowCopy, newSEMObjects.FirstOrDefault().ObjectType);
                }
                TaskRunner.TaskRunnerInstance.EndProgressTask(taskEnd);

                taskEnd = TaskRunner.TaskRunnerInstance.AddProgressTask(0.2);
                // Validation runs with progress reporting disabled, so this 0.2 share moves only
                // when EndProgressTask is called.
                using (new ProgressTaskDisabler())
                {
                    DateTime validateCopyStartTime = DateTime.Now;
                    // newSEMObjects may be null or empty here when conversion produced nothing,
                    // and it is passed on as is.
                    ValidateCopiedObjects(newSEMObjects, !isShallowCopy);
                    LogUtil.Debug("validateCopy(ms):" + (DateTime.Now - validateCopyStartTime).TotalMilliseconds);
                }
                TaskRunner.TaskRunnerInstance.EndProgressTask(taskEnd);

                taskEnd = TaskRunner.TaskRunnerInstance.AddProgressTask(0.1);
                using (new ProgressTaskDisabler())
                {
                    DateTime validateRelatedStartTime = DateTime.Now;
                    ValidateRelatedObjects(newSEMObjects);
                    // In-memory parent validation runs only for Phoenix objects, and the first
                    // item alone decides the search engine.
                    if (newSEMObjects != null && newSEMObjects.Count() > 0 &&
                        newSEMObjects.First().SearchEngineID == SearchEngineType.Phoenix)
                    {
                        ValidateInMemoryParentObjects(newSEMObjects.ToList());
                    }
                    LogUtil.Debug("validateRelated(ms):" + (DateTime.Now - validateRelatedStartTime).TotalMilliseconds);
                }
                TaskRunner.TaskRunnerInstance.EndProgressTask(taskEnd);

                TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();

                LogUtil.Debug("total copy(ms):" + (DateTime.Now - copyStartTime).TotalMilliseconds);

                // The return is the converted set, which is not re-filtered after validation and
                // may be empty or null if conversion yielded nothing.
                return newSEMObjects;
            }
        }

        #endregion
    }

}
