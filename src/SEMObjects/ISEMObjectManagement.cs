/*
 * Contract for managing SEM objects as a parent-child tree. It finds a parent or a single object,
 * reads children of one detail type in chunks or by id, keeps each object's validation errors, and
 * creates, updates and deletes objects singly or in bulk.
 */
using System.Collections.Generic;

namespace GarveRel.SEMObjects
{
    public interface ISEMObjectManagement
    {
        SEMObjectBase GetParent(SEMObjectBase child);
        SEMObjectBase GetObject(SEMObjectBase parent, long parentID, SEMObjectDetailType parentDetailType);
        /// <summary>
        /// Paged read: start and count pick a window of the children, returned as one result chunk.
        /// </summary>
        SEMObjectResultChunk<SEMObjectBase> GetObjects(SEMObjectBase parent, SEMObjectDetailType objectType,
                                                       int start, int count);
        SEMObjectResultChunk<SEMObjectBase> GetObjects(SEMObjectBase parent, IEnumerable<long> ids,
                                                       SEMObjectDetailType objectType);

        IEnumerable<SEMObjectValidationResult> GetObjectValidationErrors(SEMObjectBase semObject);
        void SetObjectValidationErrors(SEMObjectBase semObject, IEnumerable<SEMObjectValidationResult> errors);
        void UpdateObject(SEMObjectBase semObject, string propertyName, object propertyValue);
        void CreateObject(SEMObjectBase parent, SEMObjectBase child);
        void CreateObjects(SEMObjectBase parent, IEnumerable<SEMObjectBase> children);
        /// <summary>
        /// Deletes by a filter string under one object and type, unlike the overload that takes
        /// explicit objects.
        /// </summary>
        void DeleteObjects(SEMObjectBase semObject, string filter, SEMObjectDetailType objectType);
        void DeleteObjects(IEnumerable<SEMObjectBase> semObjects);
        void EnsureDataLoaded();
        SEMObjectBase GetObject(long id, SEMObjectDetailType detailType);
    }
}
