/*
 * Supplies the strings used by keyword export. These are save-dialog filters joined from
 * description and pattern pairs, and default file names built from the current account name, a
 * label and a timestamp. It also turns counts into coarse display text: GetPVDisplayStr rounds a
 * count up into a fixed bucket or returns a bounding label.
 */
using System;
using System.Linq;

namespace GarveRel.SEMObjectManagement.Beidou.KR
{
    public static class BeidouKRExportUtility
    {
        # region - FileFilter -

        private const string FileFilterSplitChar = "|";

        /// <summary>
        /// Build file filter.
        /// </summary>
        /// <param name="values">Filter values.</param>
        /// <returns>File filter.</returns>
        private static string BuildFileFiltersString(params string[] values)
        {
            // SaveFileDialog.Filter separates descriptions and patterns with "|". Joining
            // FileFilterCsv and FileFilterTxt gives "desc|*.csv|desc|*.txt": two entries, with the
            // csv one listed first.
            return string.Join(FileFilterSplitChar, values);
        }

        /// <summary>
        /// Default export file name.
        /// </summary>
        public static string GetKRExportDefaultFileName()
        {
            // The format "yyyyMMddmmss" gives year, month and day, then minutes and seconds (mm is
            // minutes, MM is month), so the name has no hour part.
            return SEMObjectManagementManager.Manager.CurrentAccount.Name + "-" + "网盟推荐关键词" + "-" + DateTime.Now.ToString("yyyyMMddmmss");
        }

        
        public static string GetKRExportDefaultFileNameForSelected()
        {
            // Same pattern as GetKRExportDefaultFileName with a different label; the export
            // manager uses it for the selected-keywords mode.
            return SEMObjectManagementManager.Manager.CurrentAccount.Name + "-" + "已添加关键词" + "-" + DateTime.Now.ToString("yyyyMMddmmss");
        }
        #endregion

        #region - Other Fields -

        /// <summary>
        /// Each filter is a "description|pattern" pair. The HTML entry matches two patterns
        /// separated by a semicolon.
        /// </summary>
        public static readonly string FileFilterHTML = string.Format("{0}|*.html; *.htm", SR.File_Filter_Description_HTML);
        public static readonly string FileFilterAll = string.Format("{0}|*.*", SR.File_Filter_Description_ALL);

        /// <summary>
        /// Html report file filter.
        /// "*.html | All Files|*.*"
        /// </summary>
        public static readonly string FileFiltersHTMLReport = BuildFileFiltersString(FileFilterHTML, FileFilterAll);

        public static readonly string FileFilterTxt = string.Format("{0}|*.txt", SR.File_Filter_Description_TXT);
        public static readonly string FileFilterCsv = string.Format("{0}|*.csv", SR.File_Filter_Description_CSV);
        public static readonly string FileFilterZip = string.Format("{0}|*.zip", SR.File_Filter_Description_ZIP);

        /// <summary>
        /// Export account file filter.
        /// "*.csv | *.txt"
        /// </summary>
        public static readonly string FileFiltersExportAccount = BuildFileFiltersString(FileFilterCsv, FileFilterTxt);

        /// <summary>
        /// Default export file extention.
        /// </summary>
        public static readonly string DefaultExtention = "csv";

        public static readonly string DefaultExtentionTxt = "txt";
        public static readonly string DefaultExtentionHtm = "htm";
        public static readonly string DefaultExtentionZip = "zip";

        /// <summary>
        /// Export estimate keyword file filter.
        /// "*.csv | *.txt"
        /// </summary>
        public static readonly string FileFiltersExportEstimateKeywords = BuildFileFiltersString(FileFilterCsv, FileFilterTxt);

        /// <summary>
        /// Export recommend keyword file filter.
        /// "*.csv | *.txt"
        /// </summary>
        public static readonly string FileFiltersExportRecommendKeywords = BuildFileFiltersString(FileFilterCsv, FileFilterTxt);

        #endregion

        #region PVDisplay

        /// <summary>
        /// Buckets: below 5 gives "&lt;5", 5 to 10 gives "10", and 11 to 1000 rounds up to a
        /// multiple of 10. 1001 to 20000 rounds up to a multiple of 100 with grouping, and above
        /// that gives "&gt;20,000". Negative values fall into "&lt;5".
        /// </summary>
        public static string GetPVDisplayStr(long pv)
        {
            string pvDisplayStr = string.Empty;
            if (5 > pv)
            {
                pvDisplayStr = "<5";
            }
            else if (5<= pv && 10 >= pv)
            {
                pvDisplayStr = "10";
            }
            else if (11 <= pv && 1000 >= pv)
            {
                // Ceiling division by 10: 123 gives 12 remainder 3, so 13 and "130". 120 stays
                // "120", and 1000 prints "1000" with no separator because plain ToString is used.
                long pvDisplay = pv / 10;
                if (0 < pv % 10)
                {
                    pvDisplay++;
                }
                pvDisplayStr = (10 * pvDisplay).ToString();
            }
            else if (1001 <= pv && 20000 >= pv)
            {
                // Ceiling to hundreds: 1001 gives 10 remainder 1, so 11 and 1100, shown by "n0"
                // with the current culture's grouping (for example "1,100"). 20000 gives "20,000".
                long pvDisplay = pv / 100;
                if (0 < pv % 100)
                {
                    pvDisplay++;
                }
                pvDisplayStr = (100*pvDisplay).ToString("n0");
            }
            else
            {
                // This label always uses a comma, whatever the culture.
                pvDisplayStr = ">20,000";
            }
            return pvDisplayStr;
        }
        #endregion

    }
}
