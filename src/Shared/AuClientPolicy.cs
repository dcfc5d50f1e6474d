namespace GarveRel.Shared
{
    /// <summary>
    /// Auto-update policy handed to the native update library (its AU::AuClientPolicy).
    /// </summary>
    public enum AuClientPolicy
    {
        Cancel = 0,
    }
}
