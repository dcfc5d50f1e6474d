/*
 * Contract for semantic validation of SEM components through rules registered per component type.
 * Validate checks a whole component or one proposed property value, and TryValidate does the same
 * but returns a flag and the results. Failures are raised through ValidationError. Its members
 * match ISEMObjectSyntaxValidation one for one.
 */
using System;
using System.Collections.Generic;

namespace GarveRel.SEMObjects
{
    public interface ISEMObjectSemanticValidation
    {
        event EventHandler<SEMObjectValidationEventArgs> ValidationError;

        void Validate(SEMObjectComponent semComponent);
        void Validate(SEMObjectComponent semComponent, String propertyName, Object propertyValue);
        bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result);
        bool TryValidate(SEMObjectComponent semComponent, string propertyName, Object propertyValue, out IEnumerable<SEMObjectValidationResult> result);

        /// <summary>
        /// 添加验证规则
        /// </summary>
        /// <param name="semComponentType">SEM组件类型，比如SEMKeyword，这样会只对SEMKeyword对象进行验证，
        /// 如果对SEMComponent，则对所有的SEM组件进行验证</param>
        /// <param name="rule">验证规则</param>
        void AddRule(Type semComponentType, ISEMObjectValidation rule);

        /// <summary>
        /// 移除验证规则
        /// </summary>
        void RemoveRule(Type ruleType);
    }
}
