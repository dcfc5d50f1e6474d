using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.Report.PerfOrder
{
    /// <summary>
    /// Names the perf orders of one kind of report at one level object (LevelID 0: the whole
    /// account). Keys with the same level and type are equal.
    /// </summary>
    public class DataPerfOrderKey
    {
        private DataPerfOrderKey(long levelID, SEMObjectPerformanceType perfType)
        {
            LevelID = levelID;
            PerfType = perfType;
        }

        public static DataPerfOrderKey CreateKey(long levelID, SEMObjectPerformanceType perfType)
        {
            return new DataPerfOrderKey(levelID, perfType);
        }

        public long LevelID { get; private set; }

        public SEMObjectPerformanceType PerfType { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as DataPerfOrderKey;
            return other != null && other.LevelID == LevelID && other.PerfType == PerfType;
        }

        public override int GetHashCode()
        {
            return LevelID.GetHashCode() ^ ((int)PerfType * 397);
        }
    }
}
