/*
 * Configures the advanced append-text edit for ads. It sets which fields the user may append to,
 * which URL fields need an http prefix, which ads a chosen field applies to, and which stored
 * property a chosen field maps to. PC URL fields are limited to ads whose campaign device has a PC
 * URL.
 */
using System.Collections.Generic;
using System.Linq;

using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool
{
    internal class AppendTextAd : AdvancedAppendTextObject<PhoenixAd>
    {
        public override bool IsReproducible()
        {
            return true;
        }

        /// <summary>
        /// Each entry names exactly one property; unlike ReplaceTextAd, there are no grouped
        /// entries.
        /// </summary>
        public override IEnumerable<EditPropertyObject> GetEditProperties()
        {
            return new List<EditPropertyObject>
            {
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdName, PhoenixAdProperty.Title.ToString()),
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdDecription1, PhoenixAdProperty.Description1.ToString()),
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdDecription2, PhoenixAdProperty.Description2.ToString()),

                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdLinkUrl, PhoenixAdProperty.PCLinkUrl.ToString()),
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdShowUrl, PhoenixAdProperty.PCShowUrl.ToString()),

                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdMobileLinkUrl, PhoenixAdProperty.MobileLinkUrl.ToString()),
                new EditPropertyObject(SR.EditTool_AdvancedEdit_AdMobileShowUrl, PhoenixAdProperty.MobileShowUrl.ToString()),
            };
        }

        /// <summary>
        /// Only the two link URLs are listed; the show URLs get no http prefix.
        /// </summary>
        protected override IEnumerable<string> GetNeedHttpPrefixUrlProperties()
        {
            return new List<string>
            {
                PhoenixAdProperty.PCLinkUrl.ToString(),
                PhoenixAdProperty.MobileLinkUrl.ToString()
            };
        }

        protected override IEnumerable<SEMObjectBase> GetAvailableSemObjs(IEnumerable<SEMObjectBase> semObjs, string property, bool needCopy)
        {
            // needCopy plays no part for ads. Only the PC link and show URLs narrow the set, and
            // ToList fixes the filtered result at this call.
            if (property == PhoenixAdProperty.PCLinkUrl.ToString() || property == PhoenixAdProperty.PCShowUrl.ToString())
            {
                return semObjs.Where(o => DeviceUtils.HasPCUrl((o as PhoenixAd).CampaignDevice)).ToList();
            }

            return semObjs;
        }

        protected override string GetAvailableProperty(string property)
        {
            string availableProperty;
            // Falls back to the property name unchanged when AdvancedEditUrlPropertyUtility has no
            // ad mapping for it.
            if (AdvancedEditUrlPropertyUtility.TryQueryAdAvailableProperty(property, out availableProperty))
            {
                return availableProperty;
            }

            return property;
        }
    }
}
