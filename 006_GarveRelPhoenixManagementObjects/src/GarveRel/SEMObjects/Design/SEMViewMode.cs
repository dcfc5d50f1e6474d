namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// The ways the editor can show the account's objects (tree, material, monitor, source
    /// editor, ...); QuickEditorSourceObject.CurrentViewMode holds the current one. One name per
    /// value the callers use.
    /// </summary>
    public enum SEMViewMode
    {
        Default,
        ADGROUP,
        AccountNavigator,
        AccountTreeMode,
        AccountView,
        AllView,
        Beidou,
        CampaignView,
        ChainMode,
        Combination,
        Edit,
        Editor,
        Folder,
        GeneralView,
        Grid,
        HTMLMode,
        Hierarchy,
        MUMTView,
        Material,
        Monitor,
        MonitorMode,
        MonitorTreeMode,
        MonitorView,
        Normal,
        NormalEditor,
        NormalMode,
        PhoenixView,
        Phraseology,
        Program,
        QuickEdit,
        QuickView,
        SageView,
        SimpleView,
        Single,
        SingleView,
        SrcEditor,
        Tag,
        Tile,
        Unified,
        Workspace
    }
}
