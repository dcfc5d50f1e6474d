/*
 * Picks a loading strategy from the server's keyword total: PartialLoadService at 300000 keywords
 * or more, FullLoadService otherwise.
 */
using GarveRel.SEMObjectManagement.KT;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.PhoenixManagementObjects;

namespace GarveRel.SEMObjectManagement.KT.Service
{
    public class LoadServiceProvider
    {
        /// <summary>
        /// The boundary is inclusive, so exactly 300000 keywords already selects partial loading.
        /// </summary>
        const int THRESHOLD = 300000;
        static public ILoadService GetService()
        {
            //获取关键词总数，只返回total

            if (KTDataService.KeywordServiceInstance.GetKeywordsTotalCount() >= THRESHOLD)
            {
                return new PartialLoadService();
            }
            else
            {
                return new FullLoadService();
            }
        }
    }
}
