/*
 * A named style that reports which StyleType of control it targets.
 */
namespace GarveRel.Search.Presentation.Styles
{
    public interface IStyle
    {
        string Name { get; set; }
        StyleType StyleType { get; }
    }
}
