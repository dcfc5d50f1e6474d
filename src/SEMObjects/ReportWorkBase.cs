/*
 * Abstract step that downloads a report under a performance condition, with the result left for
 * subclasses to set.
 */
using System;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// 报告需要经过的步骤，用来进行报告的下载操作
    /// </summary>
    public abstract class ReportWorkBase : StepObjectBase
    {
        protected PerformanceCondition condition;

        /// <summary>
        /// 返回结果集合
        /// </summary>
        public ReportResult Result { get; protected set; }

        protected ReportWorkBase(PerformanceCondition performanceCondition)
        {
            // Rejecting null here lets subclasses use condition without checking it.
            if (performanceCondition == null)
            {
                throw new ArgumentNullException("performanceCondition");
            }
            this.condition = performanceCondition;
        }
    }
}
