// Stand-in for the VALRELIO runtime: what a task template of an uploaded assembly implements and declares.
using System;
using System.Collections;

namespace VALRELIO.Runtime.Schedule
{
    /// <summary>
    /// A task template: a public class of an uploaded assembly that the schedule runs.
    /// </summary>
    public interface IScheduleTask
    {
        void Execute(Hashtable args);
    }

    /// <summary>
    /// The template's name, type alias and whether it belongs to the system; without it, the
    /// class's name serves as name and alias.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ScheduleTaskAttribute : Attribute
    {
        public ScheduleTaskAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public string TypeAlias { get; set; }

        public bool IsSystem { get; set; }
    }

    /// <summary>
    /// A parameter that the template asks for, in the order they are declared.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ScheduleTaskParamAttribute : Attribute
    {
        public ScheduleTaskParamAttribute(string name, TypeCode typeCode, string description)
        {
            Name = name;
            TypeCode = typeCode;
            Description = description;
        }

        public string Name { get; }

        public TypeCode TypeCode { get; }

        public string Description { get; }
    }
}
