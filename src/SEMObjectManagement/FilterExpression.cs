using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// A filter of the listed objects: filter elements and nested filters joined by one logical
    /// operator. BuildPredictExpression turns it into the predicate of an object type.
    /// </summary>
    [Serializable]
    public class FilterExpression
    {
        private readonly FilterLogicalOperator logicalOperator;
        private readonly List<FilterElement> filterElements = new List<FilterElement>();
        private readonly List<FilterExpression> filterExpressions = new List<FilterExpression>();

        public FilterExpression()
            : this(FilterLogicalOperator.And)
        {
        }

        public FilterExpression(FilterLogicalOperator logicalOperator)
        {
            this.logicalOperator = logicalOperator;
        }

        /// <summary>
        /// Object type the predicate was last built for.
        /// </summary>
        public SEMObjectType CurrentPredictObjectType { get; set; }

        /// <summary>
        /// The predicate BuildPredictExpression made (null before).
        /// </summary>
        public Expression<Func<SEMObjectBase, bool>> PredictExpression { get; private set; }

        /// <summary>
        /// The grid column names of the conditions, nested filters' included, in order.
        /// </summary>
        public IEnumerable<string> ColumnNames
        {
            get
            {
                foreach (FilterElement element in this.filterElements)
                {
                    yield return element.ColumnName;
                }
                foreach (FilterExpression nested in this.filterExpressions)
                {
                    foreach (string name in nested.ColumnNames)
                    {
                        yield return name;
                    }
                }
            }
        }

        public void AddFilterElement(FilterElement filterElement)
        {
            if (filterElement != null)
            {
                this.filterElements.Add(filterElement);
            }
        }

        public void AddFilterElement(IEnumerable<FilterElement> elements)
        {
            foreach (FilterElement filterElement in elements)
            {
                this.AddFilterElement(filterElement);
            }
        }

        public void AddFilterExpression(FilterExpression filterExpression)
        {
            if (filterExpression != null)
            {
                this.filterExpressions.Add(filterExpression);
            }
        }

        /// <summary>
        /// Builds the predicate for objects of a type: the elements through the expression
        /// builder of the type's platform, then each nested filter, joined by the operator.
        /// </summary>
        public Expression<Func<SEMObjectBase, bool>> BuildPredictExpression(SEMObjectType objType)
        {
            FilterExpressionBuilder builder = (int)objType < (int)SEMObjectType.GroupMarket
                ? new PhoenixFilterExpressionBuilder()
                : new FilterExpressionBuilder();

            Expression<Func<SEMObjectBase, bool>> predicate = builder.Build(objType, this.filterElements, this.logicalOperator);
            foreach (FilterExpression nested in this.filterExpressions)
            {
                predicate = Join(predicate, nested.BuildPredictExpression(objType));
            }

            this.CurrentPredictObjectType = objType;
            this.PredictExpression = predicate;
            return predicate;
        }

        private Expression<Func<SEMObjectBase, bool>> Join(Expression<Func<SEMObjectBase, bool>> left, Expression<Func<SEMObjectBase, bool>> right)
        {
            if (right == null)
            {
                return left;
            }
            ParameterExpression parameter = left.Parameters[0];
            Expression invokeRight = Expression.Invoke(right, parameter);
            Expression body = this.logicalOperator == FilterLogicalOperator.And
                ? Expression.AndAlso(left.Body, invokeRight)
                : Expression.OrElse(left.Body, invokeRight);
            return Expression.Lambda<Func<SEMObjectBase, bool>>(body, parameter);
        }

        /// <summary>
        /// The conditions as text, e.g. "(Name Contains a And Price Greater 1)"; empty when the
        /// filter has no condition.
        /// </summary>
        public override string ToString()
        {
            List<string> parts = new List<string>();
            foreach (FilterElement element in this.filterElements)
            {
                parts.Add(string.Format("{0} {1} {2}", element.PropertyName, element.FilterComparer, element.PropertyValue));
            }
            foreach (FilterExpression nested in this.filterExpressions)
            {
                string text = nested.ToString();
                if (!string.IsNullOrEmpty(text))
                {
                    parts.Add(text);
                }
            }
            if (parts.Count == 0)
            {
                return string.Empty;
            }
            return "(" + string.Join(" " + this.logicalOperator + " ", parts.ToArray()) + ")";
        }
    }
}
