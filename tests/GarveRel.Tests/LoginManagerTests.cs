/*
 * Tests LoginManager's password check and its registration of the online services against the
 * program's settings. The constructor creates an OnlineJobsTests only for the setup its own
 * constructor performs, so that setup runs before every test here. The timeout test changes shared
 * configuration slots and restores them in finally.
 */
using System.Collections.Generic;
using com.phoenix.v2;
using GarveRel.Beidou.OnlineService.Manager;
using GarveRel.OptionConfig;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.Shared.ConfigManage;
using Xunit;

namespace GarveRel.Tests
{
    /// <summary>
    /// The sign-in job of LoginManager against the stand-in server, started and joined to the
    /// program's settings as OnlineJobsTests does it.
    /// </summary>
    public class LoginManagerTests
    {
        public LoginManagerTests()
        {
            // The instance is thrown away; only its constructor's side effects matter.
            new OnlineJobsTests();
        }

        [Fact]
        public void ASignInTheServerRefusesIsPassedOnToTheCaller()
        {
            PhoenixUser user = new PhoenixUser("alice", "bob-pass-2");
            bool isToken = false;
            int[] roles;
            IEnumerable<AccountList> accounts, wmAccounts;

            // The server's refusal reaches the caller as a SEMObjectOnlineServiceException, not as
            // a false result or empty out values.
            Assert.Throws<SEMObjectOnlineServiceException>(() => LoginManager.CheckUserPwd(user, ref isToken, out roles, out accounts, out wmAccounts, true));
        }

        [Fact]
        public void TheOnlineServicesTakeTheirTimeOutsFromTheirOwnEngineSlots()
        {
            EngineSandBoxSection slots = ConfigService.GetConfigService<IFileConfig>().GetUserConfig<EngineSandBoxSection>();
            // The original timeouts are saved because the slots belong to the shared user
            // configuration, and changes would leak into other tests.
            int phoenix = slots.AllMappings[0].TimeOut, beidou = slots.AllMappings[1].TimeOut;
            slots.AllMappings[0].TimeOut = 45;
            slots.AllMappings[1].TimeOut = 75;
            try
            {
                LoginManager.RegisterOnlineService();

                // Slot timeouts are in seconds and the services hold milliseconds. Slot 0 feeds
                // Phoenix (45 becomes 45000) and slot 1 feeds Beidou (75 becomes 75000).
                Assert.Equal(45000, PhoenixOnlineService.OnlineService.OnlineTimeOut);
                Assert.Equal(75000, BeidouOnlineService.OnlineService.OnlineTimeOut);
                Assert.Equal(100, PhoenixOnlineService.OnlineService.MaxNumberOfKeywordsInBatch);
            }
            finally
            {
                slots.AllMappings[0].TimeOut = phoenix;
                slots.AllMappings[1].TimeOut = beidou;
                // The services are restored directly as well, because RegisterOnlineService has
                // already copied the test values into them.
                PhoenixOnlineService.OnlineService.OnlineTimeOut = phoenix * 1000;
                BeidouOnlineService.OnlineService.OnlineTimeOut = beidou * 1000;
            }
        }
    }
}
