using GarveRel.SEMObjects;
using System.Linq;
using GarveRel.PhoenixManagementObjects;

namespace GarveRel.SEMObjectManagement.AO
{
    public class AOUnitStrategy : IOptimizeStrategy
    {
        public void Optimize(AOIdeaBase idea)
        {
            // The paused ad groups (idea 108) are set running, Pause false, in one batch. The trace
            // call below then runs once per item, with the same idea ID each time.
            SEMObjectManagementManager.Manager.UpdateObjects(idea.DataItems.Select(x => x.Target), PhoenixAdGroupProperty.Pause.ToString(), false);
            idea.DataItems.ForEach(x => { x.Status = OptimizeStatus.Finished;
            GarveRel.Shared.TraceManage.TraceUtils.GetInstance().TraceAccountOptimization(idea.ID);
            });
        }
    }
}
