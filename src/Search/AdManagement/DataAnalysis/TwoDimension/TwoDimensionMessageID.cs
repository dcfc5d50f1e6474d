/*
 * Message identifiers numbered implicitly from 0, with ChangeHorIndicator at 0 and CancelSelect at
 * 4.
 */
namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension
{
    public enum TwoDimensionMessageID
    {
        ChangeHorIndicator,
        ChangeVerIndicator,
        ChangeSubItems,
        ChangeCoordinateSystem,
        CancelSelect,
    }
}
