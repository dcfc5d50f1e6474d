namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// 影响范围类型；
    /// 1：完全正常使用；
    /// 2：部分功能不能使用
    /// 3：帐户严重受损
    /// 4：帐户完全不能使用
    /// </summary>
    internal enum AffectType : int
    {
        /// <summary>
        /// Starts at 1, so default(AffectType), which is 0, matches no member.
        /// </summary>
        Fine = 1, PartSometimes = 2, PartCannotUse = 3, TotallyCannotUse = 4
    }
}
