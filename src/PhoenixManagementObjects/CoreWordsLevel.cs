namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// Level of a core word in an optimisation idea, as the "qdump" property of its item holds it:
    /// 1 marks a keyword whose quality has dropped.
    /// </summary>
    public enum CoreWordsLevel
    {
        Normal = 0,
        QualityDump = 1
    }
}
