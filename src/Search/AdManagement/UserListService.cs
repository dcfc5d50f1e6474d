using GarveRel.OptionConfig;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.Shared.ConfigManage;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// Keeps the last user and account of the running engine in the user's settings
    /// (CurrentAccountSection: entry 0 Phoenix, entry 1 Beidou), which the editor panels read at
    /// the next start to open them again.
    /// </summary>
    public sealed class UserListService
    {
        private static readonly UserListService instance = new UserListService();

        private UserListService()
        {
        }

        public static UserListService Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Writes the current user and account into the running engine's entry and saves the
        /// settings. Without a current user nothing is written.
        /// </summary>
        public void SaveUserList()
        {
            SEMUserBase user = SEMObjectManagementManager.Manager.CurrentUser;
            if (user == null)
            {
                return;
            }
            IFileConfig config = ConfigService.GetConfigService<IFileConfig>();
            CurrentAccountSection section = config.GetUserConfig<CurrentAccountSection>();
            CurrentAccountElement mapping = section.AllMappings[SEMObjectServicesContainer.IsPhoenixEditor ? 0 : 1];
            if (mapping == null)
            {
                return;
            }
            SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
            mapping.UserID = user.ID;
            mapping.AccountID = account != null ? (long?)account.ID : null;
            config.Save(false);
        }
    }
}
