using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;

namespace GarveRel.DataAccess
{
    /// <summary>
    /// Changes objects of the account, in memory and in its store. A change of a property marks
    /// an unchanged object as changed (LocalStatus), unless the call says WithOutStatus.
    /// </summary>
    public class Update
    {
        private const string LocalStatusProperty = "LocalStatus";
        private const string LocalStateProperty = "LocalState";
        private readonly DataService dataService;

        public Update(DataService dataService)
        {
            this.dataService = dataService;
        }

        public void UpdateObjects(SEMObjectBase semObject, string propertyName, object propertyValue)
        {
            UpdateObjects(new[] { semObject }, propertyName, propertyValue);
        }

        /// <summary>
        /// Sets the property of the objects to the value; without a property name the objects'
        /// rows are written as the objects are (the download's account, whose properties it set).
        /// </summary>
        public void UpdateObjects(IEnumerable<SEMObjectBase> semObjects, string propertyName, object propertyValue)
        {
            List<SEMObjectBase> list = ToList(semObjects);
            if (string.IsNullOrEmpty(propertyName))
            {
                Write(() => this.dataService.Store.Save(list));
                return;
            }
            SetValues(list, propertyName, list.Select(o => propertyValue).ToList(), true);
        }

        /// <summary>
        /// One text for all the objects (a status code); without this a text went to the overload
        /// below as the sequence of its characters, and setting the first of them failed.
        /// </summary>
        public void UpdateObjects(IEnumerable<SEMObjectBase> semObjects, string propertyName, string propertyValue)
        {
            UpdateObjects(semObjects, propertyName, (object)propertyValue);
        }

        /// <summary>
        /// Sets each object's property to the value at its position in propertyValues.
        /// </summary>
        public void UpdateObjects(IEnumerable<SEMObjectBase> semObjects, string propertyName, IEnumerable propertyValues)
        {
            SetValues(ToList(semObjects), propertyName, propertyValues.Cast<object>().ToList(), true);
        }

        public void UpdateTheObjects(IEnumerable<SEMObjectBase> semObjects, string propertyName, IEnumerable propertyValues)
        {
            UpdateObjects(semObjects, propertyName, propertyValues);
        }

        public void UpdateObjectsWithOutStatus(SEMObjectBase semObject, string propertyName, object propertyValue)
        {
            SetValues(new List<SEMObjectBase> { semObject }, propertyName, new List<object> { propertyValue }, false);
        }

        public void UpdateObjectsWithOutStatus(IEnumerable<SEMObjectBase> semObjects, string propertyName, IEnumerable propertyValues)
        {
            SetValues(ToList(semObjects), propertyName, propertyValues.Cast<object>().ToList(), false);
        }

        /// <summary>
        /// Sets the property of the objects and of their backup copies (the server's state) to the
        /// value; the objects are not marked changed, their copies agree with them.
        /// </summary>
        public void UpdateObjectsAndBaks(IEnumerable<SEMObjectBase> semObjects, string propertyName, object propertyValue)
        {
            List<SEMObjectBase> list = ToList(semObjects);
            SetValuesAndBaks(list, propertyName, list.Select(o => propertyValue).ToList());
        }

        /// <summary>
        /// As above, each object with the value at its position in propertyValues.
        /// </summary>
        public void UpdateObjectsAndBaks(IEnumerable<SEMObjectBase> semObjects, string propertyName, IEnumerable propertyValues)
        {
            SetValuesAndBaks(ToList(semObjects), propertyName, propertyValues.Cast<object>().ToList());
        }

        /// <summary>
        /// Sets the property of the backup copies of the objects only.
        /// </summary>
        public void UpdateBaks(IEnumerable<SEMObjectBase> semObjects, string propertyName, object propertyValue)
        {
            List<SEMObjectBase> list = ToList(semObjects);
            Write(() => this.dataService.Store.SaveBakValues(list, propertyName, list.Select(o => propertyValue).ToList()));
        }

        private void SetValuesAndBaks(List<SEMObjectBase> semObjects, string propertyName, IList<object> values)
        {
            SetValues(semObjects, propertyName, values, false);
            Write(() => this.dataService.Store.SaveBakValues(semObjects, propertyName, values));
        }

        /// <summary>
        /// Writes the changes the ChangedMap recorded for objects of this account into the store
        /// (added and updated objects as they are in memory, removed ones with what is below
        /// them, the listed children of a RemoveChildren); the changes of other accounts stay
        /// recorded.
        /// </summary>
        public void UpdateChangedMap()
        {
            SEMObjectCacheChanged[] changes;
            lock (ChangedMap.Instance.SynRoot)
            {
                changes = ChangedMap.Instance.Values;
                if (changes == null)
                {
                    return;
                }
                ChangedMap.Instance.Clear();
            }
            var mine = new List<SEMObjectCacheChanged>();
            foreach (SEMObjectCacheChanged change in changes)
            {
                SEMObjectBase account = change.ChangeObject.GetParentByParentType(SEMObjectType.Account);
                if (account != null && account.ID == this.dataService.Account.ID)
                {
                    mine.Add(change);
                }
                else
                {
                    ChangedMap.Instance.Add(change);
                }
            }
            Write(() =>
            {
                foreach (SEMObjectCacheChanged change in mine)
                {
                    switch (change.ChangeAction)
                    {
                        case SEMObjectChangedAction.Remove:
                            this.dataService.Store.Delete(new[] { change.ChangeObject }, true);
                            break;
                        case SEMObjectChangedAction.RemoveChildren:
                            this.dataService.Store.Delete(change.ChangeObjectArray ?? new SEMObjectBase[0], true);
                            break;
                        default:
                            this.dataService.Store.Save(new[] { change.ChangeObject });
                            break;
                    }
                }
            });
        }

        /// <summary>
        /// Writes the objects as they are in memory into the store.
        /// </summary>
        public void UpdateObjects(IEnumerable<SEMObjectBase> semObjects)
        {
            Write(() => this.dataService.Store.Save(ToList(semObjects)));
        }

        /// <summary>
        /// Writes the property of the objects, as it is in memory, into the store.
        /// </summary>
        public void UpdateObjects(IEnumerable<SEMObjectBase> semObjects, string propertyName)
        {
            Write(() => this.dataService.Store.SaveProperty(ToList(semObjects), propertyName));
        }

        /// <summary>
        /// Gives the objects the ids at their positions (the ids the server gave them); their
        /// children follow.
        /// </summary>
        public void UpdateObjectsIds(IEnumerable<SEMObjectBase> semObjects, IEnumerable<long> ids)
        {
            List<SEMObjectBase> list = ToList(semObjects);
            List<long> idList = ids.ToList();
            Write(() => this.dataService.Store.ChangeIds(list, idList));
            for (int i = 0; i < list.Count && i < idList.Count; i++)
            {
                long oldId = list[i].ID;
                list[i].ID = idList[i];
                this.dataService.Rekey(list[i], oldId);
                if (list[i].IsChildrenPopulated)
                {
                    foreach (SEMObjectBase child in list[i].Children)
                    {
                        child.ParentID = idList[i];
                    }
                }
            }
        }

        /// <summary>
        /// Sets the Status of the objects of the type under the parent (at any depth) named by the
        /// keys of dic to the values of dic. A keyword's value is "status|quality|mobileQuality",
        /// or "status|quality" where its mobile quality is 0 (KeywordServiceEncap): it sets its
        /// Quality and MobileQuality too.
        /// </summary>
        public void UpdateObjectStatusByIds(SEMObjectBase parent, Dictionary<long, string> dic, SEMObjectDetailType type)
        {
            IEnumerable<SEMObjectBase> candidates = parent == null
                ? dic.Keys.Select(id => this.dataService.Query.GetObject(id, type))
                : this.dataService.Query.GetChildObjects(parent, type, null).Where(o => dic.ContainsKey(o.ID));
            List<SEMObjectBase> objects = candidates.Where(o => o != null).ToList();
            List<string[]> values = objects.Select(o => dic[o.ID].Split('|')).ToList();
            SetValues(objects, "Status", values.Select(v => (object)v[0]).ToList(), false);
            List<int> rated = Enumerable.Range(0, objects.Count).Where(i => values[i].Length > 1).ToList();
            List<SEMObjectBase> keywords = rated.Select(i => objects[i]).ToList();
            SetValues(keywords, "Quality", rated.Select(i => (object)int.Parse(values[i][1])).ToList(), false);
            SetValues(keywords, "MobileQuality", rated.Select(i => (object)(values[i].Length > 2 ? int.Parse(values[i][2]) : 0)).ToList(), false);
        }

        /// <summary>
        /// Adds the flags of the state to the objects' LocalState (isSet), or takes them off.
        /// </summary>
        public void SetObjectsState(IEnumerable<SEMObjectBase> semObjects, SEMObjectStates state, bool isSet)
        {
            List<SEMObjectBase> list = ToList(semObjects);
            SetValues(list, LocalStateProperty,
                list.Select(o => (object)(isSet ? o.LocalState | state : o.LocalState & ~state)).ToList(), false);
        }

        /// <summary>
        /// Marks the ancestors of the objects, up to the account, with the descendant form of the
        /// state (SEMObjectStateManager).
        /// </summary>
        public void SetParentState(IEnumerable<SEMObjectBase> semObjs, SEMObjectStates childState)
        {
            SEMObjectStates descendantState = SEMObjectStateManager.MapState2DescendentState(childState);
            if (descendantState == SEMObjectStates.Normal)
            {
                return;
            }
            List<SEMObjectBase> parents = this.dataService.Query.GetObjectsParent(semObjs).ToList();
            while (parents.Count > 0)
            {
                SetObjectsState(parents, descendantState, true);
                if (parents.Any(p => p is SEMAccountBase))
                {
                    break;
                }
                parents = this.dataService.Query.GetObjectsParent(parents).ToList();
            }
        }

        /// <summary>
        /// Sets HasChangedChild of the ancestors of the objects, up to the account: whether one of
        /// their children is changed or has a changed child.
        /// </summary>
        public void UpdateParentsStatusByChildren(IEnumerable<SEMObjectBase> children)
        {
            List<SEMObjectBase> parents = this.dataService.Query.GetObjectsParent(children).ToList();
            while (parents.Count > 0)
            {
                var values = new List<object>();
                foreach (SEMObjectBase parent in parents)
                {
                    bool changed = SEMObjectTable.GetChildTables(parent.ObjectDetailType).Any(
                        table => this.dataService.Query.GetChildObjects(parent, table.DetailType, null)
                            .Any(c => c.LocalStatus != SEMObjectStatus.Original || c.HasChangedChild));
                    values.Add(changed);
                }
                SetValues(parents, "HasChangedChild", values, false);
                if (parents.Any(p => p is SEMAccountBase))
                {
                    break;
                }
                parents = this.dataService.Query.GetObjectsParent(parents).ToList();
            }
        }

        /// <summary>
        /// Sets the validation errors of the object; with an error state, the object carries the
        /// state's flags while it has errors and loses them when it has none.
        /// </summary>
        public void SetObjectValidationErrors(SEMObjectBase semObject, SEMObjectStates? errorState, IEnumerable<SEMObjectValidationResult> errors)
        {
            if (semObject == null)
            {
                return;
            }
            bool hasErrors = errors != null && errors.Any();
            lock (this.dataService.ValidationErrors)
            {
                if (hasErrors)
                {
                    this.dataService.ValidationErrors[new SEMObjectKey(semObject)] = errors;
                }
                else
                {
                    this.dataService.ValidationErrors.Remove(new SEMObjectKey(semObject));
                }
            }
            if (errorState.HasValue && errorState.Value != SEMObjectStates.Normal)
            {
                SetObjectsState(new[] { semObject }, errorState.Value, hasErrors);
            }
        }

        /// <summary>
        /// Resets the server status of every object of the account, in memory and in the store.
        /// </summary>
        public void ResetServerStatus()
        {
            if (this.dataService.Store == null)
            {
                return;
            }
            foreach (SEMObjectTable table in SEMObjectTable.GetAll())
            {
                List<SEMObjectBase> list = this.dataService.Track(this.dataService.Store.Load(table.DetailType, null, null));
                SetValues(list, "ServerStatus", list.Select(o => (object)default(SEMObjectServerStatus)).ToList(), false);
            }
        }

        /// <summary>
        /// Sets the property of each object to its value, marks changed objects (withStatus) and
        /// writes both into the store (the objects' own change notification is off meanwhile).
        /// </summary>
        private void SetValues(List<SEMObjectBase> semObjects, string propertyName, IList<object> values, bool withStatus)
        {
            // A new object that is deleted never reached the server, and one deleted once more has
            // been deleted there (the upload's last step): both leave their parent and the store
            // and keep their status.
            List<SEMObjectBase> gone = semObjects.Where((o, i) => propertyName == LocalStatusProperty && i < values.Count
                && Equals(values[i], SEMObjectStatus.Deleted) && (o.LocalStatus == SEMObjectStatus.New || o.LocalStatus == SEMObjectStatus.Deleted)).ToList();
            Remove(gone);
            var changed = new List<SEMObjectBase>();
            using (new ChangeNotificationDisabler(this.dataService.ChangeService))
            for (int i = 0; i < semObjects.Count && i < values.Count; i++)
            {
                SEMObjectBase semObject = semObjects[i];
                if (gone.Contains(semObject))
                {
                    continue;
                }
                if (!semObject.SetValue(propertyName, values[i]))
                {
                    SetProperty(semObject, propertyName, values[i]);
                }
                // Setting the object's own status or state does not mark it changed.
                if (withStatus && semObject.LocalStatus == SEMObjectStatus.Original
                    && propertyName != LocalStatusProperty && propertyName != LocalStateProperty)
                {
                    semObject.LocalStatus = SEMObjectStatus.Changed;
                    changed.Add(semObject);
                }
            }
            // An object set back to Original is in step with the server (the upload's last step):
            // it is the server's copy now, which the next upload compares a change with.
            List<SEMObjectBase> synced = semObjects.Where((o, i) => propertyName == LocalStatusProperty && i < values.Count
                && Equals(values[i], SEMObjectStatus.Original) && !gone.Contains(o)).ToList();
            Write(() =>
            {
                this.dataService.Store.SaveProperty(semObjects, propertyName);
                if (changed.Count > 0)
                {
                    this.dataService.Store.SaveProperty(changed, LocalStatusProperty);
                }
                if (synced.Count > 0)
                {
                    this.dataService.Store.SaveBak(synced);
                }
            });
        }

        private void Remove(List<SEMObjectBase> semObjects)
        {
            if (semObjects.Count == 0)
            {
                return;
            }
            ISEMObjectChangeService changeService = this.dataService.ChangeService;
            changeService.OnComponentsRemoving(semObjects);
            using (new ChangeNotificationDisabler(changeService))
            {
                semObjects.ForEach(o => o.RemoveFromParent());
            }
            this.dataService.Delete.DeleteAllData(semObjects, false);
            changeService.OnComponentsRemoved(semObjects);
        }

        private static void SetProperty(SEMObjectBase semObject, string propertyName, object value)
        {
            var accessor = FastReflection.ReflectionPropertyInfoCache.GetPropertyAccessor(semObject, propertyName);
            if (accessor != null)
            {
                accessor.SetValue(semObject, value);
            }
        }

        private void Write(Action write)
        {
            if (this.dataService.Store == null)
            {
                return;
            }
            try
            {
                write();
            }
            catch (Exception)
            {
                ServiceDataManager.IsUpdateDBFailed = true;
                throw;
            }
        }

        private static List<SEMObjectBase> ToList(IEnumerable<SEMObjectBase> semObjects)
        {
            return semObjects == null ? new List<SEMObjectBase>() : semObjects.Where(o => o != null).ToList();
        }

        /// <summary>
        /// Stores the performance rows again (those of the same report, day and object replaced) and records
        /// the days of requests as downloaded.
        /// </summary>
        public void UpdatePerf(List<SEMObjectPerfBase> perfList, Dictionary<DateTime, DateTime> requests)
        {
            PerfStore.Save(this.dataService.Store.ConnectionString, perfList);
            this.dataService.Add.CreatePerfOrders(requests);
        }

        /// <summary>
        /// Sets HasChangedChild of the objects from their children (one of them changed or with a changed
        /// child), and with isIncludeParent that of their ancestors too.
        /// </summary>
        public void UpdateObjectStatus(IEnumerable<SEMObjectBase> semObjs, bool isIncludeParent)
        {
            List<SEMObjectBase> list = ToList(semObjs);
            if (list.Count == 0)
            {
                return;
            }
            var values = new List<object>();
            foreach (SEMObjectBase semObj in list)
            {
                values.Add(SEMObjectTable.GetChildTables(semObj.ObjectDetailType).Any(
                    table => this.dataService.Query.GetChildObjects(semObj, table.DetailType, null)
                        .Any(c => c.LocalStatus != SEMObjectStatus.Original || c.HasChangedChild)));
            }
            SetValues(list, "HasChangedChild", values, false);
            if (isIncludeParent)
            {
                UpdateParentsStatusByChildren(list);
            }
        }

        /// <summary>
        /// Gives each object the monitors of the account's store that watch it (their MaterialId is its id),
        /// so that its MonitorsCount counts them.
        /// </summary>
        public void RefreshMonitorObjects(IEnumerable<SEMObjectBase> semObjs)
        {
            List<SEMObjectBase> list = ToList(semObjs);
            if (list.Count == 0 || this.dataService.Store == null || SEMObjectTable.Get(SEMObjectDetailType.PhoenixMonitor) == null)
            {
                return;
            }
            ILookup<long, SEMObjectBase> monitors = this.dataService.Track(this.dataService.Store.Load(SEMObjectDetailType.PhoenixMonitor, null, null))
                .OfType<PhoenixMonitor>().ToLookup(m => m.MaterialId, m => (SEMObjectBase)m);
            foreach (SEMObjectBase semObj in list)
            {
                semObj.Monitors = monitors[semObj.ID].ToList();
            }
        }
    }
}
