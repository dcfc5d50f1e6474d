using System.ComponentModel.Design;

namespace GarveRel.Shared.MenuManage
{
    /// <summary>
    /// Runs commands and updates their state; the main form is one (MenuCommandService sends the
    /// commands of its items to the handler it finds).
    /// </summary>
    public interface ICommandHandler
    {
        /// <summary>Runs the command; false when nothing ran it or it failed.</summary>
        bool Invoke(MenuCommand command);

        /// <summary>Sets the command's Enabled/Checked/Visible; false when no one updates it.</summary>
        bool UpdateCommand(MenuCommand command);
    }
}
