namespace GarveRel.Shared.TraceManage
{
    /// <summary>
    /// Click keys of the main window's settings, passed to TraceUtils.TraceClickActionMain.
    /// The values are only sent to the trace server; they are numbered in order in a block of their own.
    /// </summary>
    public enum EmMainAction
    {
        CHANGE_LANGUAGE = 10301
    }
}
