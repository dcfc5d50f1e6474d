namespace GarveRel.Shared.TraceManage
{
    /// <summary>
    /// Click keys of the search-term report window, passed to TraceUtils.TraceClickActionMain.
    /// The values are only sent to the trace server; they are numbered in order in a block of their own.
    /// </summary>
    public static class SEMActions
    {
        public const int ST_REPORT_EXPORT_MAIN = 10601;
    }
}
