namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// Field identifiers for folder columns; MonitorCount and LocalMonitorCount are kept as
    /// separate fields.
    /// </summary>
    public enum PhoenixFolderProperty
    {
        LocalStatus = 0,
        LocalState = 1,
        Name = 2,
        MonitorCount = 3,
        LocalMonitorCount = 4
    }
}
