using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Search.Presentation.EditorControl
{
    /// <summary>
    /// Button of the editor panels, drawn in the theme's button style like SageButton.
    /// </summary>
    public class EditorButton : SageButton
    {
    }
}
