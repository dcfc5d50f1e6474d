/*
 * Four exit choices numbered 0 to 3, with SaveToFile as the default.
 */
namespace GarveRel.Search.AdManagement.KR.KRG
{
    public enum UserChooseExitWay
    {
        SaveToFile,
        SaveToAccount,
        BackToKR,
        DirectlyClose
    }
}
