/*
 * Contract for the online side of SEM objects. It reads child objects from the service, sends
 * created, updated and deleted objects, tests the connection and refreshes objects. Every data
 * call names the account it acts for, and progress is reported through one event.
 */
using System;
using System.Collections.Generic;

namespace GarveRel.SEMObjects
{
    public interface ISEMOnlineService
    {
        void Cancel();
        void ResetCancel();
        IEnumerable<SEMObjectBase> GetChildObjects(SEMAccountBase account, SEMObjectBase parent,
                                                   SEMObjectDetailType childObjectType);

        IEnumerable<SEMObjectBase> GetChildObjects(SEMAccountBase account, SEMObjectBase parent,
                                                   SEMObjectDetailType childObjectType, IEnumerable<long> ids);

        SEMObjectBase GetChildObject(SEMAccountBase account, SEMObjectBase parent,
                                     SEMObjectDetailType childObjectType, long childObjectId);

        IEnumerable<long> CreateObjects(SEMAccountBase account, SEMObjectBase parent,
                                        IEnumerable<SEMObjectBase> objects);
        /// <summary>
        /// Like the overload above, but it also outputs a status list beside the returned ids.
        /// </summary>
        IEnumerable<long> CreateObjects(SEMAccountBase account, SEMObjectBase parent,
                                       IEnumerable<SEMObjectBase> objects, out IEnumerable<int> statusList);
        IEnumerable<long> CreateNewMonitors(SEMAccountBase account, SEMObjectBase parent,
                                        IEnumerable<SEMObjectBase> objects);
        /// <summary>
        /// Update and delete take the changed objects and, as a separate list, the original
        /// objects.
        /// </summary>
        void UpdateObjects(SEMAccountBase account, SEMObjectBase parent, IEnumerable<SEMObjectBase> objects, List<SEMObjectBase> originalObjects);
        void DeleteObjects(SEMAccountBase account, SEMObjectBase parent, IEnumerable<SEMObjectBase> objects, List<SEMObjectBase> originalObjects);

        void TestConnection();

        event EventHandler<SEMManagementProgressEventArgs> ProgressEventHandler;

        IEnumerable<SEMObjectBase> RefreshObjects(SEMAccountBase account, IEnumerable<SEMObjectBase> objects);
    }
}
