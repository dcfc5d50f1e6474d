using System.Collections.Generic;
using System.IO;
using System.Linq;

using GarveRel.LocationManagement;
using GarveRel.SEMObjects;

namespace GarveRel.DataAccess
{
    /// <summary>
    /// What is reached without an account: the names of the account stores and the users stored
    /// in them.
    /// </summary>
    public class Common
    {
        private readonly DataService dataService;

        public Common(DataService dataService)
        {
            this.dataService = dataService;
        }

        public string GetDBFullName(SEMAccountBase account)
        {
            return DataService.GetDBFullName(account);
        }

        /// <summary>
        /// The users of the search engine stored in the downloaded account stores, each once.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetAllUsers(SearchEngineType searchEngine)
        {
            string[] files = searchEngine == SearchEngineType.Beidou ? LocationUtils.GetUsedBeidouDBFullNames() : LocationUtils.GetUsedDBFullNames();
            SEMObjectDetailType userType = searchEngine == SearchEngineType.Beidou ? SEMObjectDetailType.BeidouUser : SEMObjectDetailType.PhoenixUser;
            var users = new List<SEMObjectBase>();
            var ids = new HashSet<long>();
            foreach (string file in files.Where(File.Exists))
            {
                foreach (SEMObjectBase user in new SEMObjectStore(file).Load(userType, null, null))
                {
                    if (ids.Add(user.ID))
                    {
                        users.Add(user);
                    }
                }
            }
            return users;
        }
    }
}
