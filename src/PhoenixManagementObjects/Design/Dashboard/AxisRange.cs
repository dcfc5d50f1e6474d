/*
 * Pairs a start and end value of any type, which only the constructor sets.
 */
namespace GarveRel.PhoenixManagementObjects.Design.Dashboard
{
    public class AxisRange
    {
        public object Start { get; private set; }
        public object End { get; private set; }

        /// <summary>
        /// Stores both values as given, with no check for null or matching types.
        /// </summary>
        public AxisRange(object s, object e)
        {
            Start = s;
            End = e;
        }
    }
}
