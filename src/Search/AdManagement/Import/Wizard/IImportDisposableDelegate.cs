namespace GarveRel.Search.AdManagement.Import.Wizard
{
    interface IImportDisposableDelegate
    {
        /// <summary>
        /// 释放资源
        /// </summary>
        void Release();

        /// <summary>
        /// 初始化
        /// </summary>
        void Initialized();
	}
}
