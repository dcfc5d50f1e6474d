/*
 * Base class for keyword assembly sub-views. It reads usable lines from a ListTextBox and shows
 * the assembled word count against a 5000 limit. It also passes that count to AssemblyPageControl,
 * so that property must be set before UpdateAssembleWordsCount is called.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using GarveRel.Search.Presentation.EditorControl;

namespace GarveRel.Search.AdManagement.KeywordsAssemble
{
    /// <summary>
    /// 所有关键词组配子界面的基类
    /// </summary>
    public class AssemblyControlBase : UserControl
    {
        protected const int MAX_WORDS_COUNT = 5000;

        public AssemblyPageControl AssemblyPageControl { get; set; }

        /// <summary>
        /// The default does nothing; subclasses override it to recompute their words.
        /// </summary>
        public virtual void UpdateWords() { }

        /// <summary>
        /// 获取有效输入行
        /// </summary>
        protected List<string> GetInnerTextLines(ListTextBox listTextBox)
        {
            return AssembleWordsUtility.GetAvailableLines(listTextBox.InnerText);
        }

        /// <summary>
        /// 更新组配后词条计数，和完成按钮状态
        /// </summary>
        protected void UpdateAssembleWordsCount(int wordsCount, Label countLabel, Label desLabel)
        {
            countLabel.Text = FormantAssembleWordsCount(wordsCount);
            // Both labels turn red once the count goes past the limit; for example, 5001 shows
            // "5001/5000" in red, while 5000 stays black.
            countLabel.ForeColor = desLabel.ForeColor = wordsCount > MAX_WORDS_COUNT ? Color.Red : Color.Black;
            UpdateParentFormAssembleButtonEnabled(wordsCount);
        }

        private void UpdateParentFormAssembleButtonEnabled(int wordsCount)
        {
            // The page control decides the button state from the raw count.
            AssemblyPageControl.UpdateAssemberButtonState(wordsCount);
        }

        private string FormantAssembleWordsCount(int wordsCount)
        {
            return string.Format("{0}/{1}", wordsCount, MAX_WORDS_COUNT);
        }
    }
}
