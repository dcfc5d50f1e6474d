/*
 * Abstract base for validation handlers that form a chain. Each subclass implements TryValidate
 * for one check, and Successor points to the next handler in the chain. Shared helpers turn an
 * object detail type into display text and give a default error code that subclasses can override.
 */
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.OperationValidation.BL
{
    /// <summary>
    /// 操作验证handler抽象基类
    /// </summary>
    abstract class ValidationHandlerBase : IValidationHandler
    {

        #region IValidationHandler 成员

        /// <summary>
        /// 验证handler抽象方法，由继承此抽象类的子类handler进行
        /// </summary>
        /// <param name="semObj">包含预验证属性的semobject实例</param>
        /// <param name="originalSemObj">semObj的原始实例，可能与semObj属性值不一样。semObj于原始实体内的位置可能也不一样，但肯定是同一条数据库记录</param>
        /// <param name="result">验证结果</param>
        /// <param name="disableOperations"></param>
        /// <returns></returns>
        public abstract bool TryValidate(SEMObjectBase semObj, SEMObjectBase originalSemObj, List<string> disableOperations, out IEnumerable<SEMObjectValidationResult> result);

        /// <summary>
        /// successor handler指针
        /// </summary>
        public ValidationHandlerBase Successor { get; set; }

        #endregion

        /// <summary>
        /// 把semobject的SEMObjectDetailType类型转化成对应的文本显示
        /// </summary>
        protected string GetObjectDetailTypeString(SEMObjectDetailType objDetailType)
        {
            // Only campaign, ad group, keyword, ad and sublink ad have display text. Any other
            // detail type, such as a folder, gives an empty string.
            switch (objDetailType)
            {
                case SEMObjectDetailType.PhoenixCampaign:
                    return SR.Campaign_Object_Type;

                case SEMObjectDetailType.PhoenixAdGroup:
                    return SR.Adgroup_Object_Type;

                case SEMObjectDetailType.PhoenixKeyword:
                    return SR.Keyword_Object_Type;

                case SEMObjectDetailType.PhoenixAd:
                    return SR.Ad_Object_Type;

                case SEMObjectDetailType.PhoenixSublinkAd:
                    return SR.Sublink_Object_Type;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 获取semObj验证错误码
        /// </summary>
        protected virtual int GetErrorCode(SEMObjectBase semObj)
        {
            // -1 is the default error code for handlers that do not override this method.
            return -1;
        }
    }

}
