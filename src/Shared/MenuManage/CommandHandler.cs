using System.ComponentModel.Design;

namespace GarveRel.Shared.MenuManage
{
    /// <summary>
    /// Runs (or updates the state of) one menu command; returns whether it succeeded.
    /// </summary>
    public delegate bool CommandHandler(MenuCommand command);
}
