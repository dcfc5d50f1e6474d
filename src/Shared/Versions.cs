namespace GarveRel.Shared
{
    /// <summary>
    /// These values are edited by hand for each release; VersionNumber and Build are kept equal
    /// here.
    /// </summary>
    public static class Versions
    {
        /// <summary>
        /// Note: The version number need to update during every release.
        /// </summary>
        public static string VersionNumber = "3.8.5.2";

        /// <summary>
        /// Note: The version number need to update during every release.
        /// </summary>
        public static string DisplayVersionNumber = "3.8.5";

        /// <summary>
        /// Note: The version number need to update during every release.
        /// </summary>
        public static string Build = "3.8.5.2";
    }
}
