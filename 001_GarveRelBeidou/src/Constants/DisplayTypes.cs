using GarveRel.Beidou.Entity;

namespace GarveRel.SearchEngineObjects.Constants
{
    /// <summary>
    /// Display-type masks tested against an ad group's <see cref="AdgroupDisplayTypes"/>.
    /// </summary>
    public static class DisplayTypes
    {
        /// <summary>
        /// The text (word) creative display flag.
        /// </summary>
        public const AdgroupDisplayTypes OnlyWord = AdgroupDisplayTypes.Text;
    }
}
