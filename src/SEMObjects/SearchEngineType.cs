/*
 * Engine codes: All is 0, and the named engines use 4 to 9.
 */
namespace GarveRel.SEMObjects
{
    public enum SearchEngineType
    {
        Phoenix = 0x04,
        Beidou = 0x05,
        All = 0x00,
        BaiduBravo = 0x06,
        Bes = 0x07,
        Semo = 0x08,
        Google = 0x09
    }
}
