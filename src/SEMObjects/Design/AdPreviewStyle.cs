namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Where an ad preview is shown: the search result page's main (PP) and image (PPIM) spots,
    /// the right column, a mobile page; sublink previews use the phone and browser screens.
    /// </summary>
    public enum AdPreviewStyle
    {
        PP,
        PPIM,
        Right,
        Mobile,
        PhoneScreen,
        BrowserScreen,
        /// <summary>Beidou ad shown on a desktop page.</summary>
        NormalPcPreview,
        /// <summary>Beidou ad shown inside a mobile app.</summary>
        AppPreview,
    }
}
