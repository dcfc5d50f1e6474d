using GarveRel.DataAccess;

namespace GarveRel.SEMObjectManagement.KT.Service
{
    /// <summary>
    /// The data access of one keyword tool store (a user's KT database): its keywords and its
    /// categories.
    /// </summary>
    public class DALDataService
    {
        public DALDataService(string dbFullName)
        {
            string connectionString = ConnectionManager.GetConnectionString(dbFullName);
            KTKeywordService = new KTKeywordDataService(connectionString);
            KTCategoryService = new KTCategoryDataService(connectionString);
        }

        public KTKeywordDataService KTKeywordService { get; private set; }

        public KTCategoryDataService KTCategoryService { get; private set; }
    }
}
