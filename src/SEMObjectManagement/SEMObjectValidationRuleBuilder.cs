/*
 * Fills validation engines with rules keyed by object type: the Phoenix methods cover syntax and
 * semantic checks for Phoenix objects, and the Beidou syntax method covers Beidou entities. Each
 * AddRule call passes a freshly created validator. A type can receive several rules through
 * repeated calls with the same type, so duplicate detection is layered on top of a type-specific
 * syntax validator rather than replacing it. The methods only register rules and hold no state, so
 * they can be called in any order on separate engines.
 */
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;
using GarveRel.OptionConfig;
using GarveRel.Beidou;
using GarveRel.Beidou.Entity;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// 生成验证规则列表
    /// </summary>
    internal class SEMObjectValidationRuleBuilder
    {
        /// <summary> 
        /// 语法并发检验初始化
        /// </summary>
        /// <param name="engine">语法检验引擎</param>
        internal static void BuildSyntaxValidationRules(ISEMObjectSyntaxValidation engine)
        {
            // These are the type-specific syntax validators for the Phoenix hierarchy.
            // PhoenixAccount and PhoenixAd get no duplicate rule below, so only their own
            // validator applies to them.
            engine.AddRule(typeof(PhoenixAccount), new PhoenixAccountSyntaxValidator());
            engine.AddRule(typeof(PhoenixCampaign), new PhoenixCampaignSyntaxValidator());
            engine.AddRule(typeof(PhoenixAdGroup), new PhoenixAdGroupSyntaxValidator());
            engine.AddRule(typeof(PhoenixAd), new PhoenixAdSyntaxValidator());
            engine.AddRule(typeof(PhoenixOrderItem), new PhoenixOrderItemSyntaxValidator());

            // These second registrations add a SEMObjectDuplicateValidate to each type. Every
            // AddRule call gets its own instance, so no validator object is shared between types.
            engine.AddRule(typeof(PhoenixCampaign), new SEMObjectDuplicateValidate());
            engine.AddRule(typeof(PhoenixAdGroup), new SEMObjectDuplicateValidate());
            engine.AddRule(typeof(PhoenixOrderItem), new SEMObjectDuplicateValidate());
            // PhoenixFolder gets both a syntax validator and a duplicate rule. PhoenixSublinkAd
            // gets only its syntax validator.
            engine.AddRule(typeof(PhoenixFolder), new PhoenixFolderSyntaxValidator());
            engine.AddRule(typeof(PhoenixFolder), new SEMObjectDuplicateValidate());
            engine.AddRule(typeof(PhoenixSublinkAd), new PhoenixSubLinkAdSyntaxValidator());
        }
        /// <summary> 
        /// 语义并发检验初始化
        /// </summary>
        /// <param name="engine">语义检验引擎</param>
        internal static void BuildSemanticValidationRules(ISEMObjectSemanticValidation engine)
        {
            // Semantic checks register one validator per type and no duplicate rule. PhoenixAd has
            // no semantic validator here.
            engine.AddRule(typeof(PhoenixAccount), new PhoenixAccountSemanticValidator());
            engine.AddRule(typeof(PhoenixCampaign), new PhoenixCampaignSemanticValidator());
            engine.AddRule(typeof(PhoenixAdGroup), new PhoenixAdGroupSemanticValidator());
            engine.AddRule(typeof(PhoenixOrderItem), new PhoenixOrderItemSemanticValidator());
            engine.AddRule(typeof(PhoenixFolder), new PhoenixFolderSemanticValidator());
        }

        /// <summary>
        /// This method takes the same engine interface as the Phoenix syntax method, so the caller
        /// chooses which object family an engine checks by the method it passes the engine to.
        /// </summary>
        internal static void BuildBeidouSyntaxValidationRules(ISEMObjectSyntaxValidation engine)
        {
            engine.AddRule(typeof(BeidouImageCreative), new BeidouImageCreativeSyntaxValidator());
            engine.AddRule(typeof(BeidouWordCreative), new BeidouWordCreativeSyntaxValidator());
            engine.AddRule(typeof(BeidouTrade), new BeidouTradeSyntaxValidator());
            engine.AddRule(typeof(BeidouSite), new BeidouSiteSyntaxValidator());
            engine.AddRule(typeof(BeidouExcludeSite), new BeidouExcludeSiteSyntaxValidator());
            engine.AddRule(typeof(BeidouCampaign), new BeidouCampaignSyntaxValidator());
            engine.AddRule(typeof(BeidouQTWord), new BeidouQTWordSyntaxValidator());
            engine.AddRule(typeof(BeidouExcludeWord), new BeidouExcludeWordSyntaxValidator());
            engine.AddRule(typeof(BeidouAdGroup), new BeidouAdGroupSyntaxValidator());
            engine.AddRule(typeof(BeidouExcludeIp), new BeidouExcludeIpSyntaxValidator());
            engine.AddRule(typeof(BeidouAccount), new BeidouAccountSyntaxValidator());
            // These are the Beidou duplicate rules. BeidouExcludePeople is registered only here,
            // so it gets duplicate checking with no syntax validator. BeidouImageCreative,
            // BeidouWordCreative, BeidouTrade and BeidouAccount get a syntax validator only.
            engine.AddRule(typeof(BeidouExcludeWord), new SEMObjectDuplicateValidate());
            engine.AddRule(typeof(BeidouCampaign), new SEMObjectDuplicateValidate());
            engine.AddRule(typeof(BeidouAdGroup), new SEMObjectDuplicateValidate());
            engine.AddRule(typeof(BeidouQTWord), new SEMObjectDuplicateValidate());
            engine.AddRule(typeof(BeidouSite), new SEMObjectDuplicateValidate());
            engine.AddRule(typeof(BeidouExcludeSite), new SEMObjectDuplicateValidate());
            engine.AddRule(typeof(BeidouExcludeIp), new SEMObjectDuplicateValidate());
            engine.AddRule(typeof(BeidouExcludePeople), new SEMObjectDuplicateValidate());
        }
        internal static void BuildBeidouSemanticValidationRules(ISEMObjectSemanticValidation engine)
        {

        }
    }
}
