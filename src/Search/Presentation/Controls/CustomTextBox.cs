using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// Text box of the edit dialogs; its users need only what a TextBox offers.
    /// </summary>
    public class CustomTextBox : TextBox
    {
    }
}
