/*
 * Routes object-management requests to a data service bound to one account. Each method finds the
 * account an object sits under, often falling back to the current account. It asks
 * DataServiceFactroy for a data service for that account and the service provider, then forwards
 * the call to the service's Business, Query, Update, Delete or Common part. Merges and batch
 * validation-error writes run inside a ChangeNotificationDisabler, so notifications stay off while
 * data is written. State resets clear bit flags on the objects, then walk up the parent chain,
 * clearing descendant bits that no child still justifies. Batch methods take the account from the
 * first object and send the whole batch through that one data service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting;
using GarveRel.DataAccess;
using GarveRel.OptionConfig;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// Sense SEM Objects Management Manager
    /// </summary>
    public sealed partial class SEMObjectManagementManager
        : SEMManagementManagerBase, ISEMObjectManagementExt, ISEMObjectManagement
    {
        /// <summary>
        /// Merge all objects of the same type and detailtype
        /// </summary>		
        /// <param name="semObjects">semObjects to be merged</param>
        /// <param name="objectDetailType">the DetailType of objects</param>
        /// <param name="isOverwrite">whether need overwirte the original object</param>
        /// <param name="removeNonexistentObjects">whether remove nonexistent objects</param>
        public void Merge(SEMObjectBase parentObject, IEnumerable<SEMObjectBase> semObjects,
            SEMObjectDetailType objectDetailType, bool isOverwrite, bool removeNonexistentObjects)
        {
            // Disable notification.
            using (new ChangeNotificationDisabler(ChangeService))
            {
                // The null check sits inside the using block, so the disabler is built and
                // disposed even when nothing is merged.
                if (semObjects == null)
                {
                    return;
                }

                SEMAccountBase account = null;

                // For a User parent there is no Account ancestor to climb to, so the first merged
                // object itself is taken as the account; if it is not a SEMAccountBase the cast
                // gives null and the method returns below. Any other parent is walked up to its
                // Account ancestor.
                if (parentObject.ObjectType == SEMObjectType.User)
                {
                    account = semObjects.FirstOrDefault() as SEMAccountBase;
                }
                else
                {
                    account = parentObject.GetParentByParentType(SEMObjectType.Account) as SEMAccountBase;
                }

                // Without an account no data service can be built, so the merge is skipped and
                // nothing reports it.
                if (account == null)
                {
                    return;
                }

                ISEMObjectDataService objDataService =
                    DataServiceFactroy.CreateDataService(account, serviceProvider);

                // isOverwrite and removeNonexistentObjects are passed through unchanged; their
                // effect is decided in the business layer.
                objDataService.Business.Merge(parentObject, semObjects, objectDetailType,
                    isOverwrite, removeNonexistentObjects);
            }
        }

        /// <summary>
        /// 将匹配到的东西创建到数据库里面.
        /// </summary>
        /// <param name="mergeObejcts"></param>
        /// <param name="objectDetailType"></param>
        public void Merge(SEMAccountBase account,
            Dictionary<SEMObjectBase, List<SEMObjectBase>> mergeObejcts, SEMObjectDetailType objectDetailType)
        {
            // Disable notification.
            using (new ChangeNotificationDisabler(ChangeService))
            {
                // Each early return here still leaves through the using block, so the notification
                // state is restored.
                if (account == null)
                {
                    return;
                }

                // Count() on the dictionary is the LINQ extension; for a collection it reads the
                // stored count rather than enumerating.
                if (mergeObejcts == null || mergeObejcts.Count() == 0)
                {
                    return;
                }

                // Only keyword, negative-keyword, ad group and creative merges go through this
                // dictionary form (the latest update's changed objects). Any other detail type is
                // silently ignored.
                switch (objectDetailType)
                {
                    case SEMObjectDetailType.CAMPAIGNNEGATIVEKEYWORD:
                    case SEMObjectDetailType.ADGROUPNEGATIVEKEYWORD:
                    case SEMObjectDetailType.PhoenixKeyword:
                    case SEMObjectDetailType.PhoenixAdGroup:
                    case SEMObjectDetailType.PhoenixAd:
                        break;
                    default:
                        return;
                }

                ISEMObjectDataService objDataService =
                    DataServiceFactroy.CreateDataService(account, serviceProvider);

                // Unlike the other Merge overload, no parent object is passed: the dictionary
                // itself pairs each object with the list it merges with.
                objDataService.Business.Merge(mergeObejcts, objectDetailType);
            }
        }

        /// <summary>
        /// Create object in to all other account.
        /// </summary>
        /// <param name="parentObject"></param>
        /// <param name="semObjects"></param>
        public void AllAccountCreateObjects(SEMObjectBase parentObject, IEnumerable<SEMObjectBase> semObjects)
        {
            if (semObjects == null || semObjects.Count() == 0)
            {
                return;
            }

            // The account is always taken from parentObject's Account ancestor; there is no
            // User-level case as in Merge.
            SEMAccountBase account = parentObject.GetParentByParentType(SEMObjectType.Account) as SEMAccountBase;

            if (account == null)
            {
                return;
            }

            ISEMObjectDataService objDataService =
                DataServiceFactroy.CreateDataService(account, serviceProvider);

            // The downloaded objects are the server's: their backup copies are what an upload compares changes with.
            objDataService.Business.Active(semObjects);
        }

        /// <summary>
        /// Deletes data in the account that parentObject belongs to, with isIncludedFolders
        /// forwarded to DeleteAllData.
        /// </summary>
        public void AllAccountDeleteObjects(SEMObjectBase parentObject, IEnumerable<SEMObjectBase> semObjects, bool isIncludedFolders)
        {
            // Only parentObject is checked here. semObjects is passed on as given: null stands for
            // all the account's objects, an empty list for none.
            if (parentObject == null)
            {
                return;
            }

            SEMAccountBase account = parentObject.GetParentByParentType(SEMObjectType.Account) as SEMAccountBase;

            if (account == null)
            {
                return;
            }

            ISEMObjectDataService objDataService =
                DataServiceFactroy.CreateDataService(account, serviceProvider);

            objDataService.Delete.DeleteAllData(semObjects, isIncludedFolders);
        }

        /// <summary>
        /// return a new name
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="objectType"></param>
        /// <returns></returns>
        public string GetUniqueObjectname(SEMObjectBase parent, SEMObjectDetailType objectType)
        {
            // No Account ancestor yields an empty string rather than null, so callers always get a
            // string back.
            SEMAccountBase account = parent.GetParentByParentType(SEMObjectType.Account) as SEMAccountBase;

            if (account == null)
            {
                return "";
            }

            ISEMObjectDataService objDataService =
                DataServiceFactroy.CreateDataService(account, serviceProvider);

            return objDataService.Query.GetUniqueObjectname(parent, objectType);
        }

        /// <summary>
        /// Returns null, not an empty sequence, both when no Account ancestor exists and when the
        /// query gives null; callers must test for null before enumerating.
        /// </summary>
        public IEnumerable<SEMObjectValidationResult> GetObjectValidationErrors(SEMObjectBase semObject)
        {
            SEMAccountBase account = semObject.GetParentByParentType(SEMObjectType.Account) as SEMAccountBase;

            if (account == null)
            {
                return null;
            }

            ISEMObjectDataService objDataService =
                DataServiceFactroy.CreateDataService(account, serviceProvider);

            IEnumerable<SEMObjectValidationResult> results =
                objDataService.Query.GetObjectValidationErrors(semObject);

            if (results != null)
            {
                return results;
            }
            return null;
        }

        public void SetObjectValidationErrors(SEMObjectBase semObject, IEnumerable<SEMObjectValidationResult> errors)
        {
            // Forwards with errorState set to null, which the three-argument overload passes on
            // unchanged to Update.SetObjectValidationErrors.
            this.SetObjectValidationErrors(semObject, null, errors);
        }

        public void SetObjectValidationErrors(SEMObjectBase semObject, SEMObjectStates? errorState, IEnumerable<SEMObjectValidationResult> errors)
        {
            // Unlike Merge and the query methods, a missing Account ancestor does not end the
            // call: the current account is used instead.
            SEMAccountBase account = (semObject.GetParentByParentType(SEMObjectType.Account) as SEMAccountBase)
                ?? this.CurrentAccount;

            ISEMObjectDataService objDataService =
                DataServiceFactroy.CreateDataService(account, serviceProvider);

            objDataService.Update.SetObjectValidationErrors(semObject, errorState, errors);
        }

        public void CleanBatchObjectsValidationErrors(IEnumerable<SEMObjectBase> semObjs)
        {
            if (semObjs == null || semObjs.Count() == 0)
            {
                return;
            }

            // Only the first object's account is looked up; every object in semObjs is cleared
            // through that one data service.
            SEMAccountBase account = semObjs.First().GetParentByParentType(SEMObjectType.Account)
                                               as SEMAccountBase ?? this.CurrentAccount;

            ISEMObjectDataService objDataService =
                DataServiceFactroy.CreateDataService(account, serviceProvider);

            objDataService.Delete.CleanBatchObjectsValidationErrors(semObjs);
        }

        /// <summary>
        /// it is the same error.
        /// </summary>
        public void SetObjectsValidationErrors(IEnumerable<SEMObjectBase> semObjects, IEnumerable<SEMObjectValidationResult> errors)
        {
            // Uses AUDITERROR as the state and isPairMode false, so every object gets the full
            // errors sequence rather than one entry each.
            this.BatchSetObjectsValidationErrors(semObjects, errors, SEMObjectStates.AUDITERROR, false);
        }

        /// <summary>
        /// we suppose the number of error must be equal to the SEMObject list.
        /// </summary>
        public void BatchSetObjectsValidationErrors(IEnumerable<SEMObjectBase> semObjects, IEnumerable<SEMObjectValidationResult> errors,
            SEMObjectStates errorState, bool isPairMode)
        {
            if (semObjects == null || semObjects.Count() == 0)
            {
                return;
            }

            using (new ChangeNotificationDisabler(ChangeService))
            {
                // Construct new dictionary
                Dictionary<SEMObjectKey, IEnumerable<SEMObjectValidationResult>> dicErrors
                    = new Dictionary<SEMObjectKey, IEnumerable<SEMObjectValidationResult>>();

                IEnumerator<SEMObjectValidationResult> enumerator = errors.GetEnumerator();

                // Pair mode matches objects to errors by position. Example: objects A, B, C with
                // errors e1, e2, e3 give A→[e1], B→[e2], C→[e3]. The equal-count rule in the
                // summary is what keeps each object paired with its own error.
                if (isPairMode)
                {
                    foreach (SEMObjectBase semObject in semObjects)
                    {
                        // Advances the error enumerator once per object, in step with the foreach,
                        // before Current is read.
                        enumerator.MoveNext();

                        List<SEMObjectValidationResult> objectErrors = new List<SEMObjectValidationResult>();
                        objectErrors.Add(enumerator.Current);
                        // Dictionary.Add throws ArgumentException on a duplicate key, so two
                        // objects yielding equal SEMObjectKey values cannot share one call.
                        dicErrors.Add(new SEMObjectKey(semObject), objectErrors);
                    }
                }
                else
                {
                    foreach (SEMObjectBase semObject in semObjects)
                    {
                        // Every key maps to the same errors reference; the sequence is not copied
                        // for each object.
                        dicErrors.Add(new SEMObjectKey(semObject), errors);
                    }
                }

                // The account is taken after the dictionary is built, still from the first object,
                // with the current account as fallback.
                SEMAccountBase account = semObjects.First().GetParentByParentType(SEMObjectType.Account)
                                                   as SEMAccountBase ?? this.CurrentAccount;

                ISEMObjectDataService objDataService =
                    DataServiceFactroy.CreateDataService(account, serviceProvider);

                // Both the object list and the key-to-errors map go to the business layer together
                // with errorState.
                objDataService.Business.SetObjectsValidationErrors(semObjects, dicErrors, errorState);
            }
        }

        /// <summary>
        /// Works like pair mode above, but each object takes a whole inner sequence: the nth object
        /// gets the nth sequence of errors as is, so errors needs at least as many entries as
        /// semObjects.
        /// </summary>
        public void BatchSetObjectsValidationErrors(IEnumerable<SEMObjectBase> semObjects,
            IEnumerable<IEnumerable<SEMObjectValidationResult>> errors,
            SEMObjectStates errorState)
        {
            if (semObjects == null || semObjects.Count() == 0)
            {
                return;
            }

            using (new ChangeNotificationDisabler(ChangeService))
            {
                // Construct new dictionary
                Dictionary<SEMObjectKey, IEnumerable<SEMObjectValidationResult>> dicErrors
                    = new Dictionary<SEMObjectKey, IEnumerable<SEMObjectValidationResult>>();

                IEnumerator<IEnumerable<SEMObjectValidationResult>> enumerator = errors.GetEnumerator();

                foreach (SEMObjectBase semObject in semObjects)
                {
                    enumerator.MoveNext();
                    dicErrors.Add(new SEMObjectKey(semObject), enumerator.Current);
                }

                SEMAccountBase account = semObjects.First().GetParentByParentType(SEMObjectType.Account)
                                                   as SEMAccountBase ?? this.CurrentAccount;

                ISEMObjectDataService objDataService =
                    DataServiceFactroy.CreateDataService(account, serviceProvider);

                objDataService.Business.SetObjectsValidationErrors(semObjects, dicErrors, errorState);
            }
        }

        public void SetObjectState(SEMObjectBase semObject, SEMObjectStates state)
        {
            SEMAccountBase account = semObject.GetParentByParentType(SEMObjectType.Account)
                                               as SEMAccountBase ?? this.CurrentAccount;

            ISEMObjectDataService objDataService =
                DataServiceFactroy.CreateDataService(account, serviceProvider);

            // Wraps the single object in an array and reuses the batch Update call with the same
            // true flag as SetObjectsState.
            objDataService.Update.SetObjectsState(new SEMObjectBase[] { semObject }, state, true);
        }

        public void SetObjectsState(IEnumerable<SEMObjectBase> semObjs, SEMObjectStates state)
        {
            // There is no null or empty check here: First() throws InvalidOperationException on an
            // empty sequence.
            SEMAccountBase account = semObjs.First().GetParentByParentType(SEMObjectType.Account)
                                               as SEMAccountBase ?? this.CurrentAccount;

            ISEMObjectDataService objDataService =
                DataServiceFactroy.CreateDataService(account, serviceProvider);

            objDataService.Update.SetObjectsState(semObjs, state, true);
        }

        public void ResetObjectState(SEMObjectBase semObject, SEMObjectStates state)
        {
            // Clears the given bits with AND-NOT and keeps the others. Example: LocalState 0b0110
            // and state 0b0010 give 0b0100. The parents are reset afterwards, once the object's
            // own bits are written.
            UpdateObject(semObject, "LocalState",
                (SEMObjectStates)((long)semObject.LocalState & ~(long)state));
            this.ResetBatchParentsState(new SEMObjectBase[] { semObject }, state);
        }

        public void ResetBatchObjectsState(IEnumerable<SEMObjectBase> semObjs, SEMObjectStates state)
        {
            IList<SEMObjectStates> objectStates =
                new List<SEMObjectStates>(semObjs.Count());

            foreach (SEMObjectBase semObject in semObjs)
            {
                // New states are built in iteration order, so objectStates lines up index by index
                // with semObjs when passed to UpdateObjects.
                objectStates.Add((SEMObjectStates)(long)(semObject.LocalState & ~state));
            }

            UpdateObjects(semObjs, "LocalState", objectStates);
            // Parents are reconciled only after the objects' own LocalState is written, keeping
            // the same order as ResetObjectState.
            this.ResetBatchParentsState(semObjs, state);
        }

        /// <summary>
        /// Handles one level per call. A parent loses the descendant form of state when three
        /// things hold: it has no descendants with the self form, it has none with the descendant
        /// form, and its LocalState holds every descendant bit. If any parent changes, the method
        /// recurses on all parents found at this level. It stops when no parent needs a change or
        /// no parents are found.
        /// </summary>
        private void ResetBatchParentsState(IEnumerable<SEMObjectBase> semObjs, SEMObjectStates state)
        {
            if (semObjs == null)
            {
                LogUtil.Fatal("ResetParentsState(IEnumerable<SEMObjectBase>, SEMObjectState) argument error");
                return;
            }

            if (0 >= semObjs.Count())
            {
                return;
            }

            IEnumerable<SEMObjectBase> parents = GetObjectsParent(semObjs);

            if (parents == null)
            {
                return;
            }

            IList<SEMObjectBase> iParents = parents.ToList();

            if (iParents == null || 0 >= iParents.Count())
            {
                return;
            }
            // SEMObjectStateManager splits state into a descendant form and a self form; a parent
            // keeps its descendant bit while any descendant still carries either.
            SEMObjectStates descendantState = SEMObjectStateManager.MapState2DescendentState(state);
            SEMObjectStates selfState = SEMObjectStateManager.MapState2SelfState(state);
            // Update parents' state
            IList<SEMObjectBase> updateParents = new List<SEMObjectBase>();
            IList<SEMObjectStates> updateStates = new List<SEMObjectStates>();
            // Each helper returns one flag per parent in iParents order; the length check below
            // guards that index match before the loop relies on it.
            bool[] isParentsHasSelfState = SEMObjectStateManager.HasSuchDescendantsBatch(iParents, selfState);
            bool[] isParentsHasDescendantState = SEMObjectStateManager.HasSuchDescendantsBatch(iParents, descendantState);

            if (isParentsHasSelfState == null || isParentsHasSelfState.Length != iParents.Count ||
                isParentsHasDescendantState == null || isParentsHasDescendantState.Length != iParents.Count)
            {
                LogUtil.Fatal("bool[] isParentsHasSuchState = HasSuchDescendantsBatch(parents.ToList(), state) invoke errror.");
                return;
            }

            for (int index = 0; index < isParentsHasSelfState.Length && index < isParentsHasDescendantState.Length; index++)
            {
                // The bit test needs all bits of descendantState set, not just one, before the
                // parent is cleared.
                if (!isParentsHasSelfState[index] && !isParentsHasDescendantState[index] &&
                    (long)((long)iParents[index].LocalState & (long)descendantState) == (long)descendantState)
                {
                    updateParents.Add(iParents[index]);
                    // The new state clears only the descendant bits and leaves the parent's other
                    // flags as they were.
                    updateStates.Add((SEMObjectStates)(long)((long)iParents[index].LocalState & ~(long)descendantState));
                }
            }

            if (0 < updateParents.Count)
            {
                UpdateObjects(updateParents, "LocalState", updateStates);
                // Recurses with descendantState as the new state, so at the next level it is
                // mapped again into self and descendant forms.
                this.ResetBatchParentsState(iParents, descendantState);
            }
        }

        /// <summary>
        /// Maps a child's flags to the saved forms a parent carries: ADDED, DELETED, PUBLISHED and
        /// UPDATED, in plain or SAVE form, each turn on the SAVE flag of that kind. Example: a
        /// child with UPDATED and SAVEDELETED gives SAVEUPDATED | SAVEDELETED; a child with none of
        /// them gives IDLE.
        /// </summary>
        private SEMObjectStates GetParentState(SEMObjectStates childState)
        {
            SEMObjectStates parentState = SEMObjectStates.IDLE;

            if ((long)(childState & SEMObjectStates.ADDED) == (long)SEMObjectStates.ADDED ||
                (long)(childState & SEMObjectStates.SAVEADDED) == (long)SEMObjectStates.SAVEADDED)
            {
                parentState |= SEMObjectStates.SAVEADDED;
            }

            if ((long)(childState & SEMObjectStates.DELETED) == (long)SEMObjectStates.DELETED ||
               (long)(childState & SEMObjectStates.SAVEDELETED) == (long)SEMObjectStates.SAVEDELETED)
            {
                parentState |= SEMObjectStates.SAVEDELETED;
            }

            if ((long)(childState & SEMObjectStates.PUBLISHED) == (long)SEMObjectStates.PUBLISHED ||
                (long)(childState & SEMObjectStates.SAVEPUBLISHED) == (long)SEMObjectStates.SAVEPUBLISHED)
            {
                parentState |= SEMObjectStates.SAVEPUBLISHED;
            }

            if ((long)(childState & SEMObjectStates.UPDATED) == (long)SEMObjectStates.UPDATED ||
                (long)(childState & SEMObjectStates.SAVEUPDATED) == (long)SEMObjectStates.SAVEUPDATED)
            {
                parentState |= SEMObjectStates.SAVEUPDATED;
            }

            return parentState;
        }

        /// <summary>
        /// Returns an empty list, not null, for null or empty input, logging a fatal message on
        /// null; otherwise the query layer of the first object's account decides the result.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetObjectsParent(IEnumerable<SEMObjectBase> semObjs)
        {
            IList<SEMObjectBase> parents = new List<SEMObjectBase>();

            if (semObjs == null)
            {
                LogUtil.Fatal("GetObjectsParent(IEnumerable<SEMObjectBase>), argument error");
                return parents;
            }

            if (0 >= semObjs.Count())
            {
                return parents;
            }

            SEMAccountBase account =
                semObjs.First().GetParentByParentType(SEMObjectType.Account) as SEMAccountBase ??
                this.CurrentAccount;

            return DataServiceFactroy.CreateDataService(account, serviceProvider).Query.GetObjectsParent(semObjs);
        }

        public void ResetObjectStatus(SEMObjectBase semObject, SEMObjectStatus status)
        {
            // Clears the status bits in byte width, while state flags use long. The cast width
            // must match each enum's underlying range.
            UpdateObject(semObject, "SEMObjectStatus",
                (SEMObjectStatus)((byte)semObject.LocalStatus & ~(byte)status));
        }

        /// <summary>
        /// Forwards childState unchanged to the update layer; null input is logged and ignored,
        /// empty input is ignored.
        /// </summary>
        public void SetParentState(IEnumerable<SEMObjectBase> semObjs, SEMObjectStates childState)
        {
            if (semObjs == null)
            {
                LogUtil.Fatal("SetParentState(IEnumerable<SEMObjectBase>, SEMObjectState), argument null");
                return;
            }

            if (0 >= semObjs.Count())
            {
                return;
            }

            SEMAccountBase account =
                semObjs.First().GetParentByParentType(SEMObjectType.Account) as SEMAccountBase ??
                this.CurrentAccount;

            ISEMObjectDataService objDataService =
                DataServiceFactroy.CreateDataService(account, serviceProvider);

            objDataService.Update.SetParentState(semObjs, childState);
        }

        private void SetParentState(SEMObjectBase child, SEMObjectStates state)
        {
            // Wraps one child in an array so the single and batch paths share the same update
            // call.
            this.SetParentState(new SEMObjectBase[] { child }, state);
        }

        public void UpdateParentsStatusByChildren(IEnumerable<SEMObjectBase> children)
        {
            // There is no null or empty check: First() throws InvalidOperationException when
            // children is empty.
            SEMAccountBase account = children.First().GetParentByParentType(SEMObjectType.Account)
                                               as SEMAccountBase ?? this.CurrentAccount;

            ISEMObjectDataService objDataService =
                DataServiceFactroy.CreateDataService(account, serviceProvider);

            objDataService.Update.UpdateParentsStatusByChildren(children);
        }

        /// <summary>
        /// Refreshes status for every ad group and schedule under the account: ad groups with their
        /// parents included, schedules without.
        /// </summary>
        public void UpdateAccountDescendentsStatus(SEMAccountBase account)
        {
            if (account == null)
            {
                return;
            }

            // add status
            List<SEMObjectBase> adgroups = this.GetChildObjects(account,
                SEMObjectDetailType.PhoenixAdGroup, null);

            List<SEMObjectBase> schedules = this.GetChildObjects(account,
                SEMObjectDetailType.SCHEDULE, null);

            this.UpdateObjectStatus(adgroups, true);
            this.UpdateObjectStatus(schedules, false);
        }

        /// <param name="semObjs"></param>
        public void UpdateObjectStatus(IEnumerable<SEMObjectBase> semObjs, bool isIncludeParent)
        {
            // Null and empty input return before First() is reached, unlike SetObjectsState and
            // UpdateParentsStatusByChildren.
            if (semObjs == null || 0 >= semObjs.Count())
            {
                return;
            }

            SEMAccountBase account = semObjs.First().GetParentByParentType(SEMObjectType.Account)
                                               as SEMAccountBase ?? this.CurrentAccount;

            ISEMObjectDataService objDataService =
                DataServiceFactroy.CreateDataService(account, serviceProvider);

            objDataService.Update.UpdateObjectStatus(semObjs, isIncludeParent);
        }

        /// <summary>
        /// The reload runs with notifications off; listeners are then told once through
        /// OnComponentsLoaded. They get null when no account is current, and otherwise a list
        /// holding the current account's parent.
        /// </summary>
        public void ReloadAccountDescendants()
        {
            using (new ChangeNotificationDisabler(ChangeService))
            {
                // Reload all descendants.
                DataServiceFactroy.CreateDataService(this.CurrentAccount,
                    serviceProvider).Business.Reload();
            }

            if (this.CurrentAccount == null)
            {
                this.ChangeService.OnComponentsLoaded(null);
                return;
            }

            // Only in this editor mode is the idea data refreshed: an empty manager loads its
            // package, a non-empty one rebinds its existing data.
            if (SEMObjectServicesContainer.IsPhoenixEditor)
            {
                AOIdeaManager aoIdeaManager = AOIdeaEngine.Instance.GetAOIdeaManager(this.CurrentAccount);

                if (aoIdeaManager.IsEmpty())
                {
                    AOIdeaEngine.Instance.LoadAOPackage(this.currentAccount);
                }
                else
                {
                    aoIdeaManager.DataBind();
                }

                // The tab refresh is pushed only when a tab for the current account's ID is open.
                if (this.CurrentAccount != null &&
                    AOStateManager.Instance.IsAOTabOpen(this.CurrentAccount.ID))
                {
                    //gotoimprove tab icon changed push
                    AOStateManager.Instance.OnOpenAOTab();
                }

                AORefreshManager.Instance.OnRefreshRibbon();
                // force refresh all keywords/adgroups
                // because download action is user invoked, we should give
                // advices on it.
                AOQueueManager.Instance.ForceRefresh = true;
            }

            List<SEMObjectBase> objectsChanged = new List<SEMObjectBase>();
            // The account's parent, not the account, is reported as the changed object.
            objectsChanged.Add(this.CurrentAccount.Parent);
            this.ChangeService.OnComponentsLoaded(objectsChanged);
        }

        public SEMObjectBase GetParent(SEMObjectBase child)
        {
            // Users and accounts return null here; any other object is looked up by its ParentID
            // and parent detail type.
            if (child.ObjectType == SEMObjectType.User || child.ObjectType == SEMObjectType.Account)
            {
                return null;
            }
            return this.GetObject(child, child.ParentID, child.ParentObjectDetailType);
        }

        /// <summary>
        /// The lookup runs in the current account's data service by ID and detail type alone,
        /// whatever account the parent argument sits under.
        /// </summary>
        public SEMObjectBase GetObject(SEMObjectBase parent, long parentID, SEMObjectDetailType parentDetailType)
        {
            ISEMObjectDataService objDataService =
                DataServiceFactroy.CreateDataService(this.CurrentAccount, serviceProvider);

            return objDataService.Query.GetObject(parentID, parentDetailType);
        }

        public void EnsureAllPerformanceExist(DistributionTypes showType, DateTime startDate, DateTime endDate)
        {
            // The data service is built with no account or provider; the current account goes to
            // EnsurePerformanceTableExist instead, with the date range and show type.
            ISEMObjectDataService objDataService =
                DataServiceFactroy.CreateDataService(null, null);

            objDataService.Common.EnsurePerformanceTableExist(this.currentAccount, startDate, endDate, showType);
        }

        /// <summary>
        /// 取得所有的Users.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<SEMObjectBase> GetAllUsers()
        {
            // Casting null to SEMObjectBase picks the user overload, which then chooses the search
            // engine from the editor mode.
            return this.GetAllUsers((SEMObjectBase)null);
        }

        /// <summary>
        /// 取得所有的Users.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<SEMObjectBase> GetAllUsers(SearchEngineType
            searchEngine)
        {
            IEnumerable<SEMObjectBase> result = null;

            // Disable notification.
            using (new ChangeNotificationDisabler(ChangeService))
            {
                // Built with no account or provider: the search engine alone selects which users
                // come back, with notifications off during the query.
                ISEMObjectDataService objDataService =
                    DataServiceFactroy.CreateDataService(null, null);

                result = objDataService.Common.GetAllUsers(searchEngine);
            }

            return result;
        }

        /// <summary>
        /// 取得所有的Users: those of the user's search engine, or of the editor's engine when user is null.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetAllUsers(SEMObjectBase user)
        {
            // A non-null user passes its own SearchEngineID. With null, the editor-mode flag picks
            // one of the two engine values.
            return this.GetAllUsers(user != null ? user.SearchEngineID
                : (SEMObjectServicesContainer.IsPhoenixEditor ? SearchEngineType.Phoenix : SearchEngineType.Beidou));
        }
    }
}
