using GarveRel.Beidou;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// What the program's own clipboard (<see cref="ClipboardObject"/>) holds, for enabling the
    /// paste commands.
    /// </summary>
    public static class ClipboardEngine
    {
        /// <summary>
        /// True when objects were copied or cut and are still on the clipboard.
        /// </summary>
        public static bool IsClipboardEffective()
        {
            SelectedObject copied = ClipboardObject.SingletonInstance.CopiedObjects;
            return copied != null && copied.SEMObjects != null && copied.SEMObjects.Count > 0;
        }

        /// <summary>
        /// True when the clipboard holds Beidou exclusion material (excluded sites, words,
        /// interests), which is pasted on the exclusion settings rather than into the account.
        /// </summary>
        public static bool IsCopiedMaterialExclude()
        {
            return IsClipboardEffective()
                && BeidouUtility.IsExcludeMaterial(ClipboardObject.SingletonInstance.CopiedObjects.SEMObjects[0]);
        }
    }
}
