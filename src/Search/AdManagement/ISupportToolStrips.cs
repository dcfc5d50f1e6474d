/*
 * Implementers return the tool strip buttons they contribute as an array.
 */
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement
{
    internal interface ISupportToolStrips
    {
        ToolStripButton[] GetToolStrip();
    }
}
