namespace GarveRel.SEMObjects
{
    /// <summary>
    /// The names some views use for the flags of SEMObjectBase.LocalState: each stands for the
    /// SEMObjectStates flag it tests (the object's own state, or that of the objects below it).
    /// </summary>
    public static class SEMObjectLocalState
    {
        public const SEMObjectStates Locked = SEMObjectStates.Locked;

        public const SEMObjectStates ObjectError = SEMObjectStates.Error;
        public const SEMObjectStates ObjectIni = SEMObjectStates.DescendentError;
        public const SEMObjectStates ObjectWarning = SEMObjectStates.ValidationWarning;
        public const SEMObjectStates Quota = SEMObjectStates.DescendentWarning;

        public const SEMObjectStates DownloadError = SEMObjectStates.DownloadError;
        public const SEMObjectStates SelfStatesError = SEMObjectStates.DownloadError;
        public const SEMObjectStates DownloadChildrenStateError = SEMObjectStates.DescendentDownloadError;

        public const SEMObjectStates UploadError = SEMObjectStates.UploadError;
        public const SEMObjectStates UploadSelfStateError = SEMObjectStates.UploadError;
        public const SEMObjectStates UploadChildrenStatesError = SEMObjectStates.DescendentUploadError;

        public const SEMObjectStates ValidateError = SEMObjectStates.ValidationError;
        public const SEMObjectStates ValidateWarning = SEMObjectStates.ValidationWarning;

        /// <summary>
        /// Failed the review (the audit error).
        /// </summary>
        public const SEMObjectStates Disapproved = SEMObjectStates.AUDITERROR;
    }
}
