namespace GarveRel.Search.AdManagement
{
     /// <summary>
    /// 账户更新操作类型
    /// </summary>
    public enum UserPasswordState
    {
        /// <summary>
        /// Forbiddend is 0, so an uninitialised state reads as not available.
        /// </summary>
        Forbiddend = 0,//改变账户密码功能不可用
        ForbiddendWithoutNet,//改变账户密码功能不可用（未打开网络）
        Pass,//改变账户密码功能可用
    }
}
