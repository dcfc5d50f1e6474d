/*
 * Declares operations on SEMObjectBase items under a parent object. Reads take a
 * ChangedItemsForAccount and the parent, and GetObjectsByIds narrows them to given IDs.
 * CreateObjects and CreateNewMonitors return long IDs, and UpdateObjects takes the original
 * objects alongside the changed ones. ActiveObjects reports failures through an out dictionary
 * that maps each failed object to a string.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    public interface IMaterialOnlineService
    {
        IEnumerable<SEMObjectBase> GetObjectsByParent(ChangedItemsForAccount changedItems, SEMObjectBase parent);
        IEnumerable<long> CreateObjects(SEMObjectBase parent, IEnumerable<SEMObjectBase> objects);

        IEnumerable<long> CreateNewMonitors(SEMObjectBase parent, IEnumerable<SEMObjectBase> objects);
        void UpdateObjects(IEnumerable<SEMObjectBase> objects, List<SEMObjectBase> originalObjects);
        void DeleteObjects(IEnumerable<SEMObjectBase> objects);

        IEnumerable<SEMObjectBase> ActiveObjects(IEnumerable<SEMObjectBase> semObjects, out Dictionary<SEMObjectBase, string> failedObjects);
        Dictionary<long, string> GetObjectsStatus(List<SEMObjectBase> allItems);

        IEnumerable<SEMObjectBase> GetObjectsByIds(ChangedItemsForAccount changedItems, SEMObjectBase parent, IEnumerable<Int64> ids);
    }
}
