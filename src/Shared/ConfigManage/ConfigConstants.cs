namespace GarveRel.Shared.ConfigManage
{
    /// <summary>
    /// Base of the classes that hold the attribute and element names of a configuration section as
    /// constants, so code reading a section by name uses the same strings as the section itself.
    /// </summary>
    public abstract class ConfigConstants
    {
    }
}
