/*
 * Maps an object detail type to the type shown beneath it and to the name of its status property,
 * as two independent switch lookups with no shared state. A type outside a method's cases raises
 * NotImplementedException carrying the type's name, so callers must pass only handled types.
 */
using System;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement
{
   public static class ObjectTypeToViewMappingUtility
    {
        /// <summary>
        /// Follows one level down the Phoenix chain User, Account, Campaign, AdGroup, Ad, or from
        /// BeidouAccount to BeidouCampaign; PhoenixAd and PhoenixKeyword have no child here and
        /// throw.
        /// </summary>
        public static SEMObjectDetailType GetDefaultChildType(SEMObjectDetailType parentType)
        {
            switch (parentType)
            {
                case SEMObjectDetailType.PhoenixUser:
                    return SEMObjectDetailType.PhoenixAccount;
                case SEMObjectDetailType.PhoenixAccount:
                    return SEMObjectDetailType.PhoenixCampaign;
                case SEMObjectDetailType.PhoenixCampaign:
                    return SEMObjectDetailType.PhoenixAdGroup;
                case SEMObjectDetailType.PhoenixAdGroup:
                    return SEMObjectDetailType.PhoenixAd;
                case SEMObjectDetailType.BeidouAccount:
                    return SEMObjectDetailType.BeidouCampaign;
                default:
                    throw new NotImplementedException(parentType.ToString());
            }
        }

        public static string GetStatusNameByObjectType(SEMObjectDetailType objType)
        {
            switch (objType)
            {

                // A user and an account both report the same status name.
                case SEMObjectDetailType.PhoenixUser:
                    return "AccountStatus";
                case SEMObjectDetailType.PhoenixAccount:
                    return "AccountStatus";
                case SEMObjectDetailType.PhoenixCampaign:
                    return "CampaignStatus";
                case SEMObjectDetailType.PhoenixAdGroup:
                    return "AdGroupStatus";
                case SEMObjectDetailType.PhoenixKeyword:
                    return "KeywordStatus";
                case SEMObjectDetailType.PhoenixAd:
                    return "AdStatus";
                default:
                    throw new NotImplementedException(objType.ToString());
            }
        }
    }
}
