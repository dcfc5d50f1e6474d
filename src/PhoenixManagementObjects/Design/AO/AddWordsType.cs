namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// Source of the words a word-adding group offers; each value is the ID of the idea that holds
    /// the group's words (501-504 from the add-words package, 505 a search), as AddWordsGroupCtrl
    /// finds the idea of a type and the type of an idea.
    /// </summary>
    public enum AddWordsType
    {
        Unknown = 0,
        Search = 505,
        HotSearch = 501,
        Patential = 502,
        Quality = 503,
        Trade = 504,
    }
}
