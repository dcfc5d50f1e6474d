using System;
using System.Collections.Generic;
using System.Linq;

namespace GarveRel.Beidou.Design.EditTool.KR
{
    /// <summary>
    /// Keywords chosen in the Beidou keyword tool, shared by its input page, its selected-keyword
    /// list and the form. BakSelectedKeywords holds every chosen keyword once, in the order
    /// added; DictSelectedKeywords is the list the selected-keyword grid shows, all of them or
    /// the ones a search kept.
    /// </summary>
    public class BeidouKRController
    {
        private static readonly BeidouKRController controller = new BeidouKRController();

        private readonly List<string> bakSelectedKeywords = new List<string>();
        private List<string> dictSelectedKeywords = new List<string>();

        private BeidouKRController()
        {
        }

        public static BeidouKRController Controller
        {
            get { return controller; }
        }

        /// <summary>
        /// 全部已选词
        /// </summary>
        public List<string> BakSelectedKeywords
        {
            get { return this.bakSelectedKeywords; }
        }

        /// <summary>
        /// 当前显示的已选词
        /// </summary>
        public List<string> DictSelectedKeywords
        {
            get { return this.dictSelectedKeywords; }
        }

        /// <summary>
        /// Forgets every chosen keyword, for a new run of the tool.
        /// </summary>
        public void Reset()
        {
            this.bakSelectedKeywords.Clear();
            this.dictSelectedKeywords = new List<string>();
        }

        /// <summary>
        /// Adds the keywords not chosen yet (blank ones are skipped); the shown list becomes the
        /// whole selection again.
        /// </summary>
        public void AddSelectKeywords(string[] keywords)
        {
            if (keywords != null)
            {
                HashSet<string> known = new HashSet<string>(this.bakSelectedKeywords, StringComparer.Ordinal);
                foreach (string keyword in keywords)
                {
                    string word = keyword == null ? null : keyword.Trim();
                    if (!string.IsNullOrEmpty(word) && known.Add(word))
                    {
                        this.bakSelectedKeywords.Add(word);
                    }
                }
            }
            this.dictSelectedKeywords = new List<string>(this.bakSelectedKeywords);
        }

        /// <summary>
        /// Removes the keywords from the selection and from the shown list.
        /// </summary>
        public void RemoveSelectKeywords(string[] keywords)
        {
            if (keywords == null || keywords.Length == 0)
            {
                return;
            }
            HashSet<string> removed = new HashSet<string>(keywords.Where(x => x != null), StringComparer.Ordinal);
            this.bakSelectedKeywords.RemoveAll(x => removed.Contains(x));
            this.dictSelectedKeywords.RemoveAll(x => removed.Contains(x));
        }

        /// <summary>
        /// Makes the shown list these keywords (a search result, or the whole selection).
        /// </summary>
        public void RebuildSelectKeywords(string[] keywords)
        {
            this.dictSelectedKeywords = keywords == null ? new List<string>() : new List<string>(keywords);
        }
    }
}
