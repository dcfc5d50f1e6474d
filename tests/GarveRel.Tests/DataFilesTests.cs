using System;
using System.Linq;
using GarveRel.Beidou.Design.BaseControl.BeidouObjectToPreview;
using GarveRel.Beidou.Manager;
using GarveRel.Beidou.OnlineService.UploadError;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.MaterialStatus;
using GarveRel.Search.AdManagement.KeywordsAssemble;
using PhoenixPreview = GarveRel.PhoenixManagementObjects.Design.AdPreviewTemplateDefinition;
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

        // The Beidou region list's type column gives each region its level, and a saved line keeps it.
        [Theory]
        [InlineData("1", GarveRel.Beidou.GeoTarget.GeoType.Area)]
        [InlineData("2", GarveRel.Beidou.GeoTarget.GeoType.Province)]
        [InlineData("3", GarveRel.Beidou.GeoTarget.GeoType.City)]
        public void BeidouGeoTargetingsList_TypeColumnGivesTheLevel(string type, GarveRel.Beidou.GeoTarget.GeoType level)
        {
            var engine = GarveRel.Beidou.GeoTarget.GeoTargetEngine.Instance;
            var read = typeof(GarveRel.Beidou.GeoTarget.GeoTargetEngine).GetMethod("GetGeoTypeByStr", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Assert.Equal(level, read.Invoke(engine, new object[] { type }));
            Assert.StartsWith(type + "\t", engine.GetLine(new GarveRel.Beidou.GeoTarget.GeoTarget(5, level, 2, "x")));
        }

        // The quick account build offers the home regions (c0's areas) and the ones abroad (c1) as
        // groups of regions.
        [Fact]
        public void GeoTargetingsList_GivesTheAccountBuildItsRegionGroups()
        {
            var groups = GarveRel.PhoenixManagementObjects.AO.AOCwGeoTargetEngine.Instance.GeoTargets;

            Assert.Equal(new[] { 1000, 2000, 200000, 300000 }, groups.SelectMany(g => g.Children).Select(r => r.Code));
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
            // The trade tree holds the trades the code counts as its own.
        [Fact]
        public void BeidouTradeLists_HoldTheOwnTrades()
        {
            Assert.True(BeidouTradeEngine.Instance.StaticTradeDict.ContainsKey(260));
            Assert.True(BeidouTradeEngine.Instance.IsBaiduOwnTrade(260));
            Assert.False(BeidouTradeEngine.Instance.IsMobileOnlyTrade(260));
        }

        // Each mobile OS type lands in its own dictionary.
        [Fact]
        public void BeidouMobileOSList_SortsByOSType()
        {
            Assert.Equal(MobileOSType.iOS, BeidouMobileOSEngine.Instance.StaticiOSDict[1].OSType);
            Assert.Equal(MobileOSType.Android, BeidouMobileOSEngine.Instance.StaticAndroidDict[2].OSType);
        }

        // Each AO idea text takes as many values as its idea class passes it.
        [Theory]
        [InlineData(102, 2)]
        [InlineData(201, 3)]
        [InlineData(-103, 3)]
        [InlineData(-104, 1)]
        [InlineData(202, 2)]
        [InlineData(-202, 4)]
        [InlineData(3031, 1)]
        [InlineData(301, 1)]
        public void AOIdeaMapping_TextsTakeTheValuesGiven(long id, int count)
        {
            object[] values = new object[count];
            for (int i = 0; i < count; i++)
                values[i] = "v" + i;
            string text = string.Format(AOIdeaDisplayMappings.Instance.GetIdeaDisplayText(id), values);
            Assert.Contains("v" + (count - 1), text);
        }

        [Fact]
        public void PriceWords_LoadOneWordPerLine()
        {
            string[] words = AssembleWordsUtility.GetPriceWordsArray();
            Assert.NotEmpty(words);
            Assert.All(words, w => Assert.True(w.IndexOfAny(new[] { '\r', '\n' }) < 0));
        }

        // The creative preview fills the middle section of its template and leaves the page
        // head around it.
        [Fact]
        public void BeidouAdTemplate_FillsTheCreative()
        {
            Type type = typeof(BeidouAdToPreviewBase).Assembly.GetType("GarveRel.Beidou.Design.BaseControl.BeidouObjectToPreview.BeidouAdToPreview");
            BeidouAdToPreviewBase preview = (BeidouAdToPreviewBase)Activator.CreateInstance(type, true);
            string html = preview.GetBeidouObjectHTML("T<1>", "img.png", "D1", "D2", "show.example", "http://link.example/");
            Assert.Contains("<html>", html);
            Assert.Contains("T&lt;1&gt;", html);
            Assert.Contains("href=\"http://link.example/\"", html);
            Assert.Contains("src=\"img.png\"", html);
        }

        // The preview page keeps the template's page end after the creative.
        [Fact]
        public void BeidouAdTemplate_KeepsThePageEnd()
        {
            Type type = typeof(BeidouAdToPreviewBase).Assembly.GetType("GarveRel.Beidou.Design.BaseControl.BeidouObjectToPreview.BeidouAdToPreview");
            BeidouAdToPreviewBase preview = (BeidouAdToPreviewBase)Activator.CreateInstance(type, true);
            Assert.EndsWith("</html>", preview.GetBeidouObjectHTML("T", "img.png", "D1", "D2", "show.example", "http://link.example/").TrimEnd());
        }

        [Fact]
        public void BeidouPreviewTemplates_HoldTheirPlaceholders()
        {
            Assert.Contains("{title}", GarveRel.Beidou.Design.AdPreviewTemplateDefinition.PreviewTempStr_Normal_PC());
            Assert.Contains("{mobileLinkUrl}", GarveRel.Beidou.Design.AdPreviewTemplateDefinition.PreviewTempStr_Normal_Mobile());
            Assert.Contains("{App_Preview_Bg}", GarveRel.Beidou.Design.AdPreviewTemplateDefinition.PreviewTempStr_Normal_APP());
        }
            // Every Phoenix preview style finds its template, with the ad's placeholders in it.
        [Fact]
        public void PhoenixPreviewTemplates_HoldTheirPlaceholders()
        {
            string[] templates =
            {
                PhoenixPreview.PreviewTempStr_Normal_PP(), PhoenixPreview.PreviewTempStr_Normal_PPIM(),
                PhoenixPreview.PreviewTempStr_Normal_Right(), PhoenixPreview.PreviewTempStr_Normal_PP_Sec(),
                PhoenixPreview.PreviewTempStr_Normal_PPIM_Sec(), PhoenixPreview.PreviewTempStr_Normal_Right_Sec(),
                PhoenixPreview.PreviewTempStr_Sublink_PP(), PhoenixPreview.PreviewTempStr_Sublink_PPIM(),
                PhoenixPreview.PreviewTempStr_Sublink_PP_Sec(), PhoenixPreview.PreviewTempStr_Sublink_PPIM_Sec(),
            };
            Assert.All(templates, t => Assert.Contains("{title}", t));
            Assert.Contains("{mobileLinkUrl}", PhoenixPreview.PreviewTempStr_Normal_Mobile());
            Assert.Contains("{mobileLinkUrl}", PhoenixPreview.PreviewTempStr_Normal_Mobile_Sec());
            Assert.Contains("{sublinkNames}", PhoenixPreview.PreviewTempStr_Sublink_PP());
        }
    }
}
