/*
 * Builds file-dialog filter strings in the "description|pattern" form that Windows Forms
 * FileDialog.Filter takes. Each single filter pairs a localized description from SR with its
 * wildcard pattern. BuildFileFiltersString joins several filters with the same separator. The
 * result lists the choices in argument order, e.g. "CSV description|*.csv|TXT description|*.txt".
 * The default extensions are kept without a leading dot.
 */
using System.Linq;

namespace GarveRel.Search.AdManagement.Export
{
    public static class ExportUtility
    {
        /// <summary>
        /// The same bar character that separates a description from its pattern also separates
        /// whole filters, so joining pairs keeps the format flat.
        /// </summary>
        private const string FileFilterSplitChar = "|";
        private static string BuildFileFiltersString(params string[] values)
        {
            return string.Join(FileFilterSplitChar, values);
        }

        public static readonly string FileFilterHTML = string.Format("{0}|{1}", SR.File_Filter_Description_HTML, "*.html; *.htm");
        public static readonly string FileFilterAll = string.Format("{0}|{1}", SR.File_Filter_Description_ALL, "*.*");
        /// <summary>
        /// Static field initializers run in textual order, so this line must stay below
        /// FileFilterHTML and FileFilterAll or it would join null values.
        /// </summary>
        public static readonly string FileFiltersHTMLReport = BuildFileFiltersString(FileFilterHTML, FileFilterAll);

        public static readonly string FileFilterTxt = string.Format("{0}|{1}", SR.File_Filter_Description_TXT, "*.txt");
        public static readonly string FileFilterCsv = string.Format("{0}|{1}", SR.File_Filter_Description_CSV, "*.csv");
        public static readonly string FileFilterZip = string.Format("{0}|{1}", SR.File_Filter_Description_ZIP, "*.zip");

        public static readonly string FileFiltersExportAccount = BuildFileFiltersString(FileFilterCsv, FileFilterTxt);

        public static readonly string DefaultExtention = "csv";
        public static readonly string DefaultExtentionTxt = "txt";
        public static readonly string DefaultExtentionHtm = "htm";
        public static readonly string DefaultExtentionZip = "zip";

        public static readonly string FileFiltersExportEstimateKeywords = BuildFileFiltersString(FileFilterCsv, FileFilterTxt);
        public static readonly string FileFiltersExportRecommendKeywords = BuildFileFiltersString(FileFilterCsv, FileFilterTxt);
    }
}
