/*
 * Tests the Phoenix object model through xUnit facts and theories. They cover keyword quality
 * lookup and the syntax validators for ads, campaigns, accounts, ad groups, keywords, folders and
 * sublinks. They also cover the budget offline time helpers, campaign revert, change tracking, the
 * material status tables, the logged online-service proxy, a report SOAP call and the import
 * column limits. Validator tests share helpers that build a valid object, break one property
 * through reflection and collect the PropertyName of each returned error. Some tests touch shared
 * state: the MaterialStatusEngine singleton, the static PhoenixSandBoxSwitcher.ServiceHost and a
 * dated watch file in the user folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.MaterialStatus;
using GarveRel.SEMObjects;
using com.phoenix.v2;
using Xunit;

namespace GarveRel.Tests
{
    public class PhoenixObjectsTests
    {
        /// <summary>
        /// The same numeric code is looked up in the PC table and in the mobile table, and the two
        /// can disagree: code 12 is expected to give OneStar for PC but None for mobile, while code
        /// 2 gives TwoStar in both.
        /// </summary>
        [Theory]
        [InlineData(12, PhoenixKeywordQualityType.OneStar, PhoenixKeywordQualityType.None)]
        [InlineData(2, PhoenixKeywordQualityType.TwoStar, PhoenixKeywordQualityType.TwoStar)]
        public void PcAndMobileQualityCodesAreReadFromTheirOwnTables(int code, PhoenixKeywordQualityType pc, PhoenixKeywordQualityType mobile)
        {
            Assert.Equal(pc, PhoenixKeywordQualityDefinition.GetPCQualityType(code));
            Assert.Equal(mobile, PhoenixKeywordQualityDefinition.GetMobileQualityType(code));
        }

        /// <summary>
        /// Builds an ad inside an ad group inside a campaign, because the validator reads the
        /// device setting from the parent campaign. PC URLs are filled and mobile URLs are empty,
        /// so a PC or All campaign is valid and an OnlyM campaign is not.
        /// </summary>
        private static PhoenixAd NewAd(DeviceStatus device)
        {
            var campaign = new PhoenixCampaign(1) { Device = device };
            var adGroup = new PhoenixAdGroup(2) { ParentCampaign = campaign };
            return new PhoenixAd(3)
            {
                ParentAdGroup = adGroup,
                Title = "Spring sale",
                Description1 = "Fresh flowers delivered",
                Description2 = "Order today",
                PCLinkUrl = "http://www.example.com/a",
                PCShowUrl = "www.example.com",
                MobileLinkUrl = "",
                MobileShowUrl = ""
            };
        }

        /// <summary>
        /// Runs the ad syntax validator and returns the names of the properties it rejected. The
        /// result is read only when validation failed, because a passing call may leave it null.
        /// </summary>
        private static List<string> AdErrors(PhoenixAd ad)
        {
            IEnumerable<SEMObjectValidationResult> result;
            bool valid = new PhoenixAdSyntaxValidator().TryValidate(ad, out result);
            var properties = valid ? new List<string>() : result.Cast<SEMObjectValidationError>().Select(e => e.PropertyName).ToList();
            // Guards the validator's contract: a true return must come with no errors, and a false
            // return with at least one.
            Assert.Equal(valid, properties.Count == 0);
            return properties;
        }

        [Fact]
        public void AdValidator_AcceptsACompleteAd()
        {
            Assert.Empty(AdErrors(NewAd(DeviceStatus.All)));
        }

        [Theory]
        [InlineData("Title", "")]                      // required
        [InlineData("Title", "^Spring sale")]          // line break first
        [InlineData("Title", "Spring^ sale^ today")]   // more than one line break
        [InlineData("Title", "Sale {} now")]           // empty wildcard
        [InlineData("Description1", "Fresh flowers delivered^")] // line break last
        [InlineData("Description2", "Order^today")]    // no line break allowed at all
        [InlineData("PCShowUrl", "")]                  // PC URLs required for PC campaigns
        [InlineData("PCShowUrl", "www.example-of-a-very-long-show-url.com")] // over 36 bytes
        public void AdValidator_FlagsTheBrokenField(string property, string value)
        {
            var ad = NewAd(DeviceStatus.All);
            // Breaks exactly one property by name through reflection. Each InlineData name must be
            // a public settable string property of PhoenixAd, or GetProperty returns null and the
            // test throws instead of asserting.
            typeof(PhoenixAd).GetProperty(property).SetValue(ad, value, null);

            // Only requires the broken property to be among the errors, so other properties
            // flagged alongside it do not fail the test.
            Assert.Contains(property, AdErrors(ad));
        }

        [Fact]
        public void AdValidator_MobileCampaignChecksMobileUrlsNotPcUrls()
        {
            // With the campaign set to OnlyM, the empty mobile URLs from NewAd become required.
            // The filled PC show URL is no longer checked.
            var ad = NewAd(DeviceStatus.OnlyM);

            List<string> errors = AdErrors(ad);

            Assert.Contains("MobileLinkUrl", errors);
            Assert.Contains("MobileShowUrl", errors);
            Assert.DoesNotContain("PCShowUrl", errors);
        }

        [Fact]
        public void AdValidator_SkipsLocallyDeletedAds()
        {
            // The ad is given a title that would fail validation and is then marked deleted
            // locally. An empty error list shows that deleted ads are not validated at all.
            var ad = NewAd(DeviceStatus.All);
            ad.Title = "";
            ad.LocalStatus = SEMObjectStatus.Deleted;

            Assert.Empty(AdErrors(ad));
        }

        /// <summary>
        /// Budget bounds are inclusive: 50.0 and 300000.0 pass, while 49.99 and 300000.01 fail. A
        /// null budget passes, and the name is checked for being empty and for its byte length.
        /// </summary>
        [Theory]
        [InlineData("Budget", 49.99, false)]
        [InlineData("Budget", 50.0, true)]
        [InlineData("Budget", 300000.0, true)]
        [InlineData("Budget", 300000.01, false)]
        [InlineData("Budget", null, true)]
        [InlineData("Name", "", false)]
        [InlineData("Name", "Flowers", true)]
        [InlineData("Name", "A campaign name over thirty bytes", false)]
        public void CampaignValidator_ChecksNameAndBudgetBounds(string property, object value, bool expected)
        {
            var campaign = new PhoenixCampaign(1);
            IEnumerable<SEMObjectValidationResult> result;

            // Uses the static overload that validates one property and a candidate value without
            // assigning it to the campaign. The fourth argument is passed as null in every case.
            bool valid = PhoenixCampaignSyntaxValidator.TryValidate(campaign, property, value, null, out result);

            Assert.Equal(expected, valid);
            // A valid call must leave the result null, and an invalid one must supply a result.
            Assert.Equal(expected, result == null);
        }

        [Theory]
        [InlineData(1, 49.0, false)]       // daily: 50 to 300000
        [InlineData(1, 300000.0, true)]
        [InlineData(1, 300001.0, false)]
        [InlineData(2, 300.0, false)]      // weekly: 388 to 2100000
        [InlineData(2, 2100000.0, true)]
        [InlineData(0, 10.0, true)]        // no limit: not checked
        public void AccountValidator_ChecksBudgetForItsBudgetType(int budgetType, double budget, bool expected)
        {
            // The budget is both stored on the account and passed as the candidate value, so the
            // check sees the same number either way. BudgetType selects which range applies.
            var account = new PhoenixAccount(1) { Budget = budget, BudgetType = budgetType };
            IEnumerable<SEMObjectValidationResult> result;

            Assert.Equal(expected, new PhoenixAccountSyntaxValidator().TryValidate(account, "Budget", budget, out result));
        }

        [Fact]
        public void BudgetOfflineTimes_CountOnlyBudgetOfflinesOutsideMidnight()
        {
            // Trace: the 10:00 and 15:00 entries on the same day count. The flag 1 entry and the
            // midnight entry are ignored. So the latest time is 15:00 and the number of distinct
            // days is 1.
            var day = new DateTime(2013, 5, 1);
            var times = new[]
            {
                new PhoenixBudgetOfflineTime { flag = 0, time = day.AddHours(10) },
                new PhoenixBudgetOfflineTime { flag = 0, time = day.AddHours(15) },
                new PhoenixBudgetOfflineTime { flag = 1, time = day.AddDays(1).AddHours(9) },  // not a budget offline
                new PhoenixBudgetOfflineTime { flag = 0, time = day.AddDays(2) },               // at hour 0: ignored
            };
            DateTime latest;

            Assert.True(PhoenixCampaignBudgetOfflineTimeUtility.TryGetBudgetLatestOfflineTime(times, out latest));
            Assert.Equal(day.AddHours(15), latest);
            Assert.Equal(1, PhoenixCampaignBudgetOfflineTimeUtility.GetBudgetOfflineTimeDaysCount(times));
            // Skip(2) leaves only the two ignored entries, so nothing qualifies. The method
            // returns false and sets the out value to DateTime.MinValue.
            Assert.False(PhoenixCampaignBudgetOfflineTimeUtility.TryGetBudgetLatestOfflineTime(times.Skip(2).ToArray(), out latest));
            Assert.Equal(DateTime.MinValue, latest);
        }

        [Fact]
        public void BudgetOfflineTimes_DaysCountIsCappedAtSeven()
        {
            // Nine qualifying entries at noon on nine consecutive days would give nine days, but
            // the result is expected to stop at MAX_OFFLINE_TIME_COUNT.
            var times = Enumerable.Range(0, 9)
                .Select(i => new PhoenixBudgetOfflineTime { flag = 0, time = new DateTime(2013, 5, 1 + i, 12, 0, 0) })
                .ToArray();

            Assert.Equal(PhoenixCampaignBudgetOfflineTimeUtility.MAX_OFFLINE_TIME_COUNT,
                PhoenixCampaignBudgetOfflineTimeUtility.GetBudgetOfflineTimeDaysCount(times));
        }

        // Reverting a campaign copies its backup's values onto it: a schedule and offline times
        // added since the backup go again.
        [Fact]
        public void Revert_TakesAwayAScheduleAddedSinceTheBackup()
        {
            // Both campaigns share the same id, name and budget, so the only differences are the
            // schedule and offline times added to the edited one.
            var backup = new PhoenixCampaign(1) { Name = "Roses", Budget = 50 };
            var edited = new PhoenixCampaign(1) { Name = "Roses", Budget = 50 };
            edited.Schedule = new[] { new ScheduleTypeSchedule { weekDay = ScheduleTypeScheduleWeekDay.Mon, startTime = 8, endTime = 20 } };
            edited.BudgetOfflineTime = new[] { new PhoenixBudgetOfflineTime { flag = 0, time = new DateTime(2013, 5, 1, 10, 0, 0) } };

            // CopyValue is called on the backup with the edited campaign as argument, so the data
            // flows from backup to edited.
            backup.CopyValue(edited);

            Assert.Null(edited.Schedule);
            Assert.Null(edited.BudgetOfflineTime);
        }

        // Setting an ad group's sublink ads to null clears them, as it does its keywords.
        [Fact]
        public void AdGroup_SublinkAdsSetToNullAreCleared()
        {
            var adGroup = new PhoenixAdGroup(2);
            // Assigning null is expected to leave an empty collection rather than a null one, so
            // callers can enumerate SublinkAds without a null check.
            adGroup.SublinkAds = null;
            Assert.Empty(adGroup.SublinkAds);
        }

        [Fact]
        public void ChangedItems_OnlyNewAndModifiedNeedServerData()
        {
            // Trace: one campaign marked Nothing, and keywords marked New, Modified and Deleted.
            // The test expects something to have changed, only keywords to need server data, and a
            // change count of 2.
            var changes = new ChangedItemsForAccount
            {
                CampaignItems = new Dictionary<long, SEMObjectServerStatus> { { 1, SEMObjectServerStatus.Nothing } },
                KeywordItems = new Dictionary<long, SEMObjectServerStatus>
                {
                    { 10, SEMObjectServerStatus.New },
                    { 11, SEMObjectServerStatus.Modified },
                    { 12, SEMObjectServerStatus.Deleted }
                }
            };

            Assert.True(changes.HasChangedObject());
            Assert.False(changes.NeedServerCampaignsData());
            Assert.False(changes.NeedServerAdgroupsData());
            Assert.True(changes.NeedServerKeywordsData());
            Assert.Equal(2, changes.GetChangeItemsCount());
        }

        [Fact]
        public void MaterialStatus_UnknownValuesGiveTheErrorMarkers()
        {
            // Status-code lookups are expected to answer "-1" for unknown input. Null, an empty
            // string and an unmatched string all reach that answer.
            Assert.Equal("-1", MaterialStatusEngine.GetCampaignStatusCode(null));
            Assert.Equal("-1", MaterialStatusEngine.GetKeywordStatusCode("no such status"));
            Assert.Equal("-1", MaterialStatusEngine.GetSublinkAdStatusCode(""));
            // The conversion and text lookups answer with the text "status error" instead of
            // throwing.
            Assert.Equal("status error", MaterialStatusEngine.ConvertAdStatusApiValue2Code(null));
            Assert.Equal("status error", MaterialStatusEngine.GetAdGroupStatusText("no such code"));
        }

        // A culture change reloads the status tables; a lookup on another thread meanwhile still
        // finds its status.
        [Fact]
        public void MaterialStatus_LookupDuringACultureReloadFindsTheStatus()
        {
            // Works on the process-wide singleton, so the reloads here affect every other user of
            // MaterialStatusEngine during the test.
            MaterialStatusEngine engine = MaterialStatusEngine.Instance;
            // Reads the private curCultureInfo field through reflection. A rename of that field
            // makes GetField return null and the test fail.
            var loadedFor = typeof(MaterialStatusEngine).GetField("curCultureInfo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Task reloads = Task.Run(() =>
            {
                for (int i = 0; i < 300; i++)
                {
                    // Sets the field to fr-FR before every handler call. Each of the 300 calls
                    // then starts from the same recorded culture and goes through the reload path
                    // again.
                    loadedFor.SetValue(engine, new System.Globalization.CultureInfo("fr-FR"));
                    engine.CultureChangedHandler(null, null);
                }
            });
            // Looks up the text for keyword status "0" again and again on the test thread while
            // the reloads run. Any moment where the tables were missing that entry would surface
            // as a failed assert.
            while (!reloads.IsCompleted)
                Assert.Equal("有效", MaterialStatusEngine.GetKeywordStatusText("0"));
            // Waiting rethrows any exception raised on the reload task, so a failure inside the
            // handler also fails the test.
            reloads.Wait();
        }

        [Fact]
        public void DeviceUtils_PcUrlNeededWhenAnyCampaignShowsOnPc()
        {
            // One campaign that shows on PC is enough to need a PC URL. A list of only OnlyM
            // campaigns does not need one.
            Assert.True(DeviceUtils.CheckPCUrlNeeded(new[] { DeviceStatus.OnlyM, DeviceStatus.All }));
            Assert.False(DeviceUtils.CheckPCUrlNeeded(new[] { DeviceStatus.OnlyM }));
        }

        [Fact]
        public void ServiceProxy_TimesEachCallOfTheOnlineService()
        {
            ISEMOnlineService service = PhoenixServiceProxy.OnlineService;
            // The proxy's watch log is a file named by today's date in the ServiceWatch user
            // folder. It gains lines across runs, so the test compares counts instead of expecting
            // a fresh file.
            string watchFile = Path.Combine(GarveRel.LocationManagement.LocationUtils.GetGenaralUserFolder("ServiceWatch"),
                DateTime.Today.ToString("yyyy-MM-dd") + ".txt");
            int linesBefore = File.Exists(watchFile) ? File.ReadAllLines(watchFile).Length : 0;

            // ResetCancel is used as the probe call, and it should add one line to the log.
            service.ResetCancel();

            Assert.False(service is PhoenixOnlineService);     // an interface proxy, the [WatchHandler] around each call
            // The static property must hand out the same proxy instance each time it is read.
            Assert.Same(service, PhoenixServiceProxy.OnlineService);
            string[] lines = File.ReadAllLines(watchFile);
            Assert.Equal(linesBefore + 1, lines.Length);
            // The logged line carries the method name between tab characters.
            Assert.Contains("\tResetCancel\t", lines.Last());
        }
        /// <summary>
        /// A local stand-in of the API server: answers the server-time URL with a time and each
        /// SOAP call with the given reply, and keeps what it was sent.
        /// </summary>
        private sealed class LocalApi : IDisposable
        {
            /// <summary>
            /// The listener is closed in Dispose, and that ends the background request loop.
            /// </summary>
            private readonly HttpListener listener = new HttpListener();
            public readonly List<string> Paths = new List<string>();
            /// <summary>
            /// Written by the background task on each POST, so after a call they hold the
            /// SOAPAction header and body of the last SOAP request.
            /// </summary>
            public string SoapAction, Body;

            public LocalApi(string soapReply)
            {
                // Binds a TcpListener to port 0 so the system picks a free loopback port. It then
                // releases the port for HttpListener to claim.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                // The /sem/v2 base path is what the report service extends with its own name; the
                // test expects the request at /sem/v2/ReportService.
                Host = "http://127.0.0.1:" + port + "/sem/v2";
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                Task.Run(() =>
                {
                    while (listener.IsListening)
                    {
                        HttpListenerContext context;
                        // GetContext throws once Dispose has closed the listener. Catching that
                        // and returning ends the loop quietly.
                        try { context = listener.GetContext(); } catch { return; }
                        // Records the path of every request, GET and POST alike. The lock is there
                        // because requests are added on the background task.
                        lock (Paths) Paths.Add(context.Request.Url.AbsolutePath);
                        // Requests other than POST get this fixed numeric body as their reply.
                        string reply = "1400000000000";
                        // Only POST requests are treated as SOAP calls: their action and body are
                        // captured and the canned envelope is sent back as XML.
                        if (context.Request.HttpMethod == "POST")
                        {
                            SoapAction = context.Request.Headers["SOAPAction"];
                            using (var reader = new StreamReader(context.Request.InputStream)) Body = reader.ReadToEnd();
                            reply = soapReply;
                            context.Response.ContentType = "text/xml; charset=utf-8";
                        }
                        byte[] bytes = Encoding.UTF8.GetBytes(reply);
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        // Closing the response sends it and frees the client's request before the
                        // loop waits for the next one.
                        context.Response.Close();
                    }
                });
            }

            public string Host { get; private set; }

            public void Dispose() { listener.Close(); }
        }

        /// <summary>
        /// Builds a SOAP envelope whose response header is the given fragment and whose body always
        /// carries report id r-42. Only the header decides whether the call succeeds or reports a
        /// failure.
        /// </summary>
        private static string ReportIdReply(string resHeader)
        {
            return "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Header>" +
                   "<ResHeader xmlns=\"http://api.baidu.com/sem/common/v2\">" + resHeader + "</ResHeader></soap:Header><soap:Body>" +
                   "<getProfessionalReportIdResponse xmlns=\"https://api.baidu.com/sem/sms/v2\"><reportId xmlns=\"\">r-42</reportId>" +
                   "</getProfessionalReportIdResponse></soap:Body></soap:Envelope>";
        }

        private static string RequestReport(LocalApi api)
        {
            // Sets the static service host, so every service created afterwards in the process
            // talks to this local listener.
            PhoenixSandBoxSwitcher.ServiceHost = api.Host;
            // The token is given in plain form here. The body assertions later check how it leaves
            // the client.
            var service = new ReportService { AuthHeaderValue = new AuthHeader { username = "shop-user", password = "secret", token = "raw-token" } };
            // Sends a fixed request: a report type, a seven-day date range, platform and detail
            // level marked as specified, and two performance columns. The method returns the
            // report id parsed from the reply.
            return service.getProfessionalReportId(new ReportRequestType
            {
                reportType = 14, startDate = new DateTime(2013, 5, 1), endDate = new DateTime(2013, 5, 7),
                platformSpecified = true, platform = 1, levelOfDetailsSpecified = true, levelOfDetails = 11,
                performanceData = new[] { "click", "cost" }
            });
        }

        [Fact]
        public void ReportService_SendsTheAuthHeaderAndRequestToTheServiceUrl()
        {
            using (var api = new LocalApi(ReportIdReply("<desc>success</desc><oprs>1</oprs>")))
            {
                // A success header leads to the body's report id being returned unchanged.
                Assert.Equal("r-42", RequestReport(api));

                // Both the service URL path and the quoted SOAPAction value are checked, so a
                // wrong endpoint or operation name fails here.
                Assert.Contains("/sem/v2/ReportService", api.Paths);
                Assert.Equal("\"https://api.baidu.com/sem/sms/v2/ReportService/getProfessionalReportId\"", api.SoapAction);
                Assert.Contains("<username>shop-user</username>", api.Body);
                Assert.DoesNotContain("raw-token", api.Body);        // the token goes out encrypted
                Assert.Contains("<reportType>14</reportType>", api.Body);
                Assert.Contains("<levelOfDetails>11</levelOfDetails>", api.Body);
                Assert.Contains("<performanceData>cost</performanceData>", api.Body);
            }
        }

        [Fact]
        public void ReportService_TokenFailureInTheReplyRaisesTheTokenError()
        {
            // The reply header reports failure code 8415 with zero operations, the case the test
            // name calls a token failure.
            using (var api = new LocalApi(ReportIdReply("<desc>failure</desc><failures><code>8415</code><message>token</message></failures><oprs>0</oprs>")))
            {
                // The shape CommonUtil's retry loops match to resync the clock: an
                // ApplicationException whose inner exception carries the token error text.
                var error = Assert.Throws<System.Reflection.TargetInvocationException>(() => RequestReport(api));
                Assert.IsAssignableFrom<ApplicationException>(error);
                // The inner message must equal the text ErrorUtil gives for code 8415 with an
                // empty second argument. Code that matches on this message and this reply stay in
                // step.
                Assert.Equal(GarveRel.PhoenixManagementObjects.OnlineService.ErrorUtil.GetErrorMessage(8415, string.Empty), error.InnerException.Message);
            }
        }
    
        /// <summary>
        /// Builds one valid object per kind around a shared ad group. The keyword and the sublink
        /// hang off that group, and any kind not named falls to the sublink branch.
        /// </summary>
        private static SEMObjectBase NewValidObject(string kind)
        {
            var adGroup = new PhoenixAdGroup(2) { ParentCampaign = new PhoenixCampaign(1), Name = "unit", MaxPrice = 1.5 };
            switch (kind)
            {
                case "AdGroup": return adGroup;
                case "Keyword": return new PhoenixOrderItem(3) { ParentAdGroup = adGroup, Keyword = "flowers", Price = 0.8, PCLinkUrl = "http://www.example.com" };
                case "Folder": return new PhoenixFolder(4) { Name = "watch" };
                default: return new PhoenixSublinkAd(5) { ParentAdGroup = adGroup, Sublink1 = "roses", Sublink1URL = "http://www.example.com/roses" };
            }
        }

        /// <summary>
        /// Pairs each kind key with its validator. The keys must match those used by NewValidObject
        /// and the InlineData rows, or the lookup throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<string, SEMObjectBaseValidator> SyntaxValidators = new Dictionary<string, SEMObjectBaseValidator>
        {
            { "AdGroup", new PhoenixAdGroupSyntaxValidator() },
            { "Keyword", new PhoenixOrderItemSyntaxValidator() },
            { "Folder", new PhoenixFolderSyntaxValidator() },
            { "Sublink", new PhoenixSubLinkAdSyntaxValidator() },
        };

        private static List<string> SyntaxErrors(string kind, SEMObjectBase obj)
        {
            IEnumerable<SEMObjectValidationResult> result;
            // Same contract as AdErrors: errors are read only on failure, and the bool must agree
            // with whether the list is empty.
            bool valid = SyntaxValidators[kind].TryValidate(obj, out result);
            var properties = valid ? new List<string>() : result.Cast<SEMObjectValidationError>().Select(e => e.PropertyName).ToList();
            Assert.Equal(valid, properties.Count == 0);
            return properties;
        }

        [Theory]
        [InlineData("AdGroup")]
        [InlineData("Keyword")]
        [InlineData("Folder")]
        [InlineData("Sublink")]
        public void SyntaxValidators_AcceptACompleteObject(string kind)
        {
            // Each kind's object from NewValidObject must pass its validator with no errors, as a
            // baseline for the breaking tests.
            Assert.Empty(SyntaxErrors(kind, NewValidObject(kind)));
        }

        [Theory]
        [InlineData("AdGroup", "Name", "")]                                   // required
        [InlineData("AdGroup", "Name", "\u4e2d\u6587\u4e2d\u6587\u4e2d\u6587\u4e2d\u6587\u4e2d\u6587\u4e2d\u6587\u4e2d\u6587\u4e2d\u6587")] // 16 Chinese chars = 32 bytes, over 30
        [InlineData("AdGroup", "MaxPrice", 1000.0)]                           // above 999.99
        [InlineData("AdGroup", "MaxPrice", 0.0)]                              // below 0.01
        [InlineData("Keyword", "Keyword", "")]                                // required
        [InlineData("Keyword", "Keyword", "flowers delivered to your door today!!!!!")] // 41 bytes
        [InlineData("Keyword", "Price", 1000.0)]
        [InlineData("Folder", "Name", "")]                                    // required
        [InlineData("Folder", "Name", "\u4e2d\u6587\u4e2d\u6587\u4e2d\u6587\u4e2d\u6587\u4e2d\u6587\u4e2d\u6587\u4e2d\u6587\u4e2da")] // 31 bytes
        [InlineData("Sublink", "Sublink1", "roses and tulips!")]                // 17 bytes
        public void SyntaxValidators_FlagTheBrokenField(string kind, string property, object value)
        {
            var obj = NewValidObject(kind);
            // Looks first among public instance properties declared on the object's own type and
            // falls back to a search that includes inherited ones. A name redeclared on the
            // derived type therefore resolves to the derived property.
            var info = obj.GetType().GetProperty(property, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly) ?? obj.GetType().GetProperty(property);
            // The value arrives boxed from InlineData, so numeric rows must be doubles to fit the
            // MaxPrice and Price properties.
            info.SetValue(obj, value, null);

            Assert.Contains(property, SyntaxErrors(kind, obj));
        }

        [Fact]
        public void SyntaxValidators_SkipObjectsDeletedLocally()
        {
            // The keyword is given two faults at once, an empty keyword and a price of 1000,
            // before being marked deleted. No errors shows that the deleted check comes before any
            // field check.
            var keyword = (PhoenixOrderItem)NewValidObject("Keyword");
            keyword.Keyword = "";
            keyword.Price = 1000;
            keyword.LocalStatus = SEMObjectStatus.Deleted;

            Assert.Empty(SyntaxErrors("Keyword", keyword));
        }

        [Theory]
        [InlineData(PhoenixAdProperty.Title, "Spring sale", true, 50)]
        [InlineData(PhoenixAdProperty.PCShowUrl, "www.example-of-a-very-long-show-url.com", false, 36)]
        [InlineData(PhoenixAdProperty.Pause, "anything at all, as long as it likes", true, 0)]
        public void ImportValidation_ChecksTheAdColumnLimits(PhoenixAdProperty property, string value, bool valid, int max)
        {
            int maxLength;
            // IsValidLength also reports the column's limit through the out value. For Pause that
            // limit is 0 and any text is accepted.
            Assert.Equal(valid, GarveRel.PhoenixManagementObjects.Design.ImportManager.ImportValidation.IsValidLength(property, value, out maxLength));
            Assert.Equal(max, maxLength);
        }

        [Theory]
        [InlineData(PhoenixKeywordProperty.Keyword, "\u4e2d\u6587\u4e2d\u6587\u4e2d\u6587\u4e2d\u6587\u4e2d\u6587\u4e2d\u6587\u4e2d\u6587\u4e2d\u6587\u4e2d\u6587\u4e2d\u6587\u4e2d", false, 40)] // 21 Chinese chars = 42 bytes
        [InlineData(PhoenixKeywordProperty.AdGroupName, "unit", true, 30)]
        public void ImportValidation_ChecksTheKeywordColumnLimitsInBytes(PhoenixKeywordProperty property, string value, bool valid, int max)
        {
            int maxLength;
            // The keyword limit of 40 and the ad group name limit of 30 are counted in bytes, so
            // 21 two-byte characters are rejected even though they are only 21 characters.
            Assert.Equal(valid, GarveRel.PhoenixManagementObjects.Design.ImportManager.ImportValidation.IsValidLength(property, value, out maxLength));
            Assert.Equal(max, maxLength);
        }
}
}
