/*
 * Runs tasks for real and checks what each run leaves behind. Each test creates a sample
 * AppendText task and polls its run history until the expected count shows. It then checks the
 * history rows, the written file, and the task's counters and state. xUnit builds a new instance
 * per test, so the constructor registers the sample assembly before each one.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;

using Xunit;

using VALRELIO.Runtime.WebUI.Direct;
using VALRELIO.ScheduleManager.Controllers;
using VALRELIO.ScheduleManager.Entities;

namespace VALRELIO.ScheduleManager.Tests
{
    public class RunTests
    {
        private readonly MainTaskUIController mainTask = new MainTaskUIController();

        public RunTests()
        {
            Sample.Register();
        }

        /// <summary>
        /// A task that fires every two seconds, the given number of times.
        /// </summary>
        private string CreateDueTask(string paramValue, int repeatCount)
        {
            // A workday category with a time-span Period gives a trigger that repeats by that span
            // from its time of day, so with 00:00 the first run is due soon after creation.
            TaskInfo task = TaskTests.NewTask("PeriodFromWorkDay");
            task.Period = "00:00:02";
            task.Hour = 0;
            task.Minute = 0;
            task.RepeatCount = repeatCount;
            return TaskTests.Create(mainTask, task, paramValue);
        }

        private IWebUIPager WaitForRuns(string taskId, int runs)
        {
            IWebUIPager details = mainTask.GetDetailInfos(taskId, 0, 10);
            // Polls every 200 ms for at most 20 seconds; if time runs out, the assert below
            // reports the count that was reached.
            for (DateTime end = DateTime.Now.AddSeconds(20); details.Total < runs && DateTime.Now < end; Thread.Sleep(200))
                details = mainTask.GetDetailInfos(taskId, 0, 10);
            Assert.Equal(runs, details.Total);
            return details;
        }

        [Fact]
        public void TaskRunsAtItsTimeAndItsHistoryShowsTheRunsNewestFirst()
        {
            string file = Path.Combine(Sample.UploadFolder, Guid.NewGuid().ToString("N") + ".txt");
            // The values map in order onto FilePath, Text and Times, so each of the two runs
            // appends two "hello" lines, four in all.
            string id = CreateDueTask(file + ",hello,2", 2);

            WaitForRuns(id, 2);

            // With a page size of 1, page 0 holds the newest run and page 1 the oldest, while
            // Total still counts both.
            TaskDetail newest = mainTask.GetDetailInfos(id, 0, 1).Rows.Cast<TaskDetail>().Single();
            IWebUIPager secondPage = mainTask.GetDetailInfos(id, 1, 1);
            Assert.Equal(2, secondPage.Total);
            TaskDetail oldest = secondPage.Rows.Cast<TaskDetail>().Single();
            Assert.True(newest.TaskDetailId > oldest.TaskDetailId);
            Assert.Same(TaskExecuteStatus.Success, newest.Status);
            Assert.Equal(id, newest.TaskId);
            Assert.Equal(Environment.MachineName, newest.HostName);
            Assert.True(newest.FireTime >= newest.ScheduledFireTime && newest.Duration >= 0);
            Assert.Equal(4, File.ReadAllLines(file).Count(l => l == "hello"));
            PersistentTaskInfo task = mainTask.GetTask(id);
            Assert.Equal(2, task.TotalExecuteNumber);
            Assert.Equal(2, task.SuccessExecuteNumber);
            Assert.Equal(newest.FireTime, task.PreviousFireTime);
            Assert.Same(StateList.Complete, task.TaskStatus);
        }

        [Fact]
        public void FailingRunShowsAsFailtureWithItsMessage()
        {
            // Times "abc" makes the task's int.Parse throw before anything is written, so the one
            // run fails.
            string id = CreateDueTask("out.txt,hello,abc", 1);

            TaskDetail run = WaitForRuns(id, 1).Rows.Cast<TaskDetail>().Single();

            Assert.Same(TaskExecuteStatus.Failture, run.Status);
            Assert.Contains("abc", run.Remark);
            Assert.Equal(0, mainTask.GetTask(id).SuccessExecuteNumber);
        }
    }
}
