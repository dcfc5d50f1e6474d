/*
 * Answers mobile questions about the current account through a lazily created single instance:
 * whether it may use the mobile-only device, and the allowed range for the mobile bid ratio. The
 * account is read fresh on every call, so switching accounts needs no reset.
 */
using GarveRel.DataAccess;
using GarveRel.OptionConfig;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// 用于获取当前账户的移动推广相关信息
    /// </summary>
    public class MobilePhoenixManager
    {
        private static MobilePhoenixManager s_instance;

        /// <summary>
        /// 移动对象管理器
        /// </summary>
        public static MobilePhoenixManager Manager
        {
            get
            {
                //双重锁算法
                if (s_instance == null)
                {
                    // s_objSync is a static field with an initializer, so it is set up before this
                    // getter can run, even though it is declared below.
                    lock (s_objSync)
                    {
                        if (s_instance == null)
                        {
                            s_instance = new MobilePhoenixManager();
                        }
                    }
                }

                return s_instance;
            }
        }
        private static object s_objSync = new object();

        /// <summary>
        /// 创建MobileManager实例
        /// </summary>
        private MobilePhoenixManager()
        {
        }

        /// <summary>
        /// 帐户
        /// </summary>
        private PhoenixAccount Account
        {
            get
            {
                // Null when there is no current account or it is not a PhoenixAccount. Every
                // caller checks for that.
                return SEMObjectManagementManager.Manager.CurrentAccount as PhoenixAccount;
            }
        }

        /// <summary>
        /// 判断当前账户是否是仅移动设备账户
        /// </summary>
        /// <returns></returns>
        public bool CanAccessMobileOnlyDevice()
        {
            PhoenixAccount account = this.Account;
            if (account == null)
            {
                return false;
            }
            return account.IsOnlyMobileAccount;
        }

        /// <summary>
        /// 获取M端出价范围
        /// 目前只有特殊出价白名单用户更改，而且只修改M端出价最小值
        /// </summary>
        /// <param name="min">M端出价最小值</param>
        /// <param name="max">M端出价最大值</param>
        public void GetBidRatioRange(out double min, out double max)
        {
            // The default range is 0.1 to 10. Special-bid accounts replace only the minimum; for
            // example, a ratio of 0.3 gives a range of 0.3 to 10.
            max = 10;
            min = 0.1;

            PhoenixAccount account = this.Account;
            if (account != null && account.IsSpecialBidPriceAccount)
            {
                min = account.MinSpecialBidPriceRatio;
            }
        }
    }
}
