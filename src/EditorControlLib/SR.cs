namespace EditorControlLib
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Localized texts of the editor controls, read from the EditorControlLib.SR resources.
    /// </summary>
    public class SR
    {
        private static readonly ResourceManager resourceManager = new ResourceManager("EditorControlLib.SR", typeof(SR).Assembly);

        /// <summary>
        /// The culture of the texts; null means the current UI culture.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        public static string CreateFileDirectory_Exception
        {
            get { return GetString("CreateFileDirectory_Exception"); }
        }

        public static string LoadParents_Dashboard
        {
            get { return GetString("LoadParents_Dashboard"); }
        }

        /// <summary>
        /// count and totalCount go to placeholders 0 and 1.
        /// </summary>
        public static string LoadKeywords_Dashboard(object count, object totalCount)
        {
            return GetString("LoadKeywords_Dashboard", count, totalCount);
        }

        /// <summary>
        /// count and totalCount go to placeholders 0 and 1.
        /// </summary>
        public static string LoadCreatives_Dashboard(object count, object totalCount)
        {
            return GetString("LoadCreatives_Dashboard", count, totalCount);
        }

        private static string GetString(string key)
        {
            return resourceManager.GetString(key, Culture);
        }

        private static string GetString(string key, params object[] args)
        {
            return string.Format(resourceManager.GetString(key, Culture), args);
        }
    }
}
