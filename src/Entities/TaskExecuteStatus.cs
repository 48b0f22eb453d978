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
	[BusinessAttribute("VALRELIO.ScheduleManager.TaskExecuteStatus", MetadataRuntimeType.Metadata)]
	[GeneratedAttribute()]
	[VersionAttribute("1.0.0.0")]
	public class TaskExecuteStatus : VALRELIOEnum
	{
	    /// <remarks />
		public readonly static TaskExecuteStatus Success = new TaskExecuteStatus("Success","1");
		/// <remarks />
		public readonly static TaskExecuteStatus Failture = new TaskExecuteStatus("Failture","0");
		/// <remarks />
		public readonly static TaskExecuteStatus Cancel = new TaskExecuteStatus("Cancel","2");
		
		#region Constructors
		/// <summary>
		/// Private, so only Success, Failture and Cancel exist.
		/// </summary>
		private TaskExecuteStatus(string name, string value) : base("VALRELIO.ScheduleManager.TaskExecuteStatus", name, value, false) {}
		#endregion Constructors
		
		#region Serialization Constructors
		/// <summary>
		/// Lets the enum base class rebuild an item when an instance is deserialized.
		/// </summary>
		protected TaskExecuteStatus(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}
		#endregion Serialization Constructors
		
		#region Explicit conversion operators
		/// <summary>
		/// Convert value to TaskExecuteStatus.
		/// </summary>
		/// <param name="value">A string contains the value of emum item.</param>
		/// <returns>An instance of TaskExecuteStatus.</returns>
		public static explicit operator TaskExecuteStatus(string value)
		{
		    // Looks up by value, so (TaskExecuteStatus)"0" gives Failture, not Success.
		    return (TaskExecuteStatus)EnumFactory.ValueOf(METADATA_NAME, value);
		}
		/// <summary>
		/// Convert TaskExecuteStatus to value.
		/// </summary>
		/// <param name="e">TaskExecuteStatus object.</param>
		/// <returns>The value of emum item.</returns>
		public static explicit operator string (TaskExecuteStatus e)
		{
		    // A null argument throws NullReferenceException.
		    return e.Value;
		}
		#endregion Explicit conversion operators
		
		#region GetEnumItems
		/// <summary>
		/// Return all of emum items of TaskExecuteStatus.
		/// </summary>
		/// <returns>An array of TaskExecuteStatus.</returns>
		public static new TaskExecuteStatus[] GetEnumItems()
		{
			// Reads the items from the registry for METADATA_NAME; "new" hides the base method.
			return (TaskExecuteStatus[])InnerGetEnumItems(METADATA_NAME).ToArray(typeof(TaskExecuteStatus));
		}
		#endregion GetEnumItems
		
		#region Parser
		/// <summary>
		/// Return TaskExecuteStatus item by name.
		/// </summary>
		/// <returns>An instance of TaskExecuteStatus.</returns>
		public static TaskExecuteStatus Parser(string name)
		{
		    // Looks up by name, so "Failure" spelled correctly will not match.
		    return (TaskExecuteStatus)EnumFactory.Parse(METADATA_NAME, name);
		}
		#endregion Parser
		
		#region ValueOf
		/// <summary>
		/// Return TaskExecuteStatus by value.
		/// </summary>
		/// <returns>An instance of TaskExecuteStatus.</returns>
		public static TaskExecuteStatus ValueOf(string value)
		{
		    // Same lookup as the explicit string conversion.
		    return (TaskExecuteStatus)EnumFactory.ValueOf(METADATA_NAME, value);
		}
		#endregion ValueOf
		
		/// <summary>
		/// Must match the name passed to the constructor.
		/// </summary>
		public const string METADATA_NAME = "VALRELIO.ScheduleManager.TaskExecuteStatus";
	}
}
