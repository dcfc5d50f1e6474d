using GarveRel.Beidou;
using GarveRel.OptionConfig;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.Beidou
{
    /// <summary>
    /// Implicit values: Add = 0, so the default value is Add.
    /// </summary>
    public enum UploadType
    {
        Add,
        Update,
        Delete,
        // A list sent as it is, not batched by the combine manager.
        Single
    }
}
