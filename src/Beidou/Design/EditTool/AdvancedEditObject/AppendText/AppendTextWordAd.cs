/*
 * Supplies the append-text tool for word creatives with three things: its editable property list,
 * the URL properties that take an http prefix, and a per-property filter over the selected
 * objects. GetEditProperties builds the title and description entries plus candidate URL groups.
 * FillEditProCollection then appends only the groups that fit the mode held in _mode. Desktop link
 * and show URL edits skip creatives whose campaign device is OnlyM. Every other property is
 * filtered only by CanUpdateCreative.
 */
using System.Linq;
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Beidou.Design.EditTool.AdvancedEditObject.AppendText
{
    class AppendTextWordAd : AdvancedAppendTextObject<BeidouWordCreative>
    {
        /// <summary>
        /// Set once by the constructor. GetEditProperties reads it to pick the URL labels, and
        /// FillEditProCollection reads it to pick which groups are appended.
        /// </summary>
        private UIMode _mode;

        public override bool IsReproducible()
        {
            return true;
        }

        public AppendTextWordAd(UIMode mode)
        {
            _mode = mode;
        }

        public override System.Collections.Generic.IEnumerable<EditPropertyObject> GetEditProperties()
        {
            #region 资源初始化

            var comPros = new System.Collections.Generic.List<EditPropertyObject>();
            System.Collections.Generic.List<EditPropertyObject> mPros = null;
            EditPropertyObject allPro = null;

            // Outside Common mode the desktop labels gain the 默认 (default) prefix so they read
            // apart from the mobile ones. In Common mode the combined label is simply 点击链接和显示链接.
            string strIndex = _mode != UIMode.Common ? "默认点击链接" : "点击链接";
            string strShow = _mode != UIMode.Common ? "默认显示链接" : "显示链接";
            string strAll = strIndex + "和" + strShow;

            comPros = new System.Collections.Generic.List<EditPropertyObject> 
            {
                new EditPropertyObject(strIndex, BeidouCreativeProperty.LinkUrl.ToString()), 
                new EditPropertyObject(strShow, BeidouCreativeProperty.ShowUrl.ToString()),
                new EditPropertyObject(strAll, new []{BeidouCreativeProperty.LinkUrl.ToString(),BeidouCreativeProperty.ShowUrl.ToString()}),
            };

            // The mobile groups and the four-URL entry are built only outside Common mode, so
            // mPros and allPro stay null in Common. FillEditProCollection reads them only in the
            // DeviceAll and DeviceM cases.
            if (_mode != UIMode.Common)
            {
                mPros = new System.Collections.Generic.List<EditPropertyObject>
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

            // The title and description entries lead the list in every mode. The fourth entry
            // edits all three text properties at once.
            var pros = new System.Collections.Generic.List<EditPropertyObject>
            {
                new EditPropertyObject("标题", BeidouWordCreativeProperty.Title.ToString()),
                new EditPropertyObject("描述第一行", BeidouWordCreativeProperty.Description1.ToString()), 
                new EditPropertyObject("描述第二行", BeidouWordCreativeProperty.Description2.ToString()),
                new EditPropertyObject("标题和描述",new []{BeidouWordCreativeProperty.Title.ToString(), BeidouWordCreativeProperty.Description1.ToString(),BeidouWordCreativeProperty.Description2.ToString()}),
            };

            // Example: DeviceAll gives 4 text + 3 desktop + 3 mobile + 1 all-URL = 11 entries.
            // Common and DeviceM each give 7.
            FillEditProCollection(pros,comPros,mPros,allPro);

            return pros;
        }

        private void FillEditProCollection(System.Collections.Generic.List<EditPropertyObject> pros, System.Collections.Generic.List<EditPropertyObject> comPros, System.Collections.Generic.List<EditPropertyObject> mPros, EditPropertyObject allPro)
        {
            // DeviceM skips comPros even though it was built. A mode value outside these three
            // cases appends nothing, leaving only the four text entries.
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
        /// Only the click links are listed, so show URLs receive no http prefix.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<string> GetNeedHttpPrefixUrlProperties()
        {
            return new System.Collections.Generic.List<string>()
            {
                BeidouCreativeProperty.LinkUrl.ToString(),
                BeidouCreativeProperty.MobileLinkUrl.ToString()
            };
        }

        /// <summary>
        /// Where is deferred. CanUpdateCreative and the CampDevice check run only when the caller
        /// enumerates the result, against the objects' state at that moment. needCopy is not read.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<SEMObjectBase> GetAvailableSemObjs(System.Collections.Generic.IEnumerable<SEMObjectBase> semObjs, string property, bool needCopy)
        {
            if (property == BeidouCreativeProperty.LinkUrl.ToString() ||
                property == BeidouCreativeProperty.ShowUrl.ToString())
            {
                return semObjs.Where(o=> BeidouUtility.CanUpdateCreative(o as BeidouCreative) && (o as BeidouCreative).CampDevice !=DeviceType.OnlyM);
            }
            return semObjs.Where(o => BeidouUtility.CanUpdateCreative(o as BeidouCreative));
        }

        /// <summary>
        /// Each property maps to itself.
        /// </summary>
        protected override string GetAvailableProperty(string property)
        {
            return property;
        }
    }
}
