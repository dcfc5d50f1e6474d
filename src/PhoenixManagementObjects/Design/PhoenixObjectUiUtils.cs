using System.ComponentModel.Design;
using System.Windows.Forms;
using GarveRel.SEMObjects.Design;
using MenuCommandService = GarveRel.Shared.MenuManage.MenuCommandService;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// Builds the menu items of the Phoenix grids and tool strips.
    /// </summary>
    public static class PhoenixObjectUiUtils
    {
        /// <summary>
        /// A menu item with the given context-menu image, bound to the command so that the
        /// command service runs and enables it; its text is set by the caller.
        /// </summary>
        public static ToolStripMenuItem CreateCommandMenuItem(ContextMenuImage imgId, CommandID cmdId, MenuCommandService commandService)
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Image = SEMObjectDesignUtils.DicContextMenuImages[imgId];
            commandService.AddUICommand(item, cmdId);
            return item;
        }
    }
}
