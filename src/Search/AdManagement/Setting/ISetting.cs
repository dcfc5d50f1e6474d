/*
 * Implementers load and save their options and report whether a restart is needed.
 */
namespace GarveRel.Search.AdManagement.Setting
{
    interface ISetting
    {
        void LoadOption();
        void SaveOption();
        bool GetNeedRestarted();
    }
}
