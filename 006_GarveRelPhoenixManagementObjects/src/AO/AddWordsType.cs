namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// Source of the words a word-adding group offers.
    /// </summary>
    public enum AddWordsType
    {
        Unknown,
        Search,
        HotSearch,
        Patential,
        Quality,
        Trade,
    }
}
