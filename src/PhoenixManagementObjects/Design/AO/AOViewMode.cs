namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// The modes of the account optimization view; AOSourceObject.CurrentViewMode holds the current
    /// one. Normal (back from the edit page), Package (a package entry of the ribbon) and
    /// AOPackageView (the package link) are the package overview that AOMainPanel shows for Filter.
    /// </summary>
    public enum AOViewMode
    {
        Normal = Filter,
        Package = Filter,
        AOPackageView = Filter,
        Detail = 3,
        Review,
        AdvancedViewAODetail,
        Filter,
        AddItem,
        Manage,
        ManageEdit
    }
}
