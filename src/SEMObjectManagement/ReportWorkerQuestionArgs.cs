/*
 * Event arguments that carry a message together with the Cancel flag from CancelEventArgs.
 */
namespace GarveRel.SEMObjectManagement
{
    using System.ComponentModel;

    public class ReportWorkerQuestionArgs : CancelEventArgs
    {
        public ReportWorkerQuestionArgs(string message)
        {
            this.Message = message;
        }

        public string Message { get; protected set; }
    }
}
