/*
 * Extends the base object management contract with batch operations on SEM objects. These cover
 * property and id updates, copy and merge under a parent, and paged, filtered reads. It also
 * covers unique naming, validation errors, state flags, reverts, report worker checks, and the
 * creation, deletion and completeness checks of performance data over date ranges.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement
{
    public interface ISEMObjectManagementExt : ISEMObjectManagement
    {
        /// <summary>
        /// Assigns the one given value to the named property on every object.
        /// </summary>
        void UpdateObjects(IEnumerable<SEMObjectBase> semObjects, string propertyName, object propertyValue);

        /// <summary>
        /// Takes one value per object, as a non-generic sequence, rather than a single shared
        /// value.
        /// </summary>
        void UpdateObjects(IEnumerable<SEMObjectBase> semObjects, string propertyName, System.Collections.IEnumerable propertyValues);

        /// <summary>
        /// Ids are given as a sequence matching the objects.
        /// </summary>
        void UpdateObjectIds(IEnumerable<SEMObjectBase> semObjects, IEnumerable<long> ids);

        /// <summary>
        /// Also takes the account that the objects belong to.
        /// </summary>
        void UpdateObjectsAndBaks(SEMAccountBase account, IEnumerable<SEMObjectBase> semObjects, string propertyName, Object propertyValue);

        /// <summary>
        /// isShallowCopy chooses a shallow or a deep copy, and the copies are returned.
        /// </summary>
        IEnumerable<SEMObjectBase> CopyObjects(SEMObjectBase toSEMObject, SEMObjectBase fromSEMObject, SEMObjectDetailType objectDetailType, IEnumerable<SEMObjectBase> semObjects, bool isShallowCopy);

        /// <summary>
        /// isOverwrite and removeNonexistentObjects control whether existing objects are replaced
        /// and whether objects missing from the input are removed.
        /// </summary>
        void Merge(SEMObjectBase parentObject, IEnumerable<SEMObjectBase> semObjects, SEMObjectDetailType objectDetailType, bool isOverwrite, bool removeNonexistentObjects);

        /// <summary>
        /// Reads one page of objects under the parent, given a start offset and a count, and
        /// returns them as a result chunk.
        /// </summary>
        SEMObjectResultChunk<SEMObjectBase> GetObjects(SEMObjectBase parent, int start, int count, SEMObjectFilter filter);

        /// <summary>
        /// Same paging, plus a distribution type and a start and end date.
        /// </summary>
        SEMObjectResultChunk<SEMObjectBase> GetObjects(SEMObjectBase parent, int start, int count, SEMObjectFilter filter, DistributionTypes ShowType, DateTime startDate, DateTime endDate);

        string GetUniqueObjectname(SEMObjectBase parent, SEMObjectDetailType objectType);

        void SetObjectsValidationErrors(IEnumerable<SEMObjectBase> semObjects, IEnumerable<SEMObjectValidationResult> errors);

        /// <summary>
        /// SetObjectState and ResetObjectState both take the state value to apply or clear.
        /// </summary>
        void SetObjectState(SEMObjectBase semObject, SEMObjectStates state);
        void ResetObjectState(SEMObjectBase semObject, SEMObjectStates state);

        void RevertObjects(IEnumerable<SEMObjectBase> toRevertObjects);

        /// <summary>
        /// Overload that also takes one object alongside the objects to revert.
        /// </summary>
        void RevertObjects(SEMObjectBase semObject, IEnumerable<SEMObjectBase> toRevertObjects);

        /// <summary>
        /// needDownload is passed with the task type and the date range.
        /// </summary>
        ReportWorkerCondition GetWorkerCondition(WorkgroupType taskType, DateTime startDate, DateTime endDate, bool needDownload);

        void CreatePerformance(ReportResultGroup reportGroup);

        void DeletePerformance();

        /// <summary>
        /// Overload that takes a validity date, unlike the parameterless one.
        /// </summary>
        void DeletePerformance(DateTime validityDate);

        bool CheckPerformanceIsComplete(DateTime startDate, DateTime endDate);

        void EnsureAllPerformanceExist(DistributionTypes showType, DateTime startDate, DateTime endDate);
    }
}
