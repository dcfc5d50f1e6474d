/*
 * Numbers six properties 0 to 5, from Name to ExampleWords.
 */
namespace GarveRel.PhoenixManagementObjects
{
    public enum EosSecondBusinessProperty
    {
        Name = 0,
        FirstBuzName = 1,
        ParentTradeName = 2,
        Weight = 3,
        WordCount = 4,
        ExampleWords = 5
    }
}
