/*
 * Defines the seven weekday items of a string-backed enum type registered under one metadata name,
 * each pairing a name with a numeric string value. Instances come only from the static fields.
 * Name and value lookups and the string conversions all pass METADATA_NAME to EnumFactory, so they
 * resolve against this same type.
 */
using System;

using System.Runtime.Serialization;

using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Enums;

namespace VALRELIO.ScheduleManager.Entities
{
    /// <summary>
    /// <p>Title: TaskWeek</p>
    /// <p>Description: Generated business entity TaskWeek.</p>
    /// </summary>
    [Serializable]
    [VALRELIO.Runtime.Core.Loaders.BusinessAttribute("VALRELIO.ScheduleManager.TaskWeek", MetadataRuntimeType.VALRELIO_Enum)]
    [GeneratedAttribute]
    [VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
    public class TaskWeek : VALRELIO.Runtime.DataObject.Enums.VALRELIOEnum
    {
        public const string METADATA_NAME = "VALRELIO.ScheduleManager.TaskWeek";

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskWeek" /> class.
        /// </summary>
        private TaskWeek(String name, String value)
            : base(METADATA_NAME, name, value, false)
        {
        }

        protected TaskWeek(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public static explicit operator TaskWeek(string value)
        {
            // (TaskWeek)"3" is the same lookup as ValueOf("3"), so it matches by value, not by
            // name.
            return (TaskWeek)VALRELIO.Runtime.DataObject.Enums.EnumFactory.ValueOf(METADATA_NAME, value);
        }

        public static explicit operator string(TaskWeek e)
        {
            // Returns the value string, e.g. "0" for Sunday; a null e throws
            // NullReferenceException.
            return e.Value;
        }

        public static TaskWeek[] GetEnumItems()
        {
            // The typed ToArray call builds a TaskWeek[], so the cast succeeds.
            return (TaskWeek[])InnerGetEnumItems(METADATA_NAME).ToArray(typeof(TaskWeek));
        }

        public static readonly TaskWeek Monday = new TaskWeek("Monday", "1");

        public static readonly TaskWeek Tuesday = new TaskWeek("Tuesday", "2");

        public static readonly TaskWeek Wednesday = new TaskWeek("Wednesday", "3");

        public static readonly TaskWeek Thursday = new TaskWeek("Thursday", "4");

        public static readonly TaskWeek Friday = new TaskWeek("Friday", "5");

        public static readonly TaskWeek Saturday = new TaskWeek("Saturday", "6");

        /// <summary>
        /// Sunday takes "0" and Monday to Saturday take "1" to "6", the same numbering as
        /// System.DayOfWeek.
        /// </summary>
        public static readonly TaskWeek Sunday = new TaskWeek("Sunday", "0");

        public static TaskWeek Parser(string name)
        {
            // Looks up by name, e.g. "Friday", whereas ValueOf looks up by value, e.g. "5".
            return (TaskWeek)VALRELIO.Runtime.DataObject.Enums.EnumFactory.Parse(METADATA_NAME, name);
        }

        public static TaskWeek ValueOf(string value)
        {
            return (TaskWeek)VALRELIO.Runtime.DataObject.Enums.EnumFactory.ValueOf(METADATA_NAME, value);
        }
    }
}
