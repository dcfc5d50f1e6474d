using GarveRel.Beidou.Entity;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Beidou.Design
{
    /// <summary>
    /// Beidou ways of filling the property boxes of the editors.
    /// </summary>
    public static class BeidouInputEditorExtension
    {
        /// <summary>
        /// Shows the price of the selected sites; a site without its own price counts with the
        /// price it inherits (from its industry or ad group), so sites that bid the same compare
        /// equal whether the price is their own or inherited.
        /// </summary>
        public static void BeidouSetSitePrice(this SEMObjectInputTypePropertyEditor editor, SelectedObject source)
        {
            editor.GetSignDefaultValueFunc = semObject =>
            {
                BeidouSite site = semObject as BeidouSite;
                if (site == null)
                {
                    return null;
                }
                bool isHeritance;
                string tipMsg;
                return BeidouObjectUtils.GetBeidouSitePrice(site, out isHeritance, out tipMsg);
            };
            editor.SetKeywordPrice(source);
        }
    }
}
