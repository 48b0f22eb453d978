/*
 * Holds the settings of a schedule trigger as a metadata-named simple entity. Every property reads
 * and writes the base class's storage through a string key kept in a matching P_ constant, with no
 * logic of its own. List-valued settings (days, months, weeks, years) are exposed read-only as
 * IList<Int32>, while times, counts and text go through typed get/set helpers. No setter validates
 * a value or relates values to each other.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

using System.Runtime.Serialization;

using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Extensions;

namespace VALRELIO.ScheduleManager.Entities
{
    /// <summary>
    /// <p>Title: TriggerTime</p>
    /// <p>Description: Generated business entity TriggerTime.</p>
    /// </summary>
    [Serializable]
    [VALRELIO.Runtime.Core.Loaders.BusinessAttribute("VALRELIO.ScheduleManager.TriggerTime", MetadataRuntimeType.Simple)]
    [VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
    [GeneratedAttribute]
    public class TriggerTime : VALRELIO.Runtime.DataObject.Entity.SimpleEntity
    {
        public const string METADATA_NAME = "VALRELIO.ScheduleManager.TriggerTime";

        /// <summary>
        /// Lets a caller bind the same properties to another metadata type name; the parameterless
        /// constructor uses METADATA_NAME instead.
        /// </summary>
        public TriggerTime(String typeName)
            : base(typeName)
        {
        }

        public TriggerTime()
            : base(METADATA_NAME)
        {
        }

        /// <summary>
        /// Deserialization constructor for the [Serializable] pattern; restoring state is left
        /// entirely to the base.
        /// </summary>
        protected TriggerTime(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #region DaysOfMonth
        /// <summary>
        /// Storage key for the property below. Both accessors use this one constant, so its text is
        /// the name under which the value is kept, and changing it moves the property to a
        /// different key.
        /// </summary>
        public const string P_DaysOfMonth = "DaysOfMonth";

        /// <summary>
        /// Get-only, so callers can't replace the list through this class. The value is whatever
        /// GetList returns for the key, cast to IList&lt;Int32&gt;, and the cast throws if it is
        /// anything else.
        /// </summary>
        public IList<Int32> DaysOfMonth
        {
            get
            {
                return (IList<Int32>)this.GetList(P_DaysOfMonth);
            }
        }
        #endregion

        #region MonthsOfYear
        public const string P_MonthsOfYear = "MonthsOfYear";

        public IList<Int32> MonthsOfYear
        {
            get
            {
                return (IList<Int32>)this.GetList(P_MonthsOfYear);
            }
        }
        #endregion

        #region WeeksOfMonth
        public const string P_WeeksOfMonth = "WeeksOfMonth";

        /// <summary>
        /// Plain Int32 entries; WeekMonth uses "1" to "4" and "-1" for the last week, but nothing
        /// here converts between the two.
        /// </summary>
        public IList<Int32> WeeksOfMonth
        {
            get
            {
                return (IList<Int32>)this.GetList(P_WeeksOfMonth);
            }
        }
        #endregion

        #region DaysOfWeek
        public const string P_DaysOfWeek = "DaysOfWeek";

        /// <summary>
        /// Plain Int32 entries; nothing here checks them against TaskWeek's "0" to "6" values.
        /// </summary>
        public IList<Int32> DaysOfWeek
        {
            get
            {
                return (IList<Int32>)this.GetList(P_DaysOfWeek);
            }
        }
        #endregion

        #region StartTime
        public const string P_StartTime = "StartTime";

        /// <summary>
        /// No ordering between StartTime and EndTime is checked here; either can be set alone.
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                return this.GetDateTime(P_StartTime);
            }
            set
            {
                this.SetDateTime(P_StartTime, value);
            }
        }
        #endregion

        #region EndTime
        public const string P_EndTime = "EndTime";

        public DateTime EndTime
        {
            get
            {
                return this.GetDateTime(P_EndTime);
            }
            set
            {
                this.SetDateTime(P_EndTime, value);
            }
        }
        #endregion

        #region RepeatCount
        public const string P_RepeatCount = "RepeatCount";

        /// <summary>
        /// Stored as given, including zero or negative counts; the setter does no range check.
        /// </summary>
        public Int32 RepeatCount
        {
            get
            {
                return this.GetInteger(P_RepeatCount);
            }
            set
            {
                this.SetInteger(P_RepeatCount, value);
            }
        }
        #endregion

        #region Period
        public const string P_Period = "Period";

        /// <summary>
        /// Kept as free text through GetString/SetString; this class doesn't parse it.
        /// </summary>
        public String Period
        {
            get
            {
                return this.GetString(P_Period);
            }
            set
            {
                this.SetString(P_Period, value);
            }
        }
        #endregion

        #region IntervalDays
        public const string P_IntervalDays = "IntervalDays";

        public Int32 IntervalDays
        {
            get
            {
                return this.GetInteger(P_IntervalDays);
            }
            set
            {
                this.SetInteger(P_IntervalDays, value);
            }
        }
        #endregion

        #region TriggerCategory
        public const string P_TriggerCategory = "TriggerCategory";

        public VALRELIO.ScheduleManager.Entities.EnumCyclicalType TriggerCategory
        {
            get
            {
                // Get returns an object that is cast to EnumCyclicalType; a stored value of
                // another type makes the cast throw InvalidCastException.
                return (VALRELIO.ScheduleManager.Entities.EnumCyclicalType)this.Get(P_TriggerCategory);
            }
            set
            {
                this.Set(P_TriggerCategory, value);
            }
        }
        #endregion

        #region NoEndingDateTime
        public const string P_NoEndingDateTime = "NoEndingDateTime";

        /// <summary>
        /// String-typed and stored unconverted, unlike StartTime and EndTime, which use the
        /// DateTime helpers.
        /// </summary>
        public String NoEndingDateTime
        {
            get
            {
                return this.GetString(P_NoEndingDateTime);
            }
            set
            {
                this.SetString(P_NoEndingDateTime, value);
            }
        }
        #endregion

        #region LastDayOfMonth
        public const string P_LastDayOfMonth = "LastDayOfMonth";

        public Int32 LastDayOfMonth
        {
            get
            {
                return this.GetInteger(P_LastDayOfMonth);
            }
            set
            {
                this.SetInteger(P_LastDayOfMonth, value);
            }
        }
        #endregion

        #region LastWeekOfMonth
        public const string P_LastWeekOfMonth = "LastWeekOfMonth";

        public Int32 LastWeekOfMonth
        {
            get
            {
                return this.GetInteger(P_LastWeekOfMonth);
            }
            set
            {
                this.SetInteger(P_LastWeekOfMonth, value);
            }
        }
        #endregion

        #region Hour
        public const string P_Hour = "Hour";

        /// <summary>
        /// Hour and Minute accept any Int32; nothing here limits them to 0–23 or 0–59.
        /// </summary>
        public Int32 Hour
        {
            get
            {
                return this.GetInteger(P_Hour);
            }
            set
            {
                this.SetInteger(P_Hour, value);
            }
        }
        #endregion

        #region Minute
        public const string P_Minute = "Minute";

        public Int32 Minute
        {
            get
            {
                return this.GetInteger(P_Minute);
            }
            set
            {
                this.SetInteger(P_Minute, value);
            }
        }
        #endregion

        #region Years
        public const string P_Years = "Years";

        public IList<Int32> Years
        {
            get
            {
                return (IList<Int32>)this.GetList(P_Years);
            }
        }
        #endregion

        #region TriggerType
        public const string P_TriggerType = "TriggerType";

        public String TriggerType
        {
            get
            {
                return this.GetString(P_TriggerType);
            }
            set
            {
                this.SetString(P_TriggerType, value);
            }
        }
        #endregion
    }
}
