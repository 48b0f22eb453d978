/*
 * Drives MainTaskUIController as the task page does. Each test builds a TaskInfo for the sample
 * AppendText template, creates it through CreateTask, and finds its id by listing the grid
 * filtered on its name. It then reads back the task, its trigger or the grid. Every name carries a
 * new GUID, so a name filter finds only the test's own tasks among those other tests created. As
 * in RunTests, the constructor registers the sample assembly before each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xunit;

using VALRELIO.Runtime.WebUI.Query;
using VALRELIO.ScheduleManager.Controllers;
using VALRELIO.ScheduleManager.Entities;

namespace VALRELIO.ScheduleManager.Tests
{
    public class TaskTests
    {
        /// <summary>
        /// Parameter names in the template's declared order. CreateTask pairs them by position with
        /// the comma-separated values, so "out.txt,hello,2" gives FilePath out.txt, Text hello and
        /// Times 2.
        /// </summary>
        private const string ParamNames = "FilePath,Text,Times";

        private readonly MainTaskUIController mainTask = new MainTaskUIController();

        public TaskTests()
        {
            Sample.Register();
        }

        /// <summary>
        /// A task at 09:30 on the given trigger category; tests change the fields they need before
        /// creating it.
        /// </summary>
        internal static TaskInfo NewTask(string triggerCategory)
        {
            return new TaskInfo
            {
                TaskName = "task-" + Guid.NewGuid().ToString("N"),
                TaskTemplateName = "AppendText",
                TriggerCategory = triggerCategory,
                Hour = 9,
                Minute = 30
            };
        }

        /// <summary>
        /// Index is zero-based: Plan(2, 1) is the second page of two rows, which holds the third
        /// row.
        /// </summary>
        internal static QueryPlan Plan(int size, int index)
        {
            return new QueryPlan { QueryEntity = "VALRELIO.ScheduleManager.Task", Size = size, Index = index };
        }

        private List<PersistentTaskInfo> List(string taskName, string taskStatus, string isManual)
        {
            // A null filter selects nothing out; isManual is passed as the text "true" or "false".
            return mainTask.getTaskList(Plan(100, 0), taskName, taskStatus, isManual).Rows.Cast<PersistentTaskInfo>().ToList();
        }

        /// <summary>
        /// Creates the task through the page and gives its id.
        /// </summary>
        internal static string Create(MainTaskUIController mainTask, TaskInfo task, string paramValue)
        {
            // An empty string means the task was accepted; otherwise it is the host's message, as
            // the last test shows.
            Assert.Equal("", mainTask.CreateTask(task, paramValue, ParamNames));
            // Single fails the test unless exactly one task has the name.
            return mainTask.getTaskList(Plan(1, 0), task.TaskName, null, null).Rows.Cast<PersistentTaskInfo>().Single().TaskId;
        }

        private string Create(TaskInfo task)
        {
            return Create(mainTask, task, "out.txt,hello,2");
        }

        private TriggerTime TriggerOf(TaskInfo task)
        {
            // The tests expect a task to hold exactly one trigger.
            return mainTask.GetTask(Create(task)).TriggerTime.Single();
        }

        [Fact]
        public void CreateTaskStoresTheTaskFromItsTemplate()
        {
            TaskInfo task = NewTask("PeriodFromDay");

            Assert.Equal("", mainTask.CreateTask(task, "out.txt,hello,2", ParamNames));

            PersistentTaskInfo listed = List(task.TaskName, null, null).Single();
            Assert.Equal("AppendText", listed.TaskTemplateName);
            Assert.Equal("追加文本", listed.TypeAlias);
            Assert.Same(StateList.Idle, listed.TaskStatus);
            // The daily trigger keeps the task's 09:30 as its time of day.
            Assert.Equal(new TimeSpan(9, 30, 0), listed.NextFireTime.TimeOfDay);
            Assert.True(listed.NextFireTime > DateTime.Now);
        }

        [Fact]
        public void UpdateTaskChangesTheTaskItsTriggerAndItsParameters()
        {
            string id = Create(NewTask("PeriodFromDay"));
            // A weekly category without a Period gives a DayOfWeek trigger; with one it gives
            // JumpWeek, as a later test shows.
            TaskInfo changed = NewTask("PeriodFromWeek");
            changed.Description = "每周三";
            changed.DaysOfWeek.Add((int)DayOfWeek.Wednesday);

            // Only Times is given, so Times becomes "3" while Text keeps its stored "hello"; the
            // trigger is replaced as well.
            Assert.Equal("", mainTask.UpdateTask(id, changed, "3", "Times"));

            PersistentTaskInfo task = mainTask.GetTask(id);
            Assert.Equal(changed.TaskName, task.TaskName);
            Assert.Equal("每周三", task.Description);
            Assert.Equal("DayOfWeek", task.TriggerTime.Single().TriggerType);
            Assert.Equal(DayOfWeek.Wednesday, task.NextFireTime.DayOfWeek);
            Assert.Equal("3", task.Args.Single(a => a.Key == "Times").Value);
            Assert.Equal("hello", task.Args.Single(a => a.Key == "Text").Value);
        }

        [Fact]
        public void DeleteTaskRemovesTheTask()
        {
            TaskInfo task = NewTask("PeriodFromDay");
            string id = Create(task);

            mainTask.DeleteTask(id);

            Assert.Empty(List(task.TaskName, null, null));
        }

        [Fact]
        public void PauseTaskPausesTheTask()
        {
            string id = Create(NewTask("PeriodFromDay"));

            mainTask.PauseTask(id);

            Assert.Equal("Pause", mainTask.GetTaskStatus(id));
        }

        [Fact]
        public void ContinueTaskLetsAPausedTaskGoOn()
        {
            string id = Create(NewTask("PeriodFromDay"));
            mainTask.PauseTask(id);

            mainTask.ContinueTask(id);

            Assert.Equal("Idle", mainTask.GetTaskStatus(id));
            Assert.True(mainTask.GetTask(id).NextFireTime > DateTime.Now);
        }

        [Fact]
        public void GetTaskStatusGivesTheStatusOfANewTask()
        {
            Assert.Equal("Idle", mainTask.GetTaskStatus(Create(NewTask("PeriodFromDay"))));
        }

        [Fact]
        public void GetTaskGivesTheTaskWithItsTriggerAndArguments()
        {
            TaskInfo task = NewTask("PeriodFromDay");
            task.IntervalDays = 2;
            task.IsParallel = true;
            task.UserName = "admin";

            PersistentTaskInfo found = mainTask.GetTask(Create(task));

            Assert.Equal(task.TaskName, found.TaskName);
            Assert.True(found.IsParallel);
            Assert.Equal("admin", found.UserName);
            Assert.Equal(2, found.TriggerTime.Single().IntervalDays);
            // TriggerDateTime is today at the trigger's time of day even when that time has
            // passed. A one-time task's is its own date at that time, three days ahead here.
            Assert.Equal(DateTime.Today.AddHours(9).AddMinutes(30), found.TriggerDateTime);
            Assert.Equal(new[] { "out.txt", "hello", "2" }, new[] { "FilePath", "Text", "Times" }.Select(k => found.Args.Single(a => a.Key == k).Value));

            TaskInfo once = NewTask("AtTime");
            once.StartTime = DateTime.Today.AddDays(3);
            Assert.Equal(DateTime.Today.AddDays(3).AddHours(9).AddMinutes(30), mainTask.GetTask(Create(once)).TriggerDateTime);
        }

        [Fact]
        public void TaskGridIsPagedAndFilteredByNameStatusAndManualFlag()
        {
            // The three tasks share a name prefix that the name filter selects on. Task 0 is
            // manual, task 1 gets paused, and task 2 stays idle and not manual.
            string prefix = "grid-" + Guid.NewGuid().ToString("N");
            List<string> ids = new List<string>();
            for (int i = 0; i < 3; i++)
            {
                TaskInfo task = NewTask("PeriodFromDay");
                task.TaskName = prefix + i;
                task.IsManual = i == 0;
                task.RepeatCount = -1;
                ids.Add(Create(task));
            }
            mainTask.PauseTask(ids[1]);

            Assert.Equal(3, List(prefix, null, null).Count);
            Assert.Equal(ids[0], List(prefix, null, "true").Single().TaskId);
            Assert.Equal(ids[1], List(prefix, "Pause", null).Single().TaskId);
            Assert.Equal(ids[2], List(prefix, "Idle", "false").Single().TaskId);
            // A RepeatCount of -1 is listed as 0.
            Assert.Equal(0, List(prefix, null, null)[0].RepeatCount);

            // Page index 1 of size 2 holds only the third task, while Total counts all three that
            // match.
            var page = mainTask.getTaskList(Plan(2, 1), prefix, null, null);
            Assert.Equal(3, page.Total);
            Assert.Equal(ids[2], page.Rows.Cast<PersistentTaskInfo>().Single().TaskId);
        }

        [Fact]
        public void TaskTypeInfoGivesTheParametersWithTheStoredValues()
        {
            string id = Create(NewTask("PeriodFromDay"));

            List<TaskType> parameters = mainTask.GetTaskTypeInfo("AppendText", id);

            Assert.Equal(new[] { "FilePath", "Text", "Times" }, parameters.Select(p => p.ParamName));
            Assert.Equal(new[] { "out.txt", "hello", "2" }, parameters.Select(p => p.ParamValue));
            // The type is the TypeCode name from the template's parameter attribute.
            Assert.Equal("Int32", parameters[2].ParamType);

            TaskInfo partial = NewTask("PeriodFromDay");
            // A template parameter with no value supplied is read back as an empty string.
            Assert.Equal("", mainTask.CreateTask(partial, "out.txt,hello", "FilePath,Text"));
            string partialId = List(partial.TaskName, null, null).Single().TaskId;
            Assert.Equal(new[] { "out.txt", "hello", "" }, mainTask.GetTaskTypeInfo("AppendText", partialId).Select(p => p.ParamValue));
        }

        [Fact]
        public void AtTimeTriggerIsReadBack()
        {
            TaskInfo task = NewTask("AtTime");
            task.StartTime = DateTime.Today.AddDays(3);

            TriggerTime trigger = TriggerOf(task);

            Assert.Equal("AtTime", trigger.TriggerType);
            // StartTime comes back as the date given, with the time of day kept apart in Hour and
            // Minute.
            Assert.Equal(DateTime.Today.AddDays(3), trigger.StartTime);
            Assert.Equal(9, trigger.Hour);
            Assert.Equal(30, trigger.Minute);
        }

        [Fact]
        public void DailyTriggerIsReadBackWithItsIntervalStartEndAndRepeatCount()
        {
            TaskInfo task = NewTask("PeriodFromDay");
            task.IntervalDays = 3;
            task.StartTime = DateTime.Today.AddDays(1);
            task.EndTime = DateTime.Today.AddDays(30);
            task.RepeatCount = 5;

            TriggerTime trigger = TriggerOf(task);

            Assert.Equal("Simple", trigger.TriggerType);
            Assert.Equal(3, trigger.IntervalDays);
            Assert.Equal(DateTime.Today.AddDays(1), trigger.StartTime);
            // EndTime is stored with the time of day added, while StartTime keeps the midnight it
            // was given.
            Assert.Equal(DateTime.Today.AddDays(30).AddHours(9).AddMinutes(30), trigger.EndTime);
            Assert.Equal(5, trigger.RepeatCount);
            // Since StartTime is tomorrow, the first fire is tomorrow at 09:30, not today.
            Assert.Equal(DateTime.Today.AddDays(1).AddHours(9).AddMinutes(30), List(task.TaskName, null, null).Single().NextFireTime);
        }

        [Fact]
        public void FixedSpanTriggerFiresEverySpanFromItsTimeOfDay()
        {
            TaskInfo task = NewTask("PeriodFromWorkDay");
            task.Period = "02:00:00";
            task.Hour = 0;
            task.Minute = 15;

            TriggerTime trigger = TriggerOf(task);

            Assert.Equal("Simple", trigger.TriggerType);
            // A two-hour span is not a whole number of days, so IntervalDays is 0. Runs fall at
            // 00:15, 02:15 and so on, so at 13:40 the next is 14:15: an even hour, within two
            // hours.
            Assert.Equal(0, trigger.IntervalDays);
            DateTime next = List(task.TaskName, null, null).Single().NextFireTime;
            Assert.Equal(15, next.Minute);
            Assert.Equal(0, next.Hour % 2);
            Assert.True(next > DateTime.Now && next <= DateTime.Now.AddHours(2));
        }

        [Fact]
        public void WeeklyTriggerWithAPeriodJumpsWeeks()
        {
            TaskInfo task = NewTask("PeriodFromWeek");
            task.DaysOfWeek.Add((int)DayOfWeek.Monday);
            task.DaysOfWeek.Add((int)DayOfWeek.Friday);
            // On a weekly category, Period "2" makes a JumpWeek trigger that fires every second
            // week.
            task.Period = "2";

            TriggerTime trigger = TriggerOf(task);

            Assert.Equal("JumpWeek", trigger.TriggerType);
            Assert.Equal("2", trigger.Period);
            Assert.Equal(new[] { 1, 5 }, trigger.DaysOfWeek.OrderBy(d => d));
        }

        [Fact]
        public void MonthlyTriggerByWeeksOfTheMonthIsReadBack()
        {
            TaskInfo task = NewTask("PeriodFromMonth");
            task.DaysOfWeek.Add((int)DayOfWeek.Sunday);
            // Week -1 is the month's last seven days and month 99 is every month. So the next fire
            // is a month's last Sunday, and a week later falls in another month; in a 31-day month
            // that Sunday lies between the 25th and the 31st.
            task.WeeksOfMonth.Add(-1);
            task.MonthsOfYear.Add(99);

            TriggerTime trigger = TriggerOf(task);

            Assert.Equal("DayOfWeek", trigger.TriggerType);
            Assert.Equal(new[] { -1 }, trigger.WeeksOfMonth);
            Assert.Equal(new[] { 99 }, trigger.MonthsOfYear);
            DateTime next = List(task.TaskName, null, null).Single().NextFireTime;
            Assert.Equal(DayOfWeek.Sunday, next.DayOfWeek);
            Assert.True(next.AddDays(7).Month != next.Month);
        }

        [Fact]
        public void MonthlyTriggerByDaysOfTheMonthIsReadBack()
        {
            TaskInfo task = NewTask("PeriodFromMonth");
            // Day -1 is the month's last day, so with month 2 the next fire is the last of
            // February, the 28th or 29th.
            task.DaysOfMonth.Add(-1);
            task.MonthsOfYear.Add(2);

            TriggerTime trigger = TriggerOf(task);

            Assert.Equal("DayOfMonth", trigger.TriggerType);
            Assert.Equal(new[] { -1 }, trigger.DaysOfMonth);
            DateTime next = List(task.TaskName, null, null).Single().NextFireTime;
            Assert.Equal(2, next.Month);
            Assert.Equal(DateTime.DaysInMonth(next.Year, 2), next.Day);
        }

        [Fact]
        public void TaskThatCannotRunIsRefusedWithTheHostsMessage()
        {
            TaskInfo past = NewTask("AtTime");
            past.StartTime = new DateTime(2020, 1, 1);
            // A one-time task whose time has passed is refused, and the message gives that date
            // and time of day; no parameters are needed to reach the refusal.
            Assert.Equal("执行时间已过：2020-01-01 09:30", mainTask.CreateTask(past, "", ""));

            TaskInfo ended = NewTask("PeriodFromDay");
            ended.EndTime = new DateTime(2020, 1, 1);
            // The message names the end as given, at midnight.
            Assert.Contains("2020-01-01 00:00", mainTask.CreateTask(ended, "", ""));

            TaskInfo noName = NewTask("PeriodFromDay");
            noName.TaskName = "";
            Assert.Equal("任务名称不能为空", mainTask.CreateTask(noName, "", ""));

            TaskInfo noDays = NewTask("PeriodFromWeek");
            // A weekly task with no days is refused, and a refused task is not stored.
            Assert.Equal("没有设置任务的执行时间", mainTask.CreateTask(noDays, "", ""));
            Assert.Empty(List(noDays.TaskName, null, null));
        }
    }
}
