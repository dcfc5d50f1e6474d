using System;

namespace GarveRel.SEMObjectManagement.KT.Service
{
    /// <summary>
    /// Base of the keyword tool's services: they work on the KT database of the keyword tool's
    /// current user.
    /// </summary>
    public abstract class ServiceBase
    {
        /// <summary>
        /// Each read resolves the current user's database, so a service keeps working after the
        /// user changes; with no current user, or no database registered for it, this throws.
        /// </summary>
        protected DALDataService DALDataService
        {
            get
            {
                if (KTObjectManagementManager.Manager.CurrentUser == null)
                {
                    throw new InvalidOperationException("No keyword tool user is set.");
                }
                string dbFullName = KTDataService.GetKTDBFullName(KTObjectManagementManager.Manager.CurrentUser);
                if (string.IsNullOrEmpty(dbFullName))
                {
                    throw new InvalidOperationException("No keyword tool database is registered for the current user.");
                }
                return new DALDataService(dbFullName);
            }
        }
    }
}
