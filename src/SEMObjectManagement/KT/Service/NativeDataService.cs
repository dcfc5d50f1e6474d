/*
 * Wraps database access for one account. Each query, Load or Unload call gets a DataService from
 * the factory, built from the stored account and the manager's service provider. Object creation
 * skips the DataService and goes to SEMObjectManagementManager instead.
 */
using System.Collections.Generic;

using GarveRel.DataAccess;
using GarveRel.OptionConfig;
using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.SEMObjectManagement.KT.Service
{
    /// <summary>
    /// 这个类主要封装数据库操作
    /// </summary>
    internal class NativeDataService
    {
        private SEMAccountBase account;

        public DataService DALDataService
        {
            get
            {
                // The factory is called on every read of this property, so each query, Load and
                // Unload goes through a newly requested DataService.
                return DataServiceFactroy.CreateDataService(account, KTObjectManagementManager.Manager.ServiceProvider);
            }
        }

        public NativeDataService(SEMAccountBase account)
        {
            this.account = account;
        }

        public SEMObjectCommandResult<SEMObjectBase> GetObjectsByParentFromDB(
            SEMObjectBase parent, SEMObjectDetailType childType)
        {
            return DALDataService.Query.GetObjectsByParentFromDB(parent, childType);
        }

        public SEMObjectCommandResult<SEMObjectBase> GetObjectsByObjectDetailTypeFromDB(SEMObjectDetailType objDetailType)
        {
            return DALDataService.Query.GetObjectsByObjectDetailTypeFromDB(objDetailType);
        }

        /// <summary>
        /// The stored account takes no part here. Parent and child are passed straight to the
        /// global manager.
        /// </summary>
        public void CreateObject(SEMObjectBase parent, SEMObjectBase child)
        {
            SEMObjectManagementManager.Manager.CreateObject(parent, child);
        }

        public void CreateObjects(SEMObjectBase parent, IEnumerable<SEMObjectBase> children)
        {
            SEMObjectManagementManager.Manager.CreateObjects(parent, children);
        }

        /// <summary>
        /// needSiblingValidate is passed on unchanged, while the two-argument overload leaves the
        /// choice to the manager.
        /// </summary>
        public void CreateObjects(SEMObjectBase parent, IEnumerable<SEMObjectBase> children, bool needSiblingValidate)
        {
            SEMObjectManagementManager.Manager.CreateObjects(parent, children, needSiblingValidate);
        }

        public void Load()
        {
            DALDataService.Business.Load();
        }

        public void Unload()
        {
            DALDataService.Business.Unload();
        }
    }
}
