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
	[BusinessAttribute("VALRELIO.ScheduleManager.TaskDataType", MetadataRuntimeType.Metadata)]
	[GeneratedAttribute()]
	[VersionAttribute("1.0.0.0")]
	public class TaskDataType : VALRELIOEnum
	{
	    /// <remarks />
		public readonly static TaskDataType Integer = new TaskDataType("Integer","0");
		/// <remarks />
		public readonly static TaskDataType Double = new TaskDataType("Double","1");
		/// <remarks />
		public readonly static TaskDataType Float = new TaskDataType("Float","2");
		/// <remarks />
		public readonly static TaskDataType Decimal = new TaskDataType("Decimal","3");
		/// <remarks />
		public readonly static TaskDataType Long = new TaskDataType("Long","4");
		/// <remarks />
		public readonly static TaskDataType String = new TaskDataType("String","5");
		/// <remarks />
		public readonly static TaskDataType DateTime = new TaskDataType("DateTime","6");
		/// <remarks />
		public readonly static TaskDataType Boolean = new TaskDataType("Boolean","7");
		
		#region Constructors
		/// <summary>
		/// Private, so only the eight static items below exist; each is stored by its string value
		/// "0" to "7".
		/// </summary>
		private TaskDataType(string name, string value) : base("VALRELIO.ScheduleManager.TaskDataType", name, value, false) {}
		#endregion Constructors
		
		#region Serialization Constructors
		/// <summary>
		/// Lets the enum base class rebuild an item when an instance is deserialized.
		/// </summary>
		protected TaskDataType(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}
		#endregion Serialization Constructors
		
		#region Explicit conversion operators
		/// <summary>
		/// Convert value to TaskDataType.
		/// </summary>
		/// <param name="value">A string contains the value of emum item.</param>
		/// <returns>An instance of TaskDataType.</returns>
		public static explicit operator TaskDataType(string value)
		{
		    // Looks up by value, not by name: (TaskDataType)"5" gives String, and
		    // (TaskDataType)"String" does not.
		    return (TaskDataType)EnumFactory.ValueOf(METADATA_NAME, value);
		}
		/// <summary>
		/// Convert TaskDataType to value.
		/// </summary>
		/// <param name="e">TaskDataType object.</param>
		/// <returns>The value of emum item.</returns>
		public static explicit operator string (TaskDataType e)
		{
		    // Gives the stored code, so String becomes "5"; a null argument throws
		    // NullReferenceException.
		    return e.Value;
		}
		#endregion Explicit conversion operators
		
		#region GetEnumItems
		/// <summary>
		/// Return all of emum items of TaskDataType.
		/// </summary>
		/// <returns>An array of TaskDataType.</returns>
		public static new TaskDataType[] GetEnumItems()
		{
			// Items are read from the runtime registry for METADATA_NAME, not from the static
			// fields in this class.
			return (TaskDataType[])InnerGetEnumItems(METADATA_NAME).ToArray(typeof(TaskDataType));
		}
		#endregion GetEnumItems
		
		#region Parser
		/// <summary>
		/// Return TaskDataType item by name.
		/// </summary>
		/// <returns>An instance of TaskDataType.</returns>
		public static TaskDataType Parser(string name)
		{
		    // Looks up by item name, so Parser("Long") gives Long, while ValueOf("4") gives the
		    // same item.
		    return (TaskDataType)EnumFactory.Parse(METADATA_NAME, name);
		}
		#endregion Parser
		
		#region ValueOf
		/// <summary>
		/// Return TaskDataType by value.
		/// </summary>
		/// <returns>An instance of TaskDataType.</returns>
		public static TaskDataType ValueOf(string value)
		{
		    // Same lookup as the explicit string conversion.
		    return (TaskDataType)EnumFactory.ValueOf(METADATA_NAME, value);
		}
		#endregion ValueOf
		
		/// <summary>
		/// Must match the name passed to the constructor, or lookups would search a different list.
		/// </summary>
		public const string METADATA_NAME = "VALRELIO.ScheduleManager.TaskDataType";
	}
}
