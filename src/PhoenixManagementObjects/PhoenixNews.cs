using System;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// One news item of the editor's news service, as it is shown and kept on this machine:
    /// the service's fields, and whether the user has seen it (ClientStatus).
    /// </summary>
    public class PhoenixNews
    {
        public long ID { get; set; }
        public string Title { get; set; }
        public string Summary { get; set; }
        public string Link { get; set; }
        public int Weight { get; set; }
        public string Color { get; set; }
        public bool IsBold { get; set; }
        public NewsStatus Status { get; set; }
        public NewsClientStatus ClientStatus { get; set; }
        public DateTime AddDate { get; set; }
        public DateTime UpdateDate { get; set; }
        /// <summary>When this machine first took the item in; a row read back keeps its stored date.</summary>
        public DateTime ClientAddDate { get; set; } = DateTime.Now;
    }
}
