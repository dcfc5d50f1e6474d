/*
 * Progress arguments that also carry the workgroup whose report progress is being reported.
 */
using GarveRel.SEMObjects;
namespace GarveRel.SEMObjectManagement
{
	public class ReportWorkerChangedArgs : ProgressChangedArgs
	{
		public WorkgroupBase Workgroup
		{
			get;
			private set;
		}
		public ReportWorkerChangedArgs(int currentProgress, int maximumProgress, string message, WorkgroupBase workgroupObject) : base(currentProgress, maximumProgress, message)
		{
			this.Workgroup = workgroupObject;
		}
	}
}
