/*
 * Exposes a keyword's PCLinkUrl property as the LinkUrl column when the keyword's campaign device
 * has a PC URL, following the ad update's pattern with a single URL property. The monitor update
 * derives from this class and feeds it the order items behind each monitor.
 */
namespace GarveRel.PhoenixManagementObjects
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using GarveRel.Shared;
    using GarveRel.SEMObjects;

    public class PhoenixKeywordPropertyUpdate : SEMObjectPropertyUpdateBase
    {
        public override bool TryTransformPropertyName(SEMObjectBase semObj, out SEMObjectBase targetSemObj, string sourcePropName, out string dbPropName)
        {
            targetSemObj = semObj;
            var keyword = semObj as PhoenixOrderItem;
            if (IsKeywordPCUrl(sourcePropName))
            {
                if (DeviceUtils.HasPCUrl(keyword.CampaignDevice))
                {
                    dbPropName = KeywordDBUrlColumnName(sourcePropName);
                    return true;
                }
                // A keyword without a PC URL on its campaign device throws ArgumentException here,
                // while the batch path simply leaves it out.
                throw new ArgumentException();
            }
            return base.TryTransformPropertyName(semObj, out targetSemObj, sourcePropName, out dbPropName);
        }

        protected override bool TryQeurySpecialUpdateData(IEnumerable<SEMObjectBase> semObjs, string propertyName, List<KeyValuePair<string, IEnumerable<SEMObjectBase>>> updateData)
        {
            if (IsKeywordPCUrl(propertyName))
            {
                // Requires PhoenixOrderItem objects; the filtered list may be empty and the
                // property still counts as handled.
                var needUpate = semObjs.Where(o => DeviceUtils.HasPCUrl(((PhoenixOrderItem)o).CampaignDevice)).ToList();
                AddItem(updateData, KeywordDBUrlColumnName(propertyName), needUpate);
                return true;
            }
            return false;
        }

        #region Private Methods
        private bool IsKeywordPCUrl(string propertyName)
        {
            return propertyName == PhoenixKeywordProperty.PCLinkUrl.ToString();
        }

        /// <summary>
        /// Only PCLinkUrl has a mapping, and callers test IsKeywordPCUrl before calling, so the
        /// throw is not reached from this class.
        /// </summary>
        private string KeywordDBUrlColumnName(string sourcePropName)
        {
            if (sourcePropName == PhoenixKeywordProperty.PCLinkUrl.ToString())
            {
                return PhoenixKeywordProperty.LinkUrl.ToString();
            }
            throw new ArgumentException();
        }
        #endregion
    }
}
