/*
 * Holds one scheduled task's stored state as a SimpleEntity: identity and template, creator,
 * timing, counters, status and flags, plus child lists for arguments and trigger times. The class
 * declares no fields; every property reads or writes a named slot through EntityExtensions or
 * GetList, keyed by the matching P_ constant, so renaming a constant changes the key a value lives
 * under. Scalar properties use a typed helper per CLR type. TaskStatus goes through the untyped
 * Get and Set with a cast to StateList, and both lists are get-only.
 */
using System;
using System.Collections.Generic;
using System.Text;

using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.DataObject.Enums;


namespace VALRELIO.ScheduleManager.Entities
{
    /// <summary>
    /// 实体类型: PersistentTaskInfo (持久性任务信息实体)
    /// 持久性任务信息实体
    /// </summary>
    [Serializable]
    [Business("VALRELIO.ScheduleManager.PersistentTaskInfo", MetadataRuntimeType.Entity)]
    [VersionAttribute("1.0.0.0")]
    [GeneratedAttribute]
    public class PersistentTaskInfo : SimpleEntity
    {
        #region 构造函数


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="typeName">PersistentTaskInfo</param>
        public PersistentTaskInfo(string typeName)
            : 
            base(typeName)
        { }

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public PersistentTaskInfo()
            : 
            base(METADATA_NAME)
        { }

        #region 类型转换

        /// <summary>
        /// Deserialization constructor; with no fields of its own, the class leaves all restoring
        /// to the SimpleEntity base.
        /// </summary>
        protected PersistentTaskInfo(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {}
        #endregion
        #endregion

        #region 属性元数据


        /// <summary>
        /// 任务Id
        /// <see cref="PersistentTaskInfo.TaskId"/>
        /// </summary>
        public const string P_TaskId = "TaskId";
        /// <summary>
        /// 任务参数集合
        /// <see cref="PersistentTaskInfo.Args"/>
        /// </summary>
        public const string P_Args = "Args";
        /// <summary>
        /// 触发时间
        /// <see cref="PersistentTaskInfo.TriggerTime"/>
        /// </summary>
        public const string P_TriggerTime = "TriggerTime";
        /// <summary>
        /// 创建时间
        /// <see cref="PersistentTaskInfo.CreateTime"/>
        /// </summary>
        public const string P_CreateTime = "CreateTime";
        /// <summary>
        /// 描述信息
        /// <see cref="PersistentTaskInfo.Description"/>
        /// </summary>
        public const string P_Description = "Description";
        /// <summary>
        /// 是否启用恢复
        /// <see cref="PersistentTaskInfo.EnabledRecovery"/>
        /// </summary>
        public const string P_EnabledRecovery = "EnabledRecovery";
        /// <summary>
        /// 修改时间
        /// <see cref="PersistentTaskInfo.ModifyTime"/>
        /// </summary>
        public const string P_ModifyTime = "ModifyTime";
        /// <summary>
        /// 任务名
        /// <see cref="PersistentTaskInfo.TaskName"/>
        /// </summary>
        public const string P_TaskName = "TaskName";
        /// <summary>
        /// 成功执行次数
        /// <see cref="PersistentTaskInfo.SuccessExecuteNumber"/>
        /// </summary>
        public const string P_SuccessExecuteNumber = "SuccessExecuteNumber";
        /// <summary>
        /// 任务状态
        /// <see cref="PersistentTaskInfo.TaskStatus"/>
        /// </summary>
        public const string P_TaskStatus = "TaskStatus";
        /// <summary>
        /// 是否并行
        /// <see cref="PersistentTaskInfo.IsParallel"/>
        /// </summary>
        public const string P_IsParallel = "IsParallel";
        /// <summary>
        /// 总执行次数
        /// <see cref="PersistentTaskInfo.TotalExecuteNumber"/>
        /// </summary>
        public const string P_TotalExecuteNumber = "TotalExecuteNumber";
        /// <summary>
        /// 添加人id
        /// <see cref="PersistentTaskInfo.UserId"/>
        /// </summary>
        public const string P_UserId = "UserId";
        /// <summary>
        /// 添加人姓名
        /// <see cref="PersistentTaskInfo.UserName"/>
        /// </summary>
        public const string P_UserName = "UserName";
        /// <summary>
        /// 任务类型名称
        /// <see cref="PersistentTaskInfo.TaskTemplateName"/>
        /// </summary>
        public const string P_TaskTemplateName = "TaskTemplateName";
        /// <summary>
        /// 上次执行时间
        /// <see cref="PersistentTaskInfo.PreviousFireTime"/>
        /// </summary>
        public const string P_PreviousFireTime = "PreviousFireTime";
        /// <summary>
        /// 下次执行时间
        /// <see cref="PersistentTaskInfo.NextFireTime"/>
        /// </summary>
        public const string P_NextFireTime = "NextFireTime";
        /// <summary>
        /// 是否锁定任务
        /// <see cref="PersistentTaskInfo.LockedTaskTemplate"/>
        /// </summary>
        public const string P_LockedTaskTemplate = "LockedTaskTemplate";
        /// <summary>
        /// 结束时间
        /// <see cref="PersistentTaskInfo.EndTime"/>
        /// </summary>
        public const string P_EndTime = "EndTime";
        /// <summary>
        /// 重复次数
        /// <see cref="PersistentTaskInfo.RepeatCount"/>
        /// </summary>
        public const string P_RepeatCount = "RepeatCount";
        /// <summary>
        /// 是否手工执行
        /// <see cref="PersistentTaskInfo.IsManual"/>
        /// </summary>
        public const string P_IsManual = "IsManual";
        /// <summary>
        /// 可否执行完毕后自动删除
        /// <see cref="PersistentTaskInfo.CanDeleteOnFinished"/>
        /// </summary>
        public const string P_CanDeleteOnFinished = "CanDeleteOnFinished";
        /// <summary>
        /// 类型别名
        /// <see cref="PersistentTaskInfo.TypeAlias"/>
        /// </summary>
        public const string P_TypeAlias = "TypeAlias";
        /// <summary>
        /// 任务定时执行时间
        /// <see cref="PersistentTaskInfo.TriggerDateTime"/>
        /// </summary>
        public const string P_TriggerDateTime = "TriggerDateTime";
        
        #region Implementation of IEntity

        /// <summary>
        /// Equals the Business attribute name and is the type name the parameterless constructor
        /// passes; the other constructor lets a caller pass a different one.
        /// </summary>
        public const string METADATA_NAME = "VALRELIO.ScheduleManager.PersistentTaskInfo";

        #endregion
        #endregion

        #region 属性访问


        /// <summary>
        /// 任务Id
        /// </summary>
        public System.String TaskId 
        {
            get
            {
                // Read as text under P_TaskId; no format or uniqueness rule is applied here.
                return EntityExtensions.GetString(this, P_TaskId);
            }
            set
            {
                EntityExtensions.SetString(this,P_TaskId, value);
            }
        }
        /// <summary>
        /// 任务参数集合
        /// </summary>
        public IList<PersistentTaskProperty> Args 
        {
            get
            {
                // There is no setter, so the property only hands out the list GetList returns. The
                // cast to IList<PersistentTaskProperty> passes null through and throws
                // InvalidCastException for a list of another type.
                return (IList<PersistentTaskProperty>)this.GetList(P_Args);
            }            
        }
        /// <summary>
        /// 触发时间
        /// </summary>
        public IList<TriggerTime> TriggerTime 
        {
            get
            {
                // Same get-only pattern as Args, for TriggerTime items stored under P_TriggerTime;
                // the property shares its name with its element type.
                return (IList<TriggerTime>)this.GetList(P_TriggerTime);
            }            
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public System.DateTime CreateTime 
        {
            get
            {
                // CreateTime and ModifyTime are separate DateTime slots; neither setter touches
                // the other.
                return EntityExtensions.GetDateTime(this, P_CreateTime);
            }
            set
            {
                EntityExtensions.SetDateTime(this,P_CreateTime, value);
            }
        }
        /// <summary>
        /// 描述信息
        /// </summary>
        public System.String Description 
        {
            get
            {
                return EntityExtensions.GetString(this, P_Description);
            }
            set
            {
                EntityExtensions.SetString(this,P_Description, value);
            }
        }
        /// <summary>
        /// 是否启用恢复
        /// </summary>
        public System.Boolean EnabledRecovery 
        {
            get
            {
                // Stored as a boolean under P_EnabledRecovery, independent of the other flags.
                return EntityExtensions.GetBoolean(this, P_EnabledRecovery);
            }
            set
            {
                EntityExtensions.SetBoolean(this,P_EnabledRecovery, value);
            }
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        public System.DateTime ModifyTime 
        {
            get
            {
                return EntityExtensions.GetDateTime(this, P_ModifyTime);
            }
            set
            {
                EntityExtensions.SetDateTime(this,P_ModifyTime, value);
            }
        }
        /// <summary>
        /// 任务名
        /// </summary>
        public System.String TaskName 
        {
            get
            {
                return EntityExtensions.GetString(this, P_TaskName);
            }
            set
            {
                EntityExtensions.SetString(this,P_TaskName, value);
            }
        }
        /// <summary>
        /// 成功执行次数
        /// </summary>
        public System.Int64 SuccessExecuteNumber 
        {
            get
            {
                // Counters are 64-bit through GetLong and SetLong; SuccessExecuteNumber and
                // TotalExecuteNumber are independent slots, so nothing here keeps the success
                // count at or below the total.
                return EntityExtensions.GetLong(this, P_SuccessExecuteNumber);
            }
            set
            {
                EntityExtensions.SetLong(this,P_SuccessExecuteNumber, value);
            }
        }
        /// <summary>
        /// 任务状态
        /// </summary>
        public StateList TaskStatus 
        {
            get
            {
                // Reads the untyped slot and casts it to StateList: null stays null, and any other
                // stored type throws InvalidCastException.
                return (StateList)EntityExtensions.Get(this, P_TaskStatus);
            }
            set
            {
                // Stores the StateList object itself, not its value string, through the untyped
                // Set.
                EntityExtensions.Set(this,P_TaskStatus, value);
            }
        }
        /// <summary>
        /// 是否并行
        /// </summary>
        public System.Boolean IsParallel 
        {
            get
            {
                return EntityExtensions.GetBoolean(this, P_IsParallel);
            }
            set
            {
                EntityExtensions.SetBoolean(this,P_IsParallel, value);
            }
        }
        /// <summary>
        /// 总执行次数
        /// </summary>
        public System.Int64 TotalExecuteNumber 
        {
            get
            {
                return EntityExtensions.GetLong(this, P_TotalExecuteNumber);
            }
            set
            {
                EntityExtensions.SetLong(this,P_TotalExecuteNumber, value);
            }
        }
        /// <summary>
        /// 添加人id
        /// </summary>
        public System.Int64 UserId 
        {
            get
            {
                // The creator's id is 64-bit and UserName is a separate string slot; setting one
                // leaves the other unchanged.
                return EntityExtensions.GetLong(this, P_UserId);
            }
            set
            {
                EntityExtensions.SetLong(this,P_UserId, value);
            }
        }
        /// <summary>
        /// 添加人姓名
        /// </summary>
        public System.String UserName 
        {
            get
            {
                return EntityExtensions.GetString(this, P_UserName);
            }
            set
            {
                EntityExtensions.SetString(this,P_UserName, value);
            }
        }
        /// <summary>
        /// 任务类型名称
        /// </summary>
        public System.String TaskTemplateName 
        {
            get
            {
                // Holds the template name as text; nothing here checks that a template with this
                // name is registered.
                return EntityExtensions.GetString(this, P_TaskTemplateName);
            }
            set
            {
                EntityExtensions.SetString(this,P_TaskTemplateName, value);
            }
        }
        /// <summary>
        /// 上次执行时间
        /// </summary>
        public System.DateTime PreviousFireTime 
        {
            get
            {
                return EntityExtensions.GetDateTime(this, P_PreviousFireTime);
            }
            set
            {
                EntityExtensions.SetDateTime(this,P_PreviousFireTime, value);
            }
        }
        /// <summary>
        /// 下次执行时间
        /// </summary>
        public System.DateTime NextFireTime 
        {
            get
            {
                // PreviousFireTime and NextFireTime are plain stored values; the entity computes
                // neither from the triggers or the repeat count.
                return EntityExtensions.GetDateTime(this, P_NextFireTime);
            }
            set
            {
                EntityExtensions.SetDateTime(this,P_NextFireTime, value);
            }
        }
        /// <summary>
        /// 是否锁定任务
        /// </summary>
        public System.Boolean LockedTaskTemplate 
        {
            get
            {
                return EntityExtensions.GetBoolean(this, P_LockedTaskTemplate);
            }
            set
            {
                EntityExtensions.SetBoolean(this,P_LockedTaskTemplate, value);
            }
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        public System.DateTime EndTime 
        {
            get
            {
                // EndTime is stored as given; no ordering against CreateTime or NextFireTime is
                // enforced.
                return EntityExtensions.GetDateTime(this, P_EndTime);
            }
            set
            {
                EntityExtensions.SetDateTime(this,P_EndTime, value);
            }
        }
        /// <summary>
        /// 重复次数
        /// </summary>
        public System.Int32 RepeatCount 
        {
            get
            {
                // Unlike the 64-bit execution counters, the repeat count is 32-bit, read and
                // written with GetInteger and SetInteger.
                return EntityExtensions.GetInteger(this, P_RepeatCount);
            }
            set
            {
                EntityExtensions.SetInteger(this,P_RepeatCount, value);
            }
        }
        /// <summary>
        /// 是否手工执行
        /// </summary>
        public System.Boolean IsManual 
        {
            get
            {
                return EntityExtensions.GetBoolean(this, P_IsManual);
            }
            set
            {
                EntityExtensions.SetBoolean(this,P_IsManual, value);
            }
        }
        /// <summary>
        /// 可否执行完毕后自动删除
        /// </summary>
        public System.Boolean CanDeleteOnFinished 
        {
            get
            {
                // A plain boolean slot; nothing in this class deletes the task when it finishes.
                return EntityExtensions.GetBoolean(this, P_CanDeleteOnFinished);
            }
            set
            {
                EntityExtensions.SetBoolean(this,P_CanDeleteOnFinished, value);
            }
        }
        /// <summary>
        /// 类型别名
        /// </summary>
        public System.String TypeAlias 
        {
            get
            {
                // The alias is stored as text under P_TypeAlias, separately from TaskTemplateName.
                return EntityExtensions.GetString(this, P_TypeAlias);
            }
            set
            {
                EntityExtensions.SetString(this,P_TypeAlias, value);
            }
        }
        /// <summary>
        /// 任务定时执行时间
        /// </summary>
        public System.DateTime TriggerDateTime 
        {
            get
            {
                // A single DateTime slot, separate from the TriggerTime list; setting one leaves
                // the other unchanged.
                return EntityExtensions.GetDateTime(this, P_TriggerDateTime);
            }
            set
            {
                EntityExtensions.SetDateTime(this,P_TriggerDateTime, value);
            }
        }

        #endregion
    }
}
