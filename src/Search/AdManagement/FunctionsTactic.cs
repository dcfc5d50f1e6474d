namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// Tactic ids of the trace server's tactic configuration (TacticConfig) that the main window
    /// reads. AllCodes marks a user and account for whom every function is switched off: the
    /// editor warns and quits.
    /// </summary>
    static class FunctionsTactic
    {
        public const int AllCodes = 1;
    }
}
