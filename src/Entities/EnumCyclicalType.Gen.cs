/*
 * Defines the recurrence kinds of a schedule as string-valued enum objects: Once, Day, Week and
 * Month, each a static instance built from a name and a value. Once carries value "4" while Day,
 * Week and Month carry "1" to "3", so declaration order does not follow value order. Every
 * instance and every lookup below uses METADATA_NAME as its key.
 */
using System;
using System.Linq;

using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Enums;


namespace VALRELIO.ScheduleManager.Entities
{
    /// <summary>
    /// 实体类型: EnumCyclicalType (EnumCyclicalType)
    /// 
    /// </summary>
    [Serializable]
    [Business("VALRELIO.ScheduleManager.EnumCyclicalType", MetadataRuntimeType.EntityEnum)]
    [VersionAttribute("1.0.0.0")]
    [GeneratedAttribute]
    public class EnumCyclicalType : VALRELIOEnum
    {
        #region 枚举对象定义
        
        /// <summary>
        /// 只执行一次
        /// </summary>
        public readonly static EnumCyclicalType Once = new EnumCyclicalType("Once", "4");
        /// <summary>
        /// 每天
        /// </summary>
        public readonly static EnumCyclicalType Day = new EnumCyclicalType("Day", "1");
        /// <summary>
        /// 每周
        /// </summary>
        public readonly static EnumCyclicalType Week = new EnumCyclicalType("Week", "2");
        /// <summary>
        /// 每月
        /// </summary>
        public readonly static EnumCyclicalType Month = new EnumCyclicalType("Month", "3");
        
        #endregion

        #region 基础设施


        /// <summary>
        /// Equals the Business attribute name; the private constructor and each lookup pass it as
        /// the key.
        /// </summary>
        public const string METADATA_NAME = "VALRELIO.ScheduleManager.EnumCyclicalType";

        /// <summary>
        /// 构造函数
        /// <param name="name">枚举名</param>
        /// <param name="value">枚举值</param>
        /// </summary>
        private EnumCyclicalType(string name, string value) : base(METADATA_NAME, name, value, false){}

        #region 类型转换


        /// <summary>
        /// Deserialization constructor; all state is restored by the base class.
        /// </summary>
        protected EnumCyclicalType(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {}

        /// <summary>
        /// 显式转换: String -> EnumCyclicalType
        /// 用法示例: EnumCyclicalType p = (EnumCyclicalType) "枚举值";
        /// </summary>
        public static explicit operator EnumCyclicalType(string value)
        {
            // Converts by value, not name: (EnumCyclicalType)"2" asks EnumFactory for value "2",
            // the value given to Week; a result of another type makes the cast throw
            // InvalidCastException.
            return (EnumCyclicalType) EnumFactory.ValueOf(METADATA_NAME, value);
        }

        /// <summary>
        /// 显式转换: EnumCyclicalType -> String
        /// 用法示例: string p = (string) statusOfProcess;
        /// </summary>
        public static explicit operator string(EnumCyclicalType e)
        {
            // Returns the value string, so (string)EnumCyclicalType.Once gives "4"; a null
            // argument throws NullReferenceException.
            return e.Value;
        }

        #endregion

        #region 枚举操作


        /// <summary>
        /// 获取枚举的所有选项值。
        /// </summary>
        public static EnumCyclicalType[] GetEnumItems()
        {
            // ToArray with the element type builds an array of that type, which the cast to
            // EnumCyclicalType[] requires.
            return (EnumCyclicalType[]) InnerGetEnumItems(METADATA_NAME).ToArray(typeof (EnumCyclicalType));
        }

        /// <summary>
        /// 根据枚举名解析对应的枚举对象
        /// </summary>
        public static EnumCyclicalType Parser(string name)
        {
            // Looks up by name, so Parser("Week") and ValueOf("2") target the same instance.
            return (EnumCyclicalType)EnumFactory.Parse(METADATA_NAME, name);
        }

        /// <summary>
        /// 根据枚举值解析对应的枚举对象
        /// </summary>
        public static EnumCyclicalType ValueOf(string value)
        {
            return (EnumCyclicalType)EnumFactory.ValueOf(METADATA_NAME, value);
        }

        
        #endregion
        #endregion
    }
}
