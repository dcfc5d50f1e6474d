namespace GarveRel.Shared.TraceManage
{
    /// <summary>
    /// Click keys of the data analysis buttons, passed to TraceUtils.TraceClickActionMain.
    /// The values are only sent to the trace server; they are numbered in order in a block of their own.
    /// </summary>
    public static class TraceEvents
    {
        public const int TypicalConvertEffectAnalysisButton = 10001;
        public const int TypicalCustomEffectAnalysisButton = 10002;
        public const int TypicalExposureEffectAnalysisButton = 10003;
    }
}
