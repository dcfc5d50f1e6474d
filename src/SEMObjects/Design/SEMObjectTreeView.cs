using GarveRel.Search.Presentation.Controls;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Tree of ad objects (nodes carry their SEMObjectBase in Tag), drawn like the program's other
    /// trees.
    /// </summary>
    public class SEMObjectTreeView : SageTreeView
    {
    }
}
