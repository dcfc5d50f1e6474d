/*
 * Writes a Phoenix account to a StreamWriter as an HTML report, doing the work in a background
 * action while the calling thread waits. ExportObject stores the source and walks the tree:
 * campaigns, then each campaign's ad groups, then each ad group's keywords, ads and sublink ads.
 * Each level is written as start, body and end fragments from PhoenixObjectToExpHTML, so child
 * markup sits inside its parent's start and end. Every level drops locally deleted objects and
 * orders by Name before writing. The counters are shared fields that ReportMessage reads to push
 * progress text after each campaign.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;

using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// 输出账户数据到HTML格式
    /// </summary>
    public class ExportHTMLReportEngine : ExportEngineObjectBase
    {
        /// <summary>
        /// These counters are never reset, so a second ExportObject call on the same engine adds
        /// its counts onto the first run's.
        /// </summary>
        private int totalCampaing = 0;
        private int totalAdGroup = 0;
        private int totalKeyword = 0;
        private int totalIdea = 0;

        private int currentCampaign = 0;
        private int currentAdGroup = 0;
        private int currentKeyword = 0;
        private int currentIdea = 0;

        /// <summary>
        /// Set by ExportObject before the background action starts; ExportCampaign and
        /// ExportAdGroup read it to look up children.
        /// </summary>
        protected ExportSource source;

        public ExportHTMLReportEngine(StreamWriter writer)
            : base(writer)
        {
        }

        public ExportHTMLReportEngine(StreamWriter writer, bool completedCloseWriter)
            : base(writer, completedCloseWriter)
        {
        }

        public override void ExportObject(ExportSource exportSource)
        {
            if (exportSource == null)
            {
                // Checked on the calling thread, so a null source throws before any background
                // work or writing starts.
                throw new ArgumentNullException();
            }

            // Makes ExportObject block until the background action finishes writing the whole
            // report.
            AutoResetEvent resetEvent = new AutoResetEvent(false);
            this.source = exportSource;
            Exception failure = null;

            GarveRel.Shared.TaskRunner.TaskRunnerInstance.RunAction(() =>
                {
                    try
                    {
                        // Sends an all-zero progress message before any totals are known.
                        ReportMessage();

                        // The tool is created on the background thread before anything is written,
                        // and every Export method below uses it.
                        toHTMLTool = new PhoenixObjectToExpHTML();

                        var account = source.Account as PhoenixAccount;
                        writer.Write(toHTMLTool.GetAccountStart(account));
                        writer.Write(toHTMLTool.GetAccountDupFormat(account));
                        writer.Write(toHTMLTool.GetAccountDupEnd());
                        // The account end is written only after every campaign has been closed, so
                        // the account fragment encloses the whole tree.
                        ExportCampaign(source.GetCampaigns<PhoenixCampaign>());
                        writer.Write(toHTMLTool.GetAccountEnd());
                    }
                    catch (Exception ex)
                    {
                        // The exception is held here and rethrown on the caller's thread once the
                        // wait ends.
                        failure = ex;
                    }
                    finally
                    {
                        // Signals on failure too, so WaitOne returns and the failure reaches the caller.
                        resetEvent.Set();
                    }
                }
                , false, true, true);

            // Blocks until the finally block signals, whether the export succeeded or failed.
            resetEvent.WaitOne();

            if (failure != null)
            {
                // Rethrows the original exception with its background stack trace kept, rather
                // than wrapping it.
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        private void ExportCampaign(IEnumerable<PhoenixCampaign> items)
        {
            // The filter is lazy, so Count and OrderBy below each enumerate the source again.
            items = GetAllowabledObjects(items);

            // Totals grow while walking the tree, so ad group, keyword and ad totals stay partial
            // until their campaigns have been reached.
            int count = items.Count();
            totalCampaing += count;
            ReportMessage();

            // Ad groups, keywords and ads are written between this campaign's start and end, so
            // they nest inside it in the HTML.
            foreach (var campaign in items.OrderBy(item => item.Name))
            {
                writer.Write(toHTMLTool.GetCampaignStart(campaign));
                writer.Write(toHTMLTool.GetCampaignDupFormat(campaign));
                writer.Write(toHTMLTool.GetCampaignDupEnd());
                ExportAdGroup(source.GetAdGroups<PhoenixAdGroup>(campaign));
                writer.Write(toHTMLTool.GetCampaignEnd());

                currentCampaign++;
                ReportMessage();
            }
        }

        private void ExportAdGroup(IEnumerable<PhoenixAdGroup> items)
        {
            items = GetAllowabledObjects(items);

            int count = items.Count();
            totalAdGroup += count;

            foreach (var adGroup in items.OrderBy(item => item.Name))
            {
                writer.Write(toHTMLTool.GetAdGroupStart(adGroup));
                writer.Write(toHTMLTool.GetAdGroupDupFormat(adGroup));
                writer.Write(toHTMLTool.GetAdGroupDupEnd());
                // Keywords come before ads, and ads before sublink ads, inside each ad group; Cast
                // throws InvalidCastException on an element of another type.
                ExportKeyword(adGroup.Keywords.Cast<PhoenixOrderItem>());
                ExportAd(adGroup.Ads.Cast<PhoenixAd>());
                ExportSublinkAd(adGroup.SublinkAds.Cast<PhoenixSublinkAd>());
                writer.Write(toHTMLTool.GetAdGroupEnd());
            }
            // Added after the loop, so ad group progress moves one whole campaign at a time.
            currentAdGroup += count;
        }

        private void ExportKeyword(IEnumerable<PhoenixOrderItem> items)
        {
            items = GetAllowabledObjects(items);

            int count = items.Count();
            // Alternates row shading; it restarts dark for each ad group's keyword table.
            bool isDarkRow = true;
            totalKeyword += count;

            writer.Write(toHTMLTool.GetKeywordStart());
            foreach (var keyword in items.OrderBy(item => item.Name))
            {
                // With three keywords the rows go dark, light, dark, and the next ad group starts
                // dark again.
                writer.Write(toHTMLTool.GetKeywordDupFormat(keyword, isDarkRow));
                isDarkRow = !isDarkRow;
            }
            writer.Write(toHTMLTool.GetKeywordEnd());
            currentKeyword += count;
        }

        private void ExportAd(IEnumerable<PhoenixAd> items)
        {
            items = GetAllowabledObjects(items);

            int count = items.Count();
            totalIdea += count;

            writer.Write(toHTMLTool.GetAdStart());
            foreach (var keyword in items.OrderBy(item => item.Name))
            {
                writer.Write(toHTMLTool.GetAdDupFormat(keyword));
            }
            writer.Write(toHTMLTool.GetAdEnd());
            currentIdea += count;
        }

        private void ExportSublinkAd(IEnumerable<PhoenixSublinkAd> items)
        {
            items = GetAllowabledObjects(items);

            int count = items.Count();
            // Sublink ads count into the same ad totals as plain ads.
            totalIdea += count;

            writer.Write(toHTMLTool.GetSublinkAdStart());
            foreach (var keyword in items.OrderBy(item => item.Name))
            {
                writer.Write(toHTMLTool.GetSublinkAdDupFormat(keyword));
            }
            writer.Write(toHTMLTool.GetSublinkAdEnd());
            currentIdea += count;
        }

        private void ReportMessage()
        {
            // For example, with 2 of 5 campaigns done, the campaign line gets "2" and "5", and the
            // other lines show counts that are still partial.
            string msg = SR.Exproting_Campaign(GetWidthFixedStr(currentCampaign), GetWidthFixedStr(totalCampaing)) + Environment.NewLine
                       + SR.Exproting_AdGroup(GetWidthFixedStr(currentAdGroup), GetWidthFixedStr(totalAdGroup)) + Environment.NewLine
                       + SR.Exproting_Keyword(GetWidthFixedStr(currentKeyword), GetWidthFixedStr(totalKeyword)) + Environment.NewLine
                       + SR.Exproting_Ad(GetWidthFixedStr(currentIdea), GetWidthFixedStr(totalIdea));
            GarveRel.Shared.TaskRunner.TaskRunnerInstance.ReportMessage(null, msg);
            // Overall progress counts campaigns only; with zero campaigns both values are 0.
            GarveRel.Shared.TaskRunner.TaskRunnerInstance.ReportProgress(null, currentCampaign, totalCampaing);
        }

        private static string GetWidthFixedStr(int value)
        {
            // Plain ToString with no padding, so 7 gives "7" and 120 gives "120".
            return value.ToString();
        }

        /// <summary>
        /// Leaves out objects deleted locally: the Deleted status (3) holds the bit of Adding (1)
        /// too, so both flags are set on it and on no other status.
        /// </summary>
        private static IEnumerable<T> GetAllowabledObjects<T>(IEnumerable<T> semObjects) where T : SEMObjectBase
        {
            // Returns a lazy Where, so the test runs each time the result is enumerated.
            return semObjects.Where(semObject => !(semObject.LocalStatus.HasFlag(SEMObjectStatus.LocalDeleted) && semObject.LocalStatus.HasFlag(SEMObjectStatus.Adding)));
        }
    }
}
