namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Stored in one byte. Unknown is 9, which leaves a gap after Submitted.
    /// </summary>
    public enum SEMObjectStatus : byte
    {
        Original = 0x00,
        New = 0x01,
        Changed = 0x02,
        Deleted = 0x03,
        /// <summary>
        /// Handed to a status setter to mean "sent to the server"; it is not kept as a local status.
        /// </summary>
        Submitted = 0x04,
        Unknown = 0x09
    }
}
