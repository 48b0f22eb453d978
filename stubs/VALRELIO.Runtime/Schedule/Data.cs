// Stand-in for the VALRELIO runtime: the schedule's data, as the module reads and writes it.
using System;
using System.Collections;
using System.Collections.Generic;

using VALRELIO.Runtime.Schedule.Triggers;

namespace VALRELIO.Runtime.Schedule.Data
{
    public enum TaskStatus
    {
        Idle, Executing, Pause, Complete, Delete
    }

    public enum TaskExecuteStatus
    {
        Success, Failture, Cancel
    }

    /// <summary>
    /// A scheduled task: a template, its arguments and its trigger.
    /// </summary>
    public class TaskInfo
    {
        public string TaskId { get; internal set; }
        public string TaskName { get; set; }
        public string Description { get; set; }
        public string TaskTemplateName { get; set; }
        public TaskStatus TaskStatus { get; internal set; }
        public TriggerInfo TriggerInfo { get; set; }
        public Hashtable Args { get; set; }
        public DateTime CreateTime { get; internal set; }
        public DateTime ModifyTime { get; internal set; }
        public DateTime PreviousFireTime { get; internal set; }
        public DateTime NextFireTime { get; internal set; }
        public long TotalExecuteNumber { get; internal set; }
        public long SuccessExecuteNumber { get; internal set; }
        public bool EnabledRecovery { get; set; }
        public bool IsParallel { get; set; }
        public bool IsManual { get; set; }
        public bool CanDeleteOnFinished { get; set; }
        public bool LockedTaskTemplate { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }

        public static TaskInfo CreateTaskInfo(string name, string templateName, bool isManual, bool canDeleteOnFinished, TriggerInfo trigger)
        {
            return new TaskInfo
            {
                TaskName = name,
                TaskTemplateName = templateName,
                IsManual = isManual,
                CanDeleteOnFinished = canDeleteOnFinished,
                TriggerInfo = trigger
            };
        }

        /// <summary>
        /// A copy that can change without changing this one.
        /// </summary>
        internal TaskInfo Copy()
        {
            TaskInfo copy = (TaskInfo)MemberwiseClone();
            copy.Args = Args == null ? null : (Hashtable)Args.Clone();
            return copy;
        }
    }

    /// <summary>
    /// One run of a task.
    /// </summary>
    public class TaskDetailInfo
    {
        public long TaskDetailId { get; internal set; }
        public string TaskId { get; internal set; }
        public DateTime ScheduledFireTime { get; internal set; }
        public DateTime FireTime { get; internal set; }
        /// <summary>
        /// In seconds.
        /// </summary>
        public double Duration { get; internal set; }
        public TaskExecuteStatus Status { get; internal set; }
        public string Remark { get; internal set; }
        public string HostName { get; internal set; }
    }

    /// <summary>
    /// A parameter that a task template asks for.
    /// </summary>
    public class ScheduleTaskParamInfo
    {
        public string ParamName { get; set; }
        public TypeCode TypeCode { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// A task class of an uploaded assembly, registered under its template name.
    /// </summary>
    public class ScheduleTaskTemplate
    {
        public string TaskTemplateName { get; set; }
        public string FullTypeName { get; set; }
        public string AssemblyName { get; set; }
        public string AssemblyId { get; set; }
        public string TypeAlias { get; set; }
        public bool IsSystem { get; set; }
        public bool IsEnabled { get; set; }
        public IList<ScheduleTaskParamInfo> ParamInfoList { get; set; }
    }

    /// <summary>
    /// A saved assembly of task classes.
    /// </summary>
    public class ScheduleTaskAssembly
    {
        public string Path { get; set; }
        public string DisplayName { get; set; }
        public byte[] Bytes { get; set; }
    }
}
