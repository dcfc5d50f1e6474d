using GarveRel.Beidou.OnlineService.UploadError;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.MaterialStatus;
using Xunit;

namespace GarveRel.Tests
{
    public class DataFilesTests
    {
        // The status maps give every Phoenix object type its statuses, and hold the API values
        // that the IsActive rules of keywords, monitors and ads look up.
        [Fact]
        public void PhoenixStatusMaps_LoadWithTheValuesLookedUp()
        {
            MaterialStatusEngine engine = MaterialStatusEngine.Instance;
            Assert.NotEmpty(engine.DicCampaignCode2Text);
            Assert.NotEmpty(engine.DicAdGroupCode2Text);
            Assert.NotEmpty(engine.DicSublinkAdCode2Text);
            Assert.Equal("45", engine.DicKeywordStatusApiVaule2Code["45"]);
            Assert.NotEqual("0", engine.DicKeywordStatusApiVaule2Code["待激活"]);
            Assert.Equal("54", engine.DicAdApiVaule2Code["54"]);
            Assert.Equal("有效", engine.DicKeywordStatusCode2Text["0"]);
        }

        // Sign-in keeps only the roles the list knows; every role the stand-in server hands out
        // has a level, and its case does not matter.
        [Theory]
        [InlineData("CUSTOMER")]
        [InlineData("beidou_wangmeng")]
        [InlineData("BEIDOU_PM")]
        public void RoleList_GivesEachServerRoleALevel(string role)
        {
            Assert.NotEqual(-1, PhoenixRoleMapEngine.Instance.GetLevelByRole(role));
        }

        // Region API values from the server become region codes, and the abroad marker expands
        // to both overseas regions.
        [Fact]
        public void GeoTargetingsList_MapsServerRegions()
        {
            Assert.Equal(new[] { "1000", "2000" }, PhoenixUtility.ConvertServerApiValue2CodeV2(new[] { 1000, 2000 }));
            Assert.Equal(new[] { "200000", "300000" }, PhoenixUtility.ConvertServerApiValue2Code(new[] { "国外" }));
            Assert.Equal(new[] { "1000" }, PhoenixUtility.ConvertCode2ApiValue(new[] { "1000" }));
        }

        // An error code from the server gets its text; an unknown one falls back to the general error.
        [Fact]
        public void PhoenixUploadErrorList_GivesTextsForServerCodes()
        {
            Assert.Equal("用户名或密码错误", PhoenixUploadErrorEngine.Instance.GetErrorMessage(8202, string.Empty));
            Assert.Equal(PhoenixUploadErrorEngine.Instance.GetErrorMessage(1, string.Empty),
                PhoenixUploadErrorEngine.Instance.GetErrorMessage(424242, string.Empty));
        }

        [Fact]
        public void BeidouUploadErrorLists_Load()
        {
            Assert.Equal(8202, BeidouUploadErrorEngine.Instance.GetUploadErrorByCode(8202).Code);
            Assert.Equal(1, BeidouUploadErrorEngine.Instance.GetUploadErrorByCode(424242).Code);
            Assert.False(BeidouNeedRetryUploadErrorEngine.Instance.NeedRetry(8202));
        }
    }
}
