using System.Windows.Forms;

using GarveRel.Search.Presentation.Ribbon;

namespace GarveRel.Search.AdManagement.RibbonPhoenix
{
    public partial class PhoenixEditorRibbonBar : PhoenixRibbonBar
    {
    }
}
