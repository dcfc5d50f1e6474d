/*
 * Defines the string keys for a keyword-quality record: its date and the counts of one-, two- and
 * three-star keywords.
 */
namespace GarveRel.SEMObjects
{
    public class AOFlashDataPropertyConstants
    {
        public const string KeywordQuality_Date = "date";

        public const string KeywordQuality_Star1Num = "star1num"; //1星关键词数量
        public const string KeywordQuality_Star2Num = "star2num"; //2星关键词数量
        public const string KeywordQuality_Star3Num = "star3num"; //3星关键词数量
    }
}
