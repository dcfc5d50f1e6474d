using System.Collections.Generic;

namespace GarveRel.Shared.TraceControl
{
    /// <summary>
    /// Statistic keys of named trace buttons, by trace name ("class->field"). A name without a
    /// key here gives 0, and its clicks are then counted under the generic key of its tool strip.
    /// </summary>
    public static class TraceCommandDict
    {
        private static readonly Dictionary<string, int> commandKeys = new Dictionary<string, int>();

        public static int lookupCommandName(string name)
        {
            int key;
            if (name != null && commandKeys.TryGetValue(name, out key))
            {
                return key;
            }
            return 0;
        }
    }
}
