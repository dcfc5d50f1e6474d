namespace GarveRel.SEMObjects.Design
{
    public static class AdvancedEditUrlPropertyUtility
    {
        /// <summary>
        /// The keyword PC link URL is stored as LinkUrl; anything else returns false and null.
        /// </summary>
        public static bool TryQueryKeywordAvailableProperty(string sourceProperty, out string targetProperty)
        {
            if (sourceProperty == PhoenixManagementObjects.PhoenixKeywordProperty.PCLinkUrl.ToString())
            {
                targetProperty = PhoenixManagementObjects.PhoenixKeywordProperty.LinkUrl.ToString();
                return true;
            }

            targetProperty = null;
            return false;
        }

        /// <summary>
        /// The PC link and PC display URLs of an ad are stored as LinkUrl and ShowUrl; every
        /// other ad property returns false and null.
        /// </summary>
        public static bool TryQueryAdAvailableProperty(string sourceProperty, out string targetProperty)
        {
            if (sourceProperty == PhoenixManagementObjects.PhoenixAdProperty.PCLinkUrl.ToString())
            {
                targetProperty = PhoenixManagementObjects.PhoenixAdProperty.LinkUrl.ToString();
                return true;
            }
            if (sourceProperty == PhoenixManagementObjects.PhoenixAdProperty.PCShowUrl.ToString())
            {
                targetProperty = PhoenixManagementObjects.PhoenixAdProperty.ShowUrl.ToString();
                return true;
            }
            targetProperty = null;
            return false;
        }
    }
}
