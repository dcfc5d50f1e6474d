/*
 * Turns one second-level trade from the online response into a flat list of EosSecondBusiness
 * items, one for each second-level business under any of its first-level businesses. Each item
 * receives this trade, its first-level business and the second-level business. A null or empty
 * list at either level adds no items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.PhoenixManagementObjects.AO.Online;

namespace GarveRel.PhoenixManagementObjects
{
    public class EosSecondTrade
    {
        public string Name { get; set; }
        
        private List<EosSecondBusiness> secondBuzList = new List<EosSecondBusiness>();
        public List<EosSecondBusiness> SecondBusinessList
        {
            get
            {
                return secondBuzList;
            }
            set
            {
                secondBuzList = value;
            }
        }

        public EosSecondTrade(AO.Online.EosSecondTrade eosSecondTrade)
        {
            this.Name = eosSecondTrade.secondtrade;
            secondBuzList = new List<EosSecondBusiness>();

            if (eosSecondTrade.firstbiz != null && 0 < eosSecondTrade.firstbiz.Count)
            {
                foreach (EosFirstBiz firstBiz in eosSecondTrade.firstbiz)
                {
                    if (firstBiz.secbiz != null && 0 < firstBiz.secbiz.Count)
                    {
                        foreach (EosSecondBiz secondBiz in firstBiz.secbiz)
                        {
                            this.secondBuzList.Add(new EosSecondBusiness(this, firstBiz, secondBiz));
                        }
                    }
                }
            }
        }
    }
}
