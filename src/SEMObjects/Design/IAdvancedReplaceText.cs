using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Find-and-replace over text properties of selected objects, in place or on copies.
    /// </summary>
    public interface IAdvancedReplaceText
    {
        IEnumerable<EditPropertyObject> GetEditProperties();

        /// <summary>True when the objects may be copied with the replaced text.</summary>
        bool IsReproducible();

        bool TryGetTitlePrompt(out string titlePrompt);

        int GetMatchedItemsCount(IEnumerable<SEMObjectBase> semObjs, IEnumerable<string> properties, Regex regex, bool needCopy);

        void RunReplaceText(IEnumerable<SEMObjectBase> semObjs, string property, Regex regex, string replaceText,
            out List<SEMObjectBase> updateSemObjs, out string targetProperty, out List<string> results);

        IEnumerable<SEMObjectBase> CopyAndReplaceSEMOBjects(IEnumerable<SEMObjectBase> semObjs, IEnumerable<string> properties,
            Regex regex, string replaceText);
    }
}
