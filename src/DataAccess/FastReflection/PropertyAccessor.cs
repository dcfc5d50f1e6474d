/*
 * Turns one property into compiled delegates that take and return object, so the property can be
 * read or written repeatedly without reflection calls. The constructor builds them once, and
 * GetValue and SetValue only call them. SetValue first converts a mismatched primitive number so
 * the compiled unboxing cast accepts it.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace GarveRel.DataAccess.FastReflection
{
    /// <summary>
    /// Property accessor built once per property from compiled expression delegates.
    /// </summary>
    public class PropertyAccessor : IPropertyAccessor
    {
        private readonly PropertyInfo propertyInfo;
        /// <summary>
        /// Null when the property has no getter or is an indexer; CanRead reports this.
        /// </summary>
        private readonly Func<object, object> getter;
        /// <summary>
        /// Null when the property has no setter or is an indexer; SetValue then throws.
        /// </summary>
        private readonly Action<object, object> setter;

        public PropertyAccessor(PropertyInfo propertyInfo)
        {
            this.propertyInfo = propertyInfo;

            ParameterExpression instance = Expression.Parameter(typeof(object), "instance");
            // The instance is cast to the declaring type inside each delegate, so an instance of
            // another type throws InvalidCastException when called.
            UnaryExpression typedInstance = Expression.Convert(instance, propertyInfo.DeclaringType);

            if (propertyInfo.CanRead && propertyInfo.GetIndexParameters().Length == 0)
            {
                getter = Expression.Lambda<Func<object, object>>(
                    Expression.Convert(Expression.Property(typedInstance, propertyInfo), typeof(object)),
                    instance).Compile();
            }

            if (propertyInfo.CanWrite && propertyInfo.GetIndexParameters().Length == 0)
            {
                ParameterExpression value = Expression.Parameter(typeof(object), "value");
                // Converting object to a value type is an unboxing cast that needs the exact boxed
                // type: a boxed Int64 into an int property throws here unless SetValue converted
                // it first.
                setter = Expression.Lambda<Action<object, object>>(
                    Expression.Assign(Expression.Property(typedInstance, propertyInfo),
                        Expression.Convert(value, propertyInfo.PropertyType)),
                    instance, value).Compile();
            }
        }

        public PropertyInfo PropertyInfo
        {
            get { return propertyInfo; }
        }

        public bool CanRead
        {
            get { return getter != null; }
        }

        public object GetValue(object instance)
        {
            if (getter == null)
            {
                throw new NotSupportedException("Property " + propertyInfo.Name + " cannot be read.");
            }
            return getter(instance);
        }

        public void SetValue(object instance, object value)
        {
            if (setter == null)
            {
                throw new NotSupportedException("Property " + propertyInfo.Name + " cannot be written.");
            }
            // A number of another type is stored as the property's own type; unboxing it as is
            // would throw.
            Type type = Nullable.GetUnderlyingType(propertyInfo.PropertyType) ?? propertyInfo.PropertyType;
            // Only primitive targets are converted: Int64 5 for an int or int? property becomes
            // Int32 5, while decimal, enums and strings pass as given, and null, not being
            // IConvertible, passes unchanged.
            if (value is IConvertible && type.IsPrimitive && !type.IsInstanceOfType(value))
            {
                value = Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
            }
            setter(instance, value);
        }
    }
}
