/*
 * Defines one execution record of a scheduled task: planned and actual fire times, duration,
 * outcome status, remark and host name. As with Task, values live in the base entity's named
 * store, and each property forwards to a getter or setter keyed by its P_ constant's string.
 * Status is the one value kept as an enum object through the untyped Get and Set pair.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using VALRELIO.Runtime.Server;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.DataObject.Validation;
using VALRELIO.Runtime.DataObject.Mapping;
using VALRELIO.Runtime.Core.Serializers;
using VALRELIO.Runtime.Core.Loaders;
namespace VALRELIO.ScheduleManager.Entities
{
	/// <remarks />
	[Serializable()]
	[BusinessAttribute("VALRELIO.ScheduleManager.TaskDetail", MetadataRuntimeType.Dataset)]
	[GeneratedAttribute()]
	[VersionAttribute("1.0.0.0")]
	public class TaskDetail : SimpleEntity
	{
	
		#region Constructors
		/// <summary>
		/// Binds these properties to a caller-chosen type name; the parameterless constructor uses
		/// METADATA_NAME's string.
		/// </summary>
		public TaskDetail(string typeName) : base(typeName) {}
		
		public TaskDetail() : base("VALRELIO.ScheduleManager.TaskDetail") {}
		
		
		#endregion Constructors
		
		#region Serialization Constructors
		/// <summary>
		/// Restores a serialized record; all property values come back through the base class.
		/// </summary>
		protected TaskDetail(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}
		#endregion Serialization Constructors
	
		#region Attributes Get/Set
		public const string P_TaskDetailId = "TaskDetailId";
		/// <summary>
		/// 任务明细编号
		/// </summary>
		public Int64 TaskDetailId
		{
			get
			{
				return ((Int64)(this.GetLong("TaskDetailId")));
			}
			set
			{
				this.SetLong("TaskDetailId", value);
			}
		}
		
		/// <summary>
		/// Stored as a string, while Task.Id is a 64-bit integer, so comparing the two needs a
		/// conversion.
		/// </summary>
		public const string P_TaskId = "TaskId";
		/// <summary>
		/// 任务编号
		/// </summary>
		public String TaskId
		{
			get
			{
				return ((String)(this.GetString("TaskId")));
			}
			set
			{
				this.SetString("TaskId", value);
			}
		}
		
		public const string P_ScheduledFireTime = "ScheduledFireTime";
		/// <summary>
		/// 计划执行时间
		/// </summary>
		public DateTime ScheduledFireTime
		{
			get
			{
				return ((DateTime)(this.GetDateTime("ScheduledFireTime")));
			}
			set
			{
				this.SetDateTime("ScheduledFireTime", value);
			}
		}
		
		public const string P_FireTime = "FireTime";
		/// <summary>
		/// 实际执行时间
		/// </summary>
		public DateTime FireTime
		{
			get
			{
				return ((DateTime)(this.GetDateTime("FireTime")));
			}
			set
			{
				this.SetDateTime("FireTime", value);
			}
		}
		
		/// <summary>
		/// Kept apart from FireTime and ScheduledFireTime; this class does not compute it from
		/// them, and no unit is fixed here.
		/// </summary>
		public const string P_Duration = "Duration";
		/// <summary>
		/// 总耗时
		/// </summary>
		public Double Duration
		{
			get
			{
				return ((Double)(this.GetDouble("Duration")));
			}
			set
			{
				this.SetDouble("Duration", value);
			}
		}
		
		public const string P_Status = "Status";
		/// <summary>
		/// 执行状态
		/// </summary>
		public TaskExecuteStatus Status
		{
			get
			{
				// The stored object is cast back to TaskExecuteStatus on read, so the entry must
				// hold that type.
				return ((TaskExecuteStatus)(TaskExecuteStatus)this.Get("Status"));
			}
			set
			{
				// The value goes into the store as given; no check against the TaskExecuteStatus
				// items happens here.
				this.Set("Status", value);
			}
		}
		
		public const string P_Remark = "Remark";
		/// <summary>
		/// 备注
		/// </summary>
		public String Remark
		{
			get
			{
				return ((String)(this.GetString("Remark")));
			}
			set
			{
				this.SetString("Remark", value);
			}
		}
		
		public const string P_HostName = "HostName";
		/// <summary>
		/// HostName
		/// </summary>
		public String HostName
		{
			get
			{
				return ((String)(this.GetString("HostName")));
			}
			set
			{
				this.SetString("HostName", value);
			}
		}
		#endregion Attributes Get/Set
		
		/// <summary>
		/// Same string as the default constructor's type name.
		/// </summary>
		public const string METADATA_NAME = "VALRELIO.ScheduleManager.TaskDetail";
	}
}
