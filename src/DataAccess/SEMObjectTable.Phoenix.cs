/*
 * Registers one table for each Phoenix object type in the account store. Each entry pairs the
 * object type with its table name, the type of its parent, and a converter that turns the rows of
 * a data reader into objects. The parent types form a tree: users hold accounts, and accounts hold
 * campaigns and folders. Campaigns hold ad groups, which hold keywords, creatives and sublink ads,
 * and folders hold monitors.
 */
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;

namespace GarveRel.DataAccess
{
    /// <summary>
    /// The tables of the Phoenix objects in an account store (Schema/Account.sql) and the entity
    /// mappings that read them.
    /// </summary>
    public sealed partial class SEMObjectTable
    {
        /// <summary>
        /// Implements the partial method declared on SEMObjectTable, so each Register call here
        /// adds one entry.
        /// </summary>
        static partial void RegisterDefaultTables()
        {
            // The user table has Unknown as its parent type, which makes it the root of the parent
            // chain.
            Register(new SEMObjectTable(SEMObjectDetailType.PhoenixUser, "User", SEMObjectDetailType.Unknown,
                reader => PhoenixUser.ConvertReaderToPhoenixUsers(reader, false)));
            Register(new SEMObjectTable(SEMObjectDetailType.PhoenixAccount, "Account", SEMObjectDetailType.PhoenixUser,
                reader => PhoenixAccount.ConvertReaderToPhoenixAccounts(reader, false)));
            Register(new SEMObjectTable(SEMObjectDetailType.PhoenixCampaign, "Campaign", SEMObjectDetailType.PhoenixAccount,
                reader => PhoenixCampaign.ConvertReaderToPhoenixCampaigns(reader, false)));
            Register(new SEMObjectTable(SEMObjectDetailType.PhoenixAdGroup, "AdGroup", SEMObjectDetailType.PhoenixCampaign,
                reader => PhoenixAdGroup.ConvertReaderToPhoenixAdGroups(reader, false)));
            // Keyword rows are read through PhoenixOrderItem's converter, so keywords load as
            // PhoenixOrderItem objects.
            Register(new SEMObjectTable(SEMObjectDetailType.PhoenixKeyword, "Keyword", SEMObjectDetailType.PhoenixAdGroup,
                reader => PhoenixOrderItem.ConvertReaderToPhoenixOrderItems(reader, false)));
            // Ads live in the table named "Creative", not in one named after the type.
            Register(new SEMObjectTable(SEMObjectDetailType.PhoenixAd, "Creative", SEMObjectDetailType.PhoenixAdGroup,
                reader => PhoenixAd.ConvertReaderToPhoenixAds(reader, false)));
            Register(new SEMObjectTable(SEMObjectDetailType.PhoenixSublinkAd, "SublinkAd", SEMObjectDetailType.PhoenixAdGroup,
                reader => PhoenixSublinkAd.ConvertReaderToPhoenixSublinkAds(reader, false)));
            // The folder converter is the only one called with the reader alone; every other
            // converter is also passed false.
            Register(new SEMObjectTable(SEMObjectDetailType.PhoenixFolder, "Folder", SEMObjectDetailType.PhoenixAccount,
                reader => PhoenixFolder.ConvertReaderToPhoenixFolders(reader)));
            Register(new SEMObjectTable(SEMObjectDetailType.PhoenixMonitor, "Monitor", SEMObjectDetailType.PhoenixFolder,
                reader => PhoenixMonitor.ConvertReaderToPhoenixMonitors(reader, false)));
        }
    }
}
