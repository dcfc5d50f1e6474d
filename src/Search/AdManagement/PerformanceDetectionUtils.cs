using System.Diagnostics;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// One PerformanceDetector for the whole program, for timing start-up steps: Start, Mark after
    /// each step, ShowRecords at the end. The calls only run in a build that defines
    /// PERFORMANCE_DETECTION; otherwise the compiler leaves them out.
    /// </summary>
    static class PerformanceDetectionUtils
    {
        private static readonly PerformanceDetector detector = new PerformanceDetector();

        [Conditional("PERFORMANCE_DETECTION")]
        public static void Start()
        {
            detector.Start();
        }

        [Conditional("PERFORMANCE_DETECTION")]
        public static void Mark(string description)
        {
            detector.Mark(description);
        }

        [Conditional("PERFORMANCE_DETECTION")]
        public static void ShowRecords()
        {
            detector.ShowRecords();
        }
    }
}
