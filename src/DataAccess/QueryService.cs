using System;
using System.Collections.Generic;
using System.Linq;

using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;

namespace GarveRel.DataAccess
{
    /// <summary>
    /// Reads the Phoenix reports downloaded into an account's store, page by page, for the
    /// report loaders.
    /// </summary>
    public class QueryService
    {
        private readonly DataService dataService;

        public QueryService(SEMAccountBase account, IServiceProvider serviceProvider)
        {
            this.dataService = DataServiceFactroy.CreateDataService(account, serviceProvider);
        }

        /// <summary>
        /// Hands the stored report rows of the type for the days from begin to end to pageLoaded,
        /// one page at a time; isCanceled (when given) is called before each page and throws to
        /// stop, progress (when given) is told the rows done of the total after each page.
        /// </summary>
        public void QueryReportDataFromDB(SEMObjectPerformanceType type, DateTime begin, DateTime end,
            Action isCanceled, Action<int, int, int> progress, Action<List<PerfPhoenixBase>> pageLoaded)
        {
            this.dataService.Query.QueryReportDataFromDB_Beidou(type, begin, end, isCanceled, progress,
                page => pageLoaded(page.OfType<PerfPhoenixBase>().ToList()));
        }
    }
}
