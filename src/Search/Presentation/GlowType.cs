/*
 * Lists the glow styles NoBright, Glossy, Shiny and Liner.
 */
namespace GarveRel.Search.Presentation
{
    public enum GlowType
    {
        NoBright,
        Glossy,
        Shiny,
        Liner,
    }
}
