/*
 * Forwards a request to select duplicate keywords to the shared editor manager, so callers can
 * reach it without holding the manager.
 */
using GarveRel.SEMObjects;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Resources;
using GarveRel.Beidou.Design;

namespace GarveRel.Search.AdManagement
{
    public static class CommandUtils
    {
        public static void SetFilterDuplicateKeywords()
        {
            EditorGPSManager.Manager.SelectDuplicateKeywords();
        }
    }
}
