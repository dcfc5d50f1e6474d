/*
 * Exposes a campaign's LogicMobilePriceRatio property as the MobilePriceRatio column, skipping
 * campaigns whose device makes the mobile price ratio read-only. The single-object path and the
 * batch path apply the same device test, and other property names go to the base class.
 */
namespace GarveRel.PhoenixManagementObjects
{
    using System.Linq;
    using System.Collections.Generic;
    using GarveRel.SEMObjects;

    using GarveRel.Shared;

    public class PhoenixCampaignPropertyUpdate : SEMObjectPropertyUpdateBase
    {
        public override bool TryTransformPropertyName(SEMObjectBase semObj, out SEMObjectBase targetSemObj, string sourcePropName, out string dbPropName)
        {
            if (sourcePropName == PhoenixCampaignProperty.LogicMobilePriceRatio.ToString())
            {
                var campaign = semObj as PhoenixCampaign;
                // Unlike the ad and keyword updates, a non-campaign object or a read-only device
                // gives false with a null target and an empty name instead of an exception.
                if (null == campaign || DeviceUtils.IsMobilePriceRatioReadOnly(campaign.Device))
                {
                    targetSemObj = null;
                    dbPropName = string.Empty;
                    return false;
                }

                targetSemObj = semObj;
                dbPropName = PhoenixCampaignProperty.MobilePriceRatio.ToString();
                return true;
            }
            else
            {
                return base.TryTransformPropertyName(semObj, out targetSemObj, sourcePropName, out dbPropName);
            }
        }

        protected override bool TryQeurySpecialUpdateData(IEnumerable<SEMObjectBase> semObjs, string propertyName, List<KeyValuePair<string, IEnumerable<SEMObjectBase>>> updateData)
        {
            if (propertyName == PhoenixCampaignProperty.LogicMobilePriceRatio.ToString())
            {
                // The cast requires every object to be a PhoenixCampaign; read-only campaigns are
                // dropped, and true is still returned when the list ends up empty.
                var needUpdated = semObjs.Where(c => !DeviceUtils.IsMobilePriceRatioReadOnly(((PhoenixCampaign)c).Device)).ToList();
                AddItem(updateData, PhoenixCampaignProperty.MobilePriceRatio.ToString(), needUpdated);
                return true;
            }
            return false;
        }
    }
}
