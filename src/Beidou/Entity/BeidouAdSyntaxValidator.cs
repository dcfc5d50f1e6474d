/*
 * Checks the text and URL fields of a Beidou creative. The whole-object overload runs the
 * per-property overload for Title, Description1, Description2, LinkUrl and ShowUrl in turn, and
 * gathers every failure list into one result. A deleted creative is skipped and counts as valid.
 * The per-property overload returns false only when the shared validation utility returns a
 * non-null list, and that list becomes its out value.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects;


namespace GarveRel.Beidou.Entity
{
    public class BeidouAdSyntaxValidator : SEMObjectBaseValidator
    {
        public BeidouAdSyntaxValidator() { }

        /// <summary>
        /// Returns true with a null result when nothing fails. Otherwise it returns false with one
        /// list that joins the failures of every checked property, in the order Title,
        /// Description1, Description2, LinkUrl, ShowUrl.
        /// </summary>
        public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            BeidouCreative creative = semComponent as BeidouCreative;
            IEnumerable<SEMObjectValidationResult> tempResult;
            List<SEMObjectValidationResult> resultList = new List<SEMObjectValidationResult>(10);
            // A deleted creative returns true before any field is checked, so its fields are never
            // checked.
            if (creative.LocalStatus == SEMObjectStatus.Deleted)
            {
                return true;
            }
            if (!TryValidate(creative, "Title", creative.Title, out tempResult))
                resultList.AddRange(tempResult);
            if (!TryValidate(creative, "Description1", creative.Description1, out tempResult))
                resultList.AddRange(tempResult);
            if (!TryValidate(creative, "Description2", creative.Description2, out tempResult))
                resultList.AddRange(tempResult);
            if (!TryValidate(creative, "LinkUrl", creative.LinkUrl, out tempResult))
                resultList.AddRange(tempResult); 
            if (!TryValidate(creative, "ShowUrl", creative.ShowUrl, out tempResult))
                resultList.AddRange(tempResult);
            if (resultList.Count > 0)
            {
                result = resultList;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Throws ArgumentException when the component is not a BeidouCreative. Property names are
        /// matched case-sensitively. A name with no case leaves result null and returns true.
        /// </summary>
        public override bool TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            BeidouCreative creative = semComponent as BeidouCreative;
            if (creative == null)
            {
                throw new ArgumentException();
            }
            switch (propertyName)
            {
                case "Title":
                    Convert.ToString(propertyValue);

                    break;
                case "Description1":
                    Convert.ToString(propertyValue);
                    break;
                // ShowUrl and LinkUrl make the same utility call and differ only in the last
                // argument, 36 or 1024.
                case "ShowUrl":
                    result = SEMObjectValidationUtility.SimpleValidateTextFieldContainsCN(semComponent, propertyName, propertyValue, 1, 36);
                    break;
                case "LinkUrl":
                    result = SEMObjectValidationUtility.SimpleValidateTextFieldContainsCN(semComponent, propertyName, propertyValue, 1, 1024);
                    break;
            }
            // A null result means the property passed. Any non-null list, even an empty one,
            // counts as a failure.
            if (result == null)
            {
                return true;
            }
            return false;
        }
    }
}
