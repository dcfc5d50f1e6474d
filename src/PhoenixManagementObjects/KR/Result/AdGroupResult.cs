/*
 * Plain data holder for an ad group's ID, its name, the isNewAgroup flag and its keywords.
 */
namespace GarveRel.PhoenixManagementObjects.KR.Result
{
    public class AdGroupResult
    {
        public long adgroupID { get; set; }
        public string adGroupName { get; set; }
        public bool isNewAgroup { get; set; }
        public string[] keywords { get; set; }
    }
}
