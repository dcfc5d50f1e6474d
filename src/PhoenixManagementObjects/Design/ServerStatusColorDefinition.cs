using System.Linq;
using System.Drawing;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// Colours are fixed RGB values with full opacity, read by the campaign editor to highlight
    /// items by server status.
    /// </summary>
    static class ServerStatusColorDefinition
    {
        /// <summary>
        /// Sets a value indicating the color that shows that an entity has been published to the server.
        /// </summary>
        public static readonly Color Publish = Color.FromArgb(179, 250, 175);

        /// <summary>
        /// Sets a value indicating the color that shows that an entity hasn't been published to the server.
        /// </summary>
        public static readonly Color Unpublish = Color.FromArgb(175, 198, 250);

        /// <summary>
        /// Sets a value indicating the color that shows that an entity is in conflict with the server.
        /// </summary>
        public static readonly Color Conflict = Color.FromArgb(250, 175, 175);

        /// <summary>
        /// Gets the color from <see cref="SEMObjectServerStatus"/>.
        /// </summary>
        public static Color GetColor(SEMObjectServerStatus status)
        {
            // An unpublished entity gets Unpublish and a failed one (in conflict with the server,
            // as the grids colour it) Conflict; every other status returns Publish.
            switch (status)
            {
                case SEMObjectServerStatus.Unpublish:
                    return Unpublish;
                case SEMObjectServerStatus.Failed:
                    return Conflict;
                case SEMObjectServerStatus.Nothing:
                default:
                    return Publish;
            }
        }
    }
}
