/*
 * Selects whether edit grid rows allow single, multiple or no selection.
 */
namespace GarveRel.Search.Presentation.Controls
{
    public enum EditGridViewRowSelectionMode
    {
        Single,
        Multiple,
        None,
    }
}
