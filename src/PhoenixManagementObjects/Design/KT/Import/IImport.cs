namespace GarveRel.PhoenixManagementObjects.Design.KT.Import
{
    /// <summary>
    /// One way of bringing keywords into the keyword library (from an account, a file or typed
    /// words).
    /// </summary>
    internal interface IImport
    {
        /// <summary>Runs the import; false when it did not complete.</summary>
        bool Import();
    }
}
