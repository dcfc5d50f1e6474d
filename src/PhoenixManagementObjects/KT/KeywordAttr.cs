/*
 * Holds a word with its part-of-speech and page view codes.
 */
using System.ComponentModel;

namespace GarveRel.PhoenixManagementObjects.KT
{
    public class KeywordAttr
    {
        public string Word { get; set; }

        //词性
        [DefaultValue(-1)]
        public int POS { get; set; }

        /// <summary>
        /// DefaultValue(-1) is only metadata; POS and PV still start at 0 until they are assigned.
        /// </summary>
        [DefaultValue(-1)]
        public int PV { get; set; }
    }
}
