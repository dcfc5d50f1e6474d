namespace GarveRel.OptionConfig
{
    /// <summary>
    /// The slot of an engine in CurrentAccountSection and EngineSandBoxSection: the value is the
    /// index of its entry, in the order the program's configuration lists them.
    /// </summary>
    public enum EngineType
    {
        Phoenix = 0,
        NewBeidou = 1
    }
}
