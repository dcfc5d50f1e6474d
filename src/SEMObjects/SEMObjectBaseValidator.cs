/*
 * Base for validators that turns the two abstract TryValidate checks, one for a whole component
 * and one for a single proposed property value, into throwing Validate calls. Subclasses supply
 * only the TryValidate logic. They may still override Validate.
 */
namespace GarveRel.SEMObjects
{
    using System.Collections.Generic;

    public abstract class SEMObjectBaseValidator : ISEMObjectValidation
    {
        protected SEMObjectBaseValidator()
        {
        }

        public abstract bool TryValidate(SEMObjectComponent semComponent, out IEnumerable<SEMObjectValidationResult> result);

        public abstract bool TryValidate(SEMObjectComponent semComponent, string propertyName, object propertyValue, out IEnumerable<SEMObjectValidationResult> result);

        /// <summary>
        /// Runs the whole-object check and, on failure, throws with the produced results attached,
        /// so callers that prefer exceptions need not inspect the results themselves.
        /// </summary>
        public virtual void Validate(SEMObjectComponent semComponent)
        {
            IEnumerable<SEMObjectValidationResult> enumerable;
            if (!this.TryValidate(semComponent, out enumerable))
            {
                throw new SEMObjectValidationException(enumerable, SR.GeneralObjectValidationError, null);
            }
        }

        /// <summary>
        /// The exception message uses semComponent.GetPropertyName for the property's display name,
        /// so semComponent must be non-null when validation fails.
        /// </summary>
        public virtual void Validate(SEMObjectComponent semComponent, string propertyName, object propertyValue)
        {
            IEnumerable<SEMObjectValidationResult> enumerable;
            if (!this.TryValidate(semComponent, propertyName, propertyValue, out enumerable))
            {
                throw new SEMObjectValidationException(enumerable, SR.GeneralPropertyValidationError(semComponent.GetPropertyName(propertyName)), null);
            }
        }
    }
}
