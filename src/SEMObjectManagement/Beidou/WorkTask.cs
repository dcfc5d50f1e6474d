/*
 * Groups one unit of work: a parent object, a detail type, the objects still to process, the
 * objects already finished, and a flag exposed as HasDecrementThreadCount. FinishedTask starts as
 * an empty list.
 */
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.Beidou
{
    public class WorkTask
    {
        public SEMObjectBase Parent { get; set; }

        public SEMObjectDetailType TaskType { get; set; }

        public List<SEMObjectBase> Task { get; set; }

        private bool hasDerementThreadCount;

        private List<SEMObjectBase> finishedTask = new List<SEMObjectBase>();

        public List<SEMObjectBase> FinishedTask
        {
            get { return finishedTask; }
            set { finishedTask = value; }
        }

        public bool HasDecrementThreadCount
        {
            get { return hasDerementThreadCount; }
            set { hasDerementThreadCount = value; }
        }
    }
}
