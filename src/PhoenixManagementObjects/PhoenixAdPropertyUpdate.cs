/*
 * Sends updates of an ad's PC link URL and PC show URL properties to the plain LinkUrl and ShowUrl
 * columns, but only for ads whose campaign device has a PC URL. Single-object lookups go through
 * TryTransformPropertyName, and batch grouping goes through TryQeurySpecialUpdateData. Every other
 * property name falls through to the base class unchanged.
 */
namespace GarveRel.PhoenixManagementObjects
{
    using GarveRel.Shared;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using GarveRel.SEMObjects;

    public class PhoenixAdPropertyUpdate : SEMObjectPropertyUpdateBase
    {
        public override bool TryTransformPropertyName(SEMObjectBase semObj, out SEMObjectBase targetSemObj, string sourcePropName, out string dbPropName)
        {
            // For a PC URL name the target stays the ad itself; for any other name the base call
            // below assigns the target again.
            targetSemObj = semObj;
            var ad = semObj as PhoenixAd;
            if (IsAdPCUrl(sourcePropName))
            {
                if (DeviceUtils.HasPCUrl(ad.CampaignDevice))
                {
                    dbPropName = AdDBUrlColumnName(sourcePropName);
                    return true;
                }
                // A single ad whose campaign device lacks a PC URL is rejected with
                // ArgumentException rather than a false return, while the batch path below just
                // leaves such ads out.
                throw new ArgumentException();
            }
            return base.TryTransformPropertyName(semObj, out targetSemObj, sourcePropName, out dbPropName);
        }

        protected override bool TryQeurySpecialUpdateData(IEnumerable<SEMObjectBase> semObjs, string propertyName, List<KeyValuePair<string, IEnumerable<SEMObjectBase>>> updateData)
        {
            if (IsAdPCUrl(propertyName))
            {
                // Every object must be a PhoenixAd or the cast throws; ads without a PC URL are
                // filtered out, and true is returned even when none remain, which marks the
                // property as handled.
                var needupdated = semObjs.Where(o => DeviceUtils.HasPCUrl(((PhoenixAd)o).CampaignDevice)).ToList();
                AddItem(updateData, AdDBUrlColumnName(propertyName), needupdated);
                return true;
            }
            return false;
        }

        #region Private Methods
        private bool IsAdPCUrl(string propertyName)
        {
            return propertyName == PhoenixAdProperty.PCLinkUrl.ToString() || propertyName == PhoenixAdProperty.PCShowUrl.ToString();
        }

        /// <summary>
        /// Maps PCLinkUrl to LinkUrl and PCShowUrl to ShowUrl; any other name throws, so callers
        /// test IsAdPCUrl first.
        /// </summary>
        private string AdDBUrlColumnName(string sourcePropName)
        {
            if (sourcePropName == PhoenixAdProperty.PCLinkUrl.ToString())
            {
                return PhoenixAdProperty.LinkUrl.ToString();
            }
            else if (sourcePropName == PhoenixAdProperty.PCShowUrl.ToString())
            {
                return PhoenixAdProperty.ShowUrl.ToString();
            }
            else
            {
                throw new ArgumentException();
            }
        }
        #endregion
    }
}
