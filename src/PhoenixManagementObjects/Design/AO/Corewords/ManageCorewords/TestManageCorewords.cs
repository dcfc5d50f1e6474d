/*
 * Run creates a CorewordsManegerView and shows it modally, blocking until it closes.
 */
namespace GarveRel.PhoenixManagementObjects.Design.AO.Corewords.ManageCorewords
{
    public static class TestManageCorewords
    {
        public static void Run()
        {
            CorewordsManegerView view = new CorewordsManegerView();
            view.ShowDialog();
        }
    }
}
