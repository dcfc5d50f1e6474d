using GarveRel.PhoenixManagementObjects.KR;

namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    /// <summary>
    /// Single bits of a recommendation's Flag2: warnings about the keyword. IrrelevantWord is the
    /// bit the service moves over from the server's Flag1 (KREnumHelper.KRUserFlag2Enum).
    /// </summary>
    public static class KRFlag2
    {
        public const int ForeignWord = 1;
        public const int IrrelevantWord = (int)KREnumHelper.KRUserFlag2Enum.IDEA_QIPA;
        public const int TooShortOrTooLong = 4;
    }
}
