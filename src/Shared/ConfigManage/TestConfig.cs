/*
 * Plain string settings for tests: two sandbox tokens, a login expiration time and a sandbox URL.
 */
namespace GarveRel.Shared.ConfigManage
{
    public class TestConfig
    {
        public string PhoenixSandBoxToken { get; set; }
        public string BeidouSandBoxToken { get; set; }
        public string LoginExpirationTime { get; set; }
        public string AdMakerSandBoxUrl { get; set; }
    }
}
