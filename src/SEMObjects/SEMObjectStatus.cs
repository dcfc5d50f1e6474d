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
        Unknown = 0x09,
        // Names the object-management code gives the same states.
        /// <summary>In step with the server: nothing to upload.</summary>
        Normal = Original,
        None = Original,
        Default = Original,
        Exists = Original,
        NotChanged = Original,
        UnChanged = Original,
        Unchanged = Original,
        Syncronized = Original,
        Unmodified = Original,
        NormalFromDb = Original,
        Active = Original,
        /// <summary>Created locally, not yet on the server (unpublished, offline).</summary>
        Adding = New,
        AddButNoId = New,
        NeedAdd = New,
        Offline = New,
        Added = New,
        ADD = New,
        NEW = New,
        /// <summary>Changed locally since the last download.</summary>
        Modified = Changed,
        NeedUpdate = Changed,
        Edited = Changed,
        /// <summary>Shown in italics in the optimisation tree.</summary>
        Dirty = Changed,
        /// <summary>Deleted locally; the deletion is uploaded or done.</summary>
        Delete = Deleted,
        DELETE = Deleted,
        ToBeDeleted = Deleted,
        RemoveComplete = Deleted,
        /// <summary>Gone: the trees show no node (or a struck-out one) for it.</summary>
        Invisible = Deleted,
        Inexistence = Deleted,
        ApiDelete = Deleted,
        LocalDeleted = Deleted,
        /// <summary>Lost: deleted here, listed after the others.</summary>
        Lose = Deleted,
        Error = 10,
        Pause = 12,
        Modified_Created = 13
    }
}
