namespace GarveRel.Search.Presentation
{
    /// <summary>
    /// The presentation service the Beidou panels and their object tree share, looked up through
    /// PresentationServiceContainer.GetService (one instance for the program). The panels only
    /// hold it; none of its members are called yet.
    /// </summary>
    public class SingletonService : IPresentationService
    {
    }
}
