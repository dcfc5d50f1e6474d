/*
 * Read-only view of a group row: its grouped Value and its Count.
 */
namespace GarveRel.Search.Presentation.Controls
{
    internal interface IGroupRow
    {
        object Value { get; }
        int Count { get; }
    }
}
