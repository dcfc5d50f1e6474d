namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// The progress bar of the import and keyword check pages: the flat SageProgressBar, which
    /// paints Value between Minimum and Maximum in BarColor.
    /// </summary>
    public class CustomProgressBar : SageProgressBar
    {
    }
}
