/*
 * Copies, creates, deletes and reverts SEM objects, keeping the in-memory object tree, the change
 * notifications and the data store in step. Creation sets each new object's Parent under a lock on
 * that parent, with OnComponentsAdding and OnComponentsAdded calls around the assignment. It then
 * inserts the objects into the account's store in batches of 20000, optionally recurses into
 * descendants through CreateAllChildren, and attaches the objects to the parent's child list. If a
 * step fails, it removes the objects from their parents and rethrows. Validation then runs on the
 * new objects and their related objects, and Phoenix accounts also re-validate in-memory parents.
 * Progress goes through the shared TaskRunner instance, where each method opens a nested level
 * with weighted steps and the cancel-aware paths poll IsCancelPending between steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.DataAccess;
using GarveRel.Shared;
using GarveRel.Shared.ProgressTask;
using GarveRel.OptionConfig;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement
{
    public sealed partial class SEMObjectManagementManager : SEMManagementManagerBase, ISEMObjectManagementExt, ISEMObjectManagement
    {
        /// <summary>
        /// Converts each parent's group of objects into new objects through ISEMObjectConversion,
        /// gives them that same parent, saves them in batches and then validates them.
        /// </summary>
        public void CopyObjects(IEnumerable<SEMObjectBase> allCopiedSemObjs)
        {
            // Null or empty input returns before any progress level is opened, so no matching
            // EndNewLevelProgressTask is owed.
            if (null == allCopiedSemObjs || 0 >= allCopiedSemObjs.Count()) return;

            TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();
            TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.1));

            // Copies cannot be produced without the converter, so the method logs and throws
            // rather than returning silently.
            ISEMObjectConversion converter = GetService<ISEMObjectConversion>();
            if (null == converter)
            {
                LogUtil.Fatal("No converter found");
                throw new NotImplementedException("Fatal error, please add log here");
            }

            // Generate copied obj by group
            var copiedSemObjsGroupByParent = allCopiedSemObjs.GroupBy(item => item.Parent);
            // Grouping by Parent gives one ConvertTo call per target parent; five objects under
            // parents A and B give two groups and two converter calls.
            int groupCopiedSemObjsCount = copiedSemObjsGroupByParent.Count();
            if (null == copiedSemObjsGroupByParent || 0 >= groupCopiedSemObjsCount) return;

            var totalCopiedSemObjs = new List<SEMObjectBase>();
            using (new ChangeNotificationDisabler(ChangeService))
            {
                foreach (var copiedSemObjs in copiedSemObjsGroupByParent)
                {
                    IEnumerable<SEMObjectBase> generatedSemObjs = null;

                    // In the Phoenix editor the target detail type is that of the group's first
                    // object; otherwise it is the child detail type the parent declares.
                    if (SEMObjectServicesContainer.IsPhoenixEditor)
                    {
                        generatedSemObjs = converter.ConvertTo(copiedSemObjs, copiedSemObjs.Key, copiedSemObjs.First().ObjectDetailType, false);
                    }
                    else
                    {
                        generatedSemObjs = converter.ConvertTo(copiedSemObjs, copiedSemObjs.Key, copiedSemObjs.Key.ChildObjectDetailType, false);
                    }

                    // The lists passed to these notifications hold the objects generated in this
                    // pass.
                    ChangeService.OnComponentsAdding(generatedSemObjs);

                    using (new ChangeNotificationDisabler(ChangeService))
                    {
                        foreach (var semObj in generatedSemObjs)
                        {
                            // The rollback in the catch block takes the same lock on the parent,
                            // so on one parent, assigning Parent and removing children never
                            // interleave across threads.
                            lock (copiedSemObjs.Key)
                            {
                                semObj.Parent = copiedSemObjs.Key;
                            }
                        }
                    }

                    ChangeService.OnComponentsAdded(generatedSemObjs);

                    // Copies are only collected here. They are saved, and only then passed to
                    // AddChildren, after the loop.
                    totalCopiedSemObjs.AddRange(generatedSemObjs);
                }
            }

            // This return lies outside the try/finally that normally closes the level, so the
            // level is closed here.
            if (0 >= totalCopiedSemObjs.Count)
            {
                TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
                return;
            }

            TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.2));

            try
            {
                #region 批量保存

                // iBatchNum is the ceiling of count over batch size: 45000 copies give 2 full
                // batches plus 5000 left, so 3. The two full inserts and the closing step each
                // advance progress by 0.5 / 3.
                int batchCount = 20000;
                int totalCount = 0;
                var dbObjList = new List<SEMObjectBase>();
                int iAllCount = totalCopiedSemObjs.Count();
                int iBatchNum = iAllCount % batchCount == 0 ? (iAllCount / batchCount) : (iAllCount / batchCount + 1);

                Add addService = DataServiceFactroy.CreateDataService(CurrentAccount, serviceProvider).Add;
                foreach (SEMObjectBase semObj in totalCopiedSemObjs)
                {
                    dbObjList.Add(semObj);
                    totalCount++;
                    // A full buffer is inserted and cleared, and the counter restarts at zero for
                    // the next batch.
                    if (totalCount >= batchCount)
                    {
                        addService.Insert(dbObjList);
                        dbObjList.Clear();
                        totalCount = 0;
                        TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.5 / iBatchNum));
                    }
                }
                // The remainder, fewer than batchCount objects, is inserted here; when the count
                // divides evenly the buffer is already empty and nothing is inserted.
                if (totalCount < batchCount && totalCount > 0)
                {
                    addService.Insert(dbObjList);
                    dbObjList.Clear();
                    totalCount = 0;
                }
                TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.5 / iBatchNum));

                #endregion 批量保存

                //take the parent sem objects to set relations with their children
                copiedSemObjsGroupByParent = totalCopiedSemObjs.GroupBy(item => item.Parent);
                // Regrouping by the Parent assigned during generation gives one AddChildren call
                // per target parent.
                groupCopiedSemObjsCount = copiedSemObjsGroupByParent.Count();
                if (null == copiedSemObjsGroupByParent || 0 >= groupCopiedSemObjsCount) return;

                using (new ChangeNotificationDisabler(ChangeService))
                {
                    foreach (var copiedSemObj in copiedSemObjsGroupByParent)
                    {
                        copiedSemObj.Key.AddChildren(copiedSemObj);
                    }
                }

                // Validation runs inside a ProgressTaskDisabler scope, and this method reports its
                // own fixed 0.1 step afterwards.
                using (new ProgressTaskDisabler())
                {
                    ValidateCopiedObjects(totalCopiedSemObjs, true);
                }

                TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.1));

                using (new ProgressTaskDisabler())
                {
                    ValidateRelatedObjects(totalCopiedSemObjs);

                    // Whether in-memory parents are re-validated depends on the current account's
                    // SearchEngineID, not on the objects'.
                    if (SearchEngineType.Phoenix == CurrentAccount.SearchEngineID)
                    {
                        ValidateInMemoryParentObjects(totalCopiedSemObjs);
                    }
                }

                TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.1));
            }
            catch
            {
                // Each copy whose parent still lists it as a child is removed under that parent's
                // lock, and the exception is rethrown. Copies that have a Parent but were never
                // passed to AddChildren fail HasChild and are left as they are.
                var dbObjs = totalCopiedSemObjs.ToList();
                for (int i = 0; i < dbObjs.Count; ++i)
                {
                    var parent = dbObjs[i].Parent;
                    if (null != parent)
                    {
                        lock (parent)
                        {
                            if (parent.HasChild(dbObjs[i])) dbObjs[i].RemoveFromParent();
                        }
                    }
                }

                throw;
            }
            finally
            {
                // This step runs on success, on failure and on the early return inside the try, so
                // the level opened at the start is closed on each of those paths.
                TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.1));
                TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
            }
        }

        #region 将OpHandler中本方法移过来

        /// <summary>
        /// Recursive: saves every child collection of the given objects, grouped by ObjectType,
        /// then recurses into each non-leaf type group so deeper levels are saved after their
        /// parents. Half of this level's progress goes to saving and half to recursion. If an
        /// object has no child collections at all, it is skipped and the remaining objects are
        /// still handled.
        /// </summary>
        private void CreateAllChildren(IEnumerable<SEMObjectBase> semObjs,bool hasCancel)
        {
            // The level has two halves: dbProgressTask covers saving this depth, and
            // detailProgressTask covers recursion into deeper ones.
            TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();

            // Children are pooled by ObjectType so each type is inserted in its own batches. Two
            // parents whose type-T collections hold 3 and 4 objects give one entry for T holding 7
            // objects.
            IDictionary<SEMObjectType, List<SEMObjectBase>> dicChildrenSEMObjs = new Dictionary<SEMObjectType, List<SEMObjectBase>>();
            ProgressTask dbProgressTask = TaskRunner.TaskRunnerInstance.AddProgressTask(0.5);

            IEnumerable<IEnumerable<SEMObjectBase>> childCollections;
            List<SEMObjectBase> children;
            List<SEMObjectBase> dicChildren;

            foreach (SEMObjectBase semObj in semObjs)
            {
                childCollections = semObj.GetAllChildrenCollections();
                if (null == childCollections) continue;

                foreach (IEnumerable<SEMObjectBase> childCollection in childCollections)
                {
                    // ToList reads the collection once, so the notifications, the parent
                    // assignment and the pooling all see the same children.
                    children = childCollection.ToList();

                    if (children == null || 0 >= children.Count) continue;

                    ChangeService.OnComponentsAdding(children);

                    using (new ChangeNotificationDisabler(ChangeService))
                    {
                        lock(semObj)
                        {
                            foreach (SEMObjectBase child in children)
                            {
                                child.Parent = semObj;
                            }
                        }
                    }

                    ChangeService.OnComponentsAdded(children);

                    // The key comes from the first child, so each collection is treated as holding
                    // a single type.
                    if (!dicChildrenSEMObjs.TryGetValue(children.FirstOrDefault().ObjectType, out dicChildren))
                    {
                        dicChildren = new List<SEMObjectBase>();
                        dicChildrenSEMObjs.Add(children.FirstOrDefault().ObjectType, dicChildren);
                    }
                    dicChildren.AddRange(children);
                }
            }

            Add addService = DataServiceFactroy.CreateDataService(CurrentAccount, serviceProvider).Add;
            foreach (List<SEMObjectBase> sameTypeChildren in dicChildrenSEMObjs.Values)
            {
                #region 批量保存

                int batchCount = 20000;
                int totalCount = 0;
                var dbObjList = new List<SEMObjectBase>();

                try
                {
                    // With hasCancel set, a pending cancel is checked before this type's batches
                    // and again before its trailing partial batch; returning skips the remaining
                    // types and all recursion.
                    if (hasCancel && (TaskRunner.TaskRunnerInstance.IsCancelPending)) return;
                    foreach (SEMObjectBase semObj in sameTypeChildren)
                    {
                        dbObjList.Add(semObj);
                        totalCount++;
                        if (totalCount >= batchCount)
                        {
                            addService.Insert(dbObjList);
                            dbObjList.Clear();
                            totalCount = 0;
                        }
                    }

                    if (hasCancel && (TaskRunner.TaskRunnerInstance.IsCancelPending)) return;
                    if (totalCount < batchCount && totalCount > 0)
                    {
                        addService.Insert(dbObjList);
                        dbObjList.Clear();
                        totalCount = 0;
                    }
                }
                catch
                {
                    // Remove from parent. The Generated ul has assigned and notified to UL list
                    var objsHasAdded = sameTypeChildren.ToList();
                    // Rollback covers the whole type group, not only the failed batch. The rethrow
                    // passes up through each recursion level to CreateObjectTree, whose catch
                    // removes the top-level objects.
                    for (int i = 0; i < objsHasAdded.Count; ++i)
                    {
                        var parent = objsHasAdded[i].Parent;
                        if (null != parent)
                        {
                            lock (parent)
                            {
                                if (parent.HasChild(objsHasAdded[i])) objsHasAdded[i].RemoveFromParent();
                            }
                        }
                    }

                    throw;
                }
                #endregion 批量保存

                // Integer division: with 3 types, each finished type reports 33 of 100 against
                // dbProgressTask.
                TaskRunner.TaskRunnerInstance.ReportProgress(100 / dicChildrenSEMObjs.Count, 100, dbProgressTask);

            }

            TaskRunner.TaskRunnerInstance.EndProgressTask(dbProgressTask);

            // The recursion half opens its own level and gives each type group an equal share of 1
            // / number of types.
            ProgressTask detailProgressTask = TaskRunner.TaskRunnerInstance.AddProgressTask(0.5);
            TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();

            foreach (List<SEMObjectBase> sameTypeChildren in dicChildrenSEMObjs.Values)
            {
                ProgressTask bulkChildrenProgressTask = TaskRunner.TaskRunnerInstance.AddProgressTask(
                    1.0 / dicChildrenSEMObjs.Count);

                // Only non-leaf types recurse, and the first object decides for its whole group.
                if (!sameTypeChildren.FirstOrDefault().IsLeafObject)
                {
                    CreateAllChildren(sameTypeChildren, hasCancel);
                }

                TaskRunner.TaskRunnerInstance.EndProgressTask(bulkChildrenProgressTask);

            }

            // Levels close in reverse order of opening: the recursion level, then its task, then
            // this method's level.
            TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
            TaskRunner.TaskRunnerInstance.EndProgressTask(detailProgressTask);
            TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
        }

        /// <summary>
        /// Saves children under parent to the store of parent's account. With isIncludeChild their
        /// descendants are saved too, and the children join the parent's child list only when their
        /// type equals topLevelObjectType.
        /// </summary>
        private void CreateObjectTree(SEMObjectBase parent, IEnumerable<SEMObjectBase> children,bool isIncludeChild,SEMObjectType topLevelObjectType)
        {
            // These checks run before any notification or progress level, so an empty call leaves
            // nothing to undo.
            if (null == parent || children == null || 0 >= children.Count()) return;

            ChangeService.OnComponentsAdding(children);

            using (new ChangeNotificationDisabler(ChangeService))
            {
                lock(parent)
                {
                    foreach (SEMObjectBase child in children)
                    {
                        child.Parent = parent;
                    }
                }
            }

            ChangeService.OnComponentsAdded(children);

            SEMAccountBase account;
            Add addService;

            try
            {
                // The data service is built for the account found above parent, not for
                // CurrentAccount, so objects go to the store of the account they sit under.
                account = parent.GetParentByParentType(SEMObjectType.Account) as SEMAccountBase;
                addService = DataServiceFactroy.CreateDataService(account, serviceProvider).Add;

                TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();

                #region 批量保存

                int batchCount = 20000;
                int totalCount = 0;
                var objList = new List<SEMObjectBase>();
                foreach (SEMObjectBase child in children)
                {
                    objList.Add(child);
                    totalCount++;
                    if (totalCount >= batchCount)
                    {
                        addService.Insert(objList);
                        objList.Clear();
                        totalCount = 0;
                    }
                }

                if (totalCount < batchCount && totalCount > 0)
                {
                    addService.Insert(objList);
                    objList.Clear();
                    totalCount = 0;
                }
                // Saving takes 0.3 of this level when descendants follow and all of it when they
                // do not; the other 0.7 goes to CreateAllChildren.
                TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(isIncludeChild ? 0.3 : 1.0));
                #endregion 批量保存

                if (isIncludeChild && !(children.FirstOrDefault().IsLeafObject))
                {
                    ProgressTask detailProgressTask = TaskRunner.TaskRunnerInstance.AddProgressTask(0.7);
                    DateTime begindateTime = DateTime.Now;
                    // hasCancel is false, so this path never stops part way for a pending cancel.
                    CreateAllChildren(children, false);

                    LogUtil.Debug("CreateAllChild db(ms):" + (DateTime.Now - begindateTime).TotalMilliseconds);

                    TaskRunner.TaskRunnerInstance.EndProgressTask(detailProgressTask);
                }

                // The children are attached last, after saving. CreateObjects passes the first
                // object's own type, so on that path the condition holds.
                if (0 < children.Count() && children.FirstOrDefault().ObjectType == topLevelObjectType)
                {
                    using (new ChangeNotificationDisabler(ChangeService))
                    {
                        parent.AddChildren(children);
                    }
                }
            }
            catch
            {
                //has added in container and object manager
                var childs = children.ToList();
                // Each child parent still lists is removed under the parent's lock before the
                // rethrow, and the finally still closes the level opened in the try.
                for (int i = 0; i < childs.Count; ++i)
                {
                    lock (parent)
                    {
                        if (parent.HasChild(childs[i])) childs[i].RemoveFromParent();
                    }
                }

                throw;
            }
            finally
            {
                TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
            }
        }

        /// <summary>
        /// Follows CreateObjectTree, but checks IsCancelPending around the batch loop and around
        /// CreateAllChildren, which itself runs with hasCancel set.
        /// </summary>
        private void CreateObjectTreeWithCancel(SEMObjectBase parent, IEnumerable<SEMObjectBase> children, bool isIncludeChild, SEMObjectType topLevelObjectType)
        {
            if (null == parent || children == null || 0 >= children.Count()) return;

            ChangeService.OnComponentsAdding(children);

            using (new ChangeNotificationDisabler(ChangeService))
            {
                lock (parent)
                {
                    foreach (SEMObjectBase child in children)
                    {
                        child.Parent = parent;
                    }
                }
            }

            ChangeService.OnComponentsAdded(children);

            SEMAccountBase account;
            Add addService;

            try
            {
                account = parent.GetParentByParentType(SEMObjectType.Account) as SEMAccountBase;
                addService = DataServiceFactroy.CreateDataService(account, serviceProvider).Add;

                TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();

                #region 批量保存

                int batchCount = 20000;
                int totalCount = 0;
                var objList = new List<SEMObjectBase>();
                // Returning here keeps the Parent assignments and notifications made above, and
                // the finally still closes the level.
                if (TaskRunner.TaskRunnerInstance.IsCancelPending) return;
                foreach (SEMObjectBase child in children)
                {

                    objList.Add(child);
                    totalCount++;
                    if (totalCount >= batchCount)
                    {
                        addService.Insert(objList);
                        objList.Clear();
                        totalCount = 0;
                    }
                }
                // The check sits outside the loop, so full batches inserted meanwhile stay saved;
                // only the trailing partial batch is skipped.
                if (TaskRunner.TaskRunnerInstance.IsCancelPending) return;
                if (totalCount < batchCount && totalCount > 0)
                {
                    addService.Insert(objList);
                    objList.Clear();
                    totalCount = 0;
                }
                TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(isIncludeChild ? 0.3 : 1.0));
                #endregion 批量保存

                if (isIncludeChild && !(children.FirstOrDefault().IsLeafObject))
                {
                    var detailProgressTask = TaskRunner.TaskRunnerInstance.AddProgressTask(0.7);
                    // A cancel seen here or after the recursion returns before AddChildren, so the
                    // children do not join the parent's child list.
                    if (TaskRunner.TaskRunnerInstance.IsCancelPending) return;
                    CreateAllChildren(children, true);
                    if (TaskRunner.TaskRunnerInstance.IsCancelPending) return;

                    TaskRunner.TaskRunnerInstance.EndProgressTask(detailProgressTask);
                }

                if (0 < children.Count() && children.FirstOrDefault().ObjectType == topLevelObjectType)
                {
                    using (new ChangeNotificationDisabler(ChangeService))
                    {
                        parent.AddChildren(children);
                    }
                }
            }
            catch
            {
                //has added in container and object manager
                var childs = children.ToList();
                for (int i = 0; i < childs.Count; ++i)
                {
                    lock (parent)
                    {
                        if (parent.HasChild(childs[i])) childs[i].RemoveFromParent();
                    }
                }

                throw;
            }
            finally
            {
                TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
            }
        }
        #endregion

        /// <summary>
        /// Adds campaigns and their whole subtree under CurrentAccount, then validates them,
        /// checking for a pending cancel between steps.
        /// </summary>
        public void CreateCampaignTree(List<SEMObjectBase> camps)
        {
            TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();

            // 0.1
            TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.1));
            if (TaskRunner.TaskRunnerInstance.IsCancelPending) return; // cancel
            // topLevelObjectType is Campaign, so once saved the campaigns are added to
            // CurrentAccount's child list.
            CreateObjectTreeWithCancel(CurrentAccount, camps, true, SEMObjectType.Campaign);
            if (TaskRunner.TaskRunnerInstance.IsCancelPending) return; // cancel
            // 0.2
            ProgressTask validateProgressTask = TaskRunner.TaskRunnerInstance.AddProgressTask(0.2);

            using (new ProgressTaskDisabler())
            {
                //得到结果并重新加入内存
                var beginData = DateTime.Now;
                ValidateCopiedObjects(camps, true);
            }

            if (TaskRunner.TaskRunnerInstance.IsCancelPending) return; // cancel
            TaskRunner.TaskRunnerInstance.EndProgressTask(validateProgressTask);

            // 0.1
            ProgressTask validateRelatedObjects = TaskRunner.TaskRunnerInstance.AddProgressTask(0.1);

            using (new ProgressTaskDisabler())
            {
                var beginData = DateTime.Now;

                //批操作完毕后更新组关联对象如地域、否定关键字内容和计划的语言对象信息
                ValidateRelatedObjects(camps);

                if (TaskRunner.TaskRunnerInstance.IsCancelPending) return; // cancel

                //批操作完毕后更新搜索推广的关联对象如地域、否定关键字内容和计划的语言对象信息
                if (null != camps && (0 < camps.Count()) && (camps.First().SearchEngineID == SearchEngineType.Phoenix))
                {
                    // Phoenix is judged by the first campaign only, and the whole list is handled
                    // as that engine.
                    ValidateInMemoryParentObjects(camps.ToList());
                }

                if (TaskRunner.TaskRunnerInstance.IsCancelPending) return; // cancel
            }

            TaskRunner.TaskRunnerInstance.EndProgressTask(validateRelatedObjects);

            TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
        }

        #region Create, delete and revert

        /// <summary>
        /// A null child is ignored; otherwise it goes through CreateObjects with sibling validation
        /// on.
        /// </summary>
        public void CreateObject(SEMObjectBase parent, SEMObjectBase child)
        {
            if (child == null) return;
            CreateObjects(parent, new SEMObjectBase[] { child });
        }

        /// <summary>
        /// Adds new objects under parent, in the tree and in the store, then validates them and
        /// re-validates their siblings.
        /// </summary>
        public void CreateObjects(SEMObjectBase parent, IEnumerable<SEMObjectBase> children)
        {
            CreateObjects(parent, children, true);
        }

        /// <summary>
        /// Adds new objects under parent, in the tree and in the store, and validates them. Only
        /// this level is saved: the children of the new objects are created by calls of their own.
        /// needSiblingValidate re-validates the siblings of the new objects (duplicates) and, for
        /// Phoenix, the data their parents derive from them.
        /// </summary>
        public void CreateObjects(SEMObjectBase parent, IEnumerable<SEMObjectBase> children, bool needSiblingValidate)
        {
            // Null entries are dropped, and if none remain nothing is opened or saved.
            if (parent == null || children == null) return;
            List<SEMObjectBase> newObjects = children.Where(x => x != null).ToList();
            if (newObjects.Count == 0) return;

            // The progress weights 0.6, 0.3 and 0.1 add up to 1 within this level.
            TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();

            ProgressTask taskEnd = TaskRunner.TaskRunnerInstance.AddProgressTask(0.6);
            // Without descendants only these objects are saved, and passing the first object's
            // type makes CreateObjectTree attach them to parent.
            CreateObjectTree(parent, newObjects, false, newObjects[0].ObjectType);
            TaskRunner.TaskRunnerInstance.EndProgressTask(taskEnd);

            taskEnd = TaskRunner.TaskRunnerInstance.AddProgressTask(0.3);
            using (new ProgressTaskDisabler())
            {
                ValidateCopiedObjects(newObjects, false);
            }
            TaskRunner.TaskRunnerInstance.EndProgressTask(taskEnd);

            taskEnd = TaskRunner.TaskRunnerInstance.AddProgressTask(0.1);
            if (needSiblingValidate)
            {
                using (new ProgressTaskDisabler())
                {
                    ValidateRelatedObjects(newObjects);
                    // The Phoenix test reads the first new object only.
                    if (newObjects[0].SearchEngineID == SearchEngineType.Phoenix)
                    {
                        ValidateInMemoryParentObjects(newObjects);
                    }
                }
            }
            TaskRunner.TaskRunnerInstance.EndProgressTask(taskEnd);

            TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
        }

        /// <summary>
        /// Creates new objects whose Parent is already set, parent by parent.
        /// </summary>
        public void CreateObjects(IEnumerable<SEMObjectBase> semObjects)
        {
            if (semObjects == null) return;
            // Objects without a Parent are skipped. Each distinct Parent gets one CreateObjects
            // call, with its own progress level and sibling validation.
            foreach (IGrouping<SEMObjectBase, SEMObjectBase> group in semObjects.Where(x => x != null && x.Parent != null).GroupBy(x => x.Parent))
            {
                CreateObjects(group.Key, group.ToList());
            }
        }

        /// <summary>
        /// Deletes the children of semObject of the given type that match filter.
        /// </summary>
        public void DeleteObjects(SEMObjectBase semObject, string filter, SEMObjectDetailType objectType)
        {
            if (semObject == null) return;
            // The result chunk is disposed once the deletion finishes, and ToList builds the list
            // that is passed on before that.
            using (SEMObjectResultChunk<SEMObjectBase> chunk = GetObjects(semObject, 0, -1, new SEMObjectFilter(filter, objectType)))
            {
                if (chunk.Result != null)
                {
                    DeleteObjects(chunk.Result.ToList());
                }
            }
        }

        /// <summary>
        /// Marks the objects Deleted (the deletion is uploaded later) and re-validates what
        /// depends on them.
        /// </summary>
        public void DeleteObjects(IEnumerable<SEMObjectBase> semObjects)
        {
            if (semObjects == null) return;
            List<SEMObjectBase> toDelete = semObjects.Where(x => x != null).ToList();
            if (toDelete.Count == 0) return;
            // Deletion here is a status update: each object's LocalStatus becomes Deleted.
            UpdateObjectsWithDiffParent(toDelete, "LocalStatus", SEMObjectStatus.Deleted);
        }

        /// <summary>
        /// Undoes the local edits of the objects: new objects leave the tree and the store, the
        /// others take back the values of their backup, which holds their downloaded state.
        /// </summary>
        public void RevertObjects(IEnumerable<SEMObjectBase> toRevertObjects)
        {
            if (toRevertObjects == null) return;
            List<SEMObjectBase> objects = toRevertObjects.Where(x => x != null).ToList();
            if (objects.Count == 0) return;
            // The account comes from the first object, so every object is reverted through that
            // one account's data service.
            RevertObjects(objects[0].GetParentByParentType(SEMObjectType.Account) as SEMAccountBase, objects);
        }

        /// <summary>
        /// Same as RevertObjects(toRevertObjects), for objects of the account that semObject
        /// belongs to.
        /// </summary>
        public void RevertObjects(SEMObjectBase semObject, IEnumerable<SEMObjectBase> toRevertObjects)
        {
            if (semObject == null || toRevertObjects == null) return;
            List<SEMObjectBase> objects = toRevertObjects.Where(x => x != null).ToList();
            if (objects.Count == 0) return;
            // The account comes from semObject rather than from the objects themselves.
            RevertObjects(semObject.GetParentByParentType(SEMObjectType.Account) as SEMAccountBase, objects);
        }

        private void RevertObjects(SEMAccountBase account, List<SEMObjectBase> objects)
        {
            // Without an account no data service can be built, so nothing is reverted.
            if (account == null) return;
            DataService dataService = DataServiceFactroy.CreateDataService(account, this.serviceProvider);

            // New objects did not exist before the local edits.
            List<SEMObjectBase> created = objects.Where(x => x.LocalStatus == SEMObjectStatus.New).ToList();
            // New objects leave the tree under each parent's lock, are deleted from the store, and
            // are announced by the Removing/Removed pair. A new object with no Parent is only
            // deleted from the store.
            if (created.Count > 0)
            {
                ChangeService.OnComponentsRemoving(created);
                using (new ChangeNotificationDisabler(ChangeService))
                {
                    foreach (SEMObjectBase obj in created)
                    {
                        SEMObjectBase parent = obj.Parent;
                        if (parent == null) continue;
                        lock (parent)
                        {
                            if (parent.HasChild(obj)) obj.RemoveFromParent();
                        }
                    }
                }
                dataService.Delete.DeleteAllData(created, false);
                ChangeService.OnComponentsRemoved(created);
            }

            // The others get the values and status of their backup back.
            List<SEMObjectBase> edited = objects.Where(x => x.LocalStatus != SEMObjectStatus.New).ToList();
            // Backups are fetched once per ObjectDetailType, so objects of two detail types cost
            // two GetObjectsBak calls.
            foreach (IGrouping<SEMObjectDetailType, SEMObjectBase> group in edited.GroupBy(x => x.ObjectDetailType))
            {
                List<SEMObjectBase> groupObjects = group.ToList();
                using (SEMObjectCommandResult<SEMObjectBase> baks = GetObjectsBak(account, groupObjects, group.Key, -1, -1))
                {
                    // A later backup with the same ID replaces an earlier one. An object with no
                    // backup keeps its current values but is still written by UpdateObjects.
                    Dictionary<long, SEMObjectBase> bakById = new Dictionary<long, SEMObjectBase>();
                    foreach (SEMObjectBase bak in baks.Result)
                    {
                        bakById[bak.ID] = bak;
                    }
                    using (new ChangedMapDisabler())
                    {
                        foreach (SEMObjectBase obj in groupObjects)
                        {
                            SEMObjectBase bak;
                            if (bakById.TryGetValue(obj.ID, out bak))
                            {
                                bak.CopyValue(obj);
                            }
                        }
                    }
                }
                // Each type group is written to the store after its values are restored, with one
                // update call per group.
                dataService.Update.UpdateObjects(groupObjects);
            }

            // Runs only when objects other than new ones were reverted: parent statuses are
            // recomputed from their children, then the restored objects and their related objects
            // are validated again.
            if (edited.Count > 0)
            {
                UpdateParentsStatusByChildren(edited);
                ValidateInMemoryObjects(edited, null, true);
                ValidateRelatedObjects(edited);
            }
        }

        #endregion
    }
}
