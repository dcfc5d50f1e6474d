namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Stored in one byte. Warning is 0, the default.
    /// </summary>
    public enum ValidationResultType : byte
    {
        ValidationWarning = 0x00,
        ValidationError = 0x01,
        DownloadError = 0x02,
        UploadError = 0x03,
        /// <summary>
        /// A value that does not satisfy the account's strategy: reported as a warning.
        /// </summary>
        DoesNotSatisfyStrategy = ValidationWarning
    }
}
