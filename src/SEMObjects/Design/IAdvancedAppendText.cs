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

        int GetAppendItemsCount(IEnumerable<SEMObjectBase> semObjs, IEnumerable<string> properties, bool needCopy);

        void RunAppendText(IEnumerable<SEMObjectBase> semObjs, string property, string appendText, bool before,
            out List<SEMObjectBase> updateSemObjs, out string targetProperty, out List<string> results);

        IEnumerable<SEMObjectBase> CopyAndAppendSEMObjects(IEnumerable<SEMObjectBase> semObjs, IEnumerable<string> properties,
            string appendText, bool before);
    }
}
