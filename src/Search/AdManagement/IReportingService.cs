/*
 * Takes the same four report kinds as IReportingHandler, each with a source string as the first
 * argument; Clear and Activate act on one source, and ClearAll takes no source.
 */
namespace GarveRel.Search.AdManagement
{
    public interface IReportingService
    {
        void ReportInformation(string source, object reporter, string message, object[] args);
        void ReportWarning(string source, object reporter, string message, object[] args);
        void ReportProgress(string source, object reporter, string message, object[] args);
        void ReportError(string source, object reporter, string message, System.Exception ex, object[] args);
        void Clear(string source);
        void ClearAll();
        void Activate(string source);
    }
}
