/*
 * Nullable totals and averages for one block of performance figures, read from a data reader or
 * merged from another instance. AddSimplePerfData sums the counts, then derives the averages from
 * the new totals. ConvertFromReader maps columns of the same names and turns database nulls into
 * null.
 */
using System;
using System.Data;

namespace GarveRel.SEMObjects
{
    public class SEMObjectSimplePerfBase
    {
        public long? Clicks
        { get; set; }

        public double? Cost
        { get; set; }

        public long? Impressions
        { get; set; }

        public double? AvgCPC
        { get; set; }

        public double? CTR
        { get; set; }

        public double? AvgCPM
        { get; set; }

        public double? AvgPosition
        { get; set; }

        public long? Conversion
        { get; set; }

        /// <summary>
        /// Uses lifted nullable arithmetic: if either side of a sum is null, the total becomes
        /// null, and an average computed from a null total is null as well. The sums are updated
        /// before the averages, and AvgPosition relies on that order to recover the old impression
        /// count. Example: 100 impressions at position 2 plus 300 at position 4 gives (2*100 +
        /// 4*300) / 400 = 3.5.
        /// </summary>
        public void AddSimplePerfData(SEMObjectSimplePerfBase item)
        {
            Clicks = Clicks + item.Clicks;
            Cost = Cost + item.Cost;
            Impressions = Impressions + item.Impressions;
            Conversion = Conversion + item.Conversion;
            // Example: a Cost of 50 over 20 clicks and 400 impressions gives AvgCPC 2.5, CTR 0.05
            // and AvgCPM 50 * 1000 / 400 = 125. A zero divisor yields 0.0 instead.
            AvgCPC = Clicks != 0 ? Cost * 1.0 / Clicks : 0.0;
            CTR = Impressions != 0 ? Clicks * 1.0 / Impressions : 0.0;
            AvgCPM = Impressions != 0 ? Cost * 1000.0 / Impressions : 0.0;
            // Impression-weighted average of the two items' positions.
            AvgPosition = Impressions != 0 ? (AvgPosition * (Impressions - item.Impressions) + item.AvgPosition * item.Impressions) / Impressions : 0.0;
        }

        public static SEMObjectSimplePerfBase ConvertFromReader(IDataReader reader)
        {
            var spData = new SEMObjectSimplePerfBase();
            if (reader["AvgCPC"] == DBNull.Value)
            {
                spData.AvgCPC = null;
            }
            else
            {
                spData.AvgCPC = Convert.ToDouble(reader["AvgCPC"]);
            }
            if (reader["Clicks"] == DBNull.Value)
            {
                spData.Clicks = null;
            }
            else
            {
                spData.Clicks = Convert.ToInt64(reader["Clicks"]);
            }
            if (reader["Cost"] == DBNull.Value)
            {
                spData.Cost = null;
            }
            else
            {
                spData.Cost = Convert.ToDouble(reader["Cost"]);
            }
            if (reader["AvgCPM"] == DBNull.Value)
            {
                spData.AvgCPM = null;
            }
            else
            {
                spData.AvgCPM = Convert.ToDouble(reader["AvgCPM"]);
            }
            if (reader["CTR"] == DBNull.Value)
            {
                spData.CTR = null;
            }
            else
            {
                spData.CTR = Convert.ToDouble(reader["CTR"]);
            }
            if (reader["Impressions"] == DBNull.Value)
            {
                spData.Impressions = null;
            }
            else
            {
                spData.Impressions = Convert.ToInt64(reader["Impressions"]);
            }
            if (reader["AvgPosition"] == DBNull.Value)
            {
                spData.AvgPosition = null;
            }
            else
            {
                spData.AvgPosition = Convert.ToDouble(reader["AvgPosition"]);
            }
            return spData;
        }
    }
}
