/*
 * Chooses the performance workgroup class for a workgroup condition by its WorkgroupType and
 * passes the condition to its constructor.
 */
using GarveRel.Beidou;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;
using System;
namespace GarveRel.SEMObjectManagement
{
	internal static class ReportWorkgroupFactory
	{
		public static WorkgroupBase GetWorkgroup(WorkgroupCondition tCondition)
		{
			switch (tCondition.WorkgroupType)
			{
			case WorkgroupType.PhoenixReport:
				return new PhoenixPerformanceWorkgroup(tCondition);
			case WorkgroupType.BeidouReport:
				return new BeidouPerformanceWorkgroup(tCondition);
			// Any type other than the Phoenix and Beidou report types throws
			// NotSupportedException.
			default:
				throw new NotSupportedException();
			}
		}
	}
}
