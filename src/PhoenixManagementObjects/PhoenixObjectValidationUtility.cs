/*
 * Builds validation errors for text properties that contain the caret (^) character or brace
 * wildcards, naming each property by the display name the component gives for it.
 * ValidationEnterChar and ValidationEmptyWildcard return null when there is nothing to inspect and
 * otherwise a list, which may be empty. ParallelValidation merges several such results, skipping
 * nulls and returning null when nothing was collected. Positions and lengths come from
 * PhoenixUtility's encoding-aware helpers rather than raw string indexes.
 */
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    public static class PhoenixObjectValidationUtility
    {
        /// <summary>
        /// True when the first and last caret positions differ, the same comparison that
        /// ValidationEnterChar makes inline.
        /// </summary>
        private static bool EnterCharMoreThanOnce(string propertyValue)
        {
            return PhoenixUtility.GetPhenixEncodingIndexOf(propertyValue, "^") != 
                PhoenixUtility.GetPhenixEncodingLastIndexOf(propertyValue, "^");
        }

        /// <summary>
        /// Wildcards are trimmed first, so the limit applies to the remaining text. The running
        /// total adds the encoded count of each segment before a caret, leaving out the final
        /// segment and the carets themselves. Example: segments counting 3, 4 and 2 with limit 5
        /// give 3, then 7, which exceeds 5, so it returns true with index 7. If no total passes the
        /// limit, or the trimmed text counts below the limit, index is -1.
        /// </summary>
        private static bool EnterCharLocateMoreThanLimited(string value, int limited, out int index)
        {
            value = PhoenixSyntaxUtility.TrimWildcard(value);
            if (PhoenixUtility.GetPhoenixEncodingCount(value) >= limited)
            {
                string[] words = value.Split(new string[] { "^" }, System.StringSplitOptions.None);
                index = 0;
                for (int i = 0, count = words.Length - 1; i < count; i++)
                {
                    index = index + PhoenixUtility.GetPhoenixEncodingCount(words[i]);
                    if (index > limited)
                    {
                        return true;
                    }
                }
            }
            index = -1;
            return false;
        }

        public static IEnumerable<SEMObjectValidationResult> ValidationEnterChar(SEMObjectComponent semComponent, 
                                                                                 string propertyName,
                                                                                 string propertyValue,
                                                                                 int limitedIndex)
        {
            // Returning null rather than an empty list signals that there was nothing to check,
            // and ParallelValidation drops such nulls.
            if (string.IsNullOrEmpty(propertyValue))
            {
                return null;
            }
            int firstIndex = PhoenixUtility.GetPhenixEncodingIndexOf(propertyValue, "^");
            if (firstIndex < 0)
            {
                return null;
            }
            List<SEMObjectValidationResult> resultList = new List<SEMObjectValidationResult>();
            // semComponent is first dereferenced here, only once a caret is known to exist, so it
            // must be non-null from this point.
            string name = semComponent.GetPropertyName(propertyName);
            int lastIndex = PhoenixUtility.GetPhenixEncodingLastIndexOf(propertyValue, "^");
            // The checks below are independent rather than else-if, so one value can collect
            // several errors.
            if (firstIndex == 0)
            {
                resultList.Add(new SEMObjectValidationError(SR.EnterCharInTheFirstSentence(name), semComponent, propertyName));
            }
            // A caret at the last encoded position means nothing follows it, for example position
            // 4 in a value whose count is 5.
            if (lastIndex + 1 == PhoenixUtility.GetPhoenixEncodingCount(propertyValue))
            {
                resultList.Add(new SEMObjectValidationError(SR.EnterCharInTheLastSentence(name), semComponent, propertyName));
            }
            if (firstIndex != lastIndex)
            {
                resultList.Add(new SEMObjectValidationError(SR.EnterCharMoreThanOnce(name), semComponent, propertyName));
            }
            if (PhoenixSyntaxUtility.IsEnterCharInWildcard(propertyValue))
            {
                resultList.Add(new SEMObjectValidationError(SR.EnterCharLocateInKeyword(name), semComponent, propertyName));
            }
            // lastIndex is overwritten by the out argument, so the message reports the running
            // total at which the limit was passed. The earlier checks have already used its caret
            // position.
            if (EnterCharLocateMoreThanLimited(propertyValue, limitedIndex, out lastIndex))
            {
                resultList.Add(new SEMObjectValidationError(SR.EnterCharLocateMoreThanLimitedIndex(name, lastIndex, limitedIndex), semComponent, propertyName));
            }
            return resultList;
        }

        public static IEnumerable<SEMObjectValidationResult> ValidationEmptyWildcard(SEMObjectComponent semComponent,
                                                                                     string propertyName,
                                                                                     string propertyValue)
        {
            if (string.IsNullOrEmpty(propertyValue))
            {
                return null;
            }
            List<SEMObjectValidationResult> resultList = new List<SEMObjectValidationResult>();
            string name = semComponent.GetPropertyName(propertyName);
            // Only an empty brace pair is flagged, and it yields at most one error however many
            // pairs occur.
            int index = PhoenixUtility.GetPhenixEncodingIndexOf(propertyValue, "{}");
            if (index >= 0)
            {
                resultList.Add(new SEMObjectValidationError(SR.HasEmptyWildCard(name), semComponent, propertyName));
            }
            return resultList;
        }

        public static IEnumerable<SEMObjectValidationResult> ParallelValidation(params IEnumerable<SEMObjectValidationResult>[] paralleledValidation)
        {
            // No arguments, or inputs that are all null or all empty, yield null instead of an
            // empty list, so callers must test for null.
            if (paralleledValidation != null && paralleledValidation.Length > 0)
            {
                List<SEMObjectValidationResult> resultList = new List<SEMObjectValidationResult>();
                foreach (IEnumerable<SEMObjectValidationResult> validationList in paralleledValidation)
                {
                    if (validationList != null)
                    {
                        // Results keep the order of the arguments, and within each argument the
                        // order of its own list.
                        resultList.AddRange(validationList);
                    }
                }
                if (resultList.Count > 0)
                {
                    return resultList;
                }
            }
            return null;
        }
    }
}
