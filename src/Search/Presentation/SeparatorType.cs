/*
 * Chooses a single or double separator line.
 */
namespace GarveRel.Search.Presentation
{
    public enum SeparatorType
    {
        Single,
        Double,
    }
}
