// Stand-in for the VALRELIO runtime: the schedule's templates, tasks and runs, kept in memory for
// the life of the process, and the timer that runs each task when its time comes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Schedule.Data;
using VALRELIO.Runtime.Schedule.Triggers;

namespace VALRELIO.Runtime.Schedule
{
    public static class ScheduleManager
    {
        private static readonly object sync = new object();

        private static readonly List<ScheduleTaskTemplate> templates = new List<ScheduleTaskTemplate>();

        // In order of creation.
        private static readonly List<TaskInfo> tasks = new List<TaskInfo>();

        private static readonly List<TaskDetailInfo> details = new List<TaskDetailInfo>();

        private static long lastTaskId;

        private static long lastTaskDetailId;

        private static Timer timer;

        #region Templates

        public static void RegisterTaskTemplate(string name, string fullTypeName, string assemblyName, string assemblyId,
            string typeAlias, IList<ScheduleTaskParamInfo> paramInfoList, bool isSystem, bool isEnabled)
        {
            ScheduleTaskTemplate template = new ScheduleTaskTemplate { TaskTemplateName = name, IsSystem = isSystem, IsEnabled = isEnabled };
            SetTemplate(template, fullTypeName, assemblyName, assemblyId, typeAlias, paramInfoList);
            lock (sync)
            {
                int index = templates.FindIndex(t => t.TaskTemplateName == name);
                if (index < 0)
                    templates.Add(template);
                else
                    templates[index] = template;
            }
        }

        public static void UpdateTaskTemplate(string name, string fullTypeName, string assemblyName, string assemblyId,
            string typeAlias, IList<ScheduleTaskParamInfo> paramInfoList)
        {
            lock (sync)
                SetTemplate(KnownTemplate(name), fullTypeName, assemblyName, assemblyId, typeAlias, paramInfoList);
        }

        public static void UpdateTaskTemplate(string name, bool isEnabled)
        {
            lock (sync)
                KnownTemplate(name).IsEnabled = isEnabled;
        }

        public static ScheduleTaskTemplate GetTaskTemplate(string name)
        {
            lock (sync)
                return templates.FirstOrDefault(t => t.TaskTemplateName == name);
        }

        public static IList<ScheduleTaskTemplate> GetTaskTemplateList(bool includeAll)
        {
            lock (sync)
                return templates.Where(t => includeAll || t.IsEnabled).ToList();
        }

        private static void SetTemplate(ScheduleTaskTemplate template, string fullTypeName, string assemblyName, string assemblyId,
            string typeAlias, IList<ScheduleTaskParamInfo> paramInfoList)
        {
            template.FullTypeName = fullTypeName;
            template.AssemblyName = assemblyName;
            template.AssemblyId = assemblyId;
            template.TypeAlias = typeAlias;
            template.ParamInfoList = paramInfoList;
        }

        private static ScheduleTaskTemplate KnownTemplate(string name)
        {
            ScheduleTaskTemplate template = GetTaskTemplate(name);
            if (template == null)
                throw new ArgumentException("任务模板不存在：" + name);
            return template;
        }

        #endregion

        #region Tasks

        public static void CreateTask(TaskInfo task)
        {
            lock (sync)
            {
                DateTime now = DateTime.Now;
                task.CreateTime = now;
                task.NextFireTime = CheckedNextFireTime(task, now);
                task.TaskId = (++lastTaskId).ToString();
                task.ModifyTime = now;
                task.TaskStatus = TaskStatus.Idle;
                tasks.Add(task.Copy());
                if (timer == null)
                    timer = new Timer(FireDueTasks, null, 1000, 1000);
            }
        }

        public static void UpdateTask(TaskInfo task)
        {
            lock (sync)
            {
                TaskInfo stored = KnownTask(task.TaskId);
                // What the runs changed since the task was read stays as it is now.
                TaskInfo updated = task.Copy();
                updated.CreateTime = stored.CreateTime;
                updated.TaskStatus = stored.TaskStatus;
                updated.PreviousFireTime = stored.PreviousFireTime;
                updated.TotalExecuteNumber = stored.TotalExecuteNumber;
                updated.SuccessExecuteNumber = stored.SuccessExecuteNumber;
                DateTime now = DateTime.Now;
                updated.NextFireTime = CheckedNextFireTime(updated, now);
                updated.ModifyTime = now;
                tasks[tasks.IndexOf(stored)] = updated;
            }
        }

        public static TaskInfo GetTaskInfo(string taskId)
        {
            lock (sync)
                return KnownTask(taskId).Copy();
        }

        public static void DeleteTask(string taskId, bool force)
        {
            lock (sync)
                tasks.RemoveAll(t => t.TaskId == taskId);
        }

        public static void PauseTask(string taskId)
        {
            lock (sync)
                KnownTask(taskId).TaskStatus = TaskStatus.Pause;
        }

        public static void ContinueTask(string taskId)
        {
            lock (sync)
            {
                TaskInfo task = KnownTask(taskId);
                task.TaskStatus = TaskStatus.Idle;
                task.NextFireTime = NextFireTime(task, DateTime.Now);
            }
        }

        /// <summary>
        /// A page of the tasks that pass the filter, whose keys are TaskInfo property names: an array
        /// holds the values allowed, a string what the value contains, anything else the value itself.
        /// </summary>
        public static IPagedList<TaskInfo> GetTaskInfoList(IDictionary filter, int pageIndex, int pageSize)
        {
            lock (sync)
            {
                IEnumerable<TaskInfo> found = tasks;
                foreach (DictionaryEntry entry in filter)
                {
                    System.Reflection.PropertyInfo property = typeof(TaskInfo).GetProperty((string)entry.Key);
                    if (property == null)
                        throw new ArgumentException("任务没有属性：" + entry.Key);
                    found = found.Where(t => Passes(property.GetValue(t), entry.Value));
                }
                List<TaskInfo> list = found.ToList();
                return new PagedList<TaskInfo>(list.Skip(pageIndex * pageSize).Take(pageSize).Select(t => t.Copy()).ToList(),
                    list.Count, pageSize, pageIndex);
            }
        }

        private static bool Passes(object value, object filter)
        {
            Array allowed = filter as Array;
            if (allowed != null)
                return Array.IndexOf(allowed, value) >= 0;
            string part = filter as string;
            if (part != null)
                return value != null && ((string)value).Contains(part);
            return Equals(value, filter);
        }

        private static TaskInfo KnownTask(string taskId)
        {
            TaskInfo task = tasks.FirstOrDefault(t => t.TaskId == taskId);
            if (task == null)
                throw new ArgumentException("任务不存在：" + taskId);
            return task;
        }

        /// <summary>
        /// The task's next fire time after now: a period counts from the day the task was created
        /// when its trigger has no StartTime, and the runs so far count against its RepeatCount.
        /// </summary>
        private static DateTime NextFireTime(TaskInfo task, DateTime now)
        {
            return task.TriggerInfo.NextFireTime(now, task.CreateTime.Date, task.TotalExecuteNumber);
        }

        /// <summary>
        /// The task's next fire time; refuses a task that cannot run.
        /// </summary>
        private static DateTime CheckedNextFireTime(TaskInfo task, DateTime now)
        {
            if (string.IsNullOrEmpty(task.TaskName))
                throw new ArgumentException("任务名称不能为空");
            if (GetTaskTemplate(task.TaskTemplateName) == null)
                throw new ArgumentException("任务模板不存在：" + task.TaskTemplateName);
            if (task.TriggerInfo == null)
                throw new ArgumentException("没有设置任务的执行时间");
            DateTime next = NextFireTime(task, now);
            if (next != DateTime.MaxValue)
                return next;
            AtTimeTriggerInfo atTime = task.TriggerInfo as AtTimeTriggerInfo;
            if (atTime != null)
                throw new ArgumentException("执行时间已过：" + atTime.DateTime.ToString("o"));
            DateTime endTime = ((PeriodicTriggerInfo)task.TriggerInfo).EndTime;
            if (endTime != DateTime.MaxValue)
                throw new ArgumentException("结束时间之前没有可执行的时间，结束时间：" + endTime.ToString("o"));
            throw new ArgumentException("没有可执行的时间");
        }

        #endregion

        #region Runs

        public static IPagedList<TaskDetailInfo> GetTaskDetailList(string taskId, int pageIndex, int pageSize)
        {
            lock (sync)
            {
                List<TaskDetailInfo> list = details.Where(d => d.TaskId == taskId).Reverse().ToList();
                return new PagedList<TaskDetailInfo>(list.Skip(pageIndex * pageSize).Take(pageSize).ToList(), list.Count, pageSize, pageIndex);
            }
        }

        private static void FireDueTasks(object state)
        {
            List<TaskInfo> due;
            lock (sync)
            {
                DateTime now = DateTime.Now;
                due = tasks.Where(t => t.TaskStatus == TaskStatus.Idle && t.NextFireTime <= now).ToList();
                foreach (TaskInfo task in due)
                    task.TaskStatus = TaskStatus.Executing;
                due = due.Select(t => t.Copy()).ToList();
            }
            foreach (TaskInfo task in due)
                ThreadPool.QueueUserWorkItem(Run, task, false);
        }

        private static void Run(TaskInfo task)
        {
            TaskDetailInfo detail = new TaskDetailInfo
            {
                TaskId = task.TaskId,
                ScheduledFireTime = task.NextFireTime,
                FireTime = DateTime.Now,
                Status = TaskExecuteStatus.Success,
                HostName = Environment.MachineName
            };
            Stopwatch watch = Stopwatch.StartNew();
            try
            {
                ScheduleTaskTypeResolver.CreateTask(KnownTemplate(task.TaskTemplateName)).Execute(task.Args);
            }
            catch (Exception e)
            {
                detail.Status = TaskExecuteStatus.Failture;
                detail.Remark = e.Message;
            }
            detail.Duration = watch.Elapsed.TotalSeconds;
            lock (sync)
            {
                detail.TaskDetailId = ++lastTaskDetailId;
                details.Add(detail);
                TaskInfo stored = tasks.FirstOrDefault(t => t.TaskId == task.TaskId);
                if (stored == null)
                    return;
                stored.PreviousFireTime = detail.FireTime;
                stored.TotalExecuteNumber++;
                if (detail.Status == TaskExecuteStatus.Success)
                    stored.SuccessExecuteNumber++;
                stored.NextFireTime = NextFireTime(stored, DateTime.Now);
                if (stored.TaskStatus != TaskStatus.Executing)
                    return;
                if (stored.NextFireTime != DateTime.MaxValue)
                    stored.TaskStatus = TaskStatus.Idle;
                else if (stored.CanDeleteOnFinished)
                    tasks.Remove(stored);
                else
                    stored.TaskStatus = TaskStatus.Complete;
            }
        }

        #endregion
    }
}
