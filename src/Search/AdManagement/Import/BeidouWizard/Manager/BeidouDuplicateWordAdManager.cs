using System;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard.Manager
{
    /// <summary>
    /// Keys for finding Beidou word creatives again: campaign, ad group and title identify one;
    /// the descriptions, links and pause tell whether it changed.
    /// </summary>
    public class BeidouDuplicateWordAdManager : DuplicateManagerBase
    {
        /// <summary>
        /// Lines of campaign, ad group and title, each trimmed, lowercased and ending in a newline;
        /// missing parents drop their lines.
        /// </summary>
        public override string ComparableString(SEMObjectBase a)
        {
            BeidouWordCreative aCreative = (BeidouWordCreative)a;
            string campName = string.Empty;
            string adGroupName = string.Empty;
            if (aCreative.Parent != null)
            {
                adGroupName = BeidouObjectUtils.GetTrimLowerString(aCreative.Parent.Name) + Environment.NewLine;
                if (aCreative.Parent.Parent != null)
                {
                    campName = BeidouObjectUtils.GetTrimLowerString(aCreative.Parent.Parent.Name) + Environment.NewLine;
                }
            }

            return campName +
                   adGroupName +
                   BeidouObjectUtils.GetTrimLowerString(aCreative.Title) + Environment.NewLine;
        }

        /// <summary>
        /// The comparable key plus the descriptions, the links and pause; the texts are trimmed
        /// but keep their case, so a case change counts as an update.
        /// </summary>
        public override string UpdatebleString(SEMObjectBase a)
        {
            BeidouWordCreative aCreative = (BeidouWordCreative)a;
            return ComparableString(a) +
                   BeidouObjectUtils.GetTrimString(aCreative.Description1) + Environment.NewLine +
                   BeidouObjectUtils.GetTrimString(aCreative.Description2) + Environment.NewLine +
                   BeidouObjectUtils.GetTrimString(aCreative.LinkUrl) + Environment.NewLine +
                   BeidouObjectUtils.GetTrimString(aCreative.ShowUrl) + Environment.NewLine +
                   BeidouObjectUtils.GetTrimString(aCreative.MobileLinkUrl) + Environment.NewLine +
                   BeidouObjectUtils.GetTrimString(aCreative.MobileShowUrl) + Environment.NewLine +
                   BeidouObjectUtils.GetPaused(aCreative.Pause);
        }
    }
}
