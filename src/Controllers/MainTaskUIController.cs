/*
 * Exposes scheduled-task management to the web UI: each [UIAction] method takes form data or an
 * id, calls the static ScheduleManager, and returns a string, a status name or a UI entity.
 * Creating and updating share one path: setTriggerTimeInfo picks a trigger from the form's
 * TriggerCategory, then LoadPeriodicTriggerInfoDate and the Hour/Minute fields complete periodic
 * triggers, and the task's Args table is filled from two comma-separated strings. Reading goes the
 * other way: GetTask and getTaskList copy scheduler TaskInfo properties onto PersistentTaskInfo by
 * reflection, while loadTriggerTime and its load* helpers flatten the trigger into a TriggerTime.
 * No state is kept between calls; every method reloads what it needs from ScheduleManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Reflection;

using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.ScheduleManager.Entities;
using VALRELIO.Runtime.WebUI.Direct;
using VALRELIO.Runtime.WebUI.Controllers;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Schedule.Data;
using VALRELIO.Runtime.Schedule.Triggers;
using VALRELIO.Runtime.WebUI.Query;
namespace VALRELIO.ScheduleManager.Controllers
{
    /// <summary>
    /// Methods marked [UIAction] are the entry points; the remaining public and private methods
    /// convert between the UI entities and the scheduler's task and trigger types.
    /// </summary>
    [Generated]
    [BusinessAttribute("VALRELIO.ScheduleManager.MainTask", MetadataRuntimeType.Web)]
    [Version("1.0.0.0")]
    public class MainTaskUIController : PageUIController
    {
      
        /// <summary>
        /// 计划任务管理
        /// </summary>
        [UIAction]
        public string CreateTask(VALRELIO.ScheduleManager.Entities.TaskInfo tskfor,string paramValue,string paramName)
        {
            // An empty string is the success result; on failure it is replaced by the cleaned
            // exception message below.
            string res="";
            // Args is built from two parallel comma-separated lists: names "a,b" with values "1,2"
            // give {a:"1", b:"2"}, and every value stays a string.
            System.Collections.Hashtable table=new Hashtable();
            // With a null or empty paramName the task gets an empty table; a non-empty paramName
            // with a null paramValue makes Split throw NullReferenceException.
            if (!string.IsNullOrEmpty(paramName))
            {
                //get value
                string[] values = paramValue.Split(',');
                // Position i of names pairs with position i of values, so a value that itself
                // contains a comma shifts every later pair; fewer values than names throws
                // IndexOutOfRangeException, and extra values are ignored.
                string[] names = paramName.Split(',');
                for (int i = 0; i < names.Length; i++)
                {
                    // Hashtable.Add throws ArgumentException on a repeated name such as "a,a";
                    // since this loop runs before the try block, that exception, like the index
                    // one, leaves the method instead of becoming the returned message.
                    table.Add(names[i], values[i]);
                }
            }
            // Trigger building and ScheduleManager.CreateTask both sit inside the try, so their
            // failures, such as TimeSpan.Parse or int.Parse rejecting Period, come back as the
            // returned text.
            try
            {
                // Stays null when setTriggerTimeInfo matches no category or its branch conditions
                // fail; that null is then passed straight to CreateTaskInfo.
                VALRELIO.Runtime.Schedule.Triggers.TriggerInfo trigger = null;
                //获取任务时间类型对象
                setTriggerTimeInfo(tskfor, ref trigger);
                //判断是否为定时循环任务
               if(trigger is VALRELIO.Runtime.Schedule.Triggers.PeriodicTriggerInfo)
               {
                   // Periodic triggers receive the form's optional start and end dates first, then
                   // the daily start time and the repeat count; any other trigger is used exactly
                   // as setTriggerTimeInfo built it.
                   PeriodicTriggerInfo triggerInfo = trigger as VALRELIO.Runtime.Schedule.Triggers.PeriodicTriggerInfo;
                   LoadPeriodicTriggerInfoDate(tskfor,ref triggerInfo);
                   // Hour and Minute, e.g. 8 and 45, give a daily start time of 08:45; RepeatCount
                   // is copied as sent.
                   triggerInfo.StartTimeOfDay = VALRELIO.Runtime.Schedule.Triggers.TimeOfDayInfo.FromHourAndMinute(tskfor.Hour,tskfor.Minute);
                   triggerInfo.RepeatCount = tskfor.RepeatCount;
               }
              //创建任务
                VALRELIO.Runtime.Schedule.Data.TaskInfo taskInfo=VALRELIO.Runtime.Schedule.Data.TaskInfo.CreateTaskInfo(tskfor.TaskName,
                    tskfor.TaskTemplateName,tskfor.IsManual,tskfor.CanDeleteOnFinished,trigger);
                // The remaining fields are set after CreateTaskInfo, which only takes name,
                // template, manual flag, delete-on-finish flag and trigger.
                taskInfo.Description = tskfor.Description;
                // This is the table built above, empty when no parameters were sent.
                taskInfo.Args = table;
                taskInfo.EnabledRecovery = tskfor.EnabledRecovery;
                taskInfo.IsParallel = tskfor.IsParallel;
                taskInfo.UserId = tskfor.UserId;
                taskInfo.UserName = tskfor.UserName;
                taskInfo.LockedTaskTemplate = tskfor.LockedTaskTemplate;
                // Registration with the scheduler comes last, once every field is set.
                VALRELIO.Runtime.Schedule.ScheduleManager.CreateTask(taskInfo);
            }
            catch (Exception ex)
            {
                // The message is tidied before being returned to the UI.
                res=ex.Message;
                //替换掉时间格式
                res=res.Replace(":00.0000000","");
                // Two cleanups make timestamps in the message readable: the Replace drops a zero
                // seconds-and-ticks tail, so "10:30:00.0000000" becomes "10:30", and the regex
                // turns any T between two digits into a space, so "05T10" becomes "05 10". Any
                // other text matching these patterns is changed as well.
                res=System.Text.RegularExpressions.Regex.Replace(res,@"(\d)T(\d)","$1 $2");
            }
            return res;
        }
        /// <summary>
        /// 删除任务
        /// </summary>
        [UIAction]
        public void DeleteTask(string taskId)
        {
            // Deletion always passes force = true; callers of this action cannot ask for a
            // non-forced delete.
            bool force = true;
            VALRELIO.Runtime.Schedule.ScheduleManager.DeleteTask(taskId,force);
        }
        /// <summary>
        /// 暂停任务
        /// </summary>
        [UIAction]
        public void PauseTask(string taskId)
        {
            // No checks here; any exception from ScheduleManager.PauseTask reaches the caller.
            VALRELIO.Runtime.Schedule.ScheduleManager.PauseTask(taskId);
        }
        /// <summary>
        /// 继续任务
        /// </summary>
        [UIAction]
        public void ContinueTask(string taskId)
        {
            // Counterpart of PauseTask, likewise unchecked.
            VALRELIO.Runtime.Schedule.ScheduleManager.ContinueTask(taskId);
        }
        /// <summary>
        /// 根据模板名称，任务ID获取任务类型列表并填装任务参数对象列表
        /// </summary>
        /// <param name="name">任务模板名称</param>
        /// <param name="taskID">任务ID</param>
        /// <returns></returns>
        [UIAction]
        public List<VALRELIO.ScheduleManager.Entities.TaskType> GetTaskTypeInfo(string name,string taskID)
        {
            //获取任务对象Task
            VALRELIO.Runtime.Schedule.Data.TaskInfo task = VALRELIO.Runtime.Schedule.ScheduleManager.GetTaskInfo(taskID);
            //任务参数集合
            List<VALRELIO.ScheduleManager.Entities.TaskType> list = new List<VALRELIO.ScheduleManager.Entities.TaskType>();
            //获取模板
            VALRELIO.Runtime.Schedule.Data.ScheduleTaskTemplate taskTemplate = VALRELIO.Runtime.Schedule.ScheduleManager.GetTaskTemplate(name);
          
            // One TaskType per template parameter, in the template's order; the template decides
            // which parameters appear, so stored Args whose names it no longer lists are not
            // returned.
            for (int i = 0; i < taskTemplate.ParamInfoList.Count; i++)
            {
                VALRELIO.ScheduleManager.Entities.TaskType taskType = new VALRELIO.ScheduleManager.Entities.TaskType();
                //应该有的数据
                taskType.ParamType=taskTemplate.ParamInfoList[i].TypeCode.ToString();
                taskType.ParamName=taskTemplate.ParamInfoList[i].ParamName.ToString();
                // Each of TypeCode, ParamName and Description must be non-null, or ToString throws
                // NullReferenceException.
                taskType.ParamDesc=taskTemplate.ParamInfoList[i].Description.ToString();
                string ParamValue="";

                //任务中存储的数据
                if (task.Args != null && task.Args.Count>0)
                {
                    // The Args indexer yields null for a missing key and Convert.ToString(null)
                    // gives "", so a parameter added to the template after the task was saved
                    // shows an empty value.
                    ParamValue = Convert.ToString(task.Args[taskType.ParamName]);
                }
                //填装数据
                if (!string.IsNullOrEmpty(ParamValue))
                {
                    taskType.ParamValue=ParamValue;
                }
                else
                {
                    taskType.ParamValue="";
                }
                //将该实体放入集合中
                list.Add(taskType);
              
            }

            // Empty when the template declares no parameters.
            return list;
        }

        /// <summary>
        /// 根据模板名称获取任务类型列表
        /// </summary>
        /// <param name="name">任务模板名称</param>
        /// <returns></returns>
        [UIAction]
        public List<VALRELIO.ScheduleManager.Entities.TaskType> GetTaskTypeArgInfo(string name)
        {
            //任务参数集合
            List<VALRELIO.ScheduleManager.Entities.TaskType> list = new List<VALRELIO.ScheduleManager.Entities.TaskType>();
            //获取模板
            VALRELIO.Runtime.Schedule.Data.ScheduleTaskTemplate taskTemplate = VALRELIO.Runtime.Schedule.ScheduleManager.GetTaskTemplate(name);
            // Same template walk as GetTaskTypeInfo but with no task to read, so every ParamValue
            // is "".
            for (int i = 0; i < taskTemplate.ParamInfoList.Count; i++)
            {
                VALRELIO.ScheduleManager.Entities.TaskType taskType = new VALRELIO.ScheduleManager.Entities.TaskType();
                //应该有的数据
                taskType.ParamType=taskTemplate.ParamInfoList[i].TypeCode.ToString();
                taskType.ParamName=taskTemplate.ParamInfoList[i].ParamName.ToString();
                taskType.ParamDesc=taskTemplate.ParamInfoList[i].Description.ToString();
                taskType.ParamValue="";
                //将该实体放入集合中
                list.Add(taskType);
            }
            return list;
        }

        /// <summary>
        /// 获取任务模板列表
        /// </summary>
        /// <param name="includeAll">把所有模板的属性放入实体集合</param>
        /// <returns></returns>
        [UIAction]
        public TaskTypeList GetTaskTypeList(bool includeAll)
        {
            // Returns two index-aligned lists: TypeAlias[i] and TaskTemplateName[i] describe the
            // same template, so neither list may be reordered or filtered on its own.
            TaskTypeList taskTypeList = new TaskTypeList();
            // includeAll is passed straight through; what it includes is decided by
            // ScheduleManager.
            IList<ScheduleTaskTemplate> list = VALRELIO.Runtime.Schedule.ScheduleManager.GetTaskTemplateList(includeAll);
            List<string> TypeAlias = new List<string>();
            List<string> TaskTemplateName = new List<string>();

            //遍历taskInfo集合装入实体然后放入集合中
            for (int i = 0; i < list.Count; i++)
            {
              
                    TypeAlias.Add(list[i].TypeAlias);
                    TaskTemplateName.Add(list[i].TaskTemplateName);
            }
            taskTypeList.TypeAlias = TypeAlias;
            taskTypeList.TaskTemplateName = TaskTemplateName;
            return taskTypeList;
        }
        /// <summary>
        /// 获取任务时间类型对象
        /// </summary>
        public void setTriggerTimeInfo(VALRELIO.ScheduleManager.Entities.TaskInfo tskfor, ref TriggerInfo trigger)
        {

        
            // Days of week arrive as ints and are cast to DayOfWeek, where 0 is Sunday and 6
            // Saturday; the HashSets drop repeats such as [1,1]. All four lists must be non-null
            // even when the chosen category ignores them, since Select and the HashSet constructor
            // throw on null.
            ISet<DayOfWeek> DaysOfWeek = new HashSet<DayOfWeek>(tskfor.DaysOfWeek.Select(i => (DayOfWeek)i));
            ISet<int> DaysOfMonth = new HashSet<int>(tskfor.DaysOfMonth);
            ISet<int> MonthsOfYear = new HashSet<int>(tskfor.MonthsOfYear);
            ISet<int> WeeksOfMonth = new HashSet<int>(tskfor.WeeksOfMonth);

            //接收任务时间类型对象存储的数据
            switch (tskfor.TriggerCategory)
            {
                //指定日期
                case "AtTime":
                    // The hour and minute are added to StartTime, so a midnight date with Hour 14
                    // and Minute 5 fires at 14:05. This changes tskfor.StartTime itself, so later
                    // readers of the entity see the shifted value.
                    tskfor.StartTime = tskfor.StartTime.AddHours(tskfor.Hour);
                    tskfor.StartTime = tskfor.StartTime.AddMinutes(tskfor.Minute);
                    trigger = VALRELIO.Runtime.Schedule.Triggers.TriggerInfo.AtTime(tskfor.StartTime);
                    break;
                 //按天
                case "PeriodFromDay":

                    // Zero or a negative IntervalDays falls back to the parameterless
                    // PeriodFromDaily; a positive value such as 3 is passed as is.
                    if (tskfor.IntervalDays > 0)
                    {
                       trigger = VALRELIO.Runtime.Schedule.Triggers.TriggerInfo.PeriodFromDaily(tskfor.IntervalDays);
                    }
                    else
                    {
                        trigger = VALRELIO.Runtime.Schedule.Triggers.TriggerInfo.PeriodFromDaily();
                    }
                    break;
                //每周工作日循环
                case "PeriodFromWorkDay":
                    // Here Period is a TimeSpan string, e.g. "1.00:00:00" for one day or
                    // "02:30:00" for two and a half hours; an empty Period leaves trigger null,
                    // and a malformed one throws FormatException inside the caller's try.
                    if (!string.IsNullOrEmpty(tskfor.Period))
                    {
                        trigger = VALRELIO.Runtime.Schedule.Triggers.TriggerInfo.PeriodFromFixedTimSpan(TimeSpan.Parse(tskfor.Period));

                    }
                    break;
                //按周循环
                case "PeriodFromWeek":
                    // A non-empty Period must be an integer string such as "2" and selects
                    // JumpWeek with that step; without it a plain weekly trigger is built, and no
                    // selected days leaves trigger null. The count check uses the raw list, not
                    // the de-duplicated set.
                    if (tskfor.DaysOfWeek.Count > 0 && (!string.IsNullOrEmpty(tskfor.Period)))
                    {
                        trigger = VALRELIO.Runtime.Schedule.Triggers.TriggerInfo.JumpWeek(DaysOfWeek, int.Parse(tskfor.Period));
                    }
                    else if (tskfor.DaysOfWeek.Count > 0)
                    {
                        trigger = VALRELIO.Runtime.Schedule.Triggers.TriggerInfo.PeriodFromWeekly(DaysOfWeek);
                    }
                    break;
                //按月循环
                case "PeriodFromMonth":
                    // The week-of-month form wins when days of week, weeks of month and months are
                    // all non-empty; otherwise the day-of-month form needs days of month and
                    // months. With no months neither applies and trigger stays null.
                    if (tskfor.DaysOfWeek.Count > 0 && tskfor.WeeksOfMonth.Count > 0 && tskfor.MonthsOfYear.Count > 0)
                    {
                        trigger = VALRELIO.Runtime.Schedule.Triggers.TriggerInfo.PeriodFromWeekMonth(DaysOfWeek, WeeksOfMonth, MonthsOfYear);
                    }
                    else if (tskfor.DaysOfMonth.Count > 0 && tskfor.MonthsOfYear.Count > 0)
                    {
                        trigger = VALRELIO.Runtime.Schedule.Triggers.TriggerInfo.PeriodFromDayMonth(DaysOfMonth, MonthsOfYear);
                    }
                    // There is no default branch: an unknown or null TriggerCategory leaves
                    // trigger as passed in, which is null from both callers.
                    break;
            }

           

        }
        /// <summary>
        /// 修改任务
        /// </summary>
        [UIAction]
        public string UpdateTask(string taskId, VALRELIO.ScheduleManager.Entities.TaskInfo tskfor, string paramValue, string paramName)
        {
            // Same contract as CreateTask: "" on success, cleaned exception text on failure.
            string res = "";
            //所要修改的任务
            VALRELIO.Runtime.Schedule.Data.TaskInfo task = VALRELIO.Runtime.Schedule.ScheduleManager.GetTaskInfo(taskId);
            // Unlike CreateTask, parameters are merged into the stored Args: Remove then Add
            // overwrites each sent name (Remove on an absent key does nothing, and removing first
            // avoids Add's duplicate-key exception), names not sent keep their old values, and
            // nothing is written when Args is null. The same split rules apply, and errors here
            // occur outside the try.
            if (!string.IsNullOrEmpty(paramName))
            {
                //get value
                string[] values = paramValue.Split(',');
                string[] names = paramName.Split(',');
                for (int i = 0; i < names.Length; i++)
                {
                    if (task.Args != null)
                    {
                        task.Args.Remove(names[i]);
                        task.Args.Add(names[i], values[i]);
                    }
                }
            }
            try
            {
                // The trigger is rebuilt from the form every time and replaces the stored one,
                // with null when no category branch matches.
                VALRELIO.Runtime.Schedule.Triggers.TriggerInfo trigger = null;
                //获取任务时间类型对象
                setTriggerTimeInfo(tskfor, ref trigger);
                if (trigger is VALRELIO.Runtime.Schedule.Triggers.PeriodicTriggerInfo)
                {
                    PeriodicTriggerInfo triggerInfo = trigger as VALRELIO.Runtime.Schedule.Triggers.PeriodicTriggerInfo;
                   LoadPeriodicTriggerInfoDate(tskfor,ref triggerInfo);
                    triggerInfo.StartTimeOfDay = VALRELIO.Runtime.Schedule.Triggers.TimeOfDayInfo.FromHourAndMinute(tskfor.Hour, tskfor.Minute);
                    triggerInfo.RepeatCount = tskfor.RepeatCount;
                }
                //修改时间信息
                task.TriggerInfo = trigger;
                //设置任务其他信息
                task.TaskTemplateName = tskfor.TaskTemplateName;
                task.TaskName = tskfor.TaskName;
                task.Description = tskfor.Description;
                task.EnabledRecovery = tskfor.EnabledRecovery;
                task.IsParallel = tskfor.IsParallel;
                task.UserId = tskfor.UserId;
                task.UserName = tskfor.UserName;
                task.IsManual = tskfor.IsManual;
                task.LockedTaskTemplate = tskfor.LockedTaskTemplate;

                // All fields are set on the fetched task before this call, so a failure while
                // building the trigger means UpdateTask is never reached.
                VALRELIO.Runtime.Schedule.ScheduleManager.UpdateTask(task);
            }
            catch (Exception ex)
            {
                res = ex.Message;
                //替换掉时间格式
                res = res.Replace(":00.0000000", "");
                res = System.Text.RegularExpressions.Regex.Replace(res, @"(\d)T(\d)", "$1 $2");
            }
            return res;
            
        }
       /// <summary>
        /// 获取任务的状态
       /// </summary>
        [UIAction]
        public string GetTaskStatus(string taskId)
        {
            VALRELIO.Runtime.Schedule.Data.TaskInfo task = VALRELIO.Runtime.Schedule.ScheduleManager.GetTaskInfo(taskId);
            // Returns the TaskStatus member name as text.
            return task.TaskStatus.ToString();

        }
       /// <summary>
       /// 通过任务ID获取任务
       /// </summary>
        [UIAction]
        public VALRELIO.ScheduleManager.Entities.PersistentTaskInfo GetTask(string taskId)
        {
            //获取任务
            VALRELIO.Runtime.Schedule.Data.TaskInfo task = VALRELIO.Runtime.Schedule.ScheduleManager.GetTaskInfo(taskId);
            //要返回的值
            VALRELIO.ScheduleManager.Entities.PersistentTaskInfo PersistTask = new VALRELIO.ScheduleManager.Entities.PersistentTaskInfo();
            //反射获取任务对象的属性
            PropertyInfo[] properties = task.GetType().GetProperties();
            // Copies every public property of the scheduler TaskInfo by name; apart from
            // Hashtable- and TriggerInfo-typed ones, each name must exist on PersistentTaskInfo
            // with an assignable type, or GetProperty returns null or SetValue throws.
            for(int i=0; i<properties.Length; i++)
            {
                //获取每个属性的类型
                Type type = properties[i].PropertyType;
                //获取每个属性的名称
                string key = properties[i].Name;
                //判断属性类型是否为自定义Args
                if (type.Equals(typeof(Hashtable)))
                {
                    //遍历Args集合
                    if (task.Args != null)
                    {
                        foreach (DictionaryEntry item in task.Args)
                        {
                            PersistentTaskProperty ptp = new PersistentTaskProperty();
                            ptp.Key = item.Key.ToString();
                            // A null stored value makes ToString throw NullReferenceException.
                            ptp.Value = item.Value.ToString();
                            PersistTask.Args.Add(ptp);
                        }
                    }
                }
                //如果不是Trigger类型
                else if (!type.Equals(typeof(TriggerInfo)))
                {
                    //判断PersistTask的类型是否为状态类型
                    if (type.Equals(typeof(TaskStatus)))
                    {
                      // Status crosses types by name: the scheduler enum's name is parsed by
                      // StateList.Parser into the UI status type.
                      string name=  task.GetType().GetProperty(key).GetValue(task, null).ToString();

                      //根据name的值获取枚举类型值
                      StateList status = StateList.Parser(name);
                      PersistTask.GetType().GetProperty(key).SetValue(PersistTask, status, null); 

                    }
                    else
                    {
                        PersistTask.GetType().GetProperty(key).SetValue(PersistTask,task.GetType().GetProperty(key).GetValue(task,null), null);
                    }
                }
                else if (type.Equals(typeof(VALRELIO.Runtime.Schedule.Triggers.TriggerInfo)))
                {
                   //增加获取时间类型
                    TriggerTime time = new TriggerTime();
                    // The trigger becomes one TriggerTime appended to PersistTask.TriggerTime; the
                    // code below reads index 0 of that list.
                    loadTriggerTime(ref time,task);
                    PersistTask.TriggerTime.Add(time);
                }
            }

            // TriggerDateTime shows NextFireTime only for an AtTime task with a real next fire
            // time; periodic triggers, or a MaxValue/MinValue sentinel, show today at the
            // trigger's hour and minute, e.g. Hour 9 and Minute 30 give today 09:30.
            // task.TriggerInfo must be non-null here.
            if (task.TriggerInfo.TriggerType != TriggerType.AtTime || PersistTask.NextFireTime == DateTime.MaxValue || PersistTask.NextFireTime == DateTime.MinValue)
            {
                // Round-tripping through the short date string drops the clock, leaving today at
                // midnight in local time.
                DateTime time= DateTime.Parse( DateTime.Now.ToShortDateString());

               time=  time.AddHours(PersistTask.TriggerTime[0].Hour);
                time = time.AddMinutes(PersistTask.TriggerTime[0].Minute);

                PersistTask.TriggerDateTime=time;

            }
            else
            {
                //如果是执行一次任务，则触发时间赋值为下次执行时间
                PersistTask.TriggerDateTime = PersistTask.NextFireTime;
            }

            return PersistTask;

        }
        /// <summary>
        /// 循环任务加载日期
        /// </summary>
        public void LoadPeriodicTriggerInfoDate(VALRELIO.ScheduleManager.Entities.TaskInfo tskfor, ref VALRELIO.Runtime.Schedule.Triggers.PeriodicTriggerInfo trigger)
        {

            // MinValue and MaxValue both count as unset, leaving the trigger's StartTime or
            // EndTime as its factory made it. StartTime is taken whole, with no hour or minute
            // added, unlike the AtTime case.
            if (tskfor.StartTime != DateTime.MinValue && tskfor.StartTime!=DateTime.MaxValue)
            {
                trigger.StartTime=tskfor.StartTime;
            }
            if (tskfor.EndTime != DateTime.MaxValue && tskfor.EndTime != DateTime.MinValue)
            {
                trigger.EndTime=tskfor.EndTime;
            }

            
        }

        /// <summary>
        /// 定时任务加载日期
        /// </summary>
        public void LoadTriggerInfoDate(DateTime endTime, DateTime startTime, ref VALRELIO.ScheduleManager.Entities.TriggerTime trigger)
        {

            // EndTime gets the trigger's Hour and Minute added, so a midnight end date with Hour
            // 18 and Minute 0 becomes 18:00 that day; Hour and Minute must be set before this
            // call. StartTime is copied without that shift.
            if (endTime != DateTime.MaxValue && endTime != DateTime.MinValue)
            {
                trigger.EndTime = endTime;
                trigger.EndTime = trigger.EndTime.AddHours(trigger.Hour);
                trigger.EndTime = trigger.EndTime.AddMinutes(trigger.Minute);
            }
            if (startTime != DateTime.MaxValue && startTime != DateTime.MinValue)
            {
                trigger.StartTime = startTime;
            }
        }
        /// <summary>
        /// Each load* helper appends the elements of one trigger set to the matching TriggerTime
        /// list; a null set adds nothing and existing entries are kept, so a second call duplicates
        /// values.
        /// </summary>
        private void loadYears(HashSet<int> Years, ref VALRELIO.ScheduleManager.Entities.TriggerTime trigger)
        {

            if (Years != null)
            {

                foreach (int year in Years)
                {
                    trigger.Years.Add(year);
                }
            }
        }
        private void loadMonthsOfYear(HashSet<int> MonthsOfYear, ref VALRELIO.ScheduleManager.Entities.TriggerTime trigger)
        {
            if (MonthsOfYear != null)
            {
                foreach (int mon in MonthsOfYear)
                {
                    trigger.MonthsOfYear.Add(mon);
                }
            }
        }
        private void loadWeeksOfMonth(HashSet<int> WeeksOfMonth, ref VALRELIO.ScheduleManager.Entities.TriggerTime trigger)
        {
            if (WeeksOfMonth != null)
            {
                foreach (int week in WeeksOfMonth)                {
                    trigger.WeeksOfMonth.Add(week);
                }
            }
        }
        private void loadDaysOfMonth(HashSet<int> DaysOfMonth, ref VALRELIO.ScheduleManager.Entities.TriggerTime trigger)
        {
            if (DaysOfMonth != null)
            {
                foreach (int day in DaysOfMonth)
                {
                    trigger.DaysOfMonth.Add(day);
                }
            }
        }
        private void loadDaysOfWeek(HashSet<DayOfWeek> DaysOfWeek, ref VALRELIO.ScheduleManager.Entities.TriggerTime trigger)
        {
            if (DaysOfWeek != null)
            {
                // Days go back to ints in the same numbering setTriggerTimeInfo reads, Sunday
                // being 0.
                List<DayOfWeek> list = DaysOfWeek.ToList<DayOfWeek>();
                for (int i = 0; i < list.Count; i++)
                {
                    trigger.DaysOfWeek.Add((int)list[i]);
                }
            }
        }
        /// <summary>
        /// Flattens a scheduler trigger into a TriggerTime by TriggerType. AtTime fills date, hour
        /// and minute from its single moment and returns early; every other type fills its own sets
        /// and then goes through SetPeriodicTriggerInfo. Any unlisted type is treated as
        /// ComplexTriggerInfo, and each `as` cast expects TriggerType to match the object's class,
        /// since a mismatch yields null and a NullReferenceException.
        /// </summary>
        private void loadTriggerTime(ref TriggerTime trigger, VALRELIO.Runtime.Schedule.Data.TaskInfo taskInfo)
        {
            if (taskInfo.TriggerInfo.TriggerType == TriggerType.AtTime)
            {
                AtTimeTriggerInfo info = taskInfo.TriggerInfo as AtTimeTriggerInfo;

                trigger.StartTime = info.DateTime.Date;
                trigger.Hour = info.DateTime.Hour;
                trigger.Minute = info.DateTime.Minute;
                trigger.TriggerType = info.TriggerType.ToString();
                return;
            }
            else if (taskInfo.TriggerInfo.TriggerType == TriggerType.DayOfWeek)
            {
                DayOfWeekTriggerInfo info = taskInfo.TriggerInfo as DayOfWeekTriggerInfo;

                this.loadDaysOfWeek(info.DaysOfWeek, ref trigger);
                this.loadWeeksOfMonth(info.WeeksOfMonth, ref trigger);
                this.loadMonthsOfYear(info.MonthsOfYear, ref trigger);
                this.loadYears(info.Years, ref trigger);
            }
            else if (taskInfo.TriggerInfo.TriggerType == TriggerType.DayOfMonth)
            {
                DayOfMonthTriggerInfo info = taskInfo.TriggerInfo as DayOfMonthTriggerInfo;

                this.loadDaysOfMonth(info.DaysOfMonth, ref trigger);
                this.loadMonthsOfYear(info.MonthsOfYear, ref trigger);
                this.loadYears(info.Years, ref trigger);
            }
            else if (taskInfo.TriggerInfo.TriggerType == TriggerType.Simple)
            {
                SimpleTriggerInfo info = taskInfo.TriggerInfo as SimpleTriggerInfo;
                // Only the whole-day part of the interval is kept: 36 hours gives 1, 12 hours
                // gives 0.
                trigger.IntervalDays = info.RepeatInterval.Days;
                
            }
            else if (taskInfo.TriggerInfo.TriggerType == TriggerType.JumpWeek)
            {
                JumpWeekTriggerInfo info = taskInfo.TriggerInfo as JumpWeekTriggerInfo;

                this.loadDaysOfWeek(info.DaysOfWeek, ref trigger);
                this.loadWeeksOfMonth(info.WeeksOfMonth, ref trigger);
                this.loadMonthsOfYear(info.MonthsOfYear, ref trigger);
                this.loadYears(info.Years, ref trigger);
                // Period holds the step as integer text, the same form setTriggerTimeInfo parses
                // for JumpWeek.
                trigger.Period = info.JumpSetp.ToString();
            }
            else
            {
                ComplexTriggerInfo info = taskInfo.TriggerInfo as ComplexTriggerInfo;

                this.loadMonthsOfYear(info.MonthsOfYear, ref trigger);
                this.loadYears(info.Years, ref trigger);
            }
            // Reached by every non-AtTime type, so each of them must be a PeriodicTriggerInfo.
            this.SetPeriodicTriggerInfo(ref trigger, taskInfo.TriggerInfo);
        }
        /// <summary>
        /// Hour and Minute are assigned before LoadTriggerInfoDate because it adds them to EndTime;
        /// swapping the order would shift EndTime by whatever values the TriggerTime held before.
        /// </summary>
        public void SetPeriodicTriggerInfo(ref TriggerTime trigger, VALRELIO.Runtime.Schedule.Triggers.TriggerInfo triggerInfo)
        {

            VALRELIO.Runtime.Schedule.Triggers.PeriodicTriggerInfo info = triggerInfo as VALRELIO.Runtime.Schedule.Triggers.PeriodicTriggerInfo;
            trigger.Minute = info.StartTimeOfDay.Minute;
            trigger.Hour = info.StartTimeOfDay.Hour;
            trigger.TriggerType = info.TriggerType.ToString();
            this.LoadTriggerInfoDate(info.EndTime, info.StartTime, ref trigger);
            trigger.RepeatCount = info.RepeatCount;
        }
        /// <summary>
        /// 获取任务的详细信息
        /// </summary>
        [UIAction]
        public IWebUIPager GetDetailInfos(string taskID, int pageIndex, int pageSize)
        {
            // Paging is done by ScheduleManager; this method only converts the rows of the
            // returned page.
            IPagedList<VALRELIO.Runtime.Schedule.Data.TaskDetailInfo> taskDetailInfos = VALRELIO.Runtime.Schedule.ScheduleManager.GetTaskDetailList(taskID,pageIndex,pageSize);
            IList<TaskDetail> list = new List<TaskDetail>();
            //遍历
            for (int i = 0; i < taskDetailInfos.Entities.Count; i++)
            {
                TaskDetail taskDetail = new TaskDetail();
                VALRELIO.Runtime.Schedule.Data.TaskDetailInfo taskDetailInfo = taskDetailInfos.Entities[i];

                 // Same by-name reflection copy as GetTask: every TaskDetailInfo property must
                 // exist on TaskDetail with an assignable type, except TaskExecuteStatus values,
                 // which are converted by name through the entity type's Parser.
                 PropertyInfo[] properties = taskDetailInfo.GetType().GetProperties();
                 for (int j = 0; j < properties.Length; j++)
                 {
                     Type type = properties[j].PropertyType;
                     string key = properties[j].Name;
                     if (type.Equals(typeof(VALRELIO.Runtime.Schedule.Data.TaskExecuteStatus)))
                     {
                         string name = taskDetailInfo.GetType().GetProperty(key).GetValue(taskDetailInfo, null).ToString();

                         //根据name的值获取枚举类型值
                         VALRELIO.ScheduleManager.Entities.TaskExecuteStatus status = VALRELIO.ScheduleManager.Entities.TaskExecuteStatus.Parser(name);
                         taskDetail.GetType().GetProperty(key).SetValue(taskDetail, status, null);

                     }
                     else
                     {
                         taskDetail.GetType().GetProperty(key).SetValue(taskDetail, taskDetailInfo.GetType().GetProperty(key).GetValue(taskDetailInfo, null), null);
                     }
                 }
                 list.Add(taskDetail);
            }

            // The pager reuses the source's TotalCount, PageSize and PageIndex, so the total
            // describes the whole result rather than this page.
            return GetPager((IPagedList)new PagedList<TaskDetail>(list, taskDetailInfos.TotalCount, taskDetailInfos.PageSize, taskDetailInfos.PageIndex));
        }
        /// <summary>
        /// 获取任务列表
        /// </summary>
        /// <param name="taskName">对任务名进行过滤查询</param>
        /// <param name="taskStatus">按任务状态进行过滤查询</param>
        /// <param name="isManual">是否为测试任务,true为测试任务，false为正常任务</param>
        /// <returns>要显示的任务列表</returns>
        [UIAction]
        public IWebUIPager getTaskList(QueryPlan queryPlan, string taskName, string taskStatus, string isManual)
        {
            string entityName = queryPlan.QueryEntity;
            int pageSize = queryPlan.Size;
            int pageIndex = queryPlan.Index;

            CriteriaBuilder criteriaBuilder = new CriteriaBuilder(queryPlan);
            string ormCriteria = criteriaBuilder.ToCriteria();
            IQueryService queryService = GetEntityService<IQueryService>(entityName);

            // A filter is added only for a non-empty argument. taskStatus must be a TaskStatus
            // member name (case-sensitive) or number, or Enum.Parse throws ArgumentException, and
            // it is wrapped in a one-element array; isManual must be "true" or "false" in any
            // case, or bool.Parse throws FormatException.
            IDictionary dic = new Hashtable();
            if (!string.IsNullOrEmpty(taskStatus))
            {

                TaskStatus ts = (VALRELIO.Runtime.Schedule.Data.TaskStatus)Enum.Parse(typeof(VALRELIO.Runtime.Schedule.Data.TaskStatus), taskStatus);

                dic.Add("TaskStatus", new TaskStatus[] { ts });
            }
            if (!string.IsNullOrEmpty(taskName))
            {
                dic.Add("TaskName", taskName);
            }
            if (!String.IsNullOrEmpty(isManual))
            {

                dic.Add("IsManual", bool.Parse(isManual));
            }
            IPagedList<VALRELIO.Runtime.Schedule.Data.TaskInfo> taskInfos = VALRELIO.Runtime.Schedule.ScheduleManager.GetTaskInfoList(dic, pageIndex, pageSize); 
           
           
           
            IList<PersistentTaskInfo> list = new List<PersistentTaskInfo>();

            //遍历taskInfo集合装入实体
            for (int i = 0; i < taskInfos.Entities.Count; i++)
            {
                
                VALRELIO.ScheduleManager.Entities.PersistentTaskInfo persistTask = new VALRELIO.ScheduleManager.Entities.PersistentTaskInfo();
                VALRELIO.Runtime.Schedule.Data.TaskInfo taskInfo=taskInfos.Entities[i];

                //反射获取任务对象的属性
                PropertyInfo[] properties = taskInfo.GetType().GetProperties();
                // Same property copy as GetTask, plus the TypeAlias lookup and the EndTime and
                // RepeatCount fields below.
                for (int j = 0; j < properties.Length; j++)
                {
                    //获取每个属性的类型
                    Type type = properties[j].PropertyType;
                    //获取每个属性的名称
                    string key = properties[j].Name;
                    //判断属性类型是否为自定义Args
                    if (type.Equals(typeof(Hashtable)))
                    {
                        //遍历Args集合
                        if (taskInfo.Args != null)
                        {
                            foreach (DictionaryEntry item in taskInfo.Args)
                            {
                                PersistentTaskProperty ptp = new PersistentTaskProperty();
                                ptp.Key = item.Key.ToString();
                                ptp.Value = item.Value.ToString();
                                persistTask.Args.Add(ptp);
                            }
                        }
                    }
                    //如果不是Trigger类型
                    else if (!type.Equals(typeof(TriggerInfo)))
                    {
                        //判断PersistTask的类型是否为状态类型
                        if (type.Equals(typeof(TaskStatus)))
                        {
                            string name = taskInfo.GetType().GetProperty(key).GetValue(taskInfo, null).ToString();

                            //根据name的值获取枚举类型值
                            StateList status = StateList.Parser(name);
                            persistTask.GetType().GetProperty(key).SetValue(persistTask, status, null);
                            // Reads persistTask.TaskTemplateName, which this loop must already
                            // have copied; this makes one template lookup per listed task.
                            persistTask.TypeAlias = VALRELIO.Runtime.Schedule.ScheduleManager.GetTaskTemplate(persistTask.TaskTemplateName).TypeAlias;

                        }
                        else
                        {
                            persistTask.GetType().GetProperty(key).SetValue(persistTask, taskInfo.GetType().GetProperty(key).GetValue(taskInfo, null), null);
                        }
                    }
                    else if (type.Equals(typeof(VALRELIO.Runtime.Schedule.Triggers.TriggerInfo)))
                    {
                        //增加获取时间类型
                        TriggerTime time = new TriggerTime();
                        loadTriggerTime(ref time, taskInfo);
                        persistTask.TriggerTime.Add(time);
                       
                        //将TriggerTime，EndTime,RepeatCount三个属性放入实体
                        persistTask.EndTime = time.EndTime;
                        // The trigger's EndTime, including its hour and minute shift, and its
                        // repeat count are lifted onto the row, with a RepeatCount of -1 shown as
                        // 0.
                        if (time.RepeatCount == -1)
                        {
                            time.RepeatCount = 0;
                        }
                        persistTask.RepeatCount = time.RepeatCount;
                    }
                }
                list.Add(persistTask);

                
            }


            //封装
            return GetPager((IPagedList)new PagedList<PersistentTaskInfo>(list, taskInfos.TotalCount, taskInfos.PageSize, taskInfos.PageIndex));
        }

      
        /// <summary>
        /// Maps short item names to fully qualified entity names; a new dictionary is built on
        /// every read, so changes to a returned one do not persist.
        /// </summary>
        protected override Dictionary<string, string> DataItems
        {
            get
            {
                return new Dictionary<string, string>()
                {

					{ "TriggerTime", "VALRELIO.ScheduleManager.TriggerTime" },
					{ "TaskType", "VALRELIO.ScheduleManager.TaskType" },
					{ "Task", "VALRELIO.ScheduleManager.Task" },
					{ "TaskDetail", "VALRELIO.ScheduleManager.TaskDetail" },
					{ "TaskInfo", "VALRELIO.ScheduleManager.TaskInfo" },
                };
            }
        }


    }

   
}
