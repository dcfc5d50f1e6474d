/*
 * Lists whether an arrow is painted with a solid or a gradient color.
 */
namespace GarveRel.Search.Presentation
{
    public enum ArrowColorType
    {
        Solid,
        Gradient,
    }
}
