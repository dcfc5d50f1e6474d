/*
 * Maps the two groups of reason flags carried by KRUserResult, Flag1 and Flag2, to localized text,
 * tooltips and enabled/disabled icon pairs, and turns them into LINQ expression predicates and
 * sort keys. ConvertToBinaryInts links the parts: a result's flag value is treated as a bit set
 * and split into single-bit ints. TryGetResultFlag1List and TryGetResultFlag2List gather those
 * bits across a result set, and the expression builders test membership against them. The text,
 * tooltip and icon lookups only recognise values equal to one of the known KRFlag1 or KRFlag2
 * constants, so they expect single values like those lists yield. No state is held between calls;
 * every member is static.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.PhoenixManagementObjects.KR;
using System.Drawing;
using GarveRel.SEMObjects.Design;
using GarveRel.Shared;
using System.Linq.Expressions;

namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    /// <summary>
    /// Maps recommendation reason flags to text, icons and tooltips, and builds filter predicates
    /// and sort keys from them.
    /// </summary>
    public class KRReasonUtility
    {
        /// <summary>
        /// Returns false and leaves all outputs empty or null for any value that is not one of the
        /// single known flags.
        /// </summary>
        public static bool TryGetFlag1TextAndTooltip(int flag, out Image enableImage, out Image disableImage, out string flagText, out string tooltipStr)
        {
            // All four outputs are assigned before the switch because C# requires out parameters
            // to be set on every path, including the false return.
            enableImage = null;
            disableImage = null;
            flagText = string.Empty;
            tooltipStr = string.Empty;

            switch (flag)
            {
                // Each known flag sets its text and tooltip from SR and takes its image pair from
                // the shared context-menu image dictionary; the key ending in _N always goes to
                // disableImage.
                case KRFlag1.KeywordWordSimilarToAdgroupName:
                    flagText = SR.KR_Flag1_2;
                    tooltipStr = SR.KR_Tooltips_Flag1_2;
                    enableImage = SEMObjectDesignUtils.DicContextMenuImages[GarveRel.SEMObjects.Design.ContextMenuImage.KR_icon2];
                    disableImage = SEMObjectDesignUtils.DicContextMenuImages[GarveRel.SEMObjects.Design.ContextMenuImage.KR_icon2_N];
                    break;
                case KRFlag1.IncludeIrrelevantSearches:
                    flagText = SR.KR_Flag1_4;
                    tooltipStr = SR.KR_Tooltips_Flag1_4;
                    enableImage = SEMObjectDesignUtils.DicContextMenuImages[GarveRel.SEMObjects.Design.ContextMenuImage.KR_icon4];
                    disableImage = SEMObjectDesignUtils.DicContextMenuImages[GarveRel.SEMObjects.Design.ContextMenuImage.KR_icon4_N];
                    break;
                case KRFlag1.HasCloseVarient:
                    flagText = SR.KR_Flag1_8;
                    tooltipStr = SR.KR_Tooltips_Flag1_8;
                    enableImage = SEMObjectDesignUtils.DicContextMenuImages[GarveRel.SEMObjects.Design.ContextMenuImage.KR_icon8];
                    disableImage = SEMObjectDesignUtils.DicContextMenuImages[GarveRel.SEMObjects.Design.ContextMenuImage.KR_icon8_N];
                    break;
                case KRFlag1.KeywordWordSimilarToAccountOrAdgroup:
                    flagText = SR.KR_Flag1_16;
                    tooltipStr = SR.KR_Tooltips_Flag1_16;
                    enableImage = SEMObjectDesignUtils.DicContextMenuImages[GarveRel.SEMObjects.Design.ContextMenuImage.KR_icon16];
                    disableImage = SEMObjectDesignUtils.DicContextMenuImages[GarveRel.SEMObjects.Design.ContextMenuImage.KR_icon16_N];
                    break;
                case KRFlag1.KeywordWordSimilarToAccountOrAdgroupAndIncludeIrrelevantSearches:
                    flagText = SR.KR_Flag1_32;
                    tooltipStr = SR.KR_Tooltips_Flag1_32;
                    enableImage = SEMObjectDesignUtils.DicContextMenuImages[GarveRel.SEMObjects.Design.ContextMenuImage.KR_icon32];
                    disableImage = SEMObjectDesignUtils.DicContextMenuImages[GarveRel.SEMObjects.Design.ContextMenuImage.KR_icon32_N];
                    break;
                case KRFlag1.HasHighRelatedSearch:
                    flagText = SR.KR_Flag1_64;
                    tooltipStr = SR.KR_Tooltips_Flag1_64;
                    enableImage = SEMObjectDesignUtils.DicContextMenuImages[GarveRel.SEMObjects.Design.ContextMenuImage.KR_icon64];
                    disableImage = SEMObjectDesignUtils.DicContextMenuImages[GarveRel.SEMObjects.Design.ContextMenuImage.KR_icon64_N];
                    break;
                default:
                    return false;
            }
            // Reached only when a case matched, so true means all four outputs were filled.
            return true;
        }

        public static Expression<Func<KRUserResult, bool>> GetFlag1Expression(int flag)
        {
            // The predicate starts from the False predicate, and only a known flag adds an Or
            // test.
            Expression<Func<KRUserResult, bool>> predicate = PredicateExtensions.False<KRUserResult>();

            switch (flag)
            {
                case KRFlag1.KeywordWordSimilarToAdgroupName:
                case KRFlag1.IncludeIrrelevantSearches:
                case KRFlag1.HasCloseVarient:
                case KRFlag1.KeywordWordSimilarToAccountOrAdgroup:
                case KRFlag1.KeywordWordSimilarToAccountOrAdgroupAndIncludeIrrelevantSearches:
                case KRFlag1.HasHighRelatedSearch:
                    // The result's flags are split into single bits, so an item matches when the
                    // requested bit is set among others; an unknown flag yields a predicate that
                    // is always false.
                    predicate = predicate.Or((item) => ConvertToBinaryInts(item.Flag1).Contains(flag));
                    // The lambda captures the flag argument, so each built predicate tests the
                    // value it was created with.
                    break;
                default:
                    break;
            }

            return predicate;
        }

        /// <summary>
        /// Collects every distinct single bit set across all results; for example flags 6 and 2
        /// give the bits 4 and 2.
        /// </summary>
        public static List<int> TryGetResultFlag1List(KRUserResult[] results)
        {
            List<int> flag1List = new List<int>();
            // Distinct before splitting avoids converting the same Flag1 value twice; a null
            // results array throws from Select.
            var flag1s = results.Select((item) => item.Flag1).Distinct().ToList();
            foreach (var f in flag1s)
            {
                flag1List.AddRange(ConvertToBinaryInts(f));
            }
            // The second Distinct removes bits that several values share, and the first-seen order
            // is kept: for flags 6 and 2 the list is 4, 2, not 4, 2, 2.
            return flag1List.Distinct().ToList();
        }

        /// <summary>
        /// Follows the same contract as the flag-1 lookup: outputs are reset first, and any value
        /// other than the three KRFlag2 constants returns false with empty outputs.
        /// </summary>
        public static bool TryGetFlag2TextAndTooltip(int flag, out Image enableImage, out Image disableImage, out string flagText, out string tooltipStr)
        {
            enableImage = null;
            disableImage = null;
            flagText = string.Empty;
            tooltipStr = string.Empty;

            switch (flag)
            {
                case KRFlag2.ForeignWord:
                    flagText = SR.KR_Flag2_1;
                    tooltipStr = SR.KR_Tooltips_Flag2_1;
                    // Reuses the flag-1 icon 4 images for this flag-2 value.
                    enableImage = SEMObjectDesignUtils.DicContextMenuImages[GarveRel.SEMObjects.Design.ContextMenuImage.KR_icon4];
                    disableImage = SEMObjectDesignUtils.DicContextMenuImages[GarveRel.SEMObjects.Design.ContextMenuImage.KR_icon4_N];
                    break;
                case KRFlag2.IrrelevantWord:
                    flagText = SR.KR_Flag2_2;
                    tooltipStr = SR.KR_Tooltips_Flag2_2;
                    enableImage = SEMObjectDesignUtils.DicContextMenuImages[GarveRel.SEMObjects.Design.ContextMenuImage.KR_Flag2_icon2];
                    disableImage = SEMObjectDesignUtils.DicContextMenuImages[GarveRel.SEMObjects.Design.ContextMenuImage.KR_Flag2_icon2_N];
                    break;
                case KRFlag2.TooShortOrTooLong:
                    flagText = SR.KR_Flag2_4;
                    tooltipStr = SR.KR_Tooltips_Flag2_4;
                    enableImage = SEMObjectDesignUtils.DicContextMenuImages[GarveRel.SEMObjects.Design.ContextMenuImage.KR_Flag2_icon4];
                    disableImage = SEMObjectDesignUtils.DicContextMenuImages[GarveRel.SEMObjects.Design.ContextMenuImage.KR_Flag2_icon4_N];
                    break;
                default:
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Mirrors GetFlag1Expression, but splits Flag2 and accepts only the three KRFlag2
        /// constants; any other value leaves the starting False predicate.
        /// </summary>
        public static Expression<Func<KRUserResult, bool>> GetFlag2Expression(int flag)
        {
            Expression<Func<KRUserResult, bool>> predicate = PredicateExtensions.False<KRUserResult>();
            switch (flag)
            {
                case KRFlag2.ForeignWord:
                case KRFlag2.IrrelevantWord:
                case KRFlag2.TooShortOrTooLong:
                    predicate = predicate.Or((item) => ConvertToBinaryInts(item.Flag2).Contains(flag));
                    break;
                default:
                    break;
            }

            return predicate;
        }

        /// <summary>
        /// Works like TryGetResultFlag1List but over Flag2, gathering each distinct set bit once in
        /// first-seen order.
        /// </summary>
        public static List<int> TryGetResultFlag2List(KRUserResult[] results)
        {
            List<int> flag2List = new List<int>();
            var flag2s = results.Select((item) => item.Flag2).Distinct().ToList();
            foreach (var f in flag2s)
            {
                flag2List.AddRange(ConvertToBinaryInts(f));
            }
            return flag2List.Distinct().ToList();
        }

        /// <summary>
        /// Lists the names of the known flags of one group, chosen by flag1Specified, separated by
        /// commas; unknown values are skipped.
        /// </summary>
        public static string GetReasonTooltips(List<int> flag1Values, List<int> flag2Values, bool flag1Specified)
        {
            // Only one list is read. When flag1Specified is true, flag2Values is ignored, and when
            // it is false, flag1Values is ignored. A null or empty list for the chosen group gives
            // an empty string even if the other list has values.
            string tooltips = string.Empty;
            if (flag1Specified && flag1Values != null && 0 < flag1Values.Count)
            {
                // Names are appended in list order, and a value listed twice is named twice.
                foreach (var flagValue in flag1Values)
                {
                    switch (flagValue)
                    {
                        case KRFlag1.KeywordWordSimilarToAdgroupName:
                            tooltips += SR.KR_Flag1_2 + SR.COMMA;
                            break;
                        case KRFlag1.IncludeIrrelevantSearches:
                            tooltips += SR.KR_Flag1_4 + SR.COMMA;
                            break;
                        case KRFlag1.HasCloseVarient:
                            tooltips += SR.KR_Flag1_8 + SR.COMMA;
                            break;
                        case KRFlag1.KeywordWordSimilarToAccountOrAdgroup:
                            tooltips += SR.KR_Flag1_16 + SR.COMMA;
                            break;
                        case KRFlag1.KeywordWordSimilarToAccountOrAdgroupAndIncludeIrrelevantSearches:
                            tooltips += SR.KR_Flag1_32 + SR.COMMA;
                            break;
                        case KRFlag1.HasHighRelatedSearch:
                            tooltips += SR.KR_Flag1_64 + SR.COMMA;
                            break;
                        default:
                            break;
                    }
                }
            }
            else if (!flag1Specified && flag2Values != null && 0 < flag2Values.Count)
            {
                // Values that are not one of the three KRFlag2 constants add nothing, and neither
                // does any separator.
                foreach (var flagValue in flag2Values)
                {
                    switch (flagValue)
                    {
                        case KRFlag2.ForeignWord:
                            tooltips += SR.KR_Flag2_1 + SR.COMMA;
                            break;
                        case KRFlag2.IrrelevantWord:
                            tooltips += SR.KR_Flag2_2 + SR.COMMA;
                            break;
                        case KRFlag2.TooShortOrTooLong:
                            tooltips += SR.KR_Flag2_4 + SR.COMMA;
                            break;
                        default:
                            break;
                    }
                }
            }
            // Drops the trailing separator; with no known flags the result stays empty.
            var commaIndex = tooltips.LastIndexOf(SR.COMMA);
            if (commaIndex != -1)
            {
                // Remove cuts from the last separator to the end of the string, which drops the
                // separator that follows the final name.
                tooltips = tooltips.Remove(commaIndex);
            }

            return tooltips;
        }

        /// <summary>
        /// Returns a string key for Flag1 and a boxed int for Flag2, so any one sort should use a
        /// single flag1Specified setting. If the caller compares the strings ordinally, 4 gives
        /// "01", 2 gives "1" and 6 gives "11", and they sort in that order.
        /// </summary>
        public static object GetFlagSortValue(KRUserResult item, bool flag1Specified)
        {
            if (flag1Specified)
            {
                // Sorts by the binary digits of Flag1 reversed so the lowest bits come first, with
                // bit 0 dropped; for example 6 is "110", which becomes "11".
                var binaryFlag1 = Convert.ToString(item.Flag1, 2);
                // A Flag1 of 0 gives "0" and an empty key; a negative value gives 32 digits.
                return new string(Enumerable.Reverse(binaryFlag1.ToCharArray(0, binaryFlag1.Length - 1)).ToArray());
            }
            else
            {
                // Flag2 sorts by its plain numeric value.
                return item.Flag2;
            }
        }

        /// <summary>
        /// Combines two predicates with a non-short-circuit And by invoking the second on the
        /// first's parameter.
        /// </summary>
        public static Expression<Func<KRUserResult, bool>> ExpressionAnd(Expression<Func<KRUserResult, bool>> expression1, Expression<Func<KRUserResult, bool>> expression2)
        {
            // Expression.Invoke applies expression2 to expression1's own parameter, so
            // expression2's parameter never has to be rewritten. The result keeps expression1's
            // single KRUserResult parameter.
            var invokedExpr = Expression.Invoke(expression2, expression1.Parameters.Cast<Expression>());
            return Expression.Lambda<Func<KRUserResult, bool>>
                  (Expression.And(expression1.Body, invokedExpr), expression1.Parameters);
        }

        /// <summary>
        /// Splits a value into its set bits from highest to lowest; for example 13 gives 8, 4 and
        /// 1, and 0 gives an empty list.
        /// </summary>
        public static List<int> ConvertToBinaryInts(int value)
        {
            var intList = new List<int>();
            // Scans from bit 31 down, giving descending order. For 6, bit 2 adds 4, bit 1 adds 2
            // and bit 0 adds nothing.
            for (int i = 31; i >= 0; i--)
            {
                // Shifting a negative value right keeps its sign bits, but masking with 1 means
                // only bit i is ever tested.
                if (((value >> i) & 1) != 0)
                {
                    // For bit 31, 1 << 31 is int.MinValue, so a negative value includes it.
                    intList.Add(1 << i);
                }
            }

            return intList;
        }


    }
}
