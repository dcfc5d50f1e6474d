using System.Collections.Generic;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Appending text to text properties of selected objects.
    /// </summary>
    public interface IAdvancedAppendText
    {
        IEnumerable<EditPropertyObject> GetEditProperties();

        /// <summary>True when the objects may be copied with the appended text.</summary>
        bool IsReproducible();

        bool TryGetTitlePrompt(out string titlePrompt);
    }
}
