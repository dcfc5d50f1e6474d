using System;

namespace GarveRel.PhoenixManagementObjects.MobilePhoenix
{
    /// <summary>
    /// Serializable so it can be stored by the file cache.
    /// </summary>
    [Serializable]
    public class MobileWhiteListEntity
    {
        /// <summary>
        /// Is the account mobile-only account?
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool IsOnlyMobileAccount { get; set; }

        /// <summary>
        /// Is the account special mobile account?
        /// Only special account can set mobile + pc bid individually.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool IsSpecialBidPriceAccount { get; set; }

        /// <summary>
        /// Minimum mobile ratio setting for the account
        /// Effective only when IsSpecialBidPriceAccount is true
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(typeof(double), "0.2")]
        public double MinSpecialBidPriceRatio { get; set; }
    }
}
