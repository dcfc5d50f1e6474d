/*
 * One row of the assembled word grid: a keyword and its PV, where a null PV means no value is
 * known yet.
 */
namespace GarveRel.Search.AdManagement.KeywordsAssemble
{
    /// <summary>
    /// 组词页面中显示的词单元。
    /// </summary>
    public class WordDataElement
    {
        public WordDataElement(string keyword, int? pv) { Keyword = keyword; PV = pv; }
        public WordDataElement(string keyword) : this(keyword, null) { }

        public string Keyword { get; set; }
        public int? PV { get; set; }
    }
}
