/*
 * Maps a SEMObjectDetailType to a new edit-tool object for one of three advanced edits: replace
 * text, append text or replace URL. Text replace and append cover keyword, ad, ad group, campaign
 * and sublink ad, while URL replace covers only keyword, ad and sublink ad. Each call returns a
 * fresh instance, and any other type raises ArgumentException.
 */
using System;

using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool
{
    public static class AdvancedEditObjectFactory
    {
        /// <summary>
        /// Returns the replace-text editor for the type; for ad groups and campaigns the only
        /// offered property is the name.
        /// </summary>
        public static IAdvancedReplaceText GetReplaceTextObject(SEMObjectDetailType semObjType)
        {
            switch (semObjType)
            {
                case SEMObjectDetailType.PhoenixKeyword:
                    return new ReplaceTextKeyword();
                case SEMObjectDetailType.PhoenixAd:
                    return new ReplaceTextAd();
                case SEMObjectDetailType.PhoenixAdGroup:
                    return new ReplaceTextAdGroup();
                case SEMObjectDetailType.PhoenixCampaign:
                    return new ReplaceTextCampaign();
                case SEMObjectDetailType.PhoenixSublinkAd:
                    return new ReplaceTextSublinkAd();
                default:
                    throw new ArgumentException("凤巢高级编辑ReplaceText，不支持此物料类型");
            }
        }

        /// <summary>
        /// Mirrors GetReplaceTextObject, with the append-text editors for the same five types.
        /// </summary>
        public static IAdvancedAppendText GetAppendTextObject(SEMObjectDetailType semObjType)
        {
            switch (semObjType)
            {
                case SEMObjectDetailType.PhoenixKeyword:
                    return new AppendTextKeyword();
                case SEMObjectDetailType.PhoenixAd:
                    return new AppendTextAd();
                case SEMObjectDetailType.PhoenixAdGroup:
                    return new AppendTextAdGroup();
                case SEMObjectDetailType.PhoenixCampaign:
                    return new AppendTextCampaign();
                case SEMObjectDetailType.PhoenixSublinkAd:
                    return new AppendTextSublinkAd();
                default:
                    throw new ArgumentException("凤巢高级编辑AppendText，不支持此物料类型");
            }
        }

        /// <summary>
        /// Ad groups and campaigns fall to the default branch here, so asking for their URL editor
        /// throws.
        /// </summary>
        public static IAdvancedReplaceUrl GetReplaceUrlObject(SEMObjectDetailType semObjType)
        {
            switch (semObjType)
            {
                case SEMObjectDetailType.PhoenixKeyword:
                    return new ReplaceUrlKeyword();
                case SEMObjectDetailType.PhoenixAd:
                    return new ReplaceUrlAd();
                case SEMObjectDetailType.PhoenixSublinkAd:
                    return new ReplaceUrlSublinkAd();
                default:
                    throw new ArgumentException("凤巢高级编辑AppendText，不支持此物料类型");
            }
        }
    }
}
