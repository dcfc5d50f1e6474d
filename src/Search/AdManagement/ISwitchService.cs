using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// Switches the editor between the two platforms: PreSwitch asks whether a switch may start
    /// now, Switch unloads the current platform and loads the other.
    /// </summary>
    public interface ISwitchService
    {
        SearchEngineType CurrentEngineType { get; set; }

        bool PreSwitch();

        bool Switch();
    }
}
