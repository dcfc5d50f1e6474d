/*
 * Keeps the in-memory validation flags and checkbox summary flags of SEM objects in step with
 * their children. SetParentStateByChildren climbs the hierarchy one level per call: it rebuilds
 * four child-summary bits in LocalState for a batch, then recurses on that batch's parents. The
 * ValidateInMemoryObjects overloads form a two-stage pipeline. The out-parameter overload
 * validates children first, recursively, and then the batch itself, sorting objects into
 * dictionaries of states to set and flags to clear. The four-argument overload then writes those
 * buckets one detail type at a time. ValidateCopiedObjects and ValidateInMemoryParentObjects are
 * entry points that run this pipeline downward or upward.
 */
namespace GarveRel.SEMObjectManagement
{
    using GarveRel.SEMObjects;
	using GarveRel.Shared;
	using System;
	using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Principal;
	using GarveRel.PhoenixManagementObjects;
	using GarveRel.OptionConfig;
    using GarveRel.DataAccess;
    using GarveRel.LocationManagement;
    #region SEMObjectManagementManager
    public sealed partial class SEMObjectManagementManager : SEMManagementManagerBase, ISEMObjectManagementExt, ISEMObjectManagement
    {
        #region recuisive for setting parentstate by children
        /// <summary>
        /// Expects a batch of one detail type, either all ad groups or all campaigns. The first
        /// item decides which cast is applied to every item, and the `as` cast yields null for an
        /// item of the other type. Each call handles one level, and the recursive call at the end
        /// moves up to the parents.
        /// </summary>
        public void SetParentStateByChildren(IEnumerable<SEMObjectBase> groups)
        {
            // This is the recursion stop: nothing is done for a null or empty batch, or for a
            // batch of accounts.
            if (groups == null
                || Enumerable.Count<SEMObjectBase>(groups) == 0
                || Enumerable.FirstOrDefault<SEMObjectBase>((groups)).ObjectDetailType == SEMObjectDetailType.BeidouAccount)
            {
                return;
            }
            // The first item stands for the whole batch. An ad-group batch reads only its
            // children's own UIChecked-style bits. A campaign batch also reads the summary bits
            // its children received on the previous recursion level.
            bool isAdgroup = Enumerable.FirstOrDefault<SEMObjectBase>((groups)).ObjectDetailType == SEMObjectDetailType.BeidouAdGroup;

            // All four summary bits are cleared first so that each pass below can only add bits.
            // For example, a group with UIChecked | UIChildrenChecked | UIMSChildrenUnChecked is
            // reduced to UIChecked. The query is deferred, so UpdateObjects enumerates it
            // alongside groups and each value pairs with the object at the same position.
            IEnumerable<SEMObjectStates> newStates = Enumerable.Select<SEMObjectBase, SEMObjectStates>(groups, j => (SEMObjectStates)((long)j.LocalState & ~(long)(SEMObjectStates.UIChildrenChecked | SEMObjectStates.UIChildrenUnChecked | SEMObjectStates.UIMSChildrenChecked | SEMObjectStates.UIMSChildrenUnChecked)));
            _uniqueInstance.UpdateObjects(groups, "LocalState", newStates);


            // The Where queries in the four passes are deferred and run again at Count and again
            // inside UpdateObjects. Membership stays stable because the predicates read only the
            // children's LocalState, and this method writes only the groups' own LocalState.
            IEnumerable<SEMObjectBase> newSetCheckStateItems = null;
            if (isAdgroup)
            {
                // An ad group qualifies when at least one of its RealAllChildren has the UIChecked
                // bit. No other child bits are considered at this level.
                newSetCheckStateItems = Enumerable.Where<SEMObjectBase>(groups,
                    j =>
                    Enumerable.Any<SEMObjectBase>((j as GarveRel.Beidou.Entity.BeidouAdGroup).RealAllChildren,
                        child => (long)((long)child.LocalState & (long)SEMObjectStates.UIChecked) == (long)SEMObjectStates.UIChecked
                        ));
            }
            else
            {
                // A campaign qualifies when any child is checked itself or already carries
                // UIChildrenChecked. That second bit was written on the children by the previous,
                // lower-level call of this method.
                newSetCheckStateItems = Enumerable.Where<SEMObjectBase>(groups,
                       j =>
                       Enumerable.Any<SEMObjectBase>((j as GarveRel.Beidou.Entity.BeidouCampaign).RealAllChildren,
                           child => (long)((long)child.LocalState & (long)SEMObjectStates.UIChecked) == (long)SEMObjectStates.UIChecked
                           || (long)((long)child.LocalState & (long)SEMObjectStates.UIChildrenChecked) == (long)SEMObjectStates.UIChildrenChecked
                           ));
            }

            // Count runs the deferred filter once. UpdateObjects is skipped when no group
            // qualifies.
            if (Enumerable.Count<SEMObjectBase>((newSetCheckStateItems)) > 0)
            {
                // Only OR is used here, so a group whose children are mixed can end up with both
                // UIChildrenChecked and UIChildrenUnChecked after the next pass.
                newStates = Enumerable.Select<SEMObjectBase, SEMObjectStates>(newSetCheckStateItems, j => (SEMObjectStates)((long)j.LocalState | (long)SEMObjectStates.UIChildrenChecked));
                _uniqueInstance.UpdateObjects(newSetCheckStateItems, "LocalState", newStates);
            }

            // This pass mirrors the checked pass but looks for unchecked children. Any child with
            // UIUnChecked, or for campaigns UIChildrenUnChecked, adds UIChildrenUnChecked to the
            // parent.
            IEnumerable<SEMObjectBase> oldSetCheckStateItems = null;
            if (isAdgroup)
            {
                oldSetCheckStateItems = Enumerable.Where<SEMObjectBase>(groups,
                    j =>
                    Enumerable.Any<SEMObjectBase>((j as GarveRel.Beidou.Entity.BeidouAdGroup).RealAllChildren,
                        child => (long)((long)child.LocalState & (long)SEMObjectStates.UIUnChecked) == (long)SEMObjectStates.UIUnChecked
                        ));
            }
            else
            {
                oldSetCheckStateItems = Enumerable.Where<SEMObjectBase>(groups,
                j =>
                Enumerable.Any<SEMObjectBase>((j as GarveRel.Beidou.Entity.BeidouCampaign).RealAllChildren,
                    child => (long)((long)child.LocalState & (long)SEMObjectStates.UIUnChecked) == (long)SEMObjectStates.UIUnChecked
                    || (long)((long)child.LocalState & (long)SEMObjectStates.UIChildrenUnChecked) == (long)SEMObjectStates.UIChildrenUnChecked
                    ));
            }

            // UpdateObjects is skipped when no group has an unchecked child.
            if (Enumerable.Count<SEMObjectBase>((oldSetCheckStateItems)) > 0)
            {
                newStates = Enumerable.Select<SEMObjectBase, SEMObjectStates>(oldSetCheckStateItems, j => (SEMObjectStates)((long)j.LocalState | (long)SEMObjectStates.UIChildrenUnChecked));
                _uniqueInstance.UpdateObjects(oldSetCheckStateItems, "LocalState", newStates);
            }

            // This pass repeats the same pattern for the separate "MS" check state, using the
            // UIMSChecked and UIMSChildrenChecked bits.
            IEnumerable<SEMObjectBase> newSetMsCheckStateItems = null;
            if (isAdgroup)
            {
                newSetMsCheckStateItems = Enumerable.Where<SEMObjectBase>(groups,
                    j =>
                    Enumerable.Any<SEMObjectBase>((j as GarveRel.Beidou.Entity.BeidouAdGroup).RealAllChildren,
                        child => (long)((long)child.LocalState & (long)SEMObjectStates.UIMSChecked) == (long)SEMObjectStates.UIMSChecked
                        ));
            }
            else
            {
                newSetMsCheckStateItems = Enumerable.Where<SEMObjectBase>(groups,
                 j =>
                 Enumerable.Any<SEMObjectBase>((j as GarveRel.Beidou.Entity.BeidouCampaign).RealAllChildren,
                         child => (long)((long)child.LocalState & (long)SEMObjectStates.UIMSChecked) == (long)SEMObjectStates.UIMSChecked
                         || (long)((long)child.LocalState & (long)SEMObjectStates.UIMSChildrenChecked) == (long)SEMObjectStates.UIMSChildrenChecked
                         ));
            }

            // UpdateObjects is skipped when no group has an MS-checked child.
            if (Enumerable.Count<SEMObjectBase>((newSetMsCheckStateItems)) > 0)
            {
                newStates = Enumerable.Select<SEMObjectBase, SEMObjectStates>(newSetMsCheckStateItems, j => (SEMObjectStates)((long)j.LocalState | (long)SEMObjectStates.UIMSChildrenChecked));
                _uniqueInstance.UpdateObjects(newSetMsCheckStateItems, "LocalState", newStates);
            }

            // This is the last of the four passes, for MS-unchecked children, and it sets
            // UIMSChildrenUnChecked on qualifying groups.
            IEnumerable<SEMObjectBase> oldSetMsCheckStateItems = null;
            if (isAdgroup)
            {
                oldSetMsCheckStateItems = Enumerable.Where<SEMObjectBase>(groups,
                    j =>
                    Enumerable.Any<SEMObjectBase>((j as GarveRel.Beidou.Entity.BeidouAdGroup).RealAllChildren,
                        child => (long)((long)child.LocalState & (long)SEMObjectStates.UIMSUnChecked) == (long)SEMObjectStates.UIMSUnChecked
                        ));
            }
            else
            {
                oldSetMsCheckStateItems = Enumerable.Where<SEMObjectBase>(groups,
                 j =>
                 Enumerable.Any<SEMObjectBase>((j as GarveRel.Beidou.Entity.BeidouCampaign).RealAllChildren,
                     child => (long)((long)child.LocalState & (long)SEMObjectStates.UIMSUnChecked) == (long)SEMObjectStates.UIMSUnChecked
                     || (long)((long)child.LocalState & (long)SEMObjectStates.UIMSChildrenUnChecked) == (long)SEMObjectStates.UIMSChildrenUnChecked
                     ));
            }

            // UpdateObjects is skipped when no group has an MS-unchecked child.
            if (Enumerable.Count<SEMObjectBase>((oldSetMsCheckStateItems)) > 0)
            {
                newStates = Enumerable.Select<SEMObjectBase, SEMObjectStates>(oldSetMsCheckStateItems, j => (SEMObjectStates)((long)j.LocalState | (long)SEMObjectStates.UIMSChildrenUnChecked));
                _uniqueInstance.UpdateObjects(oldSetMsCheckStateItems, "LocalState", newStates);
            }

            // This recursion runs only after all four passes have been written. The parents then
            // see the final summary bits of this level. The recursion ends when the parent set is
            // null or empty, or when its first item is at account level.
            SetParentStateByChildren(GetObjectsParent(groups));

        }
        #endregion

        #region validation of copied objects
        /// <summary>
        /// The isIncludeChild argument is not read here. In the Phoenix editor the objects and all
        /// their children go through the in-memory pipeline in this file. Otherwise
        /// ValidateRecursiveForBeidou handles them.
        /// </summary>
        private void ValidateCopiedObjects(IEnumerable<SEMObjectBase> semObjs, bool isIncludeChild)
        {
            if (SEMObjectServicesContainer.IsPhoenixEditor)
            {
                // Passing null property names forces full syntax validation, including the
                // duplicate checks, because no property list is given to narrow it.
                ValidateInMemoryObjects(semObjs.ToList<SEMObjectBase>(), null, true);
            }
            else
            {
                ValidateRecursiveForBeidou(semObjs.ToList<SEMObjectBase>(), null);
            }

            // This runs after either validation path, so parent status is refreshed from the
            // children's newly written flags. semObjs is enumerated again here, besides the ToList
            // above.
            DataServiceFactroy.CreateDataService(CurrentAccount, serviceProvider).Update.UpdateParentsStatusByChildren(semObjs);

        }

        

        #region in memory validation

        /// <summary>   
        /// Validate  child objects in memory.
        /// </summary>
        /// <param name="semObjs">
        /// The sem objs.
        /// </param>
        /// <param name="propertyNames">
        /// The property names.
        /// </param>
        /// <param name="isIncludeChild">
        /// The isincludechild.
        /// </param>
        public void ValidateInMemoryObjects(IList<SEMObjectBase> semObjs, string[] propertyNames, bool isIncludeChild)
        {
            // Passing null for GetChild makes the core overload use each object's
            // GetAllChildrenCollections.
            this.ValidateInMemoryObjects(semObjs, propertyNames, isIncludeChild, null);
        }

        /// <summary>
        /// The validate in memory objects.
        /// </summary>
        /// <param name="semObjs">
        /// The sem objs.
        /// </param>
        /// <param name="propertyNames">
        /// The property names.
        /// </param>
        /// <param name="includeChild">
        /// The include child.
        /// </param>
        /// <param name="GetChild">
        /// The get child.
        /// </param>
        public void ValidateInMemoryObjects(IList<SEMObjectBase> semObjs, string[] propertyNames, bool includeChild, Func<SEMObjectBase, IEnumerable<IEnumerable<SEMObjectBase>>> GetChild)
        {
            Dictionary<SEMObjectStates, List<SEMObjectBase>> lookup_set_state = null;
            Dictionary<SEMObjectStates, List<SEMObjectBase>> lookup_reset_state = null;
            // Both dictionaries are always allocated by the callee, even for null or empty input.
            // That is why the loops below need no null checks.
            this.ValidateInMemoryObjects(semObjs, propertyNames, includeChild, GetChild, out lookup_set_state, out lookup_reset_state);

            // The "set" dictionary is keyed by the complete LocalState value to write. Objects
            // whose computed state is identical share one bucket. For example, two objects that
            // are both New | ValidationError are written together.
            List<SEMObjectBase> list_to_delete = null;
            IEnumerable<IGrouping<SEMObjectDetailType, SEMObjectBase>> group_to_detail_type = null;
            foreach (KeyValuePair<SEMObjectStates, List<SEMObjectBase>> semobj_set_state in lookup_set_state)
            {
                list_to_delete = semobj_set_state.Value;
                // Each bucket is split by ObjectDetailType, so every UpdateObjects and
                // SetParentState call receives objects of a single detail type.
                group_to_detail_type = from obj in list_to_delete group obj by obj.ObjectDetailType into g select g;

                foreach (IGrouping<SEMObjectDetailType, SEMObjectBase> detailTypeGroup in group_to_detail_type)
                {
                    // This writes the bucket key as the new LocalState, then propagates that state
                    // to the parents of the same group.
                    this.UpdateObjects(null, detailTypeGroup.AsEnumerable(), "LocalState", semobj_set_state.Key, 0.0, false);
                    this.SetParentState(detailTypeGroup.AsEnumerable(), semobj_set_state.Key);
                }
            }

            /// update rest objects state
            List<SEMObjectBase> list_to_reset = null;
            // The "reset" dictionary is keyed by a single flag, either ValidationError or
            // ValidationWarning, and the whole group is passed with that flag to
            // ResetBatchObjectsState.
            foreach (KeyValuePair<SEMObjectStates, List<SEMObjectBase>> semobj_set_state in lookup_reset_state)
            {
                list_to_reset = semobj_set_state.Value;
                group_to_detail_type = from obj in list_to_reset group obj by obj.ObjectDetailType into g select g;

                foreach (IGrouping<SEMObjectDetailType, SEMObjectBase> detailTypeGroup in group_to_detail_type)
                {
                    this.ResetBatchObjectsState(detailTypeGroup.AsEnumerable(), semobj_set_state.Key);
                }
            }
        }

        /// <summary>
        /// This is the core of the pipeline. It mutates nothing itself; it only decides which
        /// objects need which state written or flag cleared. Children are validated before their
        /// parents, and their buckets are merged into the same dictionaries. A single apply step
        /// can then handle a whole subtree.
        /// </summary>
        public void ValidateInMemoryObjects(
        IList<SEMObjectBase>                                                semObjs,
        string[]                                                        propertyNames,
        bool                                                            includeChild,
        Func<SEMObjectBase, IEnumerable<IEnumerable<SEMObjectBase>>>   GetChild,
        out Dictionary<SEMObjectStates, List<SEMObjectBase>>           lookup_set_state,
        out Dictionary<SEMObjectStates, List<SEMObjectBase>>            lookup_reset_state)
        {
            lookup_set_state = new Dictionary<SEMObjectStates, List<SEMObjectBase>>();
            lookup_reset_state = new Dictionary<SEMObjectStates, List<SEMObjectBase>>();

            // An empty or null batch also ends the downward recursion, returning the two empty
            // dictionaries.
            if (semObjs == null || 0 >= semObjs.Count)
            {
                return;
            }
                                    
            IEnumerable<IEnumerable<SEMObjectBase>> childrenCollections = null;
            Dictionary<SEMObjectStates, List<SEMObjectBase>> childSetStates = null, childResetStates = null;
            List<SEMObjectBase> mergedSetList = null, mergedResetList = null;

            if (includeChild)
            {
                foreach (SEMObjectBase parentObject in semObjs)
                {
                    childrenCollections = null;
                    if (GetChild != null)
                    {
                        // A supplied GetChild is used only at this top level. The recursive call
                        // below passes null, so deeper levels always fall back to
                        // GetAllChildrenCollections.
                        childrenCollections = GetChild(parentObject);
                    }
                    else
                    {
                        childrenCollections = parentObject.GetAllChildrenCollections();
                    }
                    // Objects without child collections are skipped here and are still validated
                    // in the loop below.
                    if (childrenCollections != null && 0 < childrenCollections.Count())
                    {

                        foreach (IEnumerable<SEMObjectBase> items in childrenCollections)
                        {
                            if (items != null && 0 < items.Count())
                            {
                                // The recursion fills fresh dictionaries for each child
                                // collection, and those are merged key by key into this call's
                                // dictionaries. A child reachable through two collections would be
                                // validated and added twice.
                                ValidateInMemoryObjects(items.ToList(), propertyNames, includeChild, null, out childSetStates, out childResetStates);
                                foreach (KeyValuePair<SEMObjectStates, List<SEMObjectBase>> item in childSetStates)
                                {
                                    if (!lookup_set_state.TryGetValue(item.Key, out mergedSetList))
                                    {
                                        mergedSetList = new List<SEMObjectBase>();
                                        lookup_set_state.Add(item.Key, mergedSetList);
                                    }
                                    // AddRange appends under an existing key, so one key can
                                    // collect objects from many collections and levels.
                                    mergedSetList.AddRange(item.Value);
                                }
                                foreach (KeyValuePair<SEMObjectStates, List<SEMObjectBase>> item in childResetStates)
                                {
                                    if (!lookup_reset_state.TryGetValue(item.Key, out mergedResetList))
                                    {
                                        mergedResetList = new List<SEMObjectBase>();
                                        lookup_reset_state.Add(item.Key, mergedResetList);
                                    }
                                    mergedResetList.AddRange(item.Value);
                                }
                            }
                        }
                    }
                }
            }

            SEMObjectStates state;
            IEnumerable<SEMObjectValidationResult> results;
            bool isSyntaxValidationSuccess;
            bool isChangedNamePropeties, isChangedDupConditionProperties;
            List<SEMObjectBase> list_set_state = null;
            List<SEMObjectBase> list_reset_state = null;

            // The duplicate helper is built over the whole batch and disposed only after every
            // object in it has been validated.
            using (SEMObjectDuplicateHelperManager dupHelperRelase = new SEMObjectDuplicateHelperManager(semObjs))
            {
                foreach (SEMObjectBase semObj in semObjs)//看看哪些子物件被改有什么错误
                {
                    state = semObj.LocalState;
                    // Objects with no SyntaxValidation are left out of both dictionaries entirely.
                    if (semObj.SyntaxValidation != null)
                    {
                        isSyntaxValidationSuccess = false;
                        // The default is full validation. It is narrowed only when a property list
                        // is given and none of its names is a duplicate-condition property.
                        isChangedNamePropeties = true;
                        isChangedDupConditionProperties = false;

                        if (propertyNames != null)
                        {
                            foreach (string propertyName in propertyNames)
                            {
                                if (IsDupConditionProp(propertyName))
                                {
                                    isChangedDupConditionProperties = true;
                                    break;
                                }
                            }
                            // For example, a list holding only non-duplicate-condition properties
                            // ends here with isChangedNamePropeties set to false.
                            if (!isChangedDupConditionProperties)
                            {
                                isChangedNamePropeties = false;
                            }
                        }

                        // The narrowed path applies only to objects without the New flag, so new
                        // objects always get plain validation.
                        if (!isChangedNamePropeties && (state & SEMObjectStates.New) != SEMObjectStates.New)
                        {
                            // The DuplicateValidationDisibler wraps the validator of the first
                            // object in the batch. Its using block ends right after this one
                            // TryValidate call.
                            using (DuplicateValidationDisibler valOption = new DuplicateValidationDisibler(semObjs.First<SEMObjectBase>().SyntaxValidation))
                            {
                                isSyntaxValidationSuccess = semObj.SyntaxValidation.TryValidate(semObj, out results);
                            }
                        }
                        else
                        {
                            isSyntaxValidationSuccess = semObj.SyntaxValidation.TryValidate(semObj, out results);
                        }

                        if (isSyntaxValidationSuccess)
                        {
                            // On success, the error flag is queued for clearing only when
                            // ValidationErrors holds no SEMObjectValidationError item.
                            if (semObj.ObjectHasValidationError())//clear the sign of any error situation.
                            {
                                if (0 >= semObj.ValidationErrors.Count(item => item is SEMObjectValidationError))
                                {
                                    if (!lookup_reset_state.TryGetValue(SEMObjectStates.ValidationError, out list_set_state))
                                    {
                                        list_set_state = new List<SEMObjectBase>();
                                        lookup_reset_state.Add(SEMObjectStates.ValidationError, list_set_state);
                                    }
                                    list_set_state.Add(semObj);
                                }
                            }
                            if (semObj.ObjectHasValidationWarning())//clear the sign of any error situation.
                            {
                                // Clearing the warning flag uses the same test on
                                // SEMObjectValidationError items, not a warning-specific test.
                                if (0 >= semObj.ValidationErrors.Count(item => item is SEMObjectValidationError))
                                {
                                    if (!lookup_reset_state.TryGetValue(SEMObjectStates.ValidationWarning, out list_reset_state))
                                    {
                                        list_reset_state = new List<SEMObjectBase>();
                                        lookup_reset_state.Add(SEMObjectStates.ValidationWarning, list_reset_state);
                                    }
                                    list_reset_state.Add(semObj);
                                }
                            }

                        }
                        else
                        {
                            // The first failure case covers an object without the error flag whose
                            // results include more than warnings. The key becomes the current
                            // state plus ValidationError, plus ValidationWarning if any warning is
                            // present. For example, New becomes New | ValidationError |
                            // ValidationWarning.
                            if (!semObj.ObjectHasValidationError() && !this.isOnlyWarning(results))
                            {// not error yet.
                                state = (SEMObjectStates)((long)state | (long)SEMObjectStates.ValidationError);
                                if (this.hasWarning(results))
                                {
                                    state = (SEMObjectStates)((long)state | (long)SEMObjectStates.ValidationWarning);
                                }
                                if (!lookup_set_state.TryGetValue(state, out list_set_state))
                                {
                                    list_set_state = new List<SEMObjectBase>();
                                    lookup_set_state.Add(state, list_set_state);
                                }
                                list_set_state.Add(semObj);

                            }
                            else if (this.isOnlyWarning(results))
                            {
                                state = (SEMObjectStates)((long)state & ~(long)SEMObjectStates.ValidationError);
                                state = (SEMObjectStates)((long)state | (long)SEMObjectStates.ValidationWarning);
                                if (!lookup_set_state.TryGetValue(state, out list_set_state))
                                {
                                    list_set_state = new List<SEMObjectBase>();
                                    lookup_set_state.Add(state, list_set_state);
                                }
                                list_set_state.Add(semObj);
                            }
                            else if (semObj.ObjectHasValidationError() && !this.isOnlyWarning(results))
                            {
                                // The two conditions in this case exclude each other through
                                // ObjectHasValidationWarning, so at most one of these blocks adds
                                // the object.
                                if (semObj.ObjectHasValidationWarning() && !this.hasWarning(results))
                                {
                                    state = (SEMObjectStates)((long)state & ~(long)SEMObjectStates.ValidationWarning);
                                    if (!lookup_set_state.TryGetValue(state, out list_set_state))
                                    {
                                        list_set_state = new List<SEMObjectBase>();
                                        lookup_set_state.Add(state, list_set_state);
                                    }
                                    list_set_state.Add(semObj);
                                }

                                if (!semObj.ObjectHasValidationWarning() && this.hasWarning(results))
                                {
                                    state = (SEMObjectStates)((long)state | (long)SEMObjectStates.ValidationWarning);
                                    if (!lookup_set_state.TryGetValue(state, out list_set_state))
                                    {
                                        list_set_state = new List<SEMObjectBase>();
                                        lookup_set_state.Add(state, list_set_state);
                                    }
                                    list_set_state.Add(semObj);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This walks upward instead of downward. Each level's parents are validated without
        /// children (includeChild is false), then the method recurses on those parents.
        /// </summary>
        public void ValidateInMemoryParentObjects(IList<SEMObjectBase> semObjs)
        {
            IEnumerable<SEMObjectBase> parents =DataServiceFactroy.CreateDataService(currentAccount,serviceProvider).Query.GetObjectsParent(semObjs);
            if ((parents != null) && (Enumerable.Count<SEMObjectBase>(parents) > 0))
            {
                // Only the first parent's type is checked, and the climb stops once it reaches
                // account level. An empty or null parent set also ends the recursion.
                if (Enumerable.First<SEMObjectBase>(parents).ObjectType == SEMObjectType.Account)
                {
                    return;
                }
                // Each call materialises parents with ToList separately, once for validation and
                // once for the recursive call.
                this.ValidateInMemoryObjects(Enumerable.ToList<SEMObjectBase>(parents), null, false);
                this.ValidateInMemoryParentObjects(Enumerable.ToList<SEMObjectBase>(parents));
            }
        }
        #endregion
        #endregion
    }
    #endregion
}
