/*
 * A keyword idea for core words that counts its data items in four categories, each read from one
 * property in the item's bag. DisplayText starts from a fixed position text and appends a clause
 * and separator for each non-zero count. IsSatisfiedForDisplay hides the idea when all four counts
 * are zero; otherwise it defers to the keyword idea's show strategy.
 */
using System;
using System.Linq;
using System.Text;

using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    [Serializable]
    public class AOCoreWordsIdea : AOKeywordIdea
    {
        #region Override Methods

        public override string DisplayText
        {
            get
            {
                int notLeftKeywordsCount = GetNotLeftKeywordsCount();
                int notLeftFirstCount = GetNotLeftFirstKeywordsCount();
                int qualityDumpCount = GetQualityDumpKeywordsCount();
                int notEffectiveCount = GetNotEffectiveKeywordsCount();
                StringBuilder displayText = new StringBuilder();
                displayText.Append(SR.AO_CoreWords_Position_Info);
                if (notLeftKeywordsCount > 0)
                {
                    displayText.Append(string.Format(SR.AO_CoreWords_NotLeft, notLeftKeywordsCount) + SR.AO_CoreWords_Semicolon);
                }
                if (notLeftFirstCount > 0)
                {
                    displayText.Append(string.Format(SR.AO_CoreWords_NotLeftFirst, notLeftFirstCount) + SR.AO_CoreWords_Semicolon);
                }
                if (qualityDumpCount > 0)
                {
                    displayText.Append(string.Format(SR.AO_CoreWords_QualityDump, qualityDumpCount) + SR.AO_CoreWords_Semicolon);
                }
                if (notEffectiveCount > 0)
                {
                    displayText.Append(string.Format(SR.AO_CoreWords_NotEffective, notEffectiveCount) + SR.AO_CoreWords_Semicolon);
                }
                // Removes exactly one trailing character. When clauses were appended, this is the
                // end of the last separator.
                return displayText.ToString().Substring(0, displayText.ToString().Length - 1);
            }
        }

        public override bool IsSatisfiedForDisplay(AOFilter filter, out AOIdeaBase idea)
        {
            int notLeftKeywordsCount = GetNotLeftKeywordsCount();
            int notLeftFirstCount = GetNotLeftFirstKeywordsCount();
            int qualityDumpCount = GetQualityDumpKeywordsCount();
            int notEffectiveCount = GetNotEffectiveKeywordsCount();

            // An idea with nothing in any category is never shown, whatever the filter or
            // strategy.
            if (notLeftKeywordsCount == 0 && notLeftFirstCount == 0 && qualityDumpCount == 0 && notEffectiveCount == 0)
            {
                idea = null;
                return false;
            }

            // Non-empty ideas still go through AOKeywordIdea's check, which hides them when no
            // IdeaShowStrategy is set.
            return base.IsSatisfiedForDisplay(filter, out idea);
        }

        #region PublicMethods

        /// <summary>
        /// Each of the four counters returns 0 when DataItems is null.
        /// </summary>
        public int GetNotLeftKeywordsCount()
        {
            if (this.DataItems == null)
                return 0;

            return this.DataItems.Where(x => (int)x.Properties["provavgrank"] == 0).Count();
        }

        public int GetNotLeftFirstKeywordsCount()
        {
            if (this.DataItems == null)
                return 0;

            // An item has a single reason value, so it counts toward reason 2 or reason 32, never
            // both.
            return this.DataItems.Where(x => (int)x.Properties["reason"] == 2).Count();
        }

        public int GetQualityDumpKeywordsCount()
        {
            if (this.DataItems == null)
                return 0;

            // Compares qdump with the integer value of CoreWordsLevel.QualityDump.
            return this.DataItems.Where(x => (int)x.Properties["qdump"] == (int)CoreWordsLevel.QualityDump).Count();
        }

        public int GetNotEffectiveKeywordsCount()
        {
            if (this.DataItems == null)
                return 0;

            return this.DataItems.Where(x => (int)x.Properties["reason"] == 32).Count();
        }
        #endregion

        #endregion
    }
}
