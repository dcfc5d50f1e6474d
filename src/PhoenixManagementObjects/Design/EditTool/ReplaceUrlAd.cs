/*
 * Configures the advanced batch URL replace for ads. It offers four editable URL properties,
 * substitutes a fixed prompt when exactly two are chosen, and exempts display URLs from the http
 * prefix. It restricts PC URL edits to ads whose campaign device has a PC URL, and maps the PC
 * property names onto the stored LinkUrl and ShowUrl. Each override is a hook on
 * AdvancedReplaceUrlObject<PhoenixAd>, which decides when to call it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Shared;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool
{
    /// <summary>
    /// 高级批量编辑的替换URL的完整性替换对象
    /// </summary>
    public class ReplaceUrlAd : AdvancedReplaceUrlObject<PhoenixAd>
    {
        public override IEnumerable<EditPropertyObject> GetEditProperties()
        {
            List<EditPropertyObject> propertyObjs = new List<EditPropertyObject>
            {
                //PC显示URL
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdLinkUrl, PhoenixAdProperty.PCLinkUrl.ToString()),

                //创意显示URL
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdShowUrl, PhoenixAdProperty.PCShowUrl.ToString()),

                //移动访问URL
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdMobileLinkUrl, 
                    PhoenixAdProperty.MobileLinkUrl.ToString()),

                //移动创意显示URL
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdMobileShowUrl, 
                    PhoenixAdProperty.MobileShowUrl.ToString()),
            };

            return propertyObjs;
        }

        public override string GetPromptText(IEnumerable<EditPropertyObject> editProperties)
        {
            // With exactly two properties, a fixed message replaces the prompt; any other count
            // defers to the base text.
            if (editProperties.Count() == 2)
            {
                return SR.RemoveAllUrlMessage;
            }
            return base.GetPromptText(editProperties);
        }

        public override bool IsPropertyNeedHttpPrefix(string propertyName)
        {
            // The two display-URL properties skip the http prefix; link URLs and any other name
            // return true.
            if (propertyName == PhoenixAdProperty.PCShowUrl.ToString() ||
                propertyName == PhoenixAdProperty.MobileShowUrl.ToString())
            {
                return false;
            }

            return true;
        }

        protected override IEnumerable<SEMObjectBase> GetAvailableSemObjs(IEnumerable<SEMObjectBase> semObjs, string property)
        {
            if (property == PhoenixAdProperty.PCLinkUrl.ToString() || property == PhoenixAdProperty.PCShowUrl.ToString())
            {
                // Only PC properties are filtered, and the filtered result is materialized into a
                // list; mobile properties apply to every object passed in.
                return semObjs.Where(o => DeviceUtils.HasPCUrl((o as PhoenixAd).CampaignDevice)).ToList();
            }
            return semObjs;
        }

        protected override string GetAvailableProperty(string property)
        {
            string availableProperty;

            // PCLinkUrl maps to LinkUrl and PCShowUrl to ShowUrl; any other name, such as
            // MobileLinkUrl, is returned unchanged.
            if (AdvancedEditUrlPropertyUtility.TryQueryAdAvailableProperty(property, out availableProperty))
            {
                return availableProperty;
            }
            return property;
        }
    }
}
