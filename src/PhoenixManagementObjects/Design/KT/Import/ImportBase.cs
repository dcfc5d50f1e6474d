/*
 * Abstract base for keyword import strategies. It holds the first- and second-level target
 * categories and leaves the actual work to Import, which returns true on success. The dialog holds
 * the result only as IImport and calls Import on a background thread.
 */
#region using directives
using GarveRel.SEMObjects;

#endregion

namespace GarveRel.PhoenixManagementObjects.Design.KT.Import
{
    /// <summary>
    /// 导入基类
    /// </summary>
    internal abstract class ImportBase : IImport
    {
        #region Fields
        /// <summary>
        /// 一级词库对象，表示要把数据导入那个词库
        /// </summary>
        protected SEMCategoryBase firstCategory;
        /// <summary>
        /// 二级词库对象，表示要把数据导入那个词库
        /// </summary>
        protected SEMCategoryBase secondCategory;
        #endregion
        #region Constructors
        /// <summary>
        /// 构造函数
        /// </summary>
        public ImportBase()
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="category">词库对象</param>
        /// <param name="secondCategory">二级词库对象</param>
        public ImportBase(SEMCategoryBase category, SEMCategoryBase secondCategory)
        {
            // Neither category is checked for null here, so derived imports receive whatever the
            // caller passed.
            this.firstCategory = category;
            this.secondCategory = secondCategory;
        }
        #endregion
        #region Properties
        /// <summary>
        /// 获取词库对象
        /// </summary>
        public SEMCategoryBase Category
        {
            // Reads and writes the same field the constructor sets, so the target can be changed
            // after construction.
            get
            {
                return firstCategory;
            }
            set
            {
                firstCategory = value;
            }
        }
        /// <summary>
        /// 获取二级词库对象
        /// </summary>
        public SEMCategoryBase SecondCategory
        {
            get
            {
                return secondCategory;
            }
            set
            {
                secondCategory = value;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// 执行关键词导入
        /// </summary>
        /// <returns></returns>
        public abstract bool Import();
        #endregion
    }
}
