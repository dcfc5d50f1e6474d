namespace GarveRel.PhoenixManagementObjects.KR
{
    /// <summary>
    /// Bit values of the keyword-suggestion flags: the server's Flag1 and the user-side Flag2
    /// of a KRUserResult.
    /// </summary>
    public static class KREnumHelper
    {
        /// <summary>
        /// Flag1 bits as the server sends them. The list shows the bits 2 to 64; bit 1 is the
        /// server-only one that is moved into Flag2.
        /// </summary>
        public enum KRServerToUserFlag1Enum
        {
            IDEA_QIPA = 1
        }

        /// <summary>
        /// Flag2 bits as the list shows them (1, 2 and 4).
        /// </summary>
        public enum KRUserFlag2Enum
        {
            IDEA_QIPA = 2
        }
    }
}
