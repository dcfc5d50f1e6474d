/*
 * Holds the seed keywords of a query. GetHashString joins them in order with no separator, so
 * {"red", "car"} gives "redcar", and a null array gives an empty string.
 */
namespace GarveRel.PhoenixManagementObjects.KR
{
    public class KRUserSeed
    {
        private string[] keyword;

        /// <summary>
        /// Only code in the same assembly can create a seed.
        /// </summary>
        internal KRUserSeed()
        {
        }

        /// <summary>
        /// 获取或设置关键词列表
        /// </summary>
        public string[] Keyword
        {
            get { return keyword; }
            set { keyword = value; }
        }

        /// <summary>
        /// 将该对象的关键字和过滤条件值连成唯一性的字符串
        /// </summary>
        /// <returns></returns>
        public string GetHashString()
        {
            if (this.Keyword == null)
                return string.Empty;
            string hashString = "";
            foreach (string s in this.Keyword)
            {
                hashString += s;
            }

            return hashString;
        }
    }
}
