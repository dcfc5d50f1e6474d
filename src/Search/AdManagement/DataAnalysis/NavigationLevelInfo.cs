/*
 * Carries a prefix text and a content text, both set by the constructor and changeable afterwards.
 */
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.DataAnalysis
{
    public class NavigationLevelInfo
    {
        public NavigationLevelInfo(string prefix, string content)
        {
            PrefixText = prefix;
            ContentText = content;
        }

        public string PrefixText { get; set; }

        public string ContentText { get; set; }
    }
}
