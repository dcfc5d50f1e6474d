namespace GarveRel.PluginInterface
{
    /// <summary>
    /// Why a request failed, as far as it concerns one object.
    /// </summary>
    public enum PluginErrorType
    {
        NoAccountSelected,
        ParentObjectIdIsNotCorrect,
        NotFound,
        ArgumentIsNull,
        ObjectNotExist,
        ObjectPropertyInvalid,
        ObjectCannotBeChangedWithNewValue,
        ObjectWasNotSuccessfullyChanged,
        ObjectCreateFailed,
        ObjectCannotBeDeleted,
    }
}
