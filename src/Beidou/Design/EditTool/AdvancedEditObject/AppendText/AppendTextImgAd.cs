/*
 * Supplies the append-text editor for image creatives, with a property menu and an object filter
 * that depend on the UI mode set at construction. GetEditProperties always puts the image title
 * first. FillEditProCollection then appends the desktop URL entries, the mobile URL entries, or
 * both plus a combined four-URL entry. GetAvailableSemObjs drops creatives that cannot be updated,
 * and also mobile-only ones when a desktop URL is edited.
 */
#region

using System.Collections.Generic;
using System.Linq;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

#endregion

namespace GarveRel.Beidou.Design.EditTool.AdvancedEditObject.AppendText
{
    class AppendTextImgAd : AdvancedAppendTextObject<BeidouImageCreative>
    {
        /// <summary>
        /// Set once by the constructor; it decides both the label wording and which property groups
        /// GetEditProperties returns.
        /// </summary>
        private UIMode _mode;
        public override bool IsReproducible()
        {
            return true;
        }
        public AppendTextImgAd(UIMode mode)
        {
            _mode = mode;
        }

        public override IEnumerable<EditPropertyObject> GetEditProperties()
        {
            List<EditPropertyObject> commonPropertyList = null;
            List<EditPropertyObject> mPropertyList = null;
            EditPropertyObject allPro = null;

            // Outside Common mode the desktop labels take a longer, prefixed form that sets them
            // apart from the mobile entries listed beside them.
            string targetLabelStr = _mode == UIMode.Common ? "点击链接" : "默认点击链接";
            string showLabelStr = _mode == UIMode.Common ? "显示链接" : "默认显示链接";
            string targetShowLabelStr = targetLabelStr + "和" + showLabelStr;

            commonPropertyList = new List<EditPropertyObject>()
                {
                    new EditPropertyObject(targetLabelStr, BeidouCreativeProperty.LinkUrl.ToString()),
                    new EditPropertyObject(showLabelStr, BeidouCreativeProperty.ShowUrl.ToString()),
                    new EditPropertyObject(targetShowLabelStr, new string[]{BeidouCreativeProperty.LinkUrl.ToString(),BeidouCreativeProperty.ShowUrl.ToString()}),
                };
            // Mobile entries and the all-URL entry are built only outside Common mode. In Common
            // they stay null, and FillEditProCollection never reads them in that case.
            if (_mode != UIMode.Common)
            {
                mPropertyList = new List<EditPropertyObject>()
                {
                    new EditPropertyObject("移动点击链接", BeidouCreativeProperty.MobileLinkUrl.ToString()),
                    new EditPropertyObject("移动显示链接", BeidouCreativeProperty.MobileShowUrl.ToString()),
                    new EditPropertyObject("移动点击链接和移动显示链接", new string[]{BeidouCreativeProperty.MobileLinkUrl.ToString(),BeidouCreativeProperty.MobileShowUrl.ToString()}),
                };
                allPro = new EditPropertyObject("全部URL", new string[]{BeidouCreativeProperty.LinkUrl.ToString(),BeidouCreativeProperty.ShowUrl.ToString(),BeidouCreativeProperty.MobileLinkUrl.ToString(),BeidouCreativeProperty.MobileShowUrl.ToString(), });
            }

            var pros = new List<EditPropertyObject>()
            {
                new EditPropertyObject("图片名称", BeidouImageCreativeProperty.ImgTitle.ToString()),
            };

            FillEditProCollection(pros, commonPropertyList, mPropertyList, allPro);

            return pros;
        }

        /// <summary>
        /// Appends groups after the title entry according to mode. Common gives the title plus
        /// three desktop entries (4 items). DeviceAll gives the title, three desktop, three mobile
        /// and the all-URL entry (8 items). DeviceM gives the title plus three mobile entries (4
        /// items). Any other mode leaves only the title.
        /// </summary>
        private void FillEditProCollection(List<EditPropertyObject> pros, List<EditPropertyObject> comPros, List<EditPropertyObject> mPros, EditPropertyObject allPro)
        {
            switch (_mode)
            {
                case UIMode.Common:
                    pros.AddRange(comPros);
                    break;
                case UIMode.DeviceAll:
                    pros.AddRange(comPros);
                    pros.AddRange(mPros);
                    pros.Add(allPro);
                    break;
                case UIMode.DeviceM:
                    pros.AddRange(mPros);
                    break;
            }
        }

        /// <summary>
        /// Show URLs are left out, so only the two click-link properties are marked for an HTTP
        /// prefix.
        /// </summary>
        protected override IEnumerable<string> GetNeedHttpPrefixUrlProperties()
        {
            return new List<string>() { BeidouCreativeProperty.LinkUrl.ToString(), BeidouCreativeProperty.MobileLinkUrl.ToString() };
        }

        protected override IEnumerable<SEMObjectBase> GetAvailableSemObjs(IEnumerable<SEMObjectBase> semObjs, string property, bool needCopy)
        {
            // A desktop URL edit also skips creatives whose campaign device is OnlyM. needCopy
            // plays no part in either branch, and the Where is deferred until the caller
            // enumerates it.
            if (property == BeidouCreativeProperty.LinkUrl.ToString() || property == BeidouCreativeProperty.ShowUrl.ToString())
            {
                return semObjs.Where((o) =>
                {
                    return BeidouUtility.CanUpdateCreative(o as BeidouCreative) && (o as BeidouCreative).CampDevice != DeviceType.OnlyM;
                });// 非编辑状态下的创意不能修改
            }
            else
            {
                return semObjs.Where((o) =>
                {
                    return BeidouUtility.CanUpdateCreative(o as BeidouCreative);
                });// 非编辑状态下的创意不能修改
            }
        }

        /// <summary>
        /// Property names pass through unchanged.
        /// </summary>
        protected override string GetAvailableProperty(string property)
        {
            return property;
        }
    }
}
