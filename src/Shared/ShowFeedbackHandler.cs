namespace GarveRel.Shared
{
    /// <summary>
    /// Shows the user feedback form; set by the main program on ExceptionHandler.ShowFeedback.
    /// </summary>
    public delegate void ShowFeedbackHandler();
}
