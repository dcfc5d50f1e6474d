/*
 * Byte-backed server status: Nothing to Deleted are 0 to 3, then the suspended, failed and
 * unpublished states are 4 to 7.
 */
namespace GarveRel.SEMObjects
{
    public enum SEMObjectServerStatus : byte
    {
        Nothing = 0x00,
        New = 0x01,
        Modified = 0x02,
        Deleted = 0x03,
        Suspended = 4,
        Failed = 5,
        SuspendedFailed = 6,
        Unpublish = 7
    }
}
