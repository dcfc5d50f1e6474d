/*
 * Import stages numbered from 0 in declaration order, running from PreScanStart at 0 to
 * InvalidDate at 13.
 */
namespace GarveRel.Search.AdManagement
{
    public enum ImportProcess:int
    {
        PreScanStart,
        PreScanEnd,
        ValidateStart,
        ValidateProcess,
        ValidateEnd,
        OperationStart,
        OperationEnd,
        CreatingParent,
        Creating,
        Deleting,
        Updating,
        ValidateError,
        OperationError,
        InvalidDate
    }
}
