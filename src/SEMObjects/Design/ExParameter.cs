namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Settings of an import beyond its template: whether negative keywords are read, at which
    /// level and of which kind, whether they belong to campaigns, and whether the file is a
    /// basic report.
    /// </summary>
    public class ExParameter
    {
        public bool Negative { get; set; }

        public NegativeLevel NegativeLevel { get; set; }

        public NegativeType NegativeType { get; set; }

        public bool CampaignLevel { get; set; }

        public bool isBasicReport { get; set; }
    }
}
