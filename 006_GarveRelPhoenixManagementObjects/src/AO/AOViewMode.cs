namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// The modes of the account optimization view; AOSourceObject.CurrentViewMode holds the current
    /// one. One name per value the callers use.
    /// </summary>
    public enum AOViewMode
    {
        Normal,
        Package,
        AOPackageView,
        Detail,
        Review,
        AdvancedViewAODetail,
        Filter,
        AddItem,
        Manage,
        ManageEdit
    }
}
