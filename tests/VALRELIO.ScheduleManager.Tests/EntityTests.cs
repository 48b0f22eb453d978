/*
 * Checks that enum-like entity items are found by name, by code and by a cast from a code, and the
 * order in which they are listed. The assembly attribute below makes xUnit run the test classes
 * one after another.
 */
using System.Linq;

using Xunit;

using VALRELIO.ScheduleManager.Entities;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VALRELIO.ScheduleManager.Tests
{
    public class EntityTests
    {
        [Fact]
        public void EnumItemIsFoundByNameAndByCodeBeforeItsClassIsRead()
        {
            Assert.Same(StateList.Pause, StateList.Parser("Pause"));
            Assert.Equal("LastWeek", WeekMonth.ValueOf("-1").ToString());
            Assert.Same(TaskDay.lastDayOfMonth, (TaskDay)"-1");
            // A name that matches no item gives null, not an exception.
            Assert.Null(TaskExecuteStatus.Parser("Failure"));
        }

        [Fact]
        public void EnumItemsAreListedInDeclaredOrder()
        {
            Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "0" }, TaskWeek.GetEnumItems().Select(w => (string)w));
            Assert.Equal(new[] { "Once", "Day", "Week", "Month" }, EnumCyclicalType.GetEnumItems().Select(c => c.Name));
        }
    }
}
