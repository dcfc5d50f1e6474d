/*
 * Gives the replace-text tool for image creatives its editable property list, its http-prefixed
 * URL properties and its per-property filter over the selected objects. GetEditProperties starts
 * from the image-name entry and builds desktop URL groups, plus mobile ones outside Common mode.
 * FillEditProCollection then appends the groups that _mode calls for. Desktop link or show URL
 * edits exclude creatives whose campaign device is OnlyM.
 */
using System.Collections.Generic;
using System.Linq;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Beidou.Design.EditTool.AdvancedEditObject.ReplaceText
{
    internal class ReplaceTextImgAd : AdvancedReplaceTextObject<BeidouImageCreative>
    {
        /// <summary>
        /// Fixed at construction. It decides both the URL labels and which URL groups reach the
        /// list.
        /// </summary>
        private UIMode _mode;

        public override bool IsReproducible()
        {
            return true;
        }

        public ReplaceTextImgAd(UIMode mode)
        {
            _mode = mode;
        }

        public override IEnumerable<EditPropertyObject> GetEditProperties()
        {
            #region 资源初始化

            var comPros = new List<EditPropertyObject>();
            List<EditPropertyObject> mPros = null;
            EditPropertyObject allPro = null;

            // Outside Common mode the desktop labels carry the 默认 prefix to set them apart from
            // the mobile labels that follow.
            string strIndex = _mode != UIMode.Common ? "默认点击链接" : "点击链接";
            string strShow = _mode != UIMode.Common ? "默认显示链接" : "显示链接";
            string strAll = strIndex + "和" + strShow;

            comPros = new List<EditPropertyObject> 
            {
                new EditPropertyObject(strIndex, BeidouCreativeProperty.LinkUrl.ToString()), 
                new EditPropertyObject(strShow, BeidouCreativeProperty.ShowUrl.ToString()),
                new EditPropertyObject(strAll, new []{BeidouCreativeProperty.LinkUrl.ToString(),BeidouCreativeProperty.ShowUrl.ToString()}),
            };

            // mPros and allPro remain null in Common mode. FillEditProCollection touches them only
            // in DeviceAll and DeviceM.
            if (_mode != UIMode.Common)
            {
                mPros = new List<EditPropertyObject> 
                {
                    new EditPropertyObject("移动点击链接",BeidouCreativeProperty.MobileLinkUrl.ToString()), 
                    new EditPropertyObject("移动显示链接",BeidouCreativeProperty.MobileShowUrl.ToString()), 
                    new EditPropertyObject("移动点击链接和移动显示链接",new []{BeidouCreativeProperty.MobileLinkUrl.ToString(),BeidouCreativeProperty.MobileShowUrl.ToString()}), 
                };

                allPro = new EditPropertyObject(
                    "全部URL",
                    new[]
                    {
                        BeidouCreativeProperty.LinkUrl.ToString(), BeidouCreativeProperty.ShowUrl.ToString(),
                        BeidouCreativeProperty.MobileLinkUrl.ToString(),BeidouCreativeProperty.MobileShowUrl.ToString(),
                    });
            }
            #endregion

            // The image name is the only text property, and it heads the list in every mode.
            var pros = new List<EditPropertyObject> 
            {
                new EditPropertyObject("图片名称", BeidouImageCreativeProperty.ImgTitle.ToString()),
            };

            // Example: Common or DeviceM gives 1 + 3 = 4 entries. DeviceAll gives 1 + 3 + 3 + 1 =
            // 8.
            FillEditProCollection(pros, comPros, mPros, allPro);

            return pros;
        }

        private void FillEditProCollection(List<EditPropertyObject> pros, List<EditPropertyObject> comPros, List<EditPropertyObject> mPros, EditPropertyObject allPro)
        {
            // Any mode value other than these three leaves only the image-name entry in the list.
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
        /// Show URLs are left out, so only click links receive the http prefix.
        /// </summary>
        protected override IEnumerable<string> GetNeedHttpPrefixUrlProperties()
        {
            return new List<string>()
            {
                BeidouCreativeProperty.LinkUrl.ToString(),
                BeidouCreativeProperty.MobileLinkUrl.ToString()
            };
        }

        /// <summary>
        /// The result is a deferred Where, evaluated when it is enumerated. needCopy plays no part
        /// in the filter.
        /// </summary>
        protected override IEnumerable<SEMObjectBase> GetAvailableSemObjs(IEnumerable<SEMObjectBase> semObjs, string property, bool needCopy)
        {
            if (property == BeidouCreativeProperty.LinkUrl.ToString() ||
                property == BeidouCreativeProperty.ShowUrl.ToString())
            {
                return semObjs.Where(o => BeidouUtility.CanUpdateCreative(o as BeidouCreative) && (o as BeidouCreative).CampDevice != DeviceType.OnlyM);
            }
            return semObjs.Where(o => BeidouUtility.CanUpdateCreative(o as BeidouCreative));
        }

        /// <summary>
        /// The edited property name is passed through unchanged.
        /// </summary>
        protected override string GetAvailableProperty(string property)
        {
            return property;
        }
    }
}
