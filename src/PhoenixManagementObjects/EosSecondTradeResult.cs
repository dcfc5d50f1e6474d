/*
 * Wraps the trade recommendation response. Its status goes to the EosResult base, and each entry
 * of listData becomes an EosSecondTrade. Trades is an empty list, not null, when listData is null
 * or empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.PhoenixManagementObjects.AO.Online;

namespace GarveRel.PhoenixManagementObjects
{
    public class EosSecondTradeResult : EosResult
    {
        public List<EosSecondTrade> Trades { get; set; }

        public EosSecondTradeResult(EosRecmTradeRes eosResponse)
            : base(eosResponse.status)
        {
            Trades = new List<EosSecondTrade>();
            if (eosResponse.listData != null && 0 < eosResponse.listData.Count)
            {
                // The loop variable is the online data type, fully qualified to tell it apart from
                // the EosSecondTrade class in this namespace.
                foreach (AO.Online.EosSecondTrade eosSecondTrade in eosResponse.listData)
                {
                    this.Trades.Add(new EosSecondTrade(eosSecondTrade));
                }
            }
        }
    }
}
