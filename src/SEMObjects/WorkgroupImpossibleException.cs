/*
 * An ImpossibleException for a workgroup that gathers the names of detail works that could not run
 * and builds its message lazily from the group name and those names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace GarveRel.SEMObjects
{
    [Serializable]
    public sealed class WorkgroupImpossibleException : ImpossibleException
    {
        private string workGroupName;
        private List<String> detailWorkNames;
        private string message;

        public IEnumerable<String> DetailWorkNames
        {
            get { return detailWorkNames; }
        }

        public WorkgroupCondition Condition { get; private set; }

        public override string Message
        {
            get
            {
                // Built on the first read and cached; names appended after that do not appear.
                if (String.IsNullOrEmpty(message))
                {
                    // Names are joined with "、", e.g. A and B give "A、B".
                    message = SR.ReportWorkGroupImpossible(workGroupName, String.Join("、", detailWorkNames.ToArray()));
                }
                return message;
            }
        }

        public WorkgroupImpossibleException(string name, WorkgroupCondition condition)
            : base(String.Empty, condition)
        {
            this.workGroupName = name;
            this.detailWorkNames = new List<string>();
            this.Condition = condition;
        }

        public void AppendWorkItemName(string detailWorkName)
        {
            this.detailWorkNames.Add(detailWorkName);
        }

        /// <summary>
        /// Only base data is serialized; the group name and detail work names are not added here.
        /// </summary>
        public override void GetObjectData(SerializationInfo serInfo, StreamingContext streamContext)
        {
            base.GetObjectData(serInfo, streamContext);
        }
    }
}
