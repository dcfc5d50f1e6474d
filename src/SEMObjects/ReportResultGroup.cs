/*
 * Collects ReportResult items for one detail work condition together with the time it was
 * requested.
 */
using System;
using System.Collections.Generic;

namespace GarveRel.SEMObjects
{
    public class ReportResultGroup
    {
        /// <summary>
        /// Internal access to this field bypasses the locks in the append methods.
        /// </summary>
        internal List<ReportResult> results;

        public IEnumerable<ReportResult> Results
        {
            // Returns the live list, not a copy; enumerating it while another thread appends can
            // throw, so reading should follow the appends.
            get { return results; }
        }

        public DateTime RequestDateTime { get; protected set; }
        public DetailWorkCondition Condition { get; protected set; }


        public ReportResultGroup(DetailWorkCondition condition)
        {
            this.Condition = condition;
            this.results = new List<ReportResult>();
        }

        /// <summary>
        /// The works of a group append from their own threads, so the list is locked.
        /// </summary>
        public void AppendResultItem(ReportResult result)
        {
            lock (this.results)
            {
                this.results.Add(result);
            }
        }

        public void AppendResultItem(IEnumerable<ReportResult> result)
        {
            // The whole batch is added under one lock, so it becomes visible in one step.
            lock (this.results)
            {
                this.results.AddRange(result);
            }
        }

        public void MarkRequestDateTime()
        {
            // Records local time via DateTime.Now; RequestDateTime stays default until this is
            // called.
            this.RequestDateTime = DateTime.Now;
        }
    }
}
