using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using VALRELIO.Runtime.Server;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Enums;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.DataObject.Validation;
using VALRELIO.Runtime.DataObject.Mapping;
using VALRELIO.Runtime.Core.Serializers;
using VALRELIO.Runtime.Core.Loaders;
namespace VALRELIO.ScheduleManager.Entities
{
	/// <remarks />
	[Serializable()]
	[BusinessAttribute("VALRELIO.ScheduleManager.TaskDay", MetadataRuntimeType.Metadata)]
	[GeneratedAttribute()]
	[VersionAttribute("1.0.0.0")]
	public class TaskDay : VALRELIOEnum
	{
	    /// <remarks />
		public readonly static TaskDay one = new TaskDay("one","1");
		/// <remarks />
		public readonly static TaskDay two = new TaskDay("two","2");
		/// <remarks />
		public readonly static TaskDay three = new TaskDay("three","3");
		/// <remarks />
		public readonly static TaskDay four = new TaskDay("four","4");
		/// <remarks />
		public readonly static TaskDay five = new TaskDay("five","5");
		/// <remarks />
		public readonly static TaskDay six = new TaskDay("six","6");
		/// <remarks />
		public readonly static TaskDay seven = new TaskDay("seven","7");
		/// <remarks />
		public readonly static TaskDay eight = new TaskDay("eight","8");
		/// <remarks />
		public readonly static TaskDay nine = new TaskDay("nine","9");
		/// <remarks />
		public readonly static TaskDay ten = new TaskDay("ten","10");
		/// <remarks />
		public readonly static TaskDay eleven = new TaskDay("eleven","11");
		/// <remarks />
		public readonly static TaskDay twelve = new TaskDay("twelve","12");
		/// <remarks />
		public readonly static TaskDay thirteen = new TaskDay("thirteen","13");
		/// <remarks />
		public readonly static TaskDay fourteen = new TaskDay("fourteen","14");
		/// <remarks />
		public readonly static TaskDay fifteen = new TaskDay("fifteen","15");
		/// <remarks />
		public readonly static TaskDay sixteen = new TaskDay("sixteen","16");
		/// <remarks />
		public readonly static TaskDay seventeen = new TaskDay("seventeen","17");
		/// <remarks />
		public readonly static TaskDay eighteen = new TaskDay("eighteen","18");
		/// <remarks />
		public readonly static TaskDay nineteen = new TaskDay("nineteen","19");
		/// <remarks />
		public readonly static TaskDay twenty = new TaskDay("twenty","20");
		/// <remarks />
		public readonly static TaskDay twenty_one = new TaskDay("twenty_one","21");
		/// <remarks />
		public readonly static TaskDay twenty_two = new TaskDay("twenty_two","22");
		/// <remarks />
		public readonly static TaskDay twenty_three = new TaskDay("twenty_three","23");
		/// <remarks />
		public readonly static TaskDay twenty_four = new TaskDay("twenty_four","24");
		/// <remarks />
		public readonly static TaskDay twenty_five = new TaskDay("twenty_five","25");
		/// <remarks />
		public readonly static TaskDay twenty_six = new TaskDay("twenty_six","26");
		/// <remarks />
		public readonly static TaskDay twenty_seven = new TaskDay("twenty_seven","27");
		/// <remarks />
		public readonly static TaskDay twenty_eight = new TaskDay("twenty_eight","28");
		/// <remarks />
		public readonly static TaskDay twenty_nine = new TaskDay("twenty_nine","29");
		/// <remarks />
		public readonly static TaskDay thirty = new TaskDay("thirty","30");
		/// <remarks />
		public readonly static TaskDay thirty_one = new TaskDay("thirty_one","31");
		/// <remarks />
		public readonly static TaskDay lastDayOfMonth = new TaskDay("lastDayOfMonth","-1");
		
		#region Constructors
		/// <summary>
		/// Private, so the only days are the 31 numbered items plus lastDayOfMonth; each value is
		/// the day number as a string, "1" to "31".
		/// </summary>
		private TaskDay(string name, string value) : base("VALRELIO.ScheduleManager.TaskDay", name, value, false) {}
		#endregion Constructors
		
		#region Serialization Constructors
		/// <summary>
		/// Lets the enum base class rebuild an item when an instance is deserialized.
		/// </summary>
		protected TaskDay(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}
		#endregion Serialization Constructors
		
		#region Explicit conversion operators
		/// <summary>
		/// Convert value to TaskDay.
		/// </summary>
		/// <param name="value">A string contains the value of emum item.</param>
		/// <returns>An instance of TaskDay.</returns>
		public static explicit operator TaskDay(string value)
		{
		    // Looks up by value, so (TaskDay)"21" gives twenty_one, and "-1" gives lastDayOfMonth.
		    return (TaskDay)EnumFactory.ValueOf(METADATA_NAME, value);
		}
		/// <summary>
		/// Convert TaskDay to value.
		/// </summary>
		/// <param name="e">TaskDay object.</param>
		/// <returns>The value of emum item.</returns>
		public static explicit operator string (TaskDay e)
		{
		    // A null argument throws NullReferenceException.
		    return e.Value;
		}
		#endregion Explicit conversion operators
		
		#region GetEnumItems
		/// <summary>
		/// Return all of emum items of TaskDay.
		/// </summary>
		/// <returns>An array of TaskDay.</returns>
		public static new TaskDay[] GetEnumItems()
		{
			return (TaskDay[])InnerGetEnumItems(METADATA_NAME).ToArray(typeof(TaskDay));
		}
		#endregion GetEnumItems
		
		#region Parser
		/// <summary>
		/// Return TaskDay item by name.
		/// </summary>
		/// <returns>An instance of TaskDay.</returns>
		public static TaskDay Parser(string name)
		{
		    // Names use underscores for numbers above twenty, so Parser("twenty_one") matches and
		    // "twenty-one" does not.
		    return (TaskDay)EnumFactory.Parse(METADATA_NAME, name);
		}
		#endregion Parser
		
		#region ValueOf
		/// <summary>
		/// Return TaskDay by value.
		/// </summary>
		/// <returns>An instance of TaskDay.</returns>
		public static TaskDay ValueOf(string value)
		{
		    // Same lookup as the explicit string conversion; pass the numeric string, not the
		    // name.
		    return (TaskDay)EnumFactory.ValueOf(METADATA_NAME, value);
		}
		#endregion ValueOf
		
		/// <summary>
		/// Must match the name passed to the constructor.
		/// </summary>
		public const string METADATA_NAME = "VALRELIO.ScheduleManager.TaskDay";
	}
}
