namespace GarveRel.Shared.TraceManage
{
    /// <summary>
    /// Click keys of the search-term report's negative word panel, passed to TraceUtils.TraceClickActionMain.
    /// The values are only sent to the trace server; they are numbered in order in a block of their own.
    /// </summary>
    public static class TraceAction
    {
        public const int SearchTermReport_Negative_Words_SetNegativeword = 10501;
        public const int SearchTermReport_Negative_Words_Export = 10502;
    }
}
