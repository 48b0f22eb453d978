/*
 * Stores one task argument as a key and value pair of strings on a SimpleEntity;
 * PersistentTaskInfo.Args holds a list of these. Both properties read and write named slots
 * through EntityExtensions, keyed by P_Key and P_Value.
 */
using System;
using System.Text;

using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;


namespace VALRELIO.ScheduleManager.Entities
{
    /// <summary>
    /// 实体类型: PersistentTaskProperty (任务属性)
    /// 任务属性
    /// </summary>
    [Serializable]
    [Business("VALRELIO.ScheduleManager.PersistentTaskProperty", MetadataRuntimeType.Entity)]
    [VersionAttribute("1.0.0.0")]
    [GeneratedAttribute]
    public class PersistentTaskProperty : SimpleEntity
    {
        #region 构造函数


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="typeName">PersistentTaskProperty</param>
        public PersistentTaskProperty(string typeName)
            : 
            base(typeName)
        { }

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public PersistentTaskProperty()
            : 
            base(METADATA_NAME)
        { }

        #region 类型转换

        /// <summary>
        /// Deserialization constructor; both strings are restored by the base class.
        /// </summary>
        protected PersistentTaskProperty(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {}
        #endregion
        #endregion

        #region 属性元数据


        /// <summary>
        /// 名称
        /// <see cref="PersistentTaskProperty.Key"/>
        /// </summary>
        public const string P_Key = "Key";
        /// <summary>
        /// 值
        /// <see cref="PersistentTaskProperty.Value"/>
        /// </summary>
        public const string P_Value = "Value";
        
        #region Implementation of IEntity

        /// <summary>
        /// Matches the Business attribute name; the parameterless constructor passes it as the
        /// entity type name.
        /// </summary>
        public const string METADATA_NAME = "VALRELIO.ScheduleManager.PersistentTaskProperty";

        #endregion
        #endregion

        #region 属性访问


        /// <summary>
        /// 名称
        /// </summary>
        public System.String Key 
        {
            get
            {
                // The key is plain text; uniqueness of keys within a task's argument list is not
                // enforced here.
                return EntityExtensions.GetString(this, P_Key);
            }
            set
            {
                EntityExtensions.SetString(this,P_Key, value);
            }
        }
        /// <summary>
        /// 值
        /// </summary>
        public System.String Value 
        {
            get
            {
                // The value is kept as text whatever the parameter's type; no conversion is done
                // in this class.
                return EntityExtensions.GetString(this, P_Value);
            }
            set
            {
                EntityExtensions.SetString(this,P_Value, value);
            }
        }

        #endregion
    }
}
