/*
 * Declares an empty public class that has only a parameterless constructor and no other members.
 */
using GarveRel.SEMObjects;
using GarveRel.Beidou.OnlineService.Proxy;


namespace GarveRel.Beidou.Entity
{
    public class BeidouGroupMarketBase
    {
        public BeidouGroupMarketBase()
        {
        }
    }
}
