/*
 * Saves new keywords through KRUtil.SaveSelectedKeyword while a progress window is shown. The
 * window type is a private KRProgressBar subclass that opens at the centre of the screen.
 * LoadingTool is given a factory that builds that window, and its using block spans the whole save
 * call.
 */
using GarveRel.PhoenixManagementObjects.Design.KR;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.Search.Presentation.EditorControl;
using GarveRel.Search.Presentation;

namespace GarveRel.Search.AdManagement.KeywordsAssemble
{
    /// <summary>
    /// 关键词写入辅助类。调用KRUtil类实现关键词写入。
    /// </summary>
    public static class WordsSaveUtility
    {
        /// <summary>
        /// 继承KRProgressBar类。
        /// </summary>
        private class ProgressBar : KRProgressBar
        {
            public ProgressBar(string title, string msg)
                : base(title, msg)
            {
                StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            }
        }

        /// <summary>
        /// 保存关键词入口函数。
        /// </summary>
        public static void SaveKeywords(
            NewObjectType newObjType,
            SEMObjectBase account,
            ref SEMObjectBase campaign,
            SEMObjectBase adgroup,
            string[] arrNewKeywordName,
            com.phoenix.v2.KeywordTypeMatchType matchType,
            bool matchTypeSpec,
            bool isEditProperty)
        {
            using (new LoadingTool<ProgressBar>(() =>
            {
                ProgressBar progressBar = new ProgressBar(SR.KR_Save_Keywords_Progress_Bar_Title, SR.KR_Save_Keywords_Progress_Bar_Message);
                progressBar.CloseCancel();
                return progressBar;
            }))
            {
                // campaign is passed by ref, so whatever KRUtil assigns to it reaches the caller.
                KRUtil.SaveSelectedKeyword(
                    newObjType, account, ref campaign, adgroup,
                    arrNewKeywordName, matchType, matchTypeSpec, isEditProperty);
            }
        }
    }
}
