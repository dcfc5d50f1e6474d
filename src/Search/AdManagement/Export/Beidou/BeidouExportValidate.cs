/*
 * Turns an export object's local state into one tab-ended validation-status cell.
 * BuildExportColumns registers a single column. GetExportValue walks the registered columns and
 * writes each cell. For that column it writes the text from GetValidateStatus, which checks the
 * LocalState flags in a fixed priority order.
 */
using System;
using System.Linq;
using System.Text;

namespace GarveRel.Search.AdManagement.Export.Beidou
{
    class BeidouExportValidate : ExportSEMObjectBase
    {
        /// <summary>
        /// Key of the only column. GetExportValue matches it with Equals, so the key registered and
        /// the key tested must stay identical.
        /// </summary>
        string validateColumn = "ValidateStatus";
        public BeidouExportValidate(ExportOptions option)
            : base(option)
        {

        }

        public BeidouExportValidate(SEMObjects.SEMObjectBase adGroup, ExportOptions option)  
            : base(adGroup, option)
        {
        }

        protected override void BuildExportColumns()
        {
            ExportColumns.Clear();
            ExportColumns.Add(validateColumn, "验证状态");
        }

        protected override string GetExportValue()
        {
            StringBuilder sb = new StringBuilder(1024);
            foreach (string column in ExportColumns.Keys)
            {
                // With no object, each column still gets a tab, so the row keeps its column count.
                if (ExportObject == null)
                {
                    sb.Append('\t');
                }
                else if (column.Equals(validateColumn))
                {
                    sb.Append(GetValidateStatus()).Append('\t');
                }
            }
            return sb.ToString();
        }


        private string GetValidateStatus()
        {
            if (ExportObject == null)
                return null;

            // The first matching flag wins, in this order: upload error, download error,
            // validation error, validation warning. For example, a state with both UploadError and
            // ValidationWarning set reports the upload error. A state with none of these flags
            // falls through to the normal text.
            if ((ExportObject.LocalState & SEMObjects.SEMObjectStates.UploadError) == SEMObjects.SEMObjectStates.UploadError)
                return "上传错误";
            if ((ExportObject.LocalState & SEMObjects.SEMObjectStates.DownloadError) == SEMObjects.SEMObjectStates.DownloadError)
                return "下载错误";
            if ((ExportObject.LocalState & SEMObjects.SEMObjectStates.ValidationError) == SEMObjects.SEMObjectStates.ValidationError)
                return "验证错误";
            if ((ExportObject.LocalState & SEMObjects.SEMObjectStates.ValidationWarning) == SEMObjects.SEMObjectStates.ValidationWarning)
                return "验证警告";
            return "正常";
        }
    }
}
