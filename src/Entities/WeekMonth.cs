/*
 * Defines an enum type for a week's position in a month: four numbered weeks plus a last-week
 * item. Items exist only as the static fields, and every lookup and conversion passes
 * METADATA_NAME to EnumFactory.
 */
using System;

using System.Runtime.Serialization;

using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Enums;

namespace VALRELIO.ScheduleManager.Entities
{
    /// <summary>
    /// <p>Title: WeekMonth</p>
    /// <p>Description: Generated business entity WeekMonth.</p>
    /// </summary>
    [Serializable]
    [VALRELIO.Runtime.Core.Loaders.BusinessAttribute("VALRELIO.ScheduleManager.WeekMonth", MetadataRuntimeType.VALRELIO_Enum)]
    [VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
    
    [GeneratedAttribute]
    public class WeekMonth : VALRELIO.Runtime.DataObject.Enums.VALRELIOEnum
    {
        public const string METADATA_NAME = "VALRELIO.ScheduleManager.WeekMonth";

        /// <summary>
        /// Initializes a new instance of the <see cref="WeekMonth" /> class.
        /// </summary>
        private WeekMonth(String name, String value)
            : base(METADATA_NAME, name, value, false)
        {
        }

        /// <summary>
        /// Deserialization constructor; state is restored by the base.
        /// </summary>
        protected WeekMonth(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public static explicit operator WeekMonth(string value)
        {
            // (WeekMonth)"-1" is the same lookup as ValueOf("-1"), so it matches by value, not by
            // name.
            return (WeekMonth)VALRELIO.Runtime.DataObject.Enums.EnumFactory.ValueOf(METADATA_NAME, value);
        }

        public static explicit operator string(WeekMonth e)
        {
            // Gives the value string, e.g. "-1" for LastWeek; a null e throws
            // NullReferenceException.
            return e.Value;
        }

        public static WeekMonth[] GetEnumItems()
        {
            // The typed ToArray call builds a WeekMonth[], so the cast succeeds.
            return (WeekMonth[])InnerGetEnumItems(METADATA_NAME).ToArray(typeof(WeekMonth));
        }

        public static readonly WeekMonth FirstWeek = new WeekMonth("FirstWeek", "1");

        public static readonly WeekMonth SecondWeek = new WeekMonth("SecondWeek", "2");

        public static readonly WeekMonth ThirdWeek = new WeekMonth("ThirdWeek", "3");

        public static readonly WeekMonth FourthWeek = new WeekMonth("FourthWeek", "4");

        /// <summary>
        /// Its value "-1" sits outside the 1 to 4 run of the counted weeks.
        /// </summary>
        public static readonly WeekMonth LastWeek = new WeekMonth("LastWeek", "-1");

        public static WeekMonth Parser(string name)
        {
            // Looks up by name, e.g. "LastWeek", whereas ValueOf looks up by value, e.g. "-1".
            return (WeekMonth)VALRELIO.Runtime.DataObject.Enums.EnumFactory.Parse(METADATA_NAME, name);
        }

        public static WeekMonth ValueOf(string value)
        {
            return (WeekMonth)VALRELIO.Runtime.DataObject.Enums.EnumFactory.ValueOf(METADATA_NAME, value);
        }
    }
}
