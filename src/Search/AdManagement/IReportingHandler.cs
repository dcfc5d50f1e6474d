/*
 * Contract for a handler that receives information, warning, progress and error reports, each with
 * a reporter and an argument array. It raises IconChanged when its icon changes, and it displays
 * messages chosen by MessageTypes, which may combine flags.
 */
using System;
using System.Drawing;

namespace GarveRel.Search.AdManagement
{
    public interface IReportingHandler
    {
        event EventHandler<IconChangedEventArgs> IconChanged;

        Image GetNormalIcon();

        // Reporting
        void ReportInformation(object reporter, string message, object[] args);
        void ReportWarning(object reporter, string message, object[] args);
        void ReportProgress(object reporter, string message, object[] args);
        /// <summary>
        /// ReportError is the only report method that also takes the exception behind the report.
        /// </summary>
        void ReportError(object reporter, string message, Exception ex, object[] args);

        // Clear 
        void Clear();

        // display messages
        void ShowMessage(MessageTypes type);

        // 在界面上是否显示消息框
        MessageTypes GetMessageType();

        bool ShowControl(bool show);

        void HideControl();
    }
}
