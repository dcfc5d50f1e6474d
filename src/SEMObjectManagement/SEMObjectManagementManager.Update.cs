/*
 * Writes property changes of SEM objects to the data store of their account and, for most
 * properties, brings the in-memory objects, their parents, related objects and the views into line
 * with the change. Each write first finds an account: for a User object with children it is the
 * currentAccount field or else the first child, and otherwise it is the object's Account ancestor.
 * A DataService is created for that account and its Update member does the store work. The full
 * batch path runs in this order: open a progress level, announce the change, write, validate in
 * memory, handle keyword parents and duplicates, announce the stored change, do the deletion
 * follow-up, then close the level. The bookkeeping properties LocalState, LocalStatus and
 * HasChangedChild are stored without the in-memory pass or any notification, and the status, id,
 * backup and tree methods only write through the data service.
 */
namespace GarveRel.SEMObjectManagement
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using GarveRel.Beidou.Entity;
    using GarveRel.DataAccess;
    using GarveRel.LocationManagement;
    using GarveRel.OptionConfig;
    using GarveRel.SEMObjects;
    using GarveRel.Shared;
    
    /// <summary>
    /// SEM对象管理类，管理内存中的SEM对象
    /// 销毁时自动保存本地SEM账户
    /// 保存时不会自动触发内存中SEM对象的检查
    /// 清理、检查相关方法请外部调用
    /// </summary>
    public sealed partial class SEMObjectManagementManager
    {
        /// <summary>
        /// 直接从数据库中获取对象
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="ids"></param>
        /// <param name="objectType"></param>
        /// <returns></returns>
        public SEMObjectResultChunk<SEMObjectBase> GetObjects(SEMObjectBase parent, IEnumerable<long> ids, SEMObjectDetailType objectType)
        {
            // Loads every child of the given type under parent with an empty name filter and the
            // arguments 0 and -1, then keeps only the children whose ID is in ids.
            SEMObjectFilter filter = new SEMObjectFilter("", objectType);
            var allChildren = this.GetObjects(parent, 0, -1, filter);
            // Filtering runs over the children, not over ids, so ids with no matching child are
            // dropped and a repeated id yields its child once: children 1, 2, 3 and ids {2, 2, 5}
            // give one object. The query is lazy and is enumerated again by Count() and by the
            // result constructor.
            var matchedObjects = allChildren.Result.Where(r => ids.Contains(r.ID));
            SEMObjectCommandResult<SEMObjectBase> result = new SEMObjectCommandResult<SEMObjectBase>(matchedObjects.Count(), matchedObjects);
            CommandResultWrapper<SEMObjectBase> resultWrapper = new CommandResultWrapper<SEMObjectBase>(result, SEMObjectServicesContainer.GeneralServiceContainer);
            // The chunk takes its two counts from the command result and its objects from the
            // wrapper, so those counts equal the number of matched objects.
            return new SEMObjectResultChunk<SEMObjectBase>(result.TotalCount, result.ResultCount, resultWrapper.Result.ToArray(), resultWrapper);
        }

        /// <summary>
        /// 更新数据对象
        /// </summary>
        /// <param name="semObject"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        public void UpdateObject(SEMObjectBase semObject, string propertyName, object propertyValue)
        {
            // Runs the single-object path. That path writes, revalidates in memory and handles
            // deletion, but it opens no progress level and raises no change notifications.
            this.UpdateObjects(semObject, propertyName, propertyValue, 0, true);
        }

        /// <summary>
        /// 更新数据对象,需同步product/owner
        /// </summary>
        /// <param name="semObject"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        /// <param name="changeFactor"></param>        
        /// <param name="isMultiplyChangeFactor">表示changeFactor是否是一个乘数</param>
        private void UpdateObjects(SEMObjectBase semObject, string propertyName, object propertyValue, double changeFactor, bool isMultiplyChangeFactor)
        {
            // The account decides which data store the write goes to. If none is found, the method
            // returns without writing anything.
            SEMAccountBase account = null;
            if (semObject.ObjectType == SEMObjectType.User
                    && semObject.Children != null && semObject.Children.Count > 0)
            {
                // Because as binds tighter than ??, currentAccount is used whenever it is set, and
                // the first child is taken only as a fallback. A first child that is not an
                // account gives null, and the method then silently does nothing.
                account =currentAccount?? semObject.Children.FirstOrDefault() as SEMAccountBase;
            }
            else
            {
                account = semObject.GetParentByParentType(SEMObjectType.Account) as SEMAccountBase;
            }

            if (account == null)
                return;
            DataService dataService = DataServiceFactroy.CreateDataService(account, this.serviceProvider);

            // The store is written before any in-memory work, so the validation below sees a value
            // that has already been saved.
            dataService.Update.UpdateObjects(semObject, propertyName, propertyValue);

            //更新内存中对应的对象
            if (!string.IsNullOrEmpty(propertyName)
                    && propertyName != "LocalState"
                    && propertyName != "LocalStatus"
                    && propertyName != "HasChangedChild"
                    && propertyName != "ReviewedServerSideChange"
                    && propertyName != "Password"
                    && propertyName != "Level")
                this.ValidateInMemoryObjects(new SEMObjectBase[] { semObject }.ToList(), new[] { propertyName }, false);

            //更新删除对象
            if (!string.IsNullOrEmpty(propertyName)
                && propertyValue is SEMObjectStatus
                && (SEMObjectStatus)propertyValue == SEMObjectStatus.Deleted)
            {
                UpdateDeletedLocalObject(new SEMObjectBase[] { semObject });
            }
        }

        /// <summary>
        /// 更新数据对象,不改变数据对象的SEMObjectSatus
        /// </summary>
        /// <param name="semObject"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        public void UpdateObjectWithOutStatus(SEMObjectBase semObject, string propertyName, object propertyValue)
        {
            // Finds the account by the same rule as the single-object update, including the
            // fallback from currentAccount to the first child.
            SEMAccountBase account = null;
            if (semObject.ObjectType == SEMObjectType.User
                    && semObject.Children != null && semObject.Children.Count > 0)
            {
                account = currentAccount ?? semObject.Children.FirstOrDefault() as SEMAccountBase;
            }
            else
            {
                account = semObject.GetParentByParentType(SEMObjectType.Account) as SEMAccountBase;
            }

            if (account == null)
                return;
            DataService dataService = DataServiceFactroy.CreateDataService(account, this.serviceProvider);

            // Writes through the data service's WithOutStatus update. Unlike UpdateObject, it does
            // no in-memory validation and no deletion follow-up.
            dataService.Update.UpdateObjectsWithOutStatus(semObject, propertyName, propertyValue);
        }
        /// <summary>
        /// 更新数据对象
        /// </summary>
        /// <param name="semObjects"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValues"></param>
        public void UpdateObjectsWithOutStatus(IEnumerable<SEMObjectBase> semObjects, string propertyName, System.Collections.IEnumerable propertyValues)
        {
            // Null or empty input returns before an account is looked up.
            if (semObjects == null || semObjects.Count() == 0)
                return;

            SEMAccountBase account = null;
            // The account is taken from the first object alone, so the whole batch is written
            // through that one account's data service.
            if (semObjects.First().ObjectType == SEMObjectType.User 
                && semObjects.First().Children != null&& semObjects.First().Children.Count>0)
            {
                account = currentAccount ?? semObjects.First().Children.FirstOrDefault() as SEMAccountBase;
            }
            else
            {
                account = semObjects.First().GetParentByParentType(SEMObjectType.Account) as SEMAccountBase;
            }
            if (account == null)
                return;
            DataService dataService = DataServiceFactroy.CreateDataService(account, this.serviceProvider);

            dataService.Update.UpdateObjectsWithOutStatus(semObjects, propertyName, propertyValues);
        }

        /// <summary>
        /// 更新数据对象和备份对象
        /// </summary>
        /// <param name="account"></param>
        /// <param name="semObjects"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        public void UpdateObjectsAndBaks(SEMAccountBase account, IEnumerable<SEMObjectBase> semObjects, string propertyName, object propertyValue)
        {
            // Here the caller supplies the account. An empty sequence returns before a data
            // service is created.
            if (semObjects.Count() == 0)
                return;

            DataService dataService = DataServiceFactroy.CreateDataService(account, this.serviceProvider);

            dataService.Update.UpdateObjectsAndBaks(semObjects, propertyName, propertyValue);
        }

        /// <summary>
        /// 批量更新数据对象和备份对象
        /// </summary>
        /// <param name="account"></param>
        /// <param name="semObjects"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValues"></param>
        public void UpdateObjectsAndBaksBatch(SEMAccountBase account, IEnumerable<SEMObjectBase> semObjects, string propertyName, System.Collections.IEnumerable propertyValues)
        {
            // Same as UpdateObjectsAndBaks, but propertyValues supplies a separate value for each
            // object, through the enumerable-taking overload.
            if (semObjects.Count() == 0)
                return;

            DataService dataService = DataServiceFactroy.CreateDataService(account, this.serviceProvider);

            dataService.Update.UpdateObjectsAndBaks(semObjects, propertyName, propertyValues);
        }

        /// <summary>
        /// 更新数据对象
        /// </summary>
        /// <param name="account"></param>
        /// <param name="semObjects"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        public void UpdateBaks(SEMAccountBase account, IEnumerable<SEMObjectBase> semObjects, string propertyName, object propertyValue)
        {
            // Writes only the backup records through the data service, with one value for every
            // object in the batch.
            if (semObjects.Count() == 0)
                return;

            DataService dataService = DataServiceFactroy.CreateDataService(account, this.serviceProvider);

            dataService.Update.UpdateBaks(semObjects, propertyName, propertyValue);
        }

        /// <summary>
        /// 更新数据对象
        /// </summary>
        /// <param name="semObjects"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        public void UpdateObjects(IEnumerable<SEMObjectBase> semObjects, string propertyName, object propertyValue)
        {
            // Public batch entry. A null semObject and a changeFactor of 0 are passed down, and
            // the duplicate check runs only for a single object.
            this.UpdateObjects(null, semObjects, propertyName, propertyValue, 0, false);
        }

        /// <summary>
        /// 更新数据对象
        /// </summary>
        /// <param name="semObject"></param>
        /// <param name="semObjects"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        /// <param name="changeFactor"></param>
        /// <param name="isMultiplyChangeFactor">表示changeFactor是否是一个乘数</param>
        private void UpdateObjects(SEMObjectBase semObject, IEnumerable<SEMObjectBase> semObjects, string propertyName, object propertyValue, double changeFactor, bool isMultiplyChangeFactor)
        {
            if (semObjects== null || semObjects.Count() == 0)
                return;

            // Duplicate validation is switched on only when the batch holds exactly one object.
            // One object gets the related-object check, while a batch of five skips it.
            this.UpdateObjects(semObject, semObjects, propertyName, propertyValue, changeFactor, isMultiplyChangeFactor, semObjects.Count() == 1);
        }

        /// <summary>
        /// 更新数据对象,无进度条
        /// </summary>
        /// <param name="semObjects"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        public bool UpdateObjectsWithOutValidation(IEnumerable<SEMObjectBase> semObjects, string propertyName, object propertyValue)
        {
            // Returns true only when the store was written. The main update path relies on false
            // to close its progress level and stop.
            if (semObjects== null || semObjects.Count() == 0)
                return false;

            //获取数据服务
            SEMAccountBase account = semObjects.First().GetParentByParentType(SEMObjectType.Account) as SEMAccountBase;
            DataService dataService = DataServiceFactroy.CreateDataService(account, this.serviceProvider);

            // Both an empty property name and a missing Account ancestor give false with nothing
            // written, even though the data service has already been created.
            if (!string.IsNullOrEmpty(propertyName) && account != null)
            {
                dataService.Update.UpdateObjects(semObjects, propertyName, propertyValue);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 更新数据对象
        /// </summary>
        /// <param name="semObject"></param>
        /// <param name="semObjects"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        /// <param name="changeFactor"></param>
        /// <param name="isMultiplyChangeFactor">表示changeFactor是否是一个乘数</param>
        /// <param name="isNeedDupValidate"></param>
        private void UpdateObjects(SEMObjectBase semObject, IEnumerable<SEMObjectBase> semObjects, string propertyName, object propertyValue, double changeFactor, bool isMultiplyChangeFactor, bool isNeedDupValidate)
        {
            if (semObjects == null || semObjects.Count() == 0)
                return;

            // Opens a progress level. Every exit below must close it with EndNewLevelProgressTask:
            // one exit is the early return, the other is the end of the method.
            TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();

            // The views (tree, grids, editors) hear the change once, when it is stored and
            // validated; the state and status that validation and the upload set along the way
            // are no change of their own. (UpdateObject, which an object's own property changer
            // calls, raises nothing: the changer announces that change itself.)
            var property = SEMObjectComponent.GetPropertyThreadSafe(semObjects.First(), propertyName);
            if (!string.IsNullOrEmpty(propertyName) && propertyName != "LocalState" && propertyName != "LocalStatus" && propertyName != "HasChangedChild")
                this.NotifyLocalObjectsChanging(semObjects, property);

            #region 1.更新主对象
            // An empty property name or a missing account ends here. The progress level is closed
            // and none of the later steps run.
            if(!this.UpdateObjectsWithOutValidation (semObjects, propertyName,propertyValue))
            {
                TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
                return;
            }
            // The store write counts for 0.4 of the level. The validation step and the deletion
            // step later add 0.4 and 0.2, so a deletion fills the whole 1.0.
            TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.4));
            #endregion

            // Bookkeeping properties stop after the write: no in-memory pass and no
            // change-completed notification. Setting LocalStatus to Deleted still goes on to the
            // deletion block below.
            if (propertyName != "LocalState" && propertyName != "LocalStatus" && propertyName != "HasChangedChild")
            {
                // The disabler scope covers only the nested validation calls and is disposed
                // before this method adds its own 0.4 step.
                using (new ProgressTaskDisabler())
                {
                    #region 2.2更新内存中的对象（或，直接修改树中的数据）
                    // propertyName cannot be null here, because the early return at the write step
                    // has already caught an empty name.
                    if (propertyName.Equals("DisplayType"))
                    {                            
                        // For DisplayType, each object must be a BeidouAdGroup: its ImageCreatives
                        // are handed over as extra objects to revalidate, and any other type gives
                        // a null there and throws. The true argument fills the same slot that the
                        // plain branch fills with false.
                        ValidateInMemoryObjects(
                            semObjects.ToList(), 
                            new[] { propertyName }, 
                            true,
                            obj => new List<IEnumerable<SEMObjectBase>>() 
                                    { (obj as BeidouAdGroup).ImageCreatives.Cast<SEMObjectBase>()});
                    }
                    else
                    {
                        ValidateInMemoryObjects(semObjects.ToList(), new[] { propertyName }, false);
                    }

                    //如果是关键字则更新一次父id
                    // SetParentStateByChildren reads Beidou ad groups and campaigns: the keywords are
                    // Beidou's, and it is handed their ad groups.
                    if (semObjects.Count() > 0 && semObjects.First().ObjectDetailType == SEMObjectDetailType.BeidouQTWord)
                    {
                        // The keyword's parents are updated from their children first, and then
                        // the keywords' own status is updated with the flag true.
                        SetParentStateByChildren(GetObjectsParent(semObjects));
                        UpdateObjectStatus(semObjects, true);
                    }

                    //检查是否是与重复有关的内容
                    if (isNeedDupValidate && IsDupConditionProp(propertyName))
                        ValidateRelatedObjects(semObjects);

                    #endregion
                }

                #region 3.执行进度条结束操作
                TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.4));
                #endregion
                // Reports the single value and changeFactor, with null for the list of values. The
                // list-value overload does the opposite.
                this.NotifyLocalObjectsChanged(semObjects, property, propertyValue, changeFactor, null);
            }

            //更新删除对象
            if (propertyValue is SEMObjectStatus && (SEMObjectStatus)propertyValue == SEMObjectStatus.Deleted)
            {
                using (new ProgressTaskDisabler())
                {
                    if (semObjects != null && semObjects.Count() > 0)
                        UpdateDeletedLocalObject(semObjects);
                }

                #region 4.执行进度条结束操作
                // The last 0.2 of the level is added only when the objects were deleted.
                TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.2));
                #endregion
            }

            TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();   
        }

        /// <summary>
        /// 更新数据对象集合涉及到多个父节点的情况
        /// </summary>
        /// <param name="semObjects"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        public void UpdateObjectsWithDiffParent(IEnumerable<SEMObjectBase> semObjects, string propertyName, object propertyValue)
        {
            // Always asks for the duplicate check, whatever the batch size, unlike UpdateObjects,
            // which asks for it only for a single object.
            this.UpdateObjects(null, semObjects, propertyName, propertyValue, 0, false, true);
        }

        /// <summary>
        /// 更新数据对象
        /// </summary>
        /// <param name="semObjects"></param>
        private void UpdateDeletedLocalObject(IEnumerable<SEMObjectBase> semObjects)
        {
            // Parents are brought up to date from their children before their state is reset to
            // None. Only after that are the deleted objects revalidated.
            this.UpdateParentsStatusByChildren(semObjects);
            this.SetParentState(semObjects, SEMObjectStates.None);
            // Objects with LocalStatus New are left out of the in-memory validation, but they are
            // still passed to the related-object check.
            IList<SEMObjectBase> validatingObjects = semObjects.Where(item => item.LocalStatus != SEMObjectStatus.New).ToList();
            this.ValidateInMemoryObjects(validatingObjects , null, true);
            this.ValidateRelatedObjects(semObjects);
            //排重清理账户
            if (semObjects.First().SearchEngineID == SearchEngineType.Phoenix)
            {
                this.ValidateInMemoryParentObjects(semObjects.ToList());
            }
        }

        /// <summary>
        /// 由对象更新整个树
        /// </summary>
        /// <param name="semObjects"></param>
        public void UpdateObjectsToTree(IEnumerable<SEMObjectBase> semObjects)
        {
            if (semObjects == null || semObjects.Count() == 0)
                return;

            //获取数据服务
            SEMAccountBase account = semObjects.First().GetParentByParentType(SEMObjectType.Account) as SEMAccountBase;
            // No null check is made on the account before the data service is created, unlike
            // UpdateStatus.
            DataService dataService = DataServiceFactroy.CreateDataService(account, this.serviceProvider);

            //先更新备份数据对象
            dataService.Update.UpdateObjects(semObjects);

            //当其localstatus为None时，则更新localstatus = mod
            using (new ChangedMapDisabler())
            {
                // Only objects whose LocalStatus is None become Modified. Objects that are New,
                // Modified or Deleted keep their status, so a new object is not turned into a
                // modified one.
                semObjects.ToList().ForEach(x =>
                {
                    if (x.LocalStatus == SEMObjectStatus.None)
                        x.LocalStatus = SEMObjectStatus.Modified;
                });
            }

            // After the full write above, only LocalStatus is written again, so that the status
            // flip made in memory reaches the store.
            dataService.Update.UpdateObjects(semObjects, "LocalStatus");
        }

        /// <summary>
        /// 更新数据对象
        /// </summary>
        /// <param name="semObjects"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValues"></param>
        public void UpdateObjects(IEnumerable<SEMObjectBase> semObjects, string propertyName, System.Collections.IEnumerable propertyValues)
        {
            if (semObjects == null|| semObjects.Count()<=0)
                return;

            // The list is built once so that the count check, the descriptor lookup and the
            // validation all work on the same objects.
            List<SEMObjectBase> dataObjects = semObjects.ToList();

            //获取数据服务
            TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();
            // 0.2 of the level is reported before any work is done. The write adds 0.4 and the two
            // memory steps add 0.2 each, which makes 1.0; bookkeeping properties stop at 0.6.
            TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.2));
            SEMAccountBase account = semObjects.First().GetParentByParentType(SEMObjectType.Account) as SEMAccountBase;
            DataService dataService = DataServiceFactroy.CreateDataService(account, this.serviceProvider);

            // Heard once by the views, as in the update of one value above.
            var property = SEMObjectComponent.GetPropertyThreadSafe(dataObjects[0], propertyName);
            if (propertyName != "LocalState" && propertyName != "LocalStatus" && propertyName != "HasChangedChild")
                this.NotifyLocalObjectsChanging(dataObjects, property);

            #region 更新主对象
            // Each object is paired with its own value from propertyValues through the data
            // service's UpdateTheObjects.
            dataService.Update.UpdateTheObjects(semObjects, propertyName, propertyValues);
            TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.4));

            if (propertyName != "LocalState" && propertyName != "LocalStatus" && propertyName != "HasChangedChild")
            {
                #region 更新父内存中的对象
                using (new ProgressTaskDisabler())
                {
                    // Parent status is updated through the data service here, whereas the deletion
                    // follow-up calls the manager's own UpdateParentsStatusByChildren.
                    dataService.Update.UpdateParentsStatusByChildren(semObjects);
                }
                TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.2));
                #endregion

                #region 更新对象内存中的对象
                using (new ProgressTaskDisabler())
                {
                    bool noUpdateStatus = false;
                    // An empty property name sets noUpdateStatus to true for the validation call.
                    if (string.IsNullOrEmpty(propertyName))
                        noUpdateStatus = true;

                    // Both branches revalidate in memory. A single object whose property is a
                    // duplicate condition also gets the related-object check, just like the
                    // one-object case of the single-value path.
                    if (dataObjects.Count == 1 && IsDupConditionProp(propertyName))
                    {
                        this.ValidateInMemoryObjects(dataObjects, new[] { propertyName }, noUpdateStatus);
                        this.ValidateRelatedObjects(semObjects);
                    }
                    else
                    {
                        this.ValidateInMemoryObjects(dataObjects, new[] { propertyName }, noUpdateStatus);
                    }
                }
                TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.2));
                #endregion
                // Reports the list of values, with a null value and a factor of 0.
                this.NotifyLocalObjectsChanged(dataObjects, property, null, 0, propertyValues);


            }
            #endregion
            TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
        }

        /// <summary>
        /// 通过ID来置状态
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="dic"></param>
        /// <param name="type"></param>
        public void UpdateObjectStatusByIds(SEMObjectBase parent, Dictionary<long, string> dic, SEMObjectDetailType type)
        {
            //禁止虚树创建排重树和安全排重子节点
            using (ChangeNotificationDisabler notification = new ChangeNotificationDisabler(this.ChangeService))
            {
                // The parent must have an Account ancestor. The dictionary maps object IDs to
                // status strings, and the data service applies them to children of the given type.
                SEMAccountBase account = parent.GetParentByParentType(SEMObjectType.Account) as SEMAccountBase;
                DataService dataService = DataServiceFactroy.CreateDataService(account, this.serviceProvider);
                dataService.Update.UpdateObjectStatusByIds(parent, dic, type);
            }
        }

        /// <summary>
        /// 更新对象Id
        /// </summary>
        /// <param name="semObjects"></param>
        /// <param name="ids"></param>
        public void UpdateObjectIds(IEnumerable<SEMObjectBase> semObjects, IEnumerable<long> ids)
        {
            if (semObjects == null || semObjects.Count() == 0)
                return;

            //获取数据服务
            SEMAccountBase account = semObjects.First().GetParentByParentType(SEMObjectType.Account) as SEMAccountBase;
            DataService dataService = DataServiceFactroy.CreateDataService(account, this.serviceProvider);

            // The ids are handed to the data service together with the objects, and the account is
            // taken from the first object.
            dataService.Update.UpdateObjectsIds(semObjects, ids);
        }

        /// <summary>
        /// 直接更新对象状态
        /// </summary>
        /// <param name="semObjects"></param>
        /// <param name="semObjectStatus"></param>
        public void UpdateStatus(IEnumerable<SEMObjectBase> semObjects, string semObjectStatus)
        {
            // A null or empty batch, or an empty status string, returns without a write.
            if (semObjects == null || semObjects.Count() == 0 || string.IsNullOrEmpty(semObjectStatus))
                return;

            //获取数据服务
            SEMObjectBase semObj = semObjects.First().GetParentByParentType(SEMObjectType.Account);
            if (semObj == null)
                return;

            DataService dataService = DataServiceFactroy.CreateDataService(semObj as SEMAccountBase, this.serviceProvider);

            // Writes the string to the Status property in the store only. Nothing is validated in
            // memory and no view is notified.
            dataService.Update.UpdateObjects(semObjects, "Status", semObjectStatus);
        }

        /// <summary>
        /// 更新推广计划状态
        /// </summary>
        /// <param name="semObjects"></param>
        /// <param name="campaignStatus"></param>
        public void UpdateCampaignStatus(IEnumerable<SEMObjectBase> semObjects, string campaignStatus)
        {
            // Passes straight to UpdateStatus. Nothing checks that the objects are campaigns, so
            // any object type is written the same way.
            this.UpdateStatus(semObjects, campaignStatus);
        }

        /// <summary>
        /// 更新推广组状态
        /// </summary>
        /// <param name="semObjects"></param>
        /// <param name="adGroupStatus"></param>
        public void UpdateAdGroupStatus(IEnumerable<SEMObjectBase> semObjects, string adGroupStatus)
        {
            // Same pass-through as the other status wrappers, with no check on the object type.
            this.UpdateStatus(semObjects, adGroupStatus);
        }

        /// <summary>
        /// 更新关键字状态
        /// </summary>
        /// <param name="semObjects"></param>
        /// <param name="keywordStatus"></param>
        public void UpdateKeywordStatus(IEnumerable<SEMObjectBase> semObjects, string keywordStatus)
        {
            // Same pass-through to UpdateStatus. For example, keywords and ads given here end up
            // with the same Status write.
            this.UpdateStatus(semObjects, keywordStatus);
        }

        /// <summary>
        /// 更新创意状态
        /// </summary>
        /// <param name="semObjects"></param>
        /// <param name="adStatus"></param>
        public void UpdateAdStatus(IEnumerable<SEMObjectBase> semObjects, string adStatus)
        {
            // Same pass-through to UpdateStatus as the campaign, ad group and keyword wrappers.
            this.UpdateStatus(semObjects, adStatus);
        }

        /// <summary>
        /// 复制当前级对象
        /// </summary>
        /// <param name="toSEMObject"></param>
        /// <param name="fromSEMObject"></param>
        /// <param name="objectDetailType">要复制的父级对象类型，如果为keyword,则复制父节点下的关键字</param>
        /// <param name="semObjects"></param>
        /// <param name="isShallowCopy">true为深度复制</param>
        /// <returns></returns>
        public IEnumerable<SEMObjectBase> CopyObjects(SEMObjectBase toSEMObject, SEMObjectBase fromSEMObject, SEMObjectDetailType objectDetailType, IEnumerable<SEMObjectBase> semObjects, bool isShallowCopy)
        {
            // Passes every argument on unchanged and adds false as the final flag of the
            // six-argument overload.
            return CopyObjects(toSEMObject, fromSEMObject, objectDetailType, semObjects, isShallowCopy, false);
        }
    }
}
