namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Implicit values from 0. Started is the default.
    /// </summary>
    public enum StepType
    {
        // Occurs when a step is started.
        Started,
        // Occurs when step is changed.
        Changed,
        // Occurs when a step is ended.
        Ended,
        // Occurs when steop is failed
        Failed
    }
}
