using System;

namespace GarveRel.PluginInterface
{
    /// <summary>
    /// Parameter of the Request_Get* messages: the parent object id (for ad groups, keywords and
    /// ads), and whether performance data for the date range is wanted.
    /// </summary>
    [Serializable]
    public class PluginGetParameter
    {
        public object Objects { get; set; }

        public bool IncludePerf { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }
    }
}
