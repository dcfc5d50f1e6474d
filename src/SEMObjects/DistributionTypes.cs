using System;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Bit flags: All is Search | Union, which is 3. Ignore is 0 and so matches no test with
    /// HasFlag-style bit checks except itself.
    /// </summary>
    [Flags]
    public enum DistributionTypes
    {
        /// <summary>推广方式：忽略</summary>
        Ignore = 0x00,
        /// <summary>搜索推广</summary>
        Search = 0x01,
        /// <summary>网络推广</summary>
        Union = 0x02,
        /// <summary>所有方式</summary>
        All = Search | Union,
        /// <summary>The account's dashboard report (not a delivery mode; outside All)</summary>
        Dashboard = 0x04,
        PhoenixFieldStrategy = 0x08
    }
}
