using System.Collections.Generic;

using GarveRel.SEMObjects;
namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// 负责推广计划语义校验
    /// </summary>
    public class PhoenixCampaignSemanticValidator : SEMObjectBaseValidator
    {
        public PhoenixCampaignSemanticValidator()
        {
            ;
        }
        /// <summary>
        /// 校验一个样本能否被发布
        /// </summary>
        /// <param name="semComponent"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public override bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result)
        {
            // result stays null whenever true is returned; callers read errors only after a false
            // return.
            result = null;
            List<SEMObjectValidationResult> validateResult = new List<SEMObjectValidationResult>(10);

            // The as-cast yields null for a component that is not a PhoenixCampaign, and the
            // status check below then throws.
            PhoenixCampaign cam = semComponent as PhoenixCampaign;

            // 删除的计划不用校验

            if ((cam.LocalStatus & SEMObjectStatus.Deleted) == SEMObjectStatus.Deleted)
            {
                // A campaign flagged Deleted, alone or with other status bits, skips validation
                // and passes with a null result.
                return true;
            }

            // 有报错，返回false
            if (validateResult.Count > 0)
            {
                // Only reached with errors present, so a false return from here always carries a
                // non-empty list.
                result = validateResult;
                return false;
            }
            else
            {
                return true;
            }
        }


        /// <summary>
        /// 属性语义校验
        /// </summary>
        /// <param name="semComponent">语义校验的对象</param>
        /// <param name="propertyName">属性名字</param>
        /// <param name="propertyValue">属性值</param>
        /// <param name="result">返回语义校验的结果</param>
        /// <returns>返回true表示没有语义校验的冲突，false相反</returns>
        public override bool TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out IEnumerable<SEMObjectValidationResult>  result)
        {
            // Per-property checks are never rejected here; every value passes.
            result = null;
            return true;
        }
    }
}
