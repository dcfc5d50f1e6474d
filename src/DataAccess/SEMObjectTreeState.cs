namespace GarveRel.DataAccess
{
    /// <summary>
    /// What the object tree of the current account is doing, as the data service reports it
    /// (ServiceDataManager.GetCurrentAccountState).
    /// </summary>
    public enum SEMObjectTreeState
    {
        /// <summary>
        /// No account is open.
        /// </summary>
        NoData,

        /// <summary>
        /// The account's objects are being loaded into the tree.
        /// </summary>
        SW_StateLoadingObjectTree,

        /// <summary>
        /// The account's changes are being submitted.
        /// </summary>
        SW_StateSubmittingAccount
    }
}
