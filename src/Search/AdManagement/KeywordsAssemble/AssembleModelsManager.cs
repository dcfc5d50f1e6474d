/*
 * Holds one shared set of keyword assembly models and fetches PV values for assembled words.
 * Instance builds the single object on first use, and its constructor calls InitAllModels to
 * create the three models. SetAssembleWords and UpdateAssembleWordsPV both go through QueryPV,
 * which sends words to KeywordsAttributesUtility, divides each returned value by 7, rounds it and
 * stores it in the WordsSelectionModel cache. Each then calls UpdateAssembleWordsData so the
 * displayed rows pick up the cached values. Both methods read WordsSelectionModel, so after
 * ClearAllModels, InitAllModels has to run before either is called again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.PhoenixManagementObjects.Design.KR;

namespace GarveRel.Search.AdManagement.KeywordsAssemble
{
    /// <summary>
    /// 组词功能的程序逻辑管理。采用单件模式实现。
    /// </summary>
    public class AssembleModelsManager
    {
        #region 静态

        private static AssembleModelsManager s_instance = null;
        private static object s_objSync = new object();

        /// <summary>
        /// 获取实例。
        /// </summary>
        public static AssembleModelsManager Instance
        {
            get
            {
                // The first null check skips the lock once the instance exists. The second check,
                // inside the lock, stops two threads that both saw null from each building an
                // instance.
                if (s_instance == null)
                {
                    lock (s_objSync)
                    {
                        if (s_instance == null)
                        {
                            s_instance = new AssembleModelsManager();
                        }
                    }
                }

                return s_instance;
            }
        }
        #endregion

        #region 对象

        /// <summary>
        /// 构造器。
        /// </summary>
        private AssembleModelsManager()
        {
            // 初始化各种类型。
            InitAllModels();
        }

        /// <summary>
        /// 初始化各种类型。
        /// </summary>
        public void InitAllModels()
        {
            // Replaces all three models with new empty ones, so any words, selections or cached PV
            // values held by the old models are dropped.
            this.SimplyModel = new SimplyAssembleModel();
            this.PriceWordsModel = new PriceWordsAssembleModel();
            this.WordsSelectionModel = new WordsSelectionModel();
        }

        /// <summary>
        /// 清空所有模型的数据。
        /// </summary>
        public void ClearAllModels()
        {
            // After this the three properties stay null until InitAllModels runs again.
            this.SimplyModel = null;
            this.PriceWordsModel = null;
            this.WordsSelectionModel = null;
        }

        /// <summary>
        /// 关于“核心+扩展”的Model。
        /// </summary>
        public SimplyAssembleModel SimplyModel { get; private set; }

        /// <summary>
        /// 关于“核心+多价格”的Model。
        /// </summary>
        public PriceWordsAssembleModel PriceWordsModel { get; private set; }

        /// <summary>
        /// 关于词的选择功能的模型。
        /// </summary>
        public WordsSelectionModel WordsSelectionModel { get; private set; }
        #endregion

        /// <summary>
        /// 设置组词词表（用于筛选词、删除词功能）。同时下载前面一部分词的PV。
        /// </summary>
        public void SetAssembleWords(IEnumerable<string> words)
        {
            //在组词成功时保存组词的词
            this.WordsSelectionModel.SetAssembleWordsData(words);
            // 下载PV。
            QueryPV(SR.KeywordsAssemble_First_Download_PV_Prompt,
                words.Take(AssembleWordsUtility.MAX_START_QUERY_PV_WORDS_COUNT).Where(w => !this.WordsSelectionModel.ContainsPV(w)).ToArray(), true);

            // By this point SetAssembleWordsData has stored the list with no PV on any row, and
            // QueryPV has cached values for those of the first 500 words that had none, without
            // showing errors. This step copies cached values into the rows, so it must come after
            // both. Words past the first 500 stay without PV unless already cached, until
            // UpdateAssembleWordsPV runs.
            this.WordsSelectionModel.UpdateAssembleWordsData();
        }

        /// <summary>
        /// 更新组词的词数据（主要是PV）。查询所有尚未查询PV的组词。
        /// </summary>
        public void UpdateAssembleWordsPV()
        { 
            // 这些词一定还没有查询。
            IEnumerable<string> left = this.WordsSelectionModel.GetNonPvWords();
            // GetNonPvWords returns null when no list has been set, and QueryPV returns early on
            // null or empty input. Unlike the first download, errors here are shown to the user.
            QueryPV(SR.KeywordsAssemble_Download_PV_Prompt, left, false);
            // 更新。
            this.WordsSelectionModel.UpdateAssembleWordsData();
        }

        /// <summary>
        /// 下载指定词的PV。
        /// </summary>
        private void QueryPV(string promptMessage, IEnumerable<string> words, bool ignoreErrorPrompt)
        {
            // Null or empty input sends no request and changes no cached value.
            if(words == null || words.Count() == 0)
            {
                return;
            }

            bool completed;
            List<GarveRel.PhoenixManagementObjects.KT.KeywordAttr> dataList;
            string errmassage;

            // dataList holds results only from request groups that succeeded, and errmassage is
            // set only when every group failed.
            KeywordsAttributesUtility.QueryKeywordsAttributes(promptMessage, words, KeywordsAttributesUtility.ATTRIBUTE_TYPE_WEEK_PV,
                out completed, out dataList, out errmassage);

            if(!ignoreErrorPrompt && !string.IsNullOrEmpty(errmassage))
            {
                SageMessageBox.Show(errmassage, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            #region 下载数据
            if(dataList != null)
            {
                foreach (GarveRel.PhoenixManagementObjects.KT.KeywordAttr ka in dataList)
                {
                    // The queried value is divided by 7 and rounded: 100 gives 14.29, stored as
                    // 14. AddWordsPV keeps the first value stored for a word, so a word repeated
                    // in dataList does not overwrite it.
                    this.WordsSelectionModel.AddWordsPV(ka.Word, (int)Math.Round(ka.PV / 7.0));
                }
            }
            #endregion
        }
    }
}
