namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// The level negative keywords of an import are taken at: the campaign, the ad (ad group),
    /// the keyword, or the RF level the Beidou bulk input uses.
    /// </summary>
    public enum NegativeLevel
    {
        Ad,
        Campaign,
        KeywordLevel,
        RF
    }
}
