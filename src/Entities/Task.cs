/*
 * Defines a scheduled task record whose values are kept in the base entity's named value store
 * rather than in fields. Each property forwards to a typed getter or setter keyed by the same
 * string as its P_ constant. EntityKey builds a long key from the entity's type name and the
 * current Id, so Id must be set before the key means anything.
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
	[BusinessAttribute("VALRELIO.ScheduleManager.Task", MetadataRuntimeType.Ontology)]
	[GeneratedAttribute()]
	[VersionAttribute("1.0.0.0")]
	public class Task : BaseEntity
	{
	
		#region Constructors
		/// <summary>
		/// Binds the same properties to a caller-chosen type name; the parameterless constructor
		/// uses the name also held in METADATA_NAME.
		/// </summary>
		public Task(string typeName) : base(typeName) {}
		
		public Task() : base("VALRELIO.ScheduleManager.Task") {}
		
		
		#endregion Constructors
		
		#region Serialization Constructors
		/// <summary>
		/// Restores a serialized Task by handing everything to the base class, which holds every
		/// property value.
		/// </summary>
		protected Task(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}
		#endregion Serialization Constructors
		
	
		
			#region ClassKey
			public LongKey EntityKey
			{
			  get
			  {
					// A new key is built on every read, so a key taken before Id changes keeps the
					// old value, while later reads pick up the new one.
					LongKey _key = new LongKey(this.GetTypeName());
					_key.Value = this.Id;
					return _key;
			  }
			}
			#endregion
			
		#region Attributes Get/Set
		/// <summary>
		/// Each P_ constant equals the store key its getter and setter use, so changing one string
		/// without the others would point callers at a different entry than the property reads.
		/// </summary>
		public const string P_Id = "Id";
		/// <summary>
		/// Id
		/// </summary>
		public Int64 Id
		{
			get
			{
				return ((Int64)(this.GetLong("Id")));
			}
			set
			{
				this.SetLong("Id", value);
			}
		}
		
		public const string P_Name = "Name";
		/// <summary>
		/// Name
		/// </summary>
		public String Name
		{
			get
			{
				return ((String)(this.GetString("Name")));
			}
			set
			{
				this.SetString("Name", value);
			}
		}
		
		public const string P_State = "State";
		/// <summary>
		/// 状态
		/// </summary>
		public MultilingualString State
		{
			get
			{
				// State is stored as a multilingual string, unlike the plain strings beside it, so
				// readers get that type and not a String.
				return ((MultilingualString)(this.GetMultilingualString("State")));
			}
			set
			{
				this.SetMultilingualString("State", value);
			}
		}
		
		public const string P_Trigger = "Trigger";
		/// <summary>
		/// Trigger
		/// </summary>
		public String Trigger
		{
			get
			{
				return ((String)(this.GetString("Trigger")));
			}
			set
			{
				this.SetString("Trigger", value);
			}
		}
		
		public const string P_GroupName = "GroupName";
		/// <summary>
		/// GroupName
		/// </summary>
		public String GroupName
		{
			get
			{
				return ((String)(this.GetString("GroupName")));
			}
			set
			{
				this.SetString("GroupName", value);
			}
		}
		
		public const string P_PerTime = "PerTime";
		/// <summary>
		/// 上次执行时间
		/// </summary>
		public DateTime PerTime
		{
			get
			{
				return ((DateTime)(this.GetDateTime("PerTime")));
			}
			set
			{
				this.SetDateTime("PerTime", value);
			}
		}
		
		public const string P_NextTime = "NextTime";
		/// <summary>
		/// 下次时间
		/// </summary>
		public DateTime NextTime
		{
			get
			{
				return ((DateTime)(this.GetDateTime("NextTime")));
			}
			set
			{
				this.SetDateTime("NextTime", value);
			}
		}
		
		public const string P_Creator = "Creator";
		/// <summary>
		/// 创建人
		/// </summary>
		public String Creator
		{
			get
			{
				return ((String)(this.GetString("Creator")));
			}
			set
			{
				this.SetString("Creator", value);
			}
		}
		#endregion Attributes Get/Set
		
		/// <summary>
		/// Same string as the default constructor's type name, so entities built that way match
		/// this metadata name.
		/// </summary>
		public const string METADATA_NAME = "VALRELIO.ScheduleManager.Task";
	}
}
