/*
 * Lets plugins read, update, create and delete objects in the current account's object tree, all
 * through SEMObjectManagementManager.Manager, from a single lazily created instance. Reads resolve
 * a parent inside the current account and list its children of one type, and typed helpers cast
 * that list down. Each public Update, Create and Delete wraps a private worker in a
 * ChangeNotificationDisabler on the change service, so notifications stay suppressed for the whole
 * batch. Workers report per-object problems as PluginError entries in an out list while the
 * remaining objects still go through. The host assigns CheckUserPassword before
 * GetCurrentLoginUser is used, and may assign OnGetSelectedObjects to supply the selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Shared;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PluginInterface;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjectManagement;

namespace GarveRel.PluginManagement
{
    public class EditorManager
    {
        /// <summary>
        /// Callback signature the host implements to report what is currently selected;
        /// SelectedObjects invokes it on each read.
        /// </summary>
        public delegate SelectedObject GetSelectedObjectsHandler();

        /// <summary>
        /// Invoked by GetCurrentLoginUser without a null check whenever a current user exists, so
        /// it must be assigned before that call.
        /// </summary>
        public Func<bool> CheckUserPassword;



        /// <summary>
        /// Optional; while it is null, SelectedObjects returns null.
        /// </summary>
        public GetSelectedObjectsHandler OnGetSelectedObjects;

        /// <summary>
        /// Lock object guarding creation of the single instance; static so every caller of Instance
        /// shares it.
        /// </summary>
        private static object syncObj = new object();
        private static EditorManager instance = null;

        /// <summary>
        /// Holds only the result of the latest SelectedObjects read and is overwritten on every
        /// read.
        /// </summary>
        private SelectedObject selectedObjects;


        /// <summary>
        /// Double-checked creation: the outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both passed the outer test from each building an
        /// instance.
        /// </summary>
        public static EditorManager Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncObj)
                    {
                        if (instance == null)
                        {
                            instance = new EditorManager();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Resolved once, when the instance is built, from the general service container; every
        /// ChangeNotificationDisabler in this class is given this same service.
        /// </summary>
        private ISEMObjectChangeService changeService
               = (ISEMObjectChangeService)SEMObjectManagement.SEMObjectServicesContainer.GeneralServiceContainer.GetService(typeof(ISEMObjectChangeService));

        /// <summary>
        /// Private so the only way to get an instance is through Instance.
        /// </summary>
        private EditorManager()
        {
        }

        /// <summary>
        /// Null when there is no current account or when it is not a PhoenixAccount.
        /// </summary>
        public PhoenixAccount CurrentAccount
        {
            get
            {
                return SEMObjectManagementManager.Manager.CurrentAccount as PhoenixAccount;
            }
        }

        public PhoenixUser GetCurrentUser()
        {
            return SEMObjectManagementManager.Manager.CurrentUser as PhoenixUser;
        }

        /// <summary>
        /// Returns the current user only if the password check passes; the check is skipped, and
        /// null is returned, when there is no PhoenixUser.
        /// </summary>
        public PhoenixUser GetCurrentLoginUser()
        {
            var user = SEMObjectManagementManager.Manager.CurrentUser as PhoenixUser;
            if (user != null)
            {
                if (!CheckUserPassword())
                    user = null;
            }
            return user;
        }

        /// <summary>
        /// Because the child type is PhoenixAccount, GetChildren ignores user.ID and searches under
        /// the current account itself; the first child is returned, or null when there is no user,
        /// no account, no child, or the first child is not a PhoenixAccount.
        /// </summary>
        public PhoenixAccount GetCurAccount(bool includePerf, DateTime startDate, DateTime endDate)
        {
            PhoenixAccount account = null;
            var user = SEMObjectManagementManager.Manager.CurrentUser as PhoenixUser;

            if (user != null)
            {
                var children = GetChildren(user.ID, SEMObjectDetailType.PhoenixUser, SEMObjectDetailType.PhoenixAccount, includePerf, startDate, endDate);
                if (children != null && children.Count > 0)
                {
                    account = children[0] as PhoenixAccount;
                }
            }
            return account;
        }

        /// <summary>
        /// Returns null when there is no current account or no list comes back; elements that are
        /// not PhoenixCampaign become null entries rather than being dropped.
        /// </summary>
        public List<PhoenixCampaign> GetCampaigns(bool includePerf, DateTime startDate, DateTime endDate)
        {
            List<PhoenixCampaign> campaigns = null;
            if (SEMObjectManagementManager.Manager.CurrentAccount != null)
            {
                var objs = GetChildren(SEMObjectManagementManager.Manager.CurrentAccount.AccountId, SEMObjectDetailType.PhoenixAccount, SEMObjectDetailType.PhoenixCampaign, includePerf, startDate, endDate);
                if (objs != null)
                {
                    campaigns = objs.ConvertAll(item => item as PhoenixCampaign);
                }
            }
            return campaigns;
        }

        /// <summary>
        /// The campaign ID is looked up inside the current account only; conversion keeps list
        /// length, so non-matching items become null.
        /// </summary>
        public List<PhoenixAdGroup> GetAdGroups(long campaignId, bool includePerf, DateTime startDate, DateTime endDate)
        {
            List<PhoenixAdGroup> adGroups = null;

            var objs = GetChildren(campaignId, SEMObjectDetailType.PhoenixCampaign, SEMObjectDetailType.PhoenixAdGroup, includePerf, startDate, endDate);
            if (objs != null)
            {
                adGroups = objs.ConvertAll(item => item as PhoenixAdGroup);
            }
            return adGroups;
        }

        /// <summary>
        /// Children are requested as PhoenixKeyword and cast to PhoenixOrderItem; items that do not
        /// cast become null entries.
        /// </summary>
        public List<PhoenixOrderItem> GetKeywords(long adGroupId, bool includePerf, DateTime startDate, DateTime endDate)
        {
            List<PhoenixOrderItem> keywords = null;

            var objs = GetChildren(adGroupId, SEMObjectDetailType.PhoenixAdGroup, SEMObjectDetailType.PhoenixKeyword, includePerf, startDate, endDate);
            if (objs != null)
            {
                keywords = objs.ConvertAll(item => item as PhoenixOrderItem);
            }
            return keywords;
        }

        /// <summary>
        /// Same pattern as GetKeywords with PhoenixAd children under the given ad group.
        /// </summary>
        public List<PhoenixAd> GetAds(long adGroupId, bool includePerf, DateTime startDate, DateTime endDate)
        {
            List<PhoenixAd> ads = null;

            var objs = GetChildren(adGroupId, SEMObjectDetailType.PhoenixAdGroup, SEMObjectDetailType.PhoenixAd, includePerf, startDate, endDate);
            if (objs != null)
            {
                ads = objs.ConvertAll(item => item as PhoenixAd);
            }
            return ads;
        }

        /// <summary>
        /// Finds the parent object, then returns its children of childType either with performance
        /// data over the date range or as a plain child list; returns null when there is no current
        /// account or the parent is not found.
        /// </summary>
        public List<SEMObjectBase> GetChildren(long parentId, SEMObjectDetailType parentType, SEMObjectDetailType childType, bool includePerf, DateTime startDate, DateTime endDate)
        {
            if (SEMObjectManagementManager.Manager.CurrentAccount == null)
                return null;

            SEMObjectBase container = null;
            // For account children, parentId and parentType are ignored and the current account
            // itself is the container.
            if (childType == SEMObjectDetailType.PhoenixAccount)
            {
                container = (SEMObjectManagementManager.Manager.CurrentAccount as SEMObjectBase);
            }
            else
            {
                container = SEMObjectManagementManager.Manager.GetObject(SEMObjectManagementManager.Manager.CurrentAccount, parentId, parentType);
            }

            if (container != null)
            {
                List<SEMObjectBase> objs;
                if (includePerf)
                {
                    // Only this path uses startDate and endDate; the filter carries just the child
                    // type, and the query spans Search and Union distribution.
                    var result = SEMObjectManagementManager.Manager.GetObjects(container, 0, -1, new SEMObjectFilter(null, childType), DistributionTypes.Search | DistributionTypes.Union, startDate, endDate);
                    objs = result.Result.ToList();
                }
                else
                {
                    objs = SEMObjectManagementManager.Manager.GetChildObjects(container, childType, null);
                }

                return objs;
            }

            return null;
        }

        /// <summary>
        /// The disabler is disposed even if the worker throws; the empty list built first is always
        /// replaced by the worker's result.
        /// </summary>
        public List<long> Update(List<SEMObjectBase> objects, SEMObjectDetailType objectType, List<string> propertyNames, out List<PluginError> errors)
        {
            List<long> ids = new List<long>();
            using (new ChangeNotificationDisabler(changeService))
            {
                ids = UpdateObjects(objects, objectType, propertyNames, out errors);
            }
            return ids;
        }

        /// <summary>
        /// Two passes: first, each incoming object is matched by ID in the tree and every named
        /// property must pass CanUpdate; then, for each match, values are read from the incoming
        /// object and written to the tree object. Returns null when objects is null or there is no
        /// current account; errors is always non-null.
        /// </summary>
        private List<long> UpdateObjects(List<SEMObjectBase> objects, SEMObjectDetailType objectType, List<string> propertyNames, out List<PluginError> errors)
        {
            errors = new List<PluginError>();
            if (objects == null)
                return null;

            List<long> ids = new List<long>();
            List<SEMObjectBase> newObjects = new List<SEMObjectBase>();

            // Nulls are removed from the caller's own list before obj.ID and the later First
            // lookup dereference its items.
            objects.RemoveAll(item => (item == null));

            if (SEMObjectManagementManager.Manager.CurrentAccount == null)
                return null;

            SEMObjectBase sObj = null;
            object objValue;
            bool isPropsValid = false;
            foreach (var obj in objects)
            {
                sObj = SEMObjectManagementManager.Manager.GetObject(SEMObjectManagementManager.Manager.CurrentAccount, obj.ID, objectType);
                if (sObj != null)
                {
                    isPropsValid = true;

                    // The first property that cannot be updated ends the checks, so a rejected
                    // object yields exactly one such error and none of its properties are written.
                    foreach (var pName in propertyNames)
                    {
                        if (!sObj.CanUpdate(pName))
                        {
                            isPropsValid = false;
                            errors.Add(new PluginError(obj.ID, PluginErrorType.ObjectCannotBeChangedWithNewValue, pName));
                            break;
                        }
                    }

                    if (isPropsValid)
                    {
                        newObjects.Add(sObj);
                    }
                }
                else
                {
                    errors.Add(new PluginError(obj.ID, PluginErrorType.ObjectNotExist, obj.ID.ToString()));
                }
            }

            SEMObjectBase newObj = null;
            foreach (var originalObj in newObjects)
            {
                try
                {
                    // With duplicate IDs in the incoming list, values always come from the
                    // earliest matching object.
                    newObj = objects.First(item => (item.ID == originalObj.ID));
                    foreach (var pName in propertyNames)
                    {
                        // A property that cannot be read is logged as invalid, yet the object's ID
                        // is still added to ids, so a returned ID does not mean every property
                        // changed.
                        if (newObj.GetValue(pName, out objValue))
                        {
                            // Each property is written in its own call on a one-element array, so
                            // properties written before an exception stay written.
                            SEMObjectManagementManager.Manager.UpdateObjects(new SEMObjectBase[] { originalObj }, pName, objValue);
                        }
                        else
                        {
                            errors.Add(new PluginError(newObj.ID, PluginErrorType.ObjectPropertyInvalid, pName));
                        }
                    }

                    ids.Add(newObj.ID);
                }
                catch (Exception ex)
                {
                    // Any exception in this object's loop body, including from First, is recorded
                    // with the tree object's name and logged, and the loop moves on to the next
                    // object.
                    errors.Add(new PluginError(originalObj.ID, PluginErrorType.ObjectWasNotSuccessfullyChanged, originalObj.Name));
                    ExceptionHandler.LogError(ex);
                }
            }

            return ids;
        }

        /// <summary>
        /// Same disabler pattern as the other Update; errors is set by the worker even when it
        /// returns null.
        /// </summary>
        public List<long> Update(List<long> ids, SEMObjectDetailType objectType, List<string> propertyNames, Dictionary<long, Dictionary<string, object>> objNameValuePairs, out List<PluginError> errors)
        {
            List<long> rets = new List<long>();
            using (new ChangeNotificationDisabler(changeService))
            {
                rets = UpdateObjects(ids, objectType, propertyNames, objNameValuePairs, out errors);
            }
            return rets;

        }

        /// <summary>
        /// Validates objects by ID as the other overload does, then applies new values to detached
        /// copies, drops any copy that rejects a value, pushes the surviving copies into the tree
        /// in one call, and refreshes parent status and validation. A rejected value therefore
        /// leaves the tree object untouched.
        /// </summary>
        private List<long> UpdateObjects(List<long> ids, SEMObjectDetailType objectType, List<string> propertyNames, Dictionary<long, Dictionary<string, object>> objNameValuePairs, out List<PluginError> errors)
        {
            errors = new List<PluginError>();
            // Returns null with an empty errors list; objNameValuePairs is not checked here.
            if (ids == null || propertyNames == null)
                return null;

            List<long> results = new List<long>();
            List<SEMObjectBase> newObjects = new List<SEMObjectBase>();

            SEMObjectBase newObj = null;
            bool isPropsValid = true;
            bool isUpdated = true;
            if (SEMObjectManagementManager.Manager.CurrentAccount == null)
                return null;

            foreach (long id in ids)
            {
                newObj = SEMObjectManagementManager.Manager.GetObject(SEMObjectManagementManager.Manager.CurrentAccount, id, objectType);
                if (newObj != null)
                {
                    isPropsValid = true;
                    foreach (var pName in propertyNames)
                    {
                        if (!newObj.CanUpdate(pName))
                        {
                            isPropsValid = false;
                            errors.Add(new PluginError(id, PluginErrorType.ObjectCannotBeChangedWithNewValue, pName));
                            break;
                        }
                    }
                    if (isPropsValid)
                    {
                        newObjects.Add(newObj);
                    }
                }
                else
                {
                    errors.Add(new PluginError(id, PluginErrorType.ObjectNotExist, id.ToString()));
                }
            }

            // An empty list, rather than null, tells the caller that the inputs were usable but no
            // object passed validation.
            if (newObjects.Count <= 0)
                return results;

            // Each copy starts from CreateNew and CopyTo, and LocalStatus is assigned explicitly
            // so the copy carries the original's local status.
            var backupObjects = new List<SEMObjectBase>();
            foreach (var item in newObjects)
            {
                var backupObj = item.CreateNew();
                item.CopyTo(backupObj);
                backupObj.LocalStatus = item.LocalStatus;
                backupObjects.Add(backupObj);
            }

            // The index advances only on success; on failure the element at i is removed and the
            // next one shifts into i. Example: copies [A, B, C] where B fails: A gives i = 1, B is
            // removed leaving [A, C], and C is then read at i = 1.
            for (int i = 0; i < backupObjects.Count; )
            {
                newObj = backupObjects[i];
                isUpdated = true;
                Dictionary<string, object> nameValues;
                object value;
                // An object with no entry here still counts as updated and its unchanged copy is
                // pushed; a property missing from nameValues is skipped without an error.
                if (objNameValuePairs.TryGetValue(newObj.ID, out nameValues))
                {
                    foreach (var pName in propertyNames)
                    {
                        // The first value SetValue rejects stops further properties for this copy,
                        // and the whole copy is then discarded.
                        if ((nameValues.TryGetValue(pName, out value)) && (!newObj.SetValue(pName, value)))
                        {
                            isUpdated = false;
                            break;
                        }
                    }
                }

                if (isUpdated)
                {
                    results.Add(newObj.ID);
                    i++;
                }
                else
                {
                    backupObjects.RemoveAt(i);
                    // Keeps newObjects in step with backupObjects so parent status and validation
                    // cover only the objects that succeeded.
                    newObjects.RemoveAll(item => item.ID == newObj.ID);

                    errors.Add(new PluginError(newObj.ID, PluginErrorType.ObjectWasNotSuccessfullyChanged, newObj.Name));
                }
            }
            // The tree receives the modified copies, while parent status and validation run on
            // newObjects, the objects originally taken from the tree.
            SEMObjectManagementManager.Manager.UpdateObjectsToTree(backupObjects);
            SEMObjectManagementManager.Manager.UpdateParentsStatusByChildren(newObjects);

            SEMObjectDesignUtils.FullValidateBatchObjects(newObjects);

            return results;
        }

        /// <summary>
        /// Same disabler pattern; the result is null when the worker fails before building its
        /// list.
        /// </summary>
        public List<SEMObjectBase> Create(long parentId, SEMObjectDetailType objectType, SEMObjectDetailType parentType, List<string> propertyNames, Dictionary<long, Dictionary<string, object>> objNameValuePairs, out List<PluginError> errors)
        {
            List<SEMObjectBase> newObjs = null;
            using (new ChangeNotificationDisabler(changeService))
            {
                newObjs = CreateObjects(parentId, objectType, parentType, propertyNames, objNameValuePairs, out errors);
            }
            return newObjs;
        }

        /// <summary>
        /// Finds the parent, builds one new object of objectType for each key in objNameValuePairs,
        /// applies the named property values, then adds all built objects to the parent in one
        /// call. Keys only label errors; created objects get no ID from them.
        /// </summary>
        private List<SEMObjectBase> CreateObjects(long parentId, SEMObjectDetailType objectType, SEMObjectDetailType parentType, List<string> propertyNames, Dictionary<long, Dictionary<string, object>> objNameValuePairs, out List<PluginError> errors)
        {
            errors = new List<PluginError>();
            if (SEMObjectManagementManager.Manager.CurrentAccount == null)
                return null;
            SEMObjectBase parentObject = SEMObjectManagementManager.Manager.GetObject(SEMObjectManagementManager.Manager.CurrentAccount, parentId, parentType);
            if (parentObject == null)
            {
                errors.Add(new PluginError(parentId, PluginErrorType.ObjectNotExist, parentId.ToString()));
                return null;
            }

            var ret = new List<SEMObjectBase>();

            SEMObjectBase obj = null;
            if (objNameValuePairs != null)
            {
                object oValue;
                Dictionary<string, object> nameValues;

                string baseName = string.Empty;
                int baseId = 0;
                // Campaigns and ad groups get numbered names: the name from GetUniqueObjectname is
                // split at its last underscore, and each new object takes the prefix plus a rising
                // number. Example: "Plan_3" gives "Plan_3", "Plan_4". With no underscore the names
                // are "0", "1"; a non-numeric suffix leaves the count at 0.
                if (objectType == SEMObjectDetailType.PhoenixCampaign || objectType == SEMObjectDetailType.PhoenixAdGroup)
                {
                    string existName = SEMObjectManagementManager.Manager.GetUniqueObjectname(parentObject, objectType);
                    int index = existName.LastIndexOf("_");
                    if (index != -1)
                    {
                        baseName = existName.Substring(0, index + 1);
                        string baseIdStr = existName.Substring(index + 1);
                        Int32.TryParse(baseIdStr, out baseId);
                    }
                }

                foreach(long id in objNameValuePairs.Keys)
                {
                    try
                    {
                        nameValues = objNameValuePairs[id];
                        obj = null;
                        switch (objectType)
                        {
                            case SEMObjectDetailType.PhoenixCampaign:
                                obj = PhoenixObjectUtils.CreateCampaign(parentObject);
                                obj.Name = baseName + baseId.ToString();
                                baseId++;
                                break;
                            case SEMObjectDetailType.PhoenixAdGroup:
                                obj = PhoenixObjectUtils.CreateAdGroup(parentObject);
                                obj.Name = baseName + baseId.ToString();
                                baseId++;
                                break;
                            case SEMObjectDetailType.PhoenixAd:
                                obj = PhoenixObjectUtils.CreateAd();
                                break;
                            case SEMObjectDetailType.PhoenixKeyword:
                                obj = PhoenixObjectUtils.CreateKeyword();
                                break;
                            default:
                                // Any other type throws here and lands in the catch below, so
                                // every key gets ObjectCreateFailed, nothing is built, and the
                                // batch call still runs with an empty list.
                                throw new NotSupportedException();
                        }
                        if (obj == null)
                        {
                            errors.Add(new PluginError(id, PluginErrorType.ObjectCreateFailed));
                        }

                        if (propertyNames != null)
                        {
                            foreach (var pName in propertyNames)
                            {
                                // Missing names and null values are skipped; a value SetValue
                                // rejects is logged as ObjectPropertyInvalid, but the object is
                                // still created.
                                if (nameValues.TryGetValue(pName, out oValue) && (oValue != null))
                                {
                                    if (!obj.SetValue(pName, oValue))
                                    {
                                        errors.Add(new PluginError(id, PluginErrorType.ObjectPropertyInvalid, pName));
                                    }
                                }
                            }
                        }

                        ret.Add(obj);
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.LogError(ex);
                        errors.Add(new PluginError(id, PluginErrorType.ObjectCreateFailed));
                    }
                }

                // All built objects are handed to the parent in a single call after the loop.
                SEMObjectManagementManager.Manager.CreateObjects(parentObject, ret);
            }
            else
            {
                // No object ID applies to a missing argument, so -1 is used.
                errors.Add(new PluginError(-1, PluginErrorType.ArgumentIsNull));
                return null;
            }

            return ret;
        }

        /// <summary>
        /// Same disabler pattern; errors is set by the worker.
        /// </summary>
        public List<long> Delete(Dictionary<long, SEMObjectDetailType> objInfos, out List<PluginError> errors)
        {
            List<long> delObjects = new List<long>();
            using (new ChangeNotificationDisabler(changeService))
            {
                delObjects = DeleteObjects(objInfos, out errors);
            }
            return delObjects;
        }

        /// <summary>
        /// Marks objects as deleted rather than removing them: each ID is looked up with its own
        /// type, found objects are collected, and LocalStatus is set to Deleted on all of them in
        /// one call. Returns the IDs that were marked.
        /// </summary>
        private List<long> DeleteObjects(Dictionary<long, SEMObjectDetailType> objInfos, out List<PluginError> errors )
        {
            List<SEMObjectBase> objList = new List<SEMObjectBase>();
            errors = new List<PluginError>();
            if (objInfos == null)
                return null;

            if (SEMObjectManagementManager.Manager.CurrentAccount == null)
                return null;

            SEMObjectBase obj = null;
            foreach(long id in objInfos.Keys)
            {
                try
                {
                    obj = SEMObjectManagementManager.Manager.GetObject(SEMObjectManagementManager.Manager.CurrentAccount, id, objInfos[id]);
                    if (obj == null)
                    {
                        errors.Add(new PluginError(id, PluginErrorType.ObjectNotExist, id.ToString()));
                        continue;
                    }
                    objList.Add(obj);
                }
                catch(Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                    errors.Add(new PluginError(id, PluginErrorType.ObjectCannotBeDeleted));
                }
            }

            // objList is never null here; the count test skips the call when nothing was found.
            if (objList != null && objList.Count > 0)
            {
                SEMObjectManagementManager.Manager.UpdateObjects(objList, "LocalStatus", SEMObjectStatus.Deleted);
            }

            return objList.ConvertAll(item => item.ID);

        }

        /// <summary>
        /// Calls the host callback on every read; any exception it throws is swallowed and the
        /// getter returns null.
        /// </summary>
        public SelectedObject SelectedObjects
        {
            get
            {
                // Cleared first, so an absent or failing callback never returns the previous
                // selection.
                selectedObjects = null;
                if (OnGetSelectedObjects != null)
                {
                    try
                    {
                        selectedObjects = OnGetSelectedObjects();
                    }
                    catch
                    {
                        selectedObjects = null;
                    }
                }
                return selectedObjects;
            }
        }
    }
}
