using System;
using System.Linq;

using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Enums;


namespace VALRELIO.ScheduleManager.Entities
{
    /// <summary>
    /// 实体类型: StateList (枚举状态集合)
    /// 枚举状态集合
    /// </summary>
    [Serializable]
    [Business("VALRELIO.ScheduleManager.StateList", MetadataRuntimeType.EntityEnum)]
    [VersionAttribute("1.0.0.0")]
    [GeneratedAttribute]
    public class StateList : VALRELIOEnum
    {
        #region 枚举对象定义
        
        /// <summary>
        /// 空闲
        /// </summary>
        public readonly static StateList Idle = new StateList("Idle", "0");
        /// <summary>
        /// 执行
        /// </summary>
        public readonly static StateList Executing = new StateList("Executing", "1");
        /// <summary>
        /// 暂停
        /// </summary>
        public readonly static StateList Pause = new StateList("Pause", "2");
        /// <summary>
        /// 完成
        /// </summary>
        public readonly static StateList Complete = new StateList("Complete", "3");
        /// <summary>
        /// 删除
        /// </summary>
        public readonly static StateList Delete = new StateList("Delete", "4");
        
        #endregion

        #region 基础设施


        /// <summary>
        /// Same string as the Business attribute, and every lookup below keys on it. Values run
        /// from Idle "0" to Delete "4". EnumCyclicalType.Once also uses "4", so values are unique
        /// only within one metadata name.
        /// </summary>
        public const string METADATA_NAME = "VALRELIO.ScheduleManager.StateList";

        /// <summary>
        /// 构造函数
        /// <param name="name">枚举名</param>
        /// <param name="value">枚举值</param>
        /// </summary>
        private StateList(string name, string value) : base(METADATA_NAME, name, value, false){}

        #region 类型转换


        /// <summary>
        /// Used when an instance is deserialized. It only forwards to the base.
        /// </summary>
        protected StateList(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {}

        /// <summary>
        /// 显式转换: String -> StateList
        /// 用法示例: StateList p = (StateList) "枚举值";
        /// </summary>
        public static explicit operator StateList(string value)
        {
            // Converts by value, not by name: "2" gives Pause.
            return (StateList) EnumFactory.ValueOf(METADATA_NAME, value);
        }

        /// <summary>
        /// 显式转换: StateList -> String
        /// 用法示例: string p = (string) statusOfProcess;
        /// </summary>
        public static explicit operator string(StateList e)
        {
            // Throws NullReferenceException when e is null.
            return e.Value;
        }

        #endregion

        #region 枚举操作


        /// <summary>
        /// 获取枚举的所有选项值。
        /// </summary>
        public static StateList[] GetEnumItems()
        {
            // Passing the element type to ToArray yields a typed array, so the cast to StateList[]
            // is valid.
            return (StateList[]) InnerGetEnumItems(METADATA_NAME).ToArray(typeof (StateList));
        }

        /// <summary>
        /// 根据枚举名解析对应的枚举对象
        /// </summary>
        public static StateList Parser(string name)
        {
            // Looks up by name, such as "Complete".
            return (StateList)EnumFactory.Parse(METADATA_NAME, name);
        }

        /// <summary>
        /// 根据枚举值解析对应的枚举对象
        /// </summary>
        public static StateList ValueOf(string value)
        {
            // Looks up by stored value, such as "3" for Complete.
            return (StateList)EnumFactory.ValueOf(METADATA_NAME, value);
        }

        
        #endregion
        #endregion
    }
}
