namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Stored in one byte. Unknown is 9, which leaves a gap after Deleted.
    /// </summary>
    public enum SEMObjectStatus : byte
    {
        Original = 0x00,
        New = 0x01,
        Changed = 0x02,
        Deleted = 0x03,
        Unknown = 0x09
    }
}
