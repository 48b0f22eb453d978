using System;
using System.Collections;
using System.IO;
using System.Linq;

using VALRELIO.Runtime.Schedule;

namespace SampleTasks
{
    /// <summary>
    /// Appends a text to a file a number of times.
    /// </summary>
    [ScheduleTask("AppendText", TypeAlias = "追加文本")]
    [ScheduleTaskParam("FilePath", TypeCode.String, "文件路径")]
    [ScheduleTaskParam("Text", TypeCode.String, "文本")]
    [ScheduleTaskParam("Times", TypeCode.Int32, "次数")]
    public class AppendTextTask : IScheduleTask
    {
        public void Execute(Hashtable args)
        {
            int times = int.Parse((string)args["Times"]);
            if (times < 1)
                throw new ArgumentOutOfRangeException("Times", "次数必须大于0");
            File.AppendAllText((string)args["FilePath"], string.Concat(Enumerable.Repeat(args["Text"] + Environment.NewLine, times)));
        }
    }

    /// <summary>
    /// Frees the memory that nothing uses.
    /// </summary>
    public class CollectGarbageTask : IScheduleTask
    {
        public void Execute(Hashtable args)
        {
            GC.Collect();
        }
    }
}
