/*
 * Writes keywords to the file named by FileName as Unicode text, creating the file or replacing
 * its contents. One overload writes one keyword per line. The other writes a tab-separated table:
 * a header row, then a row per keyword with its parent category, second category and keyword text.
 * FileName must be set, through the constructor or the property, before either Export call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.SEMObjectManagement.KT;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Export
{
    class ExportToFile : IExport
    {
        private string fileName;

        public ExportToFile()
        {

        }
        public ExportToFile(string fileName)
        {
            this.fileName = fileName;
        }
        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        public void Export(string[] keywords)
        {
            // FileMode.Create truncates an existing file, so earlier contents are lost.
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                if (fs.CanWrite)
                {
                    // Encoding.Unicode writes UTF-16 little-endian text with a byte order mark.
                    using (StreamWriter sw = new StreamWriter(fs, Encoding.Unicode))
                    {
                        foreach (string key in keywords)
                        {
                            sw.WriteLine(key);                           
                        }
                    }
                }
            }
        }
        public void Export(IEnumerable<KTSecondCategory> secondCategories)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                if (fs.CanWrite)
                {
                    using (StreamWriter sw = new StreamWriter(fs, Encoding.Unicode))
                    {
                        //先写入行的头
                        WriteHeader(sw);
                        foreach (KTSecondCategory ktSecondCategory in secondCategories)
                        {
                            foreach (var keyword in ktSecondCategory.Children)
                            {
                                // Each child is cast to KTLocalKeyword, and WriteContent walks up
                                // two Parent levels from it.
                                WriteContent(sw, keyword as KTLocalKeyword);
                            }
                        }
                    }
                }
            }
        }

        private void WriteHeader(StreamWriter sw)
        {
            // Three tab-separated columns in the same order WriteContent uses for each row.
            sw.WriteLine(SR.KT_Parent_Category + "\t" + SR.KT_Second_Category + "\t" + SR.KT_Keywords);
        }
        private void WriteContent(StreamWriter sw,KTLocalKeyword keyword)
        {
            // keyword.Parent is the second category and its Parent is the parent category,
            // matching the header columns.
            sw.WriteLine(String.Format("{0}\t{1}\t{2}", keyword.Parent.Parent.Name, keyword.Parent.Name, keyword.Keyword));
        }
    }
}
