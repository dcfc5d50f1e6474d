using System.Text;

using GarveRel.SEMObjects;

using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.KT;

namespace GarveRel.SEMObjectManagement.KT
{
    /// <summary>
    /// The keyword tool's limits on its local keywords: a keyword's length (as an account keyword's)
    /// and the number of keywords one second-level category holds.
    /// </summary>
    public static class KTObjectValidation
    {
        /// <summary>The most keywords one second-level category holds.</summary>
        public const int MaxKeywordsOfSecondCategory = 5000;

        private static readonly Encoding CNEncoding = Encoding.GetEncoding("GB2312");

        /// <summary>
        /// True when the keyword is not empty and fits the account keyword's length, counted in
        /// GB2312 bytes (a Chinese character counts two), as the keyword's syntax validator counts it.
        /// </summary>
        public static bool ValidateKeywordMaxLength(string keyword)
        {
            if (string.IsNullOrEmpty(keyword))
            {
                return false;
            }
            return CNEncoding.GetByteCount(keyword) <= PhoenixOrderItemSyntaxValidator.MaxKeywordLength;
        }

        /// <summary>
        /// 0 when the category takes all count new keywords, 1 when it is not full yet but the new
        /// keywords would pass the cap (only the first ones that fit may be added), 2 when it is full.
        /// </summary>
        public static int ValidateKeywordsCountOfSecondCategoy(int count, KTSecondCategory secondCategory)
        {
            int existing = secondCategory.Children.Count;
            if (existing >= MaxKeywordsOfSecondCategory)
            {
                return 2;
            }
            if (existing + count > MaxKeywordsOfSecondCategory)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Checks the current user's keyword library against both limits; see Validate(ALLKTCategory).
        /// </summary>
        public static int Validate()
        {
            return Validate(KTObjectManagementManager.Manager.GetCategoriesForCurrentUser());
        }

        /// <summary>
        /// Marks every second-level category holding more than MaxKeywordsOfSecondCategory
        /// keywords, and every loaded keyword that is empty or too long, with SyntaxValidationFail,
        /// and clears the mark on those that pass, so the views show the library's faults.
        /// Returns the number of objects marked.
        /// </summary>
        public static int Validate(ALLKTCategory library)
        {
            int failed = 0;
            if (library == null)
            {
                return failed;
            }
            foreach (KTCategory category in library.Categories)
            {
                foreach (SEMObjectBase child in category.Children)
                {
                    KTSecondCategory secondCategory = child as KTSecondCategory;
                    if (secondCategory == null)
                    {
                        continue;
                    }
                    if (Mark(secondCategory, secondCategory.NotLoadKwTotCount <= MaxKeywordsOfSecondCategory))
                    {
                        failed++;
                    }
                    if (!secondCategory.HasLoaded())
                    {
                        continue;
                    }
                    foreach (SEMLocalKeywordBase keyword in secondCategory.GetKeywords())
                    {
                        KTLocalKeyword ktKeyword = keyword as KTLocalKeyword;
                        if (ktKeyword != null && Mark(ktKeyword, ValidateKeywordMaxLength(ktKeyword.Keyword)))
                        {
                            failed++;
                        }
                    }
                }
            }
            return failed;
        }

        /// <summary>Sets or clears the object's validation-failure state; true when it fails.</summary>
        private static bool Mark(SEMObjectBase obj, bool valid)
        {
            SEMObjectStates state = valid
                ? obj.LocalState & ~SEMObjectStates.SyntaxValidationFail
                : obj.LocalState | SEMObjectStates.SyntaxValidationFail;
            if (state != obj.LocalState)
            {
                obj.LocalState = state;
            }
            return !valid;
        }
    }
}
