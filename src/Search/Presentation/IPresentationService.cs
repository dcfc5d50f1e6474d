namespace GarveRel.Search.Presentation
{
    /// <summary>
    /// Marks a service of the presentation layer (theme, dialogs) that the program looks up by
    /// its type.
    /// </summary>
    public interface IPresentationService
    {
    }
}
