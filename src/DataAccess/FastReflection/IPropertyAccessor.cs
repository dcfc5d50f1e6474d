namespace GarveRel.DataAccess.FastReflection
{
    /// <summary>
    /// Reads and writes one property of objects of one type without going through
    /// PropertyInfo.GetValue/SetValue on each call.
    /// </summary>
    public interface IPropertyAccessor
    {
        object GetValue(object instance);

        void SetValue(object instance, object value);
    }
}
