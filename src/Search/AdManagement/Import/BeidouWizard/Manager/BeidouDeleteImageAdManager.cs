/*
 * Defines the column layout used when deleting Beidou image creatives, and builds the text keys
 * used to match duplicate image creatives. The delete manager fills two header-to-property maps in
 * its constructor: one includes the campaign and ad group columns and one leaves them out.
 * GetNeedColumnsWithParent and GetColumnLength choose between the two maps by includeParent. The
 * duplicate manager builds a newline-joined key from the campaign name, ad group name and image.
 * Its update strings append the click link, the show link and the paused value to that key.
 */
using System;
using System.Collections.Generic;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Search.AdManagement.Import.BeidouWizard.Manager
{
    public class BeidouDeleteImageAdManager : DeleteManagerBase
    {
        public BeidouDeleteImageAdManager()
            : base()
        {
            // Filling the maps here means both of them exist as soon as the manager is
            // constructed, before any caller reads them through the two getters below.
            CreateNeedColumns();
        }

        public override Dictionary<string, string> GetNeedColumnsWithParent(bool includeParent)
        {
            if (includeParent)
            {
                return NeedColumns;
            }
            return NeedColumnExcludeParent;
        }

        public override int GetColumnLength(bool includeParent)
        {
            if (includeParent)
            {
                return NeedColumns.Count;
            }
            return NeedColumnExcludeParent.Count;
        }

        /// <summary>
        /// Each key is the sheet header text and each value is a BeidouImageCreativeProperty name.
        /// The map without parents is the full map minus its first two entries, so it always holds
        /// 3 of the full map's 5 entries.
        /// </summary>
        public override void CreateNeedColumns()
        {
            NeedColumns = new Dictionary<string, string>();
            NeedColumns.Add("推广计划", BeidouImageCreativeProperty.CampaignName.ToString());
            NeedColumns.Add("推广组", BeidouImageCreativeProperty.AdGroupName.ToString());
            NeedColumns.Add("图片", BeidouImageCreativeProperty.Title.ToString());
            NeedColumns.Add("显示链接", BeidouImageCreativeProperty.ShowUrl.ToString());
            NeedColumns.Add("点击链接", BeidouImageCreativeProperty.LinkUrl.ToString());

            NeedColumnExcludeParent = new Dictionary<string, string>();
            NeedColumnExcludeParent.Add("图片", BeidouImageCreativeProperty.Title.ToString());
            NeedColumnExcludeParent.Add("显示链接", BeidouImageCreativeProperty.ShowUrl.ToString());
            NeedColumnExcludeParent.Add("点击链接", BeidouImageCreativeProperty.LinkUrl.ToString());

            //以下是对NameColumn前端显示的添加
            NameColumn = BeidouImageCreativeProperty.Title.ToString();
        }
    }

    public class BeidouDuplicateImageAdManager : DuplicateManagerBase
    {
        /// <summary>
        /// Each part of the key is passed through GetTrimLowerString and followed by a newline. If
        /// there is no parent, the key is only the image line. If there is an ad group but no
        /// campaign above it, only the campaign part is left empty.
        /// </summary>
        public override string ComparableString(SEMObjectBase a)
        {
            BeidouImageCreative aCreative = (BeidouImageCreative)a;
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
                   BeidouObjectUtils.GetTrimLowerString(aCreative.ImageFullName) + Environment.NewLine;
        }

        /// <summary>
        /// The key is extended with LinkUrl and ShowUrl, passed through GetTrimString rather than
        /// the lowercasing helper, then the GetPaused text with no trailing newline. Passing
        /// anything other than a BeidouImageCreative throws InvalidCastException at the cast.
        /// </summary>
        public override string UpdatebleString(SEMObjectBase a)
        {
            BeidouImageCreative aCreative = (BeidouImageCreative)a;
            return ComparableString(a) +
                   BeidouObjectUtils.GetTrimString(aCreative.LinkUrl) + Environment.NewLine +
                   BeidouObjectUtils.GetTrimString(aCreative.ShowUrl) + Environment.NewLine +
                   BeidouObjectUtils.GetPaused(aCreative.Pause);
        }

        /// <summary>
        /// This matches ComparableString line for line except for the last part. It keys on
        /// UploadImgPath, which the read manager fills from the sheet's image cell, where
        /// ComparableString uses ImageFullName.
        /// </summary>
        public override string ComparableStringForInput(SEMObjectBase a)
        {
            BeidouImageCreative aCreative = (BeidouImageCreative)a;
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
                   BeidouObjectUtils.GetTrimLowerString(aCreative.UploadImgPath) + Environment.NewLine;
        }

        /// <summary>
        /// This is the update key for sheet input: it adds the same link, show and paused tail as
        /// UpdatebleString, but on top of the UploadImgPath-based key.
        /// </summary>
        public override string UpdatebleStringForInput(SEMObjectBase a)
        {
            BeidouImageCreative aCreative = (BeidouImageCreative)a;
            return ComparableStringForInput(a) +
                   BeidouObjectUtils.GetTrimString(aCreative.LinkUrl) + Environment.NewLine +
                   BeidouObjectUtils.GetTrimString(aCreative.ShowUrl) + Environment.NewLine +
                   BeidouObjectUtils.GetPaused(aCreative.Pause);
        }
    }
}
