/*
 * Defines string constants naming wizard values: user type, region code, selected and related
 * keywords, and the minimum and maximum budget.
 */
namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public class EOSWizardConstants
    {
        public const string EosUserTypeKey = "EOSUserType";

        public const string EOSRegionCodeKey = "EOSRegionCode";

        public const string EOSSelectedKeywordsKey = "EOSSelectedKeywords";

        public const string EOSMinBudget = "EOSMinBudget";

        public const string EOSMaxBudget = "EOSMaxBudget";

        public const string EOSRelatedKeywords = "EOSRelatedKeywords";
    }
}
