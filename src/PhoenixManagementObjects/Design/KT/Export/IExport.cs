namespace GarveRel.PhoenixManagementObjects.Design.KT.Export
{
    /// <summary>
    /// One place keywords of the library can be exported to (a file or an account).
    /// </summary>
    internal interface IExport
    {
        void Export(string[] keywords);
    }
}
