/*
 * Checks DeepEquals on arrays. Items compare by their values, in order and in count, and a null
 * array counts as equal to an empty one.
 */
using com.phoenix.v2;
using GarveRel.Shared.Extension;
using Xunit;

namespace GarveRel.Tests
{
    public class SharedExtensionTests
    {
        private static ScheduleType Schedule(int weekDay, int startHour, int endHour)
        {
            return new ScheduleType { weekDay = weekDay, startHour = startHour, endHour = endHour };
        }

        [Fact]
        public void DeepEqualsComparesProxyItemsByTheirValues()
        {
            // The ScheduleType items are separate objects, so equality here can only come from
            // their weekDay and hour values.
            ScheduleType[] saved = { Schedule(1, 8, 20), Schedule(2, 8, 20) };
            Assert.True(saved.DeepEquals(new[] { Schedule(1, 8, 20), Schedule(2, 8, 20) }));
            Assert.False(saved.DeepEquals(new[] { Schedule(1, 8, 20), Schedule(2, 9, 20) }));
            Assert.False(saved.DeepEquals(new[] { Schedule(1, 8, 20) }));
        }

        [Fact]
        public void DeepEqualsTakesNullAndEmptyListsAsNoValue()
        {
            Assert.True(((string[])null).DeepEquals(new string[0]));
            Assert.False(((string[])null).DeepEquals(new[] { "word" }));
            Assert.False(new[] { "a", "b" }.DeepEquals(new[] { "b", "a" }));
        }
    }
}
