namespace GarveRel.Beidou.Design
{
    /// <summary>
    /// Codes of the region entries that the KR region text shows as they are (the whole country,
    /// the province entries and the province-level and city-level city entries); any other region
    /// is shown as its parent. The region list supplied (GeoTargetingsList.txt) holds no region
    /// yet, so these codes are not backed by it: they must be set to the codes that list gives
    /// those entries when it is supplied.
    /// </summary>
    public enum GeoTarget_Code
    {
        VarChina = 0,
        VarProvince = 1,
        VarProvinceLevelCity = 2,
        VarCityLevelCity = 3
    }
}
