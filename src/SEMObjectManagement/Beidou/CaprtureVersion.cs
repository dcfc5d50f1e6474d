namespace GarveRel.SEMObjectManagement.Beidou
{
    /// <summary>
    /// Column counts of the Beidou whole-account download files, by file version.
    /// </summary>
    public static class CaprtureVersion
    {
        /// <summary>
        /// Columns of an ad group row in the V08 file: id, name, campaign id, display type, price,
        /// state, range type, ..., up to the interest type in column 17.
        /// </summary>
        public const int ADGROUP_COLUMN_COUNT_V08 = 18;
    }
}
