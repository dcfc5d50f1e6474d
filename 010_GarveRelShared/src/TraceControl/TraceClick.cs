using GarveRel.Shared.TraceManage;

namespace GarveRel.Shared.TraceControl
{
    /// <summary>
    /// Splits a trace name "Owner->item" into its owner and item and hands them to
    /// TraceUtils.TraceCommand; a name without "->" or an empty name records nothing.
    /// </summary>
    internal static class TraceClick
    {
        private const string Separator = "->";

        internal static void Trace(string traceName)
        {
            if (string.IsNullOrEmpty(traceName))
            {
                return;
            }
            int index = traceName.IndexOf(Separator, System.StringComparison.Ordinal);
            if (index < 0)
            {
                return;
            }
            TraceUtils.GetInstance().TraceCommand(traceName.Substring(0, index), traceName.Substring(index + Separator.Length));
        }
    }
}
