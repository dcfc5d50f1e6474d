/*
 * Adds checks specific to excluded entries on top of the base input editor's parsing. After the
 * base class parses the typed text, an edit of the IP address property is checked against the IP
 * pattern when the first selected object is an excluded IP, and against the keyword pattern when
 * it is an excluded word. A failure sets IsTypeError and shows one error box.
 */
using System;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjectManagement;
using System.Text.RegularExpressions;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Beidou.Design
{
    /// <summary>排除词属性编辑器
    /// 
    /// </summary>
    public class BeidouExcludeTextInputEditor : SEMObjectInputTypePropertyEditor
    {
        public BeidouExcludeTextInputEditor() 
        : base() 
        {
        }

        /// <summary>
        /// The out values come unchanged from the base call, so the checks here can only set
        /// IsTypeError and never change the parsed values.
        /// </summary>
        protected override void GetCurrentValueNum(string processString, out string currentString, out decimal currentNumber, out float currentFloatNumber, out double currentDoubleNumber)
        {
            base.GetCurrentValueNum(processString, out currentString, out currentNumber, out currentFloatNumber, out currentDoubleNumber);

            // Stops after the base class has already flagged an error, so only one message box is
            // shown.
            if (IsTypeError)
            {
                return;
            }
            // Only the first selected object is inspected to choose between IP and keyword
            // validation.
            if (!string.IsNullOrEmpty(PropertyName) && PropertyName.Equals(BeidouExcludeIpProperty.IpAddress.ToString()) && (this.SourceSEMObjects != null)
                && (this.SourceSEMObjects.SEMObjects != null)
                && (this.SourceSEMObjects.SEMObjects.Count > 0))
            {
                // The IP branch and the keyword branch both sit under the IpAddress property-name
                // test, so no other property is checked here.
                var semObject = this.SourceSEMObjects.SEMObjects[0];
                if (semObject.ObjectDetailType == SEMObjectDetailType.BeidouExcludeIp)//iptype
                {
                    // The pattern sees the normalized text; an unchanged value, an empty value and
                    // the multi-selection placeholder are never rejected.
                    string inputString = BeidouObjectUtils.NormalizedString(processString);
                    // ip地址校验
                    if (!SEMObjectValidationUtility.IpRegex.Match(inputString).Success
                        && IsChange
                        && !string.IsNullOrEmpty(inputString)
                        && !inputString.Equals(SR.Editor_MultiSelected_Value))
                    {

                        IsTypeError = true;
                        SageMessageBox.Show("IP地址输入不合法", SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else if (semObject.ObjectDetailType == SEMObjectDetailType.BeidouExcludeWord)
                {
                    // Unlike the IP branch, the error is raised here when BeidouKeywordRegex does
                    // match; the same exemptions for unchanged, empty and placeholder values
                    // apply.
                    string inputString = BeidouObjectUtils.NormalizedString(processString);
                    // 关键字校验
                    if (SEMObjectValidationUtility.BeidouKeywordRegex.Match(inputString).Success
                        && IsChange
                        && !string.IsNullOrEmpty(inputString)
                        && !inputString.Equals(SR.Editor_MultiSelected_Value))
                    {
                        IsTypeError = true;
                        SageMessageBox.Show("关键词仅支持中文、大小写的英文字母、阿拉伯数字、空格、“－”、 “.”、“+”、“/”、“#”，您所添加的关键词不合法，请修改。", SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
        }

    }

}
