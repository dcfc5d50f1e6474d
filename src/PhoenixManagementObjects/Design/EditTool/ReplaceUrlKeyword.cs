/*
 * Keyword counterpart of the ad URL replace. It offers the PC and mobile link URLs and limits PC
 * link edits to keywords whose campaign device has a PC URL. It maps PCLinkUrl to the stored
 * LinkUrl name and passes other names through; the prompt and prefix rules stay with the base
 * class.
 */
using System.Linq;
using System.Collections.Generic;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool
{
    /// <summary>
    /// 高级批量编辑的替换URL的完整性替换对象
    /// </summary>
    public class ReplaceUrlKeyword : AdvancedReplaceUrlObject<PhoenixOrderItem>
    {
        public override IEnumerable<EditPropertyObject> GetEditProperties()
        {
            List<EditPropertyObject> propertyObjs = new List<EditPropertyObject>
            {
                //PC访问URL
                new EditPropertyObject(SR.EditTool_AdvancedEdit_KeywordLinkUrl, PhoenixKeywordProperty.PCLinkUrl.ToString()),

                //移动访问URL
                new EditPropertyObject(SR.EditTool_AdvancedEdit_KeywordMobileLinkUrl, PhoenixKeywordProperty.MobileLinkUrl.ToString()),
            };

            return propertyObjs;
        }

        protected override IEnumerable<SEMObjectBase> GetAvailableSemObjs(IEnumerable<SEMObjectBase> semObjs, string property)
        {
            if (property == PhoenixKeywordProperty.PCLinkUrl.ToString())
            {
                // Mobile link edits skip this filter and apply to every object passed in.
                return semObjs.Where(o => DeviceUtils.HasPCUrl((o as PhoenixOrderItem).CampaignDevice)).ToList();
            }
            return semObjs;
        }

        protected override string GetAvailableProperty(string property)
        {
            string availableProperty;

            // Only PCLinkUrl has a mapping; e.g. MobileLinkUrl fails the lookup and is returned as
            // is.
            if (AdvancedEditUrlPropertyUtility.TryQueryKeywordAvailableProperty(property, out availableProperty))
            {
                return availableProperty;
            }
            return property;
        }
    }
}
