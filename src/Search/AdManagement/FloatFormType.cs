namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// The kinds of float form FloatFormManager keeps; at most one of each kind is open.
    /// </summary>
    public enum FloatFormType
    {
        /// <summary>A hint pointing at a place of the main window (e.g. the ads tab after a quick build).</summary>
        NotifyFloatForm,
        /// <summary>The float form of the condition filter.</summary>
        ConditionFilter
    }
}
