/*
 * Lets other code close the data analysis tab through a static hook that does nothing while unset.
 */
using System;

namespace GarveRel.Search.AdManagement
{
    public class UIOperationMediator
    {
        public static Action CloseDataAnalysisTab;

        public static void DoCloseDataAnalysisTab()
        {
            if (CloseDataAnalysisTab != null)
            {
                CloseDataAnalysisTab();
            }
        }
    }
}
