/*
 * Builds one expression predicate over SEMObjectBase from a set of filter elements. The result
 * starts from an always-true seed for And or an always-false seed for Or. Each element's value is
 * split on CRLF, and each part becomes its own predicate joined with the same operator. Three
 * virtual hooks let subclasses map a column name to an entity property, build the predicate and
 * shape the expression. The base versions use FilterPredicateUtility, wrap the delegate in a
 * lambda and map nothing.
 */
using System;
using System.Collections.Generic;

using System.Linq.Expressions;

using GarveRel.SEMObjects;
using GarveRel.DataAccess.FastReflection;
using GarveRel.Shared;

namespace GarveRel.SEMObjectManagement
{
    public class FilterExpressionBuilder
    {
        #region - Protected Methods -
        protected virtual Predicate<object> GeneratePredicate(FilterComparer comparer, string propertyName, string value)
        {
            return FilterPredicateUtility.GenerateSimplePredicate(comparer, propertyName, value);
        }

        protected virtual Expression<Func<SEMObjectBase, bool>> GeneratePredicateExpression(SEMObjectType objType, Predicate<object> predicate, string filterName)
        {
            // Ignores objType and filterName. The resulting tree holds only an invocation of the
            // captured delegate, not the property access inside it.
            Expression<Func<SEMObjectBase, bool>> simplePredicateExpression = o => predicate(o);

            return simplePredicateExpression;
        }

        protected virtual bool TryGetEntityPropertyName(SEMObjectType objType, string filterName, out string entityPropertyName)
        {
            entityPropertyName = string.Empty;
            // Reports no mapping, so Build falls back to the column name.
            return false;
        }
        #endregion

        #region - Public Methods -
        public Expression<Func<SEMObjectBase, bool>> Build(SEMObjectType objType, IEnumerable<FilterElement> filterElements, FilterLogicalOperator logicalOperator)
        {
            if (filterElements == null)
            {
                // Null gives null. An empty sequence instead returns the bare seed: always true
                // for And, always false for Or.
                return null;
            }
            Expression<Func<SEMObjectBase, bool>> predicate;
            // The seeds act as neutral elements, so combining the first expression leaves just
            // that expression's effect.
            if (logicalOperator == FilterLogicalOperator.And)
            {
                predicate = PredicateExtensions.True<SEMObjectBase>();
            }
            else
            {
                predicate = PredicateExtensions.False<SEMObjectBase>();
            }
            foreach (var filterElement in filterElements)
            {
                // "a\r\nb" yields two values, both required under And and either enough under Or.
                // An empty value yields none, so the element adds nothing. A lone "\n" is not
                // split.
                string[] values = filterElement.PropertyValue.ToString().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                string filterElementName = filterElement.ColumnName;
                foreach (string value in values)
                {
                    string entityPropertyName;
                    if (!TryGetEntityPropertyName(objType, filterElementName, out entityPropertyName))
                    {
                        // Without a mapping, the column name is used directly as the property
                        // name.
                        entityPropertyName = filterElementName;
                    }
                    var simplePredicate = GeneratePredicate(filterElement.FilterComparer, entityPropertyName, value);
                    var expr = GeneratePredicateExpression(objType, simplePredicate, filterElementName);
                    // The same operator joins values within an element and across elements.
                    if (logicalOperator == FilterLogicalOperator.And)
                    {
                        predicate = predicate.And(expr);
                    }
                    else
                    {
                        predicate = predicate.Or(expr);
                    }
                }
            }
            return predicate;
        }
        #endregion
    }
}
