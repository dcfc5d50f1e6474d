/*
 * Defines analysis kinds, with 0 reserved for Null, and nine indicator codes numbered explicitly
 * from 0 to 8.
 */
namespace GarveRel.Search.AdManagement.DataAnalysis
{
    public enum AnalysisType
    {
        Null = 0,
        Exposure = 1,
        Conversion,
        General,
    }

    public enum IndicatorType
    {
        Expression = 0,
        Click = 1,
        CTR = 2,
        CPM = 3,
        CPC = 4,
        Consumption = 5,
        Conversion = 6,
        CVR = 7,
        CPA = 8,
    }
}
