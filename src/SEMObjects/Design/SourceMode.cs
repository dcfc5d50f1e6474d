namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// How the objects handed to an editor or a tool were chosen.
    /// </summary>
    public enum SourceMode
    {
        None,
        Empty,
        Unknown,
        Normal,
        Single,
        Current,
        Multiple,
        Multi,
        All,
        SingleCell,
        MultiCell,
        ALLCell,
        SingleSelect,
        MultiSelect,
        SingleSelected,
        MultiSelected,
        MultiSelectedAll,
        AllSelected,
        PartSelected,
        SearchResult,
        Account,
        Campaign,
        AdGroup,
        SEMObject,
        Item,
        Same,
        Others,
        Create,
        New,
        Insert,
        Edit,
    }
}
