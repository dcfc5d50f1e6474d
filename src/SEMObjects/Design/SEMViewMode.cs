namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// The ways the editor can show the account's objects; QuickEditorSourceObject.CurrentViewMode
    /// holds the current one. The files name each mode in their own words: those names stand
    /// below as other names of the three modes.
    /// </summary>
    public enum SEMViewMode
    {
        /// <summary>
        /// The account tree (campaigns, ad groups, their keywords and creatives), the mode the
        /// editor starts in.
        /// </summary>
        Default,

        /// <summary>
        /// The monitor tree (folders and the keywords they watch).
        /// </summary>
        Monitor,

        /// <summary>
        /// The Beidou editor's tree.
        /// </summary>
        Beidou,

        AccountTreeMode = Default,
        AccountView = Default,
        AllView = Default,
        ChainMode = Default,
        Editor = Default,
        GeneralView = Default,
        Grid = Default,
        Hierarchy = Default,
        MUMTView = Default,
        Material = Default,
        Normal = Default,
        NormalEditor = Default,
        NormalMode = Default,
        Program = Default,
        SageView = Default,
        Single = Default,
        SingleView = Default,
        Unified = Default,

        ADGROUP = Monitor,
        CampaignView = Monitor,
        Edit = Monitor,
        Folder = Monitor,
        MonitorMode = Monitor,
        MonitorTreeMode = Monitor,
        MonitorView = Monitor,
        PhoenixView = Monitor,
        QuickView = Monitor,
        Tile = Monitor,
        Workspace = Monitor,

        AccountNavigator = Beidou,
        Combination = Beidou,
        HTMLMode = Beidou,
        Phraseology = Beidou,
        QuickEdit = Beidou,
        SimpleView = Beidou,
        SrcEditor = Beidou,
        Tag = Beidou
    }
}
