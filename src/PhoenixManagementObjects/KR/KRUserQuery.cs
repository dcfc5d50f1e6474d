using System;
using System.Linq;
using System.Text;

namespace GarveRel.PhoenixManagementObjects.KR
{
    /// <summary>
    /// A keyword research request: seed words plus filter. Both start non-null.
    /// </summary>
    public class KRUserQuery
    {
        private KRUserSeed userSeed;
        private KRUserSeedFilter userSeedFilter;

        public KRUserSeed UserSeed
        {
            get { return userSeed; }
            set { userSeed = value; }
        }

        public KRUserSeedFilter UserSeedFilter
        {
            get { return userSeedFilter; }
            set { userSeedFilter = value; }
        }

        public KRUserQuery()
        {
            userSeed = new KRUserSeed();
            userSeedFilter = new KRUserSeedFilter();
        }

        /// <summary>
        /// 将该对象的关键字和过滤条件值连成唯一性的字符串
        /// </summary>
        /// <returns></returns>
        public string GetHashString()
        {
            StringBuilder hashString = new StringBuilder(1024);

            hashString.Append(UserSeed.GetHashString())
                .Append(UserSeedFilter.GetHashString());

            return hashString.ToString();
        }

        /// <summary>
        /// Two queries are equal when their hash strings match; GetHashCode is derived from the
        /// same string, so hash-based collections treat equal queries as the same key.
        /// </summary>
        public override bool Equals(object obj)
        {
            KRUserQuery other = obj as KRUserQuery;
            if (other != null)
                return GetHashString() == other.GetHashString();
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return GetHashString().GetHashCode();
        }
    }
}
