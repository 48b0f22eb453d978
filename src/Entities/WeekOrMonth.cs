/*
 * Defines a two-item enum type that chooses between a week and a month, with values "1" and "2".
 * Items exist only as the static fields, and every lookup and conversion passes METADATA_NAME to
 * EnumFactory.
 */
using System;

using System.Runtime.Serialization;

using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Enums;

namespace VALRELIO.ScheduleManager.Entities
{
    /// <summary>
    /// <p>Title: WeekOrMonth</p>
    /// <p>Description: Generated business entity WeekOrMonth.</p>
    /// </summary>
    [Serializable]
    [VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
    [VALRELIO.Runtime.Core.Loaders.BusinessAttribute("VALRELIO.ScheduleManager.WeekOrMonth", MetadataRuntimeType.VALRELIO_Enum)]
    [GeneratedAttribute]
    public class WeekOrMonth : VALRELIO.Runtime.DataObject.Enums.VALRELIOEnum
    {
        public const string METADATA_NAME = "VALRELIO.ScheduleManager.WeekOrMonth";

        /// <summary>
        /// Initializes a new instance of the <see cref="WeekOrMonth" /> class.
        /// </summary>
        private WeekOrMonth(String name, String value)
            : base(METADATA_NAME, name, value, false)
        {
        }

        /// <summary>
        /// Deserialization constructor; state is restored by the base.
        /// </summary>
        protected WeekOrMonth(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public static explicit operator WeekOrMonth(string value)
        {
            // (WeekOrMonth)"2" is the same lookup as ValueOf("2"), so it matches by value, not by
            // name.
            return (WeekOrMonth)VALRELIO.Runtime.DataObject.Enums.EnumFactory.ValueOf(METADATA_NAME, value);
        }

        public static explicit operator string(WeekOrMonth e)
        {
            // Gives the value string, e.g. "1" for Week; a null e throws NullReferenceException.
            return e.Value;
        }

        public static WeekOrMonth[] GetEnumItems()
        {
            // The typed ToArray call builds a WeekOrMonth[], so the cast succeeds.
            return (WeekOrMonth[])InnerGetEnumItems(METADATA_NAME).ToArray(typeof(WeekOrMonth));
        }

        public static readonly WeekOrMonth Week = new WeekOrMonth("Week", "1");

        public static readonly WeekOrMonth Month = new WeekOrMonth("Month", "2");

        public static WeekOrMonth Parser(string name)
        {
            // Looks up by name, e.g. "Month", whereas ValueOf looks up by value, e.g. "2".
            return (WeekOrMonth)VALRELIO.Runtime.DataObject.Enums.EnumFactory.Parse(METADATA_NAME, name);
        }

        public static WeekOrMonth ValueOf(string value)
        {
            return (WeekOrMonth)VALRELIO.Runtime.DataObject.Enums.EnumFactory.ValueOf(METADATA_NAME, value);
        }
    }
}
