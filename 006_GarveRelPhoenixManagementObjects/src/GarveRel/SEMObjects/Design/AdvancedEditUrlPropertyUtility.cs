namespace GarveRel.SEMObjects.Design
{
    public static class AdvancedEditUrlPropertyUtility
    {
        /// <summary>
        /// Returns false with a null target for anything other than the keyword PC link URL.
        /// </summary>
        public static bool TryQueryKeywordAvailableProperty(string sourceProperty, out string targetProperty)
        {
            if (sourceProperty == PhoenixManagementObjects.PhoenixKeywordProperty.LINK_URL.ToString())
            {
                targetProperty = PhoenixManagementObjects.PhoenixKeywordProperty.DEST_URL.ToString();
                return true;
            }

            targetProperty = null;
            return false;
        }

        /// <summary>
        /// PC link maps to URL and PC display maps to DESTURL; every other ad property returns
        /// false and null.
        /// </summary>
        public static bool TryQueryAdAvailableProperty(string sourceProperty, out string targetProperty)
        {
            if (sourceProperty == PhoenixManagementObjects.PhoenixAdProperty.AD_LINK_URL.ToString())
            {
                targetProperty = PhoenixManagementObjects.PhoenixAdProperty.URL.ToString();
                return true;
            }
            if (sourceProperty == PhoenixManagementObjects.PhoenixAdProperty.AD_SHOW_URL.ToString())
            {
                targetProperty = PhoenixManagementObjects.PhoenixAdProperty.DESTURL.ToString();
                return true;
            }
            targetProperty = null;
            return false;
        }
    }
}
