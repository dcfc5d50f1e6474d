namespace GarveRel.Shared.TraceManage
{
    /// <summary>
    /// Click keys of the main editor, passed to TraceUtils.TraceClickActionMain.
    /// The values are only sent to the trace server; they are numbered in order in a block of their own.
    /// </summary>
    public static class TraceIndex
    {
        public static class Main
        {
            public enum EditAction
            {
                FilterPanel_All = 10201,
                FilterPanel_Custom = 10202,
                FilterPanel_Error = 10203,
                FilterPanel_Modified = 10204,
                FilterPanel_Named = 10205,
                FilterPanel_SameKeyword = 10206,
                FilterPanel_Searchbar = 10207,
                FilterPanel_Setting = 10208,
                NotIncludeWildcard = 10209
            }
        }
    }
}
