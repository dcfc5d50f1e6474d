/*
 * Configures the advanced replace-text edit for ads. Besides the single title, description and URL
 * fields, it offers grouped entries that bind one label to several properties: title with both
 * descriptions, PC link with PC show, mobile link with mobile show, and all four URLs. Link URLs
 * need an http prefix, PC URL fields reach only ads whose campaign device has a PC URL, and
 * property names pass through the ad mapping of AdvancedEditUrlPropertyUtility.
 */
using System.Collections.Generic;
using System.Linq;

using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool
{
    public class ReplaceTextAd : AdvancedReplaceTextObject<PhoenixAd>
    {
        public override bool IsReproducible()
        {
            return true;
        }

        /// <summary>
        /// Eleven entries in all. There are three text fields and their group, then PC link, PC
        /// show and their pair, then the same three for mobile, and last one entry for all four
        /// URLs.
        /// </summary>
        public override IEnumerable<EditPropertyObject> GetEditProperties()
        {
            return new List<EditPropertyObject>
            {
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdName, PhoenixAdProperty.Title.ToString()),
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdDecription1, PhoenixAdProperty.Description1.ToString()),
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdDecription2, PhoenixAdProperty.Description2.ToString()),
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdNameAndDescription, new string[]{ PhoenixAdProperty.Title.ToString(), PhoenixAdProperty.Description1.ToString(), PhoenixAdProperty.Description2.ToString()}),

                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdLinkUrl, PhoenixAdProperty.PCLinkUrl.ToString()),
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdShowUrl, PhoenixAdProperty.PCShowUrl.ToString()),
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdLinkUrlAndShowUrl, new string[]{PhoenixAdProperty.PCLinkUrl.ToString(), PhoenixAdProperty.PCShowUrl.ToString()}),

                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdMobileLinkUrl, PhoenixAdProperty.MobileLinkUrl.ToString()),
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdMobileShowUrl, PhoenixAdProperty.MobileShowUrl.ToString()),
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdMobileLinkUrlAndMobileShowUrl, new string[]{PhoenixAdProperty.MobileLinkUrl.ToString(), PhoenixAdProperty.MobileShowUrl.ToString()}),
                
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdAllUrl, new string[]
                { 
                    PhoenixAdProperty.PCLinkUrl.ToString(),
                    PhoenixAdProperty.PCShowUrl.ToString(), 
                    PhoenixAdProperty.MobileLinkUrl.ToString(),
                    PhoenixAdProperty.MobileShowUrl.ToString()
                })
            };
        }

        protected override IEnumerable<string> GetNeedHttpPrefixUrlProperties()
        {
            // Show URLs are absent, so only the two link URLs get an http prefix.
            return new List<string>
            {
                PhoenixAdProperty.PCLinkUrl.ToString(),
                PhoenixAdProperty.MobileLinkUrl.ToString()
            };
        }

        protected override IEnumerable<SEMObjectBase> GetAvailableSemObjs(IEnumerable<SEMObjectBase> semObjs, string property, bool needCopy)
        {
            // Only PC link and PC show narrow the set, to ads whose campaign device has a PC URL.
            // Mobile and text properties, and the needCopy flag, leave every ad in place.
            if (property == PhoenixAdProperty.PCLinkUrl.ToString() || property == PhoenixAdProperty.PCShowUrl.ToString())
            {
                return semObjs.Where(o => DeviceUtils.HasPCUrl((o as PhoenixAd).CampaignDevice)).ToList();
            }

            return semObjs;
        }

        protected override string GetAvailableProperty(string property)
        {
            string availableProperty;
            // A property with no ad mapping is used as given.
            if (AdvancedEditUrlPropertyUtility.TryQueryAdAvailableProperty(property, out availableProperty))
            {
                return availableProperty;
            }

            return property;
        }
    }
}
