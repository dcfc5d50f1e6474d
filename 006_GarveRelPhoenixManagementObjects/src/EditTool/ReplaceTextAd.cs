using System.Collections.Generic;
using System.Linq;

using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool
{
    /// <summary>
    /// Replace-text helper for ads. Besides single fields it offers combined groups so one replace
    /// can cover several fields at once.
    /// </summary>
    public class ReplaceTextAd : AdvancedReplaceTextObject<PhoenixAd>
    {
        public override bool IsReproducible()
        {
            return true;
        }

        /// <summary>
        /// Groups: name with both descriptions, PC link with PC display URL, mobile link with
        /// mobile display URL, and all four URLs. Any new URL field must also be added to the
        /// all-URL group.
        /// </summary>
        public override IEnumerable<EditPropertyObject> GetEditProperties()
        {
            return new List<EditPropertyObject>
            {
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdName, PhoenixAdProperty.AdName.ToString()),
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdDecription1, PhoenixAdProperty.AdDescription1.ToString()),
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdDecription2, PhoenixAdProperty.AdDescription2.ToString()),
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdNameAndDescription, new string[]{ PhoenixAdProperty.AdName.ToString(), PhoenixAdProperty.AdDescription1.ToString(), PhoenixAdProperty.AdDescription2.ToString()}),

                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdLinkUrl, PhoenixAdProperty.AdPcDestinationUrl.ToString()),
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdShowUrl, PhoenixAdProperty.AdPcDisplayUrl.ToString()),
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdLinkUrlAndShowUrl, new string[]{PhoenixAdProperty.AdPcDestinationUrl.ToString(), PhoenixAdProperty.AdPcDisplayUrl.ToString()}),

                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdMobileLinkUrl, PhoenixAdProperty.AdMobileDestinationUrl.ToString()),
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdMobileShowUrl, PhoenixAdProperty.AdMobileDisplayUrl.ToString()),
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdMobileLinkUrlAndMobileShowUrl, new string[]{PhoenixAdProperty.AdMobileDestinationUrl.ToString(), PhoenixAdProperty.AdMobileDisplayUrl.ToString()}),
                
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdAllUrl, new string[]
                { 
                    PhoenixAdProperty.AdPcDestinationUrl.ToString(),
                    PhoenixAdProperty.AdPcDisplayUrl.ToString(), 
                    PhoenixAdProperty.AdMobileDestinationUrl.ToString(),
                    PhoenixAdProperty.AdMobileDisplayUrl.ToString()
                })
            };
        }

        /// <summary>
        /// Only destination URLs are listed here, even when a group also contains display URLs.
        /// </summary>
        protected override IEnumerable<string> GetNeedHttpPrefixUrlProperties()
        {
            return new List<string>
            {
                PhoenixAdProperty.AdPcDestinationUrl.ToString(),
                PhoenixAdProperty.AdMobileDestinationUrl.ToString()
            };
        }

        /// <summary>
        /// PC destination and PC display edits skip ads whose campaign device has no PC URL; other
        /// properties keep every ad.
        /// </summary>
        protected override IEnumerable<SEMObjectBase> GetAvailableSemObjs(IEnumerable<SEMObjectBase> semObjs, string property, bool needCopy)
        {
            if (property == PhoenixAdProperty.AdPcDestinationUrl.ToString() || property == PhoenixAdProperty.AdPcDisplayUrl.ToString())
            {
                return semObjs.Where(o => DeviceUtils.HasPCUrl((o as PhoenixAd).CampaignDevice)).ToList();
            }

            return semObjs;
        }

        /// <summary>
        /// Uses the ad lookup; an unmapped property passes through unchanged.
        /// </summary>
        protected override string GetAvailableProperty(string property)
        {
            string availableProperty;
            if (AdvancedEditUrlPropertyUtility.TryQueryAdAvailableProperty(property, out availableProperty))
            {
                return availableProperty;
            }

            return property;
        }
    }
}
