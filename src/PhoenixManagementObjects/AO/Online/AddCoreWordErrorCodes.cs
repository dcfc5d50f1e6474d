using System;

namespace GarveRel.PhoenixManagementObjects.AO.Online
{
    /// <summary>
    /// Values are powers of two so that errors can combine; for example, 3 means Deleted plus
    /// Existing. Successful (0) means no flag is set.
    /// </summary>
    [Flags]
    public enum AddCoreWordErrorCodes : short
    {
        /// <summary>
        /// 成功
        /// </summary>
        Successful = 0,

        /// <summary>
        /// 含有非法词
        /// </summary>
        Deleted = 1,

        /// <summary>
        /// 重复 
        /// </summary>
        Existing = 2,

        /// <summary>
        /// 已超限
        /// </summary>
        ExceedLimit = 4
    }
}
