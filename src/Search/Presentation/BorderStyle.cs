/*
 * Chooses between a single and a double border line.
 */
namespace GarveRel.Search.Presentation
{
    public enum BorderStyle
    {
        Single,
        Double,
    }
}
