/*
 * Holds back processing of the conversion report until the keyword and ad report jobs given to the
 * constructor have both completed, then runs the base processing.
 */
using System.Threading;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.Dashboard.Report
{
    class ConversionJob:DownloadJobBase
    {
        private DownloadJobBase keywordReport;
        private DownloadJobBase adsReport;
        public ConversionJob(ActionContainer action, DownloadJobBase kwReport, DownloadJobBase adReport)
            : base(action)
        {
            this.Name = "ConversionReport";
            keywordReport = kwReport;
            adsReport = adReport;
        }
        public override void ProcessFile()
        {
            // Checks both jobs every 30 ms and blocks the calling thread until each reports
            // IsCompleted.
            while (!keywordReport.IsCompleted || !adsReport.IsCompleted)
            {
                Thread.Sleep(30);
            }
            base.ProcessFile();
        }
    }
}
