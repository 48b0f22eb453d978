// Stand-in for the VALRELIO runtime: the triggers that say when a task fires, and the times they give.
using System;
using System.Collections.Generic;

namespace VALRELIO.Runtime.Schedule.Triggers
{
    public enum TriggerType
    {
        AtTime, Simple, DayOfWeek, DayOfMonth, JumpWeek
    }

    /// <summary>
    /// When a task fires.
    /// </summary>
    public abstract class TriggerInfo
    {
        protected TriggerInfo(TriggerType triggerType)
        {
            TriggerType = triggerType;
        }

        public TriggerType TriggerType { get; }

        /// <summary>
        /// The first fire time after the given time, or DateTime.MaxValue when there is none.
        /// A period counts from firstDay when it has no StartTime; fired is the count of runs so far.
        /// </summary>
        internal abstract DateTime NextFireTime(DateTime after, DateTime firstDay, long fired);

        public static TriggerInfo AtTime(DateTime dateTime)
        {
            return new AtTimeTriggerInfo(dateTime);
        }

        public static TriggerInfo PeriodFromDaily()
        {
            return PeriodFromDaily(1);
        }

        public static TriggerInfo PeriodFromDaily(int days)
        {
            return new SimpleTriggerInfo(TimeSpan.FromDays(days));
        }

        public static TriggerInfo PeriodFromFixedTimSpan(TimeSpan span)
        {
            return new SimpleTriggerInfo(span);
        }

        public static TriggerInfo PeriodFromWeekly(ISet<DayOfWeek> daysOfWeek)
        {
            return new DayOfWeekTriggerInfo(TriggerType.DayOfWeek, daysOfWeek, new HashSet<int>(), new HashSet<int>());
        }

        public static TriggerInfo JumpWeek(ISet<DayOfWeek> daysOfWeek, int step)
        {
            return new JumpWeekTriggerInfo(daysOfWeek, step);
        }

        public static TriggerInfo PeriodFromWeekMonth(ISet<DayOfWeek> daysOfWeek, ISet<int> weeksOfMonth, ISet<int> monthsOfYear)
        {
            return new DayOfWeekTriggerInfo(TriggerType.DayOfWeek, daysOfWeek, weeksOfMonth, monthsOfYear);
        }

        public static TriggerInfo PeriodFromDayMonth(ISet<int> daysOfMonth, ISet<int> monthsOfYear)
        {
            return new DayOfMonthTriggerInfo(daysOfMonth, monthsOfYear);
        }
    }

    /// <summary>
    /// Fires once, at its time.
    /// </summary>
    public class AtTimeTriggerInfo : TriggerInfo
    {
        public AtTimeTriggerInfo(DateTime dateTime) : base(TriggerType.AtTime)
        {
            DateTime = dateTime;
        }

        public DateTime DateTime { get; set; }

        internal override DateTime NextFireTime(DateTime after, DateTime firstDay, long fired)
        {
            return DateTime > after ? DateTime : DateTime.MaxValue;
        }
    }

    public class TimeOfDayInfo
    {
        public int Hour { get; set; }

        public int Minute { get; set; }

        public static TimeOfDayInfo FromHourAndMinute(int hour, int minute)
        {
            return new TimeOfDayInfo { Hour = hour, Minute = minute };
        }
    }

    /// <summary>
    /// Fires at its time of day on the days that match, from StartTime to EndTime, RepeatCount
    /// times when that is above 0.
    /// </summary>
    public abstract class PeriodicTriggerInfo : TriggerInfo
    {
        // How far ahead a matching day is looked for.
        private const int YearsAhead = 8;

        protected PeriodicTriggerInfo(TriggerType triggerType) : base(triggerType)
        {
            StartTime = DateTime.MinValue;
            EndTime = DateTime.MaxValue;
            StartTimeOfDay = new TimeOfDayInfo();
            RepeatCount = -1;
        }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public TimeOfDayInfo StartTimeOfDay { get; set; }

        public int RepeatCount { get; set; }

        internal TimeSpan TimeOfDay
        {
            get { return new TimeSpan(StartTimeOfDay.Hour, StartTimeOfDay.Minute, 0); }
        }

        internal override DateTime NextFireTime(DateTime after, DateTime firstDay, long fired)
        {
            if (RepeatCount > 0 && fired >= RepeatCount)
                return DateTime.MaxValue;
            if (StartTime != DateTime.MinValue)
                firstDay = StartTime;
            // The time must be after `after` and not before StartTime.
            DateTime lower = StartTime > after ? StartTime.AddTicks(-1) : after;
            DateTime next = FirstAfter(lower, firstDay.Date);
            return next <= EndTime ? next : DateTime.MaxValue;
        }

        internal virtual DateTime FirstAfter(DateTime lower, DateTime firstDay)
        {
            DateTime last = lower.Date.AddYears(YearsAhead);
            for (DateTime day = lower.Date < firstDay ? firstDay : lower.Date; day <= last && day <= EndTime; day = day.AddDays(1))
            {
                DateTime time = day + TimeOfDay;
                if (time > lower && Matches(day, firstDay))
                    return time;
            }
            return DateTime.MaxValue;
        }

        protected abstract bool Matches(DateTime day, DateTime firstDay);
    }

    /// <summary>
    /// Fires every RepeatInterval: every n-th day for whole days, else every span from the first
    /// day's time of day.
    /// </summary>
    public class SimpleTriggerInfo : PeriodicTriggerInfo
    {
        public SimpleTriggerInfo(TimeSpan repeatInterval) : base(TriggerType.Simple)
        {
            RepeatInterval = repeatInterval;
        }

        public TimeSpan RepeatInterval { get; set; }

        internal override DateTime FirstAfter(DateTime lower, DateTime firstDay)
        {
            if (RepeatInterval.Ticks % TimeSpan.TicksPerDay == 0)
                return base.FirstAfter(lower, firstDay);
            DateTime anchor = firstDay + TimeOfDay;
            long spans = lower < anchor ? 0 : (lower - anchor).Ticks / RepeatInterval.Ticks + 1;
            return anchor.AddTicks(spans * RepeatInterval.Ticks);
        }

        protected override bool Matches(DateTime day, DateTime firstDay)
        {
            return (day - firstDay).Days % RepeatInterval.Days == 0;
        }
    }

    /// <summary>
    /// A periodic trigger limited to months of the year (none, or 99: every month) and years (none: every year).
    /// </summary>
    public abstract class ComplexTriggerInfo : PeriodicTriggerInfo
    {
        protected ComplexTriggerInfo(TriggerType triggerType, ISet<int> monthsOfYear) : base(triggerType)
        {
            MonthsOfYear = new HashSet<int>(monthsOfYear);
            Years = new HashSet<int>();
        }

        public HashSet<int> MonthsOfYear { get; set; }

        public HashSet<int> Years { get; set; }

        protected override bool Matches(DateTime day, DateTime firstDay)
        {
            return (MonthsOfYear.Count == 0 || MonthsOfYear.Contains(99) || MonthsOfYear.Contains(day.Month))
                && (Years.Count == 0 || Years.Contains(day.Year));
        }
    }

    /// <summary>
    /// Fires on days of the week, in the weeks of the month when any are given: days 1 to 7 are
    /// week 1, and so on; -1 is the month's last seven days.
    /// </summary>
    public class DayOfWeekTriggerInfo : ComplexTriggerInfo
    {
        public DayOfWeekTriggerInfo(TriggerType triggerType, ISet<DayOfWeek> daysOfWeek, ISet<int> weeksOfMonth, ISet<int> monthsOfYear)
            : base(triggerType, monthsOfYear)
        {
            DaysOfWeek = new HashSet<DayOfWeek>(daysOfWeek);
            WeeksOfMonth = new HashSet<int>(weeksOfMonth);
        }

        public HashSet<DayOfWeek> DaysOfWeek { get; set; }

        public HashSet<int> WeeksOfMonth { get; set; }

        protected override bool Matches(DateTime day, DateTime firstDay)
        {
            return base.Matches(day, firstDay) && DaysOfWeek.Contains(day.DayOfWeek)
                && (WeeksOfMonth.Count == 0 || WeeksOfMonth.Contains((day.Day - 1) / 7 + 1)
                    || WeeksOfMonth.Contains(-1) && day.Day > DateTime.DaysInMonth(day.Year, day.Month) - 7);
        }
    }

    /// <summary>
    /// A weekly trigger that fires every JumpSetp-th week, weeks starting on Monday and counted
    /// from the first day's week.
    /// </summary>
    public class JumpWeekTriggerInfo : DayOfWeekTriggerInfo
    {
        public JumpWeekTriggerInfo(ISet<DayOfWeek> daysOfWeek, int jumpSetp)
            : base(TriggerType.JumpWeek, daysOfWeek, new HashSet<int>(), new HashSet<int>())
        {
            JumpSetp = jumpSetp;
        }

        public int JumpSetp { get; set; }

        protected override bool Matches(DateTime day, DateTime firstDay)
        {
            return base.Matches(day, firstDay) && (Monday(day) - Monday(firstDay)).Days / 7 % JumpSetp == 0;
        }

        private static DateTime Monday(DateTime day)
        {
            return day.AddDays(-(((int)day.DayOfWeek + 6) % 7));
        }
    }

    /// <summary>
    /// Fires on days of the month; -1 is the month's last day.
    /// </summary>
    public class DayOfMonthTriggerInfo : ComplexTriggerInfo
    {
        public DayOfMonthTriggerInfo(ISet<int> daysOfMonth, ISet<int> monthsOfYear) : base(TriggerType.DayOfMonth, monthsOfYear)
        {
            DaysOfMonth = new HashSet<int>(daysOfMonth);
        }

        public HashSet<int> DaysOfMonth { get; set; }

        protected override bool Matches(DateTime day, DateTime firstDay)
        {
            return base.Matches(day, firstDay) && (DaysOfMonth.Contains(day.Day)
                || DaysOfMonth.Contains(-1) && day.Day == DateTime.DaysInMonth(day.Year, day.Month));
        }
    }
}
