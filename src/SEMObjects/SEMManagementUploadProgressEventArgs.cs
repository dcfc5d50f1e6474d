/*
 * Keeps running totals of new, changed and deleted objects next to the object and message from the
 * base progress args, so an upload can report counts as it goes.
 */
namespace GarveRel.SEMObjects
{
    public class SEMManagementUploadProgressEventArgs : SEMManagementProgressEventArgs
    {
        public SEMManagementUploadProgressEventArgs()
            : base()
        { }

        public SEMManagementUploadProgressEventArgs(SEMObjectBase semObject, string message)
            : base(semObject, message)
        { }
        #region counts

        /// <summary>
        /// Counts start at zero and change only through the Increment methods, since the setters
        /// are private.
        /// </summary>
        public int NewObjectsCount { get; private set; }
        public int ChangedObjectsCount { get; private set; }
        public int DeletedObjectsCount { get; private set; }
        #endregion 

        /// <summary>
        /// Adds count to the total, so a negative count lowers it; virtual so a subclass can also
        /// act on objectType.
        /// </summary>
        public virtual void IncrementNewObjectsCount(int count, SEMObjectDetailType objectType)
        {
            NewObjectsCount += count;
        }
        public virtual void IncrementChangedObjectsCount(int count, SEMObjectDetailType objectType)
        {
            ChangedObjectsCount += count;
        }
        public virtual void IncrementDeletedObjectsCount(int count, SEMObjectDetailType objectType)
        {
            DeletedObjectsCount += count;
        }
    }
}
