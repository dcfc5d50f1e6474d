/*
 * Factory that turns a chosen import source into an IImport: a whole account, one campaign, one ad
 * group, a local file, or typed keywords. Every overload without a preferNative argument forwards
 * with true. The overloads with category arguments give the target categories to the importer when
 * it is built; the others pass none. The caller then runs Import on the returned object and reads
 * the outcome from ImportTaskResult.
 */
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Import
{
    class ImportModeObjectProvider
    {
        /// <summary>
        /// 将帐户下的所有关键词导入到当前选择的第二级分类中
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static IImport GetImport(SEMObjectBase account)
        {
            // preferNative defaults to true.
            return GetImport(account, true);
        }

        /// <summary>
        /// 将帐户下的所有关键词导入到当前选择的第二级分类中
        /// </summary>
        /// <param name="account"></param>
        /// <param name="preferNative"></param>
        /// <returns></returns>
        public static IImport GetImport(SEMObjectBase account, bool preferNative)
        {
            // Account-wide import; no category is passed, so this path sets no target categories
            // here.
            return new ImportByAccount(account, preferNative);
        }

        /// <summary>
        /// 将拉取的网盟下某个特定推广计划c中所有对象导入到节点
        /// </summary>
        /// <param name="account"></param>
        /// <param name="camp"></param>
        /// <returns></returns>
        public static IImport GetImport(SEMObjectBase account, SEMObjectBase camp)
        {
            // Same as the next overload with preferNative true.
            return GetImport(account, camp, true);
        }

        /// <summary>
        /// 将拉取的网盟下某个特定推广计划c中所有对象导入到节点
        /// </summary>
        /// <param name="account"></param>
        /// <param name="camp"></param>
        /// <param name="preferNative"></param>
        /// <returns></returns>
        public static IImport GetImport(SEMObjectBase account, SEMObjectBase camp,bool preferNative)
        {
            // Builds a campaign importer; the campaign is fetched only when Import runs, not here.
            return new ImportByAccountCamp(account, camp,preferNative);
        }

        /// <summary>
        /// 将拉取的网盟下某个特定推广计划c的某一个推广单元adgroup下的所有对象导入到节点
        /// </summary>
        /// <param name="account"></param>
        /// <param name="camp"></param>
        /// <param name="adgroup"></param>
        /// <returns></returns>
        public static IImport GetImport(SEMObjectBase account, SEMObjectBase camp, SEMObjectBase adgroup,SEMCategoryBase category,SEMCategoryBase secondCat)
        {
            // preferNative defaults to true.
            return GetImport(account, camp, adgroup, category, secondCat, true);
        }

        /// <summary>
        /// Ad group import, the only account-based mode that also takes the first- and second-level
        /// target categories.
        /// </summary>
        public static IImport GetImport(SEMObjectBase account, SEMObjectBase camp, SEMObjectBase adgroup, SEMCategoryBase category, SEMCategoryBase secondCat,bool preferNative)
        {
            return new ImportByAccountAdgroup(account, camp, adgroup, category,secondCat,preferNative);
        }

        /// <summary>
        /// 将本地文件中所有关键词导入到节点
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static IImport GetImport(string fileName)
        {
            // File import with no categories supplied.
            return new ImportByFile(fileName);
        }

        public static IImport GetImport(string fileName,SEMCategoryBase category,SEMCategoryBase secondCat)
        {

            // File import into the given first- and second-level categories.
            return new ImportByFile(fileName,category,secondCat);
        }

        /// <summary>
        /// 将手动输入的所有关键词导入到节点
        /// </summary>
        /// <param name="keywords"></param>
        /// <param name="category"></param>
        /// <param name="secondCat"></param>
        /// <returns></returns>
        public static IImport GetImport(string[] keywords,SEMCategoryBase category,SEMCategoryBase secondCat)
        {
            // Typed-keyword import; an empty array is rejected only when Import runs.
            return new ImportByInput(keywords,category,secondCat);
        }
    }
}
