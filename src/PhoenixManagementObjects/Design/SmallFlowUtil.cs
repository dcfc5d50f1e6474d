using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.AO;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// Whether the tools released to part of the users ("small flow") are open here: they need an
    /// open account and the grant of <see cref="SmallFlowManager"/>.
    /// </summary>
    public static class SmallFlowUtil
    {
        /// <summary>
        /// Account optimization (AO).
        /// </summary>
        public static bool CanAccessAO()
        {
            return SEMObjectManagementManager.Manager.CurrentAccount != null && SmallFlowManager.Instance.CanAccessAO;
        }

        /// <summary>
        /// Fast creation of a new campaign.
        /// </summary>
        public static bool CanAccessFastNewCampaign()
        {
            return SEMObjectManagementManager.Manager.CurrentAccount != null && SmallFlowManager.Instance.CanAccessFastNewCampaign;
        }
    }
}
