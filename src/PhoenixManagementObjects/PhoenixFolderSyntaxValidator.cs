/*
 * Checks a monitor folder before use. The whole-object check skips folders deleted locally and
 * otherwise validates only the name, through the per-property check. The per-property check
 * rejects any component that is not a PhoenixFolder and passes the name to the shared text-field
 * rule with bounds 1 and MaxNameLength.
 */
using System;
using System.Collections.Generic;

using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// 监控文件夹语法校验: the name is 1 to 30 long. Folders deleted locally are always valid.
    /// </summary>
    public class PhoenixFolderSyntaxValidator : SEMObjectBaseValidator
    {
        public const int MaxNameLength = 30;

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
            // The name's errors are returned unchanged, so a failing folder reports only the
            // name's results.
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
                    // 1 to 30 long, the byte limit the folder grid applies to a name.
                    result = SEMObjectValidationUtility.SimpleValidateTextFieldContainsCN(semComponent, propertyName, propertyValue, 1, MaxNameLength);
                    break;
            }
            // A property other than Name leaves result null and therefore always passes.
            return result == null;
        }
    }
}
