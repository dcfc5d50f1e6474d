using GarveRel.SEMObjects;
using GarveRel.Beidou.Design;

namespace GarveRel.Search.AdManagement.Export
{
    /// <summary>
    /// 推广体系导出
    /// </summary>
    public abstract class ExportSEMObjectBase : ExportBase
    {
        /// <summary>
        /// 值分割
        /// </summary>
        protected const string ValuesSplit = "|";

        /// <summary>
        /// 导出对象
        /// </summary>
        protected SEMObjectBase ExportObject { get; private set; }

        /// <summary>
        /// 导出类型
        /// </summary>
        public ExportOptions ExportType { get; private set; }
                
        /// <summary>
        /// 给定导出类型
        /// </summary>
        /// <param name="option"></param>
        protected ExportSEMObjectBase(ExportOptions option)
        {
            this.ExportType = option;
        }

        /// <summary>
        /// 给定导出类型，导出对象
        /// </summary>
        /// <param name="option"></param>
        /// <param name="semObject"></param>
        protected ExportSEMObjectBase(SEMObjectBase semObject, ExportOptions option)
            : this(option)
        {
            // ExportObject stays null when only the option constructor is used, so GetExportValue
            // overrides must allow for that.
            this.ExportObject = semObject;
        }
        
        /// <summary>
        /// 当前账户是否是无线账户,不带有自动分词,结果为false:PC账户，true无线账户
        /// </summary>
        protected bool _isWhiteAcc
        {
            get {
                // Checked again on every read, never cached, so the result follows the current
                // account at the time of each export.
                return BeidouMobileUtil.IsMobileWhiteList();  
            }
        }

    }
}
