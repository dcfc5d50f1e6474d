/*
 * Contract holding the editor's engine type plus clear, unload and load operations.
 */
namespace GarveRel.SEMObjects
{
    public interface IEditorChangeService
    {
        SearchEngineType EngineType { get; set; }

        void ClearLogicServcie();
        void ClearUI();
        void UnloadEngine();
        void LoadEngine();
    }
}
