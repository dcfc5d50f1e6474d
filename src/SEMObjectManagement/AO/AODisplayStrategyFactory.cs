/*
 * Hands out display strategies for idea results through a single factory that is created on first
 * use. The factory holds one keyword strategy, and every caller asking for keyword ideas receives
 * that same instance.
 */
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;

namespace GarveRel.SEMObjectManagement.AO
{
    public class AODisplayStrategyFactory
    {
        /// <summary>
        /// Created once together with the factory and returned on every keyword request, so all
        /// callers share this object.
        /// </summary>
        private AOKeywordIdeaDisplayStrategy keywordStrategy = new AOKeywordIdeaDisplayStrategy();
        private static AODisplayStrategyFactory _factoryInstance = null;
        private AODisplayStrategyFactory()
        {
        }
        public static AODisplayStrategyFactory Instance
        {
            get
            {
                // The check is repeated inside the lock so that two threads which both saw null
                // create only one factory.
                if (_factoryInstance == null)
                {
                    lock(typeof(AODisplayStrategyFactory))
                    {
                        if(_factoryInstance == null)
                        {
                            _factoryInstance = new AODisplayStrategyFactory();
                        }
                    }
                }

                return _factoryInstance;
            }
        }

        /// <summary>
        /// Only keyword ideas have a display strategy; every other type gets null, so callers must
        /// check for it.
        /// </summary>
        public IIdeaShow GetStrategy(SEMObjectDetailType objectDetailType)
        {
            if (objectDetailType == SEMObjectDetailType.PhoenixKeyword)
            {
                return keywordStrategy;
            }
            return null;
        }
    }
}
