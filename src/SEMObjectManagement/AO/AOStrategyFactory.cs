/*
 * Returns the optimization strategy for an SEM object detail type through one lazily created
 * shared factory. Each of the four strategies is created once with the factory and is handed out
 * by reference on every call, so all callers share the same strategy objects.
 */
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.AO
{
    public class AOStrategyFactory
    {
        private static AOStrategyFactory _factoryInstance;

        private AOAccountStrategy accountStrategy = new AOAccountStrategy();
        private AOPlanStrategy planStrategy = new AOPlanStrategy();
        private AOUnitStrategy unitStrategy = new AOUnitStrategy();
        private AOKeywordStrategy keywordStrategy = new AOKeywordStrategy();

        private AOStrategyFactory()
        {
        }

        public static AOStrategyFactory Instance
        {
            get
            {
                if (_factoryInstance == null)
                {
                    // Double-checked locking. The outer check skips the lock once the instance
                    // exists, and the inner check stops two threads that both saw null from each
                    // creating an instance.
                    lock (typeof(AOStrategyFactory))
                    {
                        if (_factoryInstance == null)
                        {
                            _factoryInstance = new AOStrategyFactory();
                        }
                    }
                }

                return _factoryInstance;
            }
        }

        public IOptimizeStrategy GetStrategy(SEMObjectDetailType objectDetailType)
        {
            if (objectDetailType == SEMObjectDetailType.PhoenixAccount) //账户
            {
                return accountStrategy;
            }
            else if (objectDetailType == SEMObjectDetailType.PhoenixCampaign) //计划
            {
                return planStrategy;
            }
            else if (objectDetailType == SEMObjectDetailType.PhoenixAdGroup) //单元
            {
                return unitStrategy;
            }
            else if (objectDetailType == SEMObjectDetailType.PhoenixKeyword) //关键字
            {
                return keywordStrategy;
            }

            // Any detail type other than the four above yields null, so callers must check the
            // result before calling Optimize.
            return null;
        }
    }
}
