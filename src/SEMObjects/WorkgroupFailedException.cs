using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Collects the failed detail works of one workgroup: the error codes of the first failure and
    /// the names of every failed work.
    /// </summary>
    [Serializable]
    public sealed class WorkgroupFailedException : FailedException
    {
        private string workGroupName;
        private List<string> detailWorkNames;
        private string message;

        public List<int> ErrorCodes { get; private set; }

        public WorkgroupCondition Condition { get; private set; }

        /// <summary>
        /// Built on first read from the work names appended so far and then cached.
        /// </summary>
        public override string Message
        {
            get
            {
                if (String.IsNullOrEmpty(message))
                {
                    // Names are joined with the Chinese enumeration comma, as for impossible works.
                    message = SR.ReportWorkGroupFailed(workGroupName, String.Join("、", detailWorkNames.ToArray()));
                }
                return message;
            }
        }

        public WorkgroupFailedException(List<int> errorCodes, string name, WorkgroupCondition condition)
            : base(String.Empty)
        {
            this.ErrorCodes = errorCodes;
            this.workGroupName = name;
            this.detailWorkNames = new List<string>();
            this.Condition = condition;
        }

        public void AppendWorkItemName(string detailWorkName)
        {
            this.detailWorkNames.Add(detailWorkName);
        }

        /// <summary>
        /// Only base data is serialized.
        /// </summary>
        public override void GetObjectData(SerializationInfo serInfo, StreamingContext streamContext)
        {
            base.GetObjectData(serInfo, streamContext);
        }
    }
}
