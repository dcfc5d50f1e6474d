/*
 * Picks and prepares the helpers that a spreadsheet import needs for each object level.
 * GetRightTemplate maps the template's detail type to one reader, one duplicate checker and one
 * delete manager. For image and word ads it carries default links over from the reader already
 * held in ReadExcelEngine.ImportManager, when that reader is of the same type. IsMatchTemplate
 * checks that a sheet has enough columns, InitlReadObjectList resets a ReadObject before reading,
 * and SyntaxValidation flags objects that fail the syntax service. The only state is the
 * validation service, which the constructor fetches once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.SEMObjectManagement;
using GarveRel.Search.AdManagement.Import;
using GarveRel.Search.AdManagement.Import.BeidouWizard.Manager;
using GarveRel.PhoenixManagementObjects;


namespace GarveRel.Search.AdManagement.Controls
{
    /// <summary>
    /// 导入不同层级时转换表头
    /// <remarks>2012/06/12</remarks>
    /// </summary>
    internal class ConvertSheetlUtils
    {
        #region member

        /// <summary>
        /// Syntax checker used by SyntaxValidation; it is set only in the constructor.
        /// </summary>
        private ISEMObjectSyntaxValidation syntaxValidation;

        #endregion

        #region constructor

        public ConvertSheetlUtils()
        {
            // Fetched from the shared service container by interface type; the explicit cast
            // throws if the registered service is of another type, and a null result is kept, so
            // SyntaxValidation would then fail on first use.
            syntaxValidation = (ISEMObjectSyntaxValidation)SEMObjectServicesContainer.GeneralServiceContainer
                                .GetService(typeof(ISEMObjectSyntaxValidation));
        }

       

        #endregion

        #region public methods
        /// <summary>
        /// 读取前初始化导入类，统计导入类
        /// </summary>
        /// <param name="importObject">导入类</param>
        public void InitlReadObjectList(ref ReadObject importObject)
        {
            // Only calls Init on the object the caller passed; the ref variable is never
            // reassigned here, so the caller keeps the same instance.
            importObject.Init();
        }

        /// <summary>
        /// 基本语法校验
        /// </summary>
        /// <param name="obj">对象</param>
        public void SyntaxValidation(SEMObjectBase obj)
        {
            IEnumerable<SEMObjectValidationResult> validationResults = null;
            // The cast throws InvalidCastException if obj is not a SEMObjectComponent; the
            // detailed results are not read, only the pass or fail flag.
            bool isSuccess = this.syntaxValidation.TryValidate((SEMObjectComponent)obj, out validationResults);
            if (!isSuccess)
            {
                // A failing object is flagged for deletion, not removed, so it stays in the
                // caller's collection; a passing object keeps its current LocalState.
                obj.LocalState = SEMObjectStates.Delete;
            }
        }

        /// <summary>
        /// 根据模板类型与层级类型，获取所需的manager
        /// </summary>
        /// <param name="templatePara">模板参数</param>
        /// <param name="importManager">导入manager</param>
        /// <param name="deleteManager">删除manager</param>
        /// <param name="duplicateManager">查重manager</param>
        public void GetRightTemplate(TemplateParameter templatePara, out ReadExcelManagerBase importManager, out DeleteManagerBase deleteManager, out DuplicateManagerBase duplicateManager)
        {
            // Each case assigns all three out parameters before break, which the CampaignLevel
            // assignment after the switch relies on; for example, BeidouAdGroup yields
            // BeidouReadAdGroupManager, BeidouDuplicateAdGroupManager and
            // BeidouDeleteAdGroupManager.
            switch (templatePara.DetailType)
            {
                case SEMObjectDetailType.BeidouImageAd:
                    importManager = new BeidouReadImageAdManager(templatePara.Expara);
                    // When the engine's current reader is already an image-ad reader, its four
                    // default click and show links are copied into the new reader so they survive
                    // the swap; otherwise the new reader keeps its own defaults.
                    if (ReadExcelEngine.ImportManager != null && ReadExcelEngine.ImportManager is BeidouReadImageAdManager)
                    {
                        ((BeidouReadImageAdManager)importManager).DefaultClickLink = ((BeidouReadImageAdManager)ReadExcelEngine.ImportManager).DefaultClickLink;
                        ((BeidouReadImageAdManager)importManager).DefaultShowLink = ((BeidouReadImageAdManager)ReadExcelEngine.ImportManager).DefaultShowLink;
                        ((BeidouReadImageAdManager)importManager).DefaultMClickLink = ((BeidouReadImageAdManager)ReadExcelEngine.ImportManager).DefaultMClickLink;
                        ((BeidouReadImageAdManager)importManager).DefaultMShowLink = ((BeidouReadImageAdManager)ReadExcelEngine.ImportManager).DefaultMShowLink;
                    }
                    duplicateManager = new BeidouDuplicateImageAdManager();
                    deleteManager = new BeidouDeleteImageAdManager();
                    break;
                case SEMObjectDetailType.BeidouWordAd:
                    importManager = new BeidouReadWordAdManager(templatePara.Expara);
                    // Same carry-over as the image-ad case, but only from an existing word-ad
                    // reader.
                    if (ReadExcelEngine.ImportManager != null && ReadExcelEngine.ImportManager is BeidouReadWordAdManager)
                    {
                        ((BeidouReadWordAdManager)importManager).DefaultClickLink = ((BeidouReadWordAdManager)ReadExcelEngine.ImportManager).DefaultClickLink;
                        ((BeidouReadWordAdManager)importManager).DefaultShowLink = ((BeidouReadWordAdManager)ReadExcelEngine.ImportManager).DefaultShowLink;
                        ((BeidouReadWordAdManager)importManager).DefaultMClickLink = ((BeidouReadWordAdManager)ReadExcelEngine.ImportManager).DefaultMClickLink;
                        ((BeidouReadWordAdManager)importManager).DefaultMShowLink = ((BeidouReadWordAdManager)ReadExcelEngine.ImportManager).DefaultMShowLink;
                    }
                    duplicateManager = new BeidouDuplicateWordAdManager();
                    deleteManager = new BeidouDeleteWordAdManager();
                    break;
                case SEMObjectDetailType.BeidouAdGroup:
                    importManager = new BeidouReadAdGroupManager(templatePara.Expara);
                    duplicateManager = new BeidouDuplicateAdGroupManager();
                    deleteManager = new BeidouDeleteAdGroupManager();
                    break;
                case SEMObjectDetailType.BeidouSiteAdd:
                    importManager = new BeidouReadSiteAddManager(templatePara.Expara);
                    duplicateManager = new BeidouDuplicateSiteAddManager();
                    deleteManager = new BeidouDeleteSiteAddManager();
                    break;
                case SEMObjectDetailType.BeidouExcludeSite:
                    importManager = new BeidouReadSiteDelManager(templatePara.Expara);
                    duplicateManager = new BeidouDuplicateSiteDelManager();
                    deleteManager = new BeidouDeleteSiteDelManager();
                    break;
                case SEMObjectDetailType.BeidouExcludeIp:
                    importManager = new BeidouReadExcludeIPManager(templatePara.Expara);
                    duplicateManager = new BeidouDuplicateExcludeIPManager();
                    // Exclude-IP imports get the plain DeleteManagerBase, as sublink ads do below.
                    deleteManager = new DeleteManagerBase();
                    break;
                case SEMObjectDetailType.BeidouQTWord:
                    importManager = new BeidouReadQTWordManager(templatePara.Expara);
                    duplicateManager = new BeidouDuplicateQTWordManager();
                    deleteManager = new BeidouDeleteQTWordManager();
                    break;
                case SEMObjectDetailType.PhoenixAdGroup:
                    importManager = new ReadAdGroupManager(templatePara.Expara);
                    duplicateManager = new DuplicatePhoenixAdGroupManager();
                    deleteManager = new DeletedPhoenixAdGroupManager();
                    break;
                case SEMObjectDetailType.PhoenixAd:
                    importManager = new ReadAdManager(templatePara.Expara);
                    duplicateManager = new DuplicatePhoenixAdManager();
                    deleteManager = new DeletePhoenixAdManager();
                    break;
                case SEMObjectDetailType.PhoenixKeyword:
                    importManager = new ReadPhoenixKeywordManager(templatePara.Expara);
                    duplicateManager = new DuplicatePhoenixKeywordManager();
                    deleteManager = new DeletedPhoenixKeywordManager();
                    break;
                case SEMObjectDetailType.PhoenixSublinkAd:
                    importManager = new ReadSublinkAdManager(templatePara.Expara);
                    duplicateManager = new DuplicatePhoenixSublinkAdManager();
                    deleteManager = new DeleteManagerBase();                    
                    break;
                default:
                    // Any detail type not listed ends the call with a bare Exception, and no
                    // managers are returned.
                    throw new Exception();
            }
            // Applied to whichever delete manager was chosen, so every listed type gets the
            // campaign level from the same Expara used to build its reader.
            deleteManager.CampaignLevel = templatePara.Expara.CampaignLevel;
        }

        /// <summary>
        /// 判断列数与模板定义的列数是否一致
        /// </summary>
        /// <param name="array">数组</param>
        /// <param name="source">模板参数</param>
        /// <param name="columnCount">模板定义的列数</param>
        /// <param name="avaiColumnLenght">实际列数</param>
        /// <returns>true：实际列>=模板定义的列数；false：实际列<模板定义列数</returns>
        public bool IsMatchTemplate(Array array, SheetParameter source, int columnCount,out int avaiColumnLenght)
        {
            // Dimension 1 is the column count of a two-dimensional sheet array; an array with only
            // one dimension makes GetLength throw IndexOutOfRangeException, and the count is
            // returned even when the check fails.
            avaiColumnLenght = array.GetLength(1);
            // Extra columns are accepted: a 10-column sheet against an 8-column template returns
            // true with avaiColumnLenght 10, while a template that needs 12 columns returns false.
            return avaiColumnLenght >= columnCount;
        }

        
        #endregion
    }
}
