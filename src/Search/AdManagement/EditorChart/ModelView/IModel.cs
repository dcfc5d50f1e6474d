/*
 * Models register and unregister views, and each call reports success as a bool.
 */
namespace GarveRel.Search.AdManagement.EditorChart.ModelView
{
    public interface IModel
    {
        bool RegisterView(IView view);

        bool UnregisterView(IView view);
    }
}
