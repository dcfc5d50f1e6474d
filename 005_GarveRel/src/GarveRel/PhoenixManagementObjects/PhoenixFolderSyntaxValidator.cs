using System;
using System.Collections.Generic;

using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// 监控文件夹语法校验: the name is required. Folders deleted locally are always valid.
    /// </summary>
    public class PhoenixFolderSyntaxValidator : SEMObjectBaseValidator
    {
        public PhoenixFolderSyntaxValidator()
        {
        }

        public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            PhoenixFolder folder = semComponent as PhoenixFolder;

            if (folder.LocalStatus == SEMObjectStatus.Deleted)
            {
                return true;
            }

            IEnumerable<SEMObjectValidationResult> errors;
            if (!TryValidate(folder, "Name", folder.Name, out errors))
            {
                result = errors;
                return false;
            }
            return true;
        }

        public override bool TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            if (!(semComponent is PhoenixFolder))
                throw new ArgumentException();

            switch (propertyName)
            {
                case "Name":
                    // Required; the program states no upper length for a folder name.
                    result = SEMObjectValidationUtility.SimpleValidateTextFieldContainsCN(semComponent, propertyName, propertyValue, 1, int.MaxValue);
                    break;
            }
            return result == null;
        }
    }
}
