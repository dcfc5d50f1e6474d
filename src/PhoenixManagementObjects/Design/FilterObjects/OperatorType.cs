namespace GarveRel.PhoenixManagementObjects.Design.FilterObjects
{
    /// <summary>
    /// Which operators a filter attribute offers: those of a list of values, of a number or of
    /// a text.
    /// </summary>
    public enum OperatorType
    {
        ListProperty = 0,
        NumericProperty = 1,
        TextProperty = 2
    }
}
