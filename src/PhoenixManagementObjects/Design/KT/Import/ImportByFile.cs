/*
 * Imports keywords from a GB2312-encoded file in one of two ways. The structured way reads a
 * three-column CSV of first-level category, second-level category and keyword into category
 * objects. The flat way collects every keyword into the inherited second category. Import checks
 * that the file exists, resets the shared ImportTaskResult and reports progress before it picks a
 * path by importByStruc. Both paths poll ImportTaskResult.Instance.IsCancel. Any exception raised
 * during an import is shown in an error dialog, and Import then returns false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Collections;
using GarveRel.Shared;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement.KT;
using GarveRel.SEMObjectManagement.KT.Monitor;
using GarveRel.PhoenixManagementObjects.KT;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Import
{
    /// <summary>
    /// 从CSV文件中引入
    /// </summary>
    class ImportByFile : ImportBase
    {
        private string fileName;

        /// <summary>
        /// True selects the structured path. The parameterless constructor leaves it false, the
        /// fileName-only constructor sets it true, and the category constructor without the flag
        /// passes false.
        /// </summary>
        private bool importByStruc;

        public ImportByFile()
        {
        }

        public ImportByFile(string fileName)
            : this(fileName, true)
        {
        }

        public ImportByFile(string fileName, bool importByStruc)
        {
            this.fileName = fileName;
            this.importByStruc = importByStruc;
        }

        public ImportByFile(string fileName, SEMCategoryBase category, SEMCategoryBase secondCat)
            : this(fileName, category, secondCat, false)
        { }

        public ImportByFile(string fileName, SEMCategoryBase category, SEMCategoryBase secondCat, bool importByStruc)
            : base(category, secondCat)
        {
            this.fileName = fileName;
            this.importByStruc = importByStruc;
        }

        /// <summary>
        /// 欲引入的文件的文件名(包含扩展名)
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// Returns true only when the chosen path finishes. Cancellation returns false without a
        /// dialog; a missing file, a bad header, an empty file or any exception returns false after
        /// an error dialog.
        /// </summary>
        public override bool Import()
        {
            try
            {
                if (!File.Exists(fileName))
                {
                    throw new FileNotFoundException("要导入的文件不存在", fileName);
                }

                ImportTaskResult.Instance.Reset();
                Monitor.MonitorInstance.ReportProgress(20, SR.KT_Parse_File, string.Empty);

                if (importByStruc)
                {
                    return ImportByStructure();
                }
                else
                {
                    return ImportOnlyKeywords();
                }
            }
            catch (Exception ex)
            {
                SafeDialogService.ShowDialog(ex.Message, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private bool ImportByStructure()
        {

            // GB2312 is needed so that the Chinese header text compared in IsFileFormatCorrect
            // decodes to matching strings.
            using (StreamReader sr = new StreamReader(fileName, Encoding.GetEncoding("GB2312")))
            {
                string line = string.Empty;

                Dictionary<string, KTCategory> catTable = new Dictionary<string, KTCategory>();
                Dictionary<string, KTSecondCategory> secCatTable = new Dictionary<string, KTSecondCategory>();

                //只有文件头的准确性。
                bool isFirstLine = true;

                // Cancellation is checked before each line, so a cancelled run never reaches
                // BulkImportService.
                while (!sr.EndOfStream)
                {
                    if (ImportTaskResult.Instance.IsCancel)
                    {
                        return false;
                    }

                    line = sr.ReadLine();
                    // Blank and whitespace-only lines are skipped before the header flag is
                    // tested, so the first non-blank line is treated as the header.
                    if (string.IsNullOrEmpty(line) || string.IsNullOrEmpty(line.Trim()))
                    {
                        continue;
                    }

                    //分列
                    ArrayList result = CSVUtil.CSVParser(line);

                    //判断文件的格式正确性
                    if (isFirstLine)
                    {
                        isFirstLine = false;

                        if (!IsFileFormatCorrect(result))
                        {
                            SafeDialogService.ShowDialog(SR.KT_BadFile_Failed, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        continue;
                    }
                    // The header row is never passed here, because the branch above ends with
                    // continue.
                    BuildLineData(result, ref catTable, ref secCatTable);
                }

                if (ImportTaskResult.Instance.IsCancel)
                {
                    return false;
                }

                Monitor.MonitorInstance.ReportProgress(100, SR.KT_Parse_File_Succeed, string.Empty);
                Monitor.MonitorInstance.ReportMessage(SR.KT_Start_Import_Data, string.Empty);

                // Only the first-level categories are passed. Second categories and keywords reach
                // the import through each category's Children.
                BulkImportService.Import(catTable.Values);

                catTable.Clear();
                secCatTable.Clear();

                return true;
            }
        }

        private bool ImportOnlyKeywords()
        {
            using (StreamReader sr = new StreamReader(fileName, Encoding.GetEncoding("GB2312")))
            {
                string content = sr.ReadToEnd();
                // Spaces are not separators, so a keyword may contain them. For example, "a
                // b,c\r\nd" yields "a b", "c" and "d". A file holding only separators yields no
                // entries and ends at the empty-file dialog.
                string[] keywords = content.Split(new char[] { '\t', '\n', ',', '\r' }, StringSplitOptions.RemoveEmptyEntries);

                if (keywords == null || keywords.Length == 0)
                {
                    SafeDialogService.ShowDialog(SR.KT_File_Empty_Info, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                List<KTLocalKeyword> list = new List<KTLocalKeyword>();
                foreach (string keyword in keywords)
                {
                    list.Add(KTObjectUtil.CreateKTKeyword(TextUtil.RemoveMatchPattern(keyword)));
                }

                // Cancellation is checked only once, after the whole list has been built.
                if (ImportTaskResult.Instance.IsCancel)
                {
                    return false;
                }

                Monitor.MonitorInstance.ReportProgress(100, SR.KT_Parse_File_Succeed, string.Empty);

                // Progress drops from 100 back to 50 here, as the import phase starts after
                // parsing.
                Monitor.MonitorInstance.ReportProgress(50, SR.KT_Start_Import_Data, string.Empty);

                // secondCategory comes from the base class, so this path needs a constructor that
                // supplied it.
                KeywordImportService.Import(secondCategory, list);

                Monitor.MonitorInstance.ReportProgress(100, SR.KT_Import_Data_Succeed, string.Empty);
                return true;
            }
        }

        /// <summary>
        /// Column 0 names the first-level category, column 1 the second, and column 2 the keyword;
        /// further columns are ignored. Second categories are keyed as first + "_" + second, so the
        /// same second name under two parents stays separate. For example, the row "A,B,k" creates
        /// A, then B under key "A_B" and adds B to A's children, then adds k to B. A later row
        /// "A,B,k2" reuses A and B. Keywords are not checked for duplicates.
        /// </summary>
        private void BuildLineData(ArrayList result, ref Dictionary<string, KTCategory> catTable, ref Dictionary<string, KTSecondCategory> secCatTable)
        {
            if (result == null || result.Count == 0)
            {
                return;
            }

            //当前行添加到全局变量中去
            //1. 关键词分组--一级
            if (!catTable.ContainsKey(result[0].ToString()))
            {
                catTable.Add(result[0].ToString(), KTObjectUtil.CreateKTCategory(result[0].ToString()));
            }
            //2. 关键词分组--二级
            if (result.Count > 1)
            {
                if (!secCatTable.ContainsKey(result[0].ToString() + "_" + result[1].ToString()))
                {
                    KTSecondCategory secCat = KTObjectUtil.CreateKTSecondCategory(result[1].ToString());
                    secCatTable.Add(result[0].ToString() + "_" + result[1].ToString(), secCat);

                    KTCategory cat = catTable[result[0].ToString()];
                    cat.Children.Add(secCat);
                }
            }
            //3. 关键词
            if (result.Count > 2)
            {
                // This lookup always finds an entry, because a row with more than two columns has
                // just passed the Count > 1 block, which created the key.
                KTSecondCategory secCat = secCatTable[result[0].ToString() + "_" + result[1].ToString()];

                KTLocalKeyword kw = KTObjectUtil.CreateKTKeyword(TextUtil.RemoveMatchPattern(result[2].ToString()));
                secCat.Children.Add(kw);
            }
        }

        /// <summary>
        /// The header needs exactly three columns. The Chinese names must match exactly, while the
        /// English names are compared after ToLower, so "Parent Directory" is accepted.
        /// </summary>
        private bool IsFileFormatCorrect(ArrayList result)
        {
            if (result.Count != 3)
            {
                return false;
            }

            if (result[0].ToString().Equals("一级目录")
                && result[1].ToString().Equals("二级目录")
                && result[2].ToString().Equals("关键词"))
            {
                return true;
            }

            if (result[0].ToString().ToLower().Equals("parent directory")
                && result[1].ToString().ToLower().Equals("secondary directory")
                && result[2].ToString().ToLower().Equals("keywords"))
            {
                return true;
            }

            return false;
        }
    }
}
