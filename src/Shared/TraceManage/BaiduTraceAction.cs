namespace GarveRel.Shared.TraceManage
{
    /// <summary>
    /// Click keys of the Phoenix keyword tool bar, passed to TraceUtils.TraceClickActionMain.
    /// The values are only sent to the trace server; they are numbered in order in a block of their own.
    /// </summary>
    public enum BaiduTraceAction
    {
        PhoenixImportAccount = 10401,
        PhoenixImportFile = 10402,
        PhoenixImportInput = 10403,
        PhoenixKrBtn = 10404
    }
}
