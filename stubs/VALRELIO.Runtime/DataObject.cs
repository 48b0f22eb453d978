// Stand-in for the VALRELIO runtime: the entity bases and the typed access to their values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

using VALRELIO.Runtime.DataObject.Entity;

namespace VALRELIO.Runtime.DataObject.Entity
{
    /// <summary>
    /// An entity whose values are kept by property name.
    /// </summary>
    [Serializable]
    public class SimpleEntity
    {
        private readonly string typeName;

        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public SimpleEntity(string typeName)
        {
            this.typeName = typeName;
        }

        protected SimpleEntity(SerializationInfo info, StreamingContext context)
        {
        }

        public string GetTypeName()
        {
            return typeName;
        }
    }

    /// <summary>
    /// An entity with a key of its own.
    /// </summary>
    [Serializable]
    public class BaseEntity : SimpleEntity
    {
        public BaseEntity(string typeName) : base(typeName)
        {
        }

        protected BaseEntity(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}

namespace VALRELIO.Runtime.DataObject.Extensions
{
    public static class EntityExtensions
    {
        public static object Get(this SimpleEntity entity, string name)
        {
            lock (entity.Values)
            {
                object value;
                return entity.Values.TryGetValue(name, out value) ? value : null;
            }
        }

        public static void Set(this SimpleEntity entity, string name, object value)
        {
            lock (entity.Values)
            {
                entity.Values[name] = value;
            }
        }

        private static T Get<T>(SimpleEntity entity, string name)
        {
            object value = entity.Get(name);
            return value is T ? (T)value : default(T);
        }

        public static string GetString(this SimpleEntity entity, string name) { return Get<string>(entity, name); }
        public static void SetString(this SimpleEntity entity, string name, string value) { entity.Set(name, value); }
        public static bool GetBoolean(this SimpleEntity entity, string name) { return Get<bool>(entity, name); }
        public static void SetBoolean(this SimpleEntity entity, string name, bool value) { entity.Set(name, value); }
        public static int GetInteger(this SimpleEntity entity, string name) { return Get<int>(entity, name); }
        public static void SetInteger(this SimpleEntity entity, string name, int value) { entity.Set(name, value); }
        public static long GetLong(this SimpleEntity entity, string name) { return Get<long>(entity, name); }
        public static void SetLong(this SimpleEntity entity, string name, long value) { entity.Set(name, value); }
        public static double GetDouble(this SimpleEntity entity, string name) { return Get<double>(entity, name); }
        public static void SetDouble(this SimpleEntity entity, string name, double value) { entity.Set(name, value); }
        public static DateTime GetDateTime(this SimpleEntity entity, string name) { return Get<DateTime>(entity, name); }
        public static void SetDateTime(this SimpleEntity entity, string name, DateTime value) { entity.Set(name, value); }
        public static byte[] GetBinary(this SimpleEntity entity, string name) { return Get<byte[]>(entity, name); }
        public static void SetBinary(this SimpleEntity entity, string name, byte[] value) { entity.Set(name, value); }
        public static MultilingualString GetMultilingualString(this SimpleEntity entity, string name) { return Get<MultilingualString>(entity, name); }
        public static void SetMultilingualString(this SimpleEntity entity, string name, MultilingualString value) { entity.Set(name, value); }

        /// <summary>
        /// The list kept under the name; on first read a List of the element type of the entity's
        /// property of that name.
        /// </summary>
        public static IList GetList(this SimpleEntity entity, string name)
        {
            lock (entity.Values)
            {
                object value;
                if (!entity.Values.TryGetValue(name, out value))
                {
                    Type elementType = entity.GetType().GetProperty(name).PropertyType.GetGenericArguments()[0];
                    value = Activator.CreateInstance(typeof(List<>).MakeGenericType(elementType));
                    entity.Values[name] = value;
                }
                return (IList)value;
            }
        }
    }
}

namespace VALRELIO.Runtime.DataObject
{
    /// <summary>
    /// A text with a translation per culture name.
    /// </summary>
    [Serializable]
    public class MultilingualString : Dictionary<string, string>
    {
    }
}

namespace VALRELIO.Runtime.DataObject.Mapping
{
    /// <summary>
    /// The key of an entity with a long id.
    /// </summary>
    [Serializable]
    public class LongKey
    {
        public LongKey(string typeName)
        {
            TypeName = typeName;
        }

        public string TypeName { get; }

        public long Value { get; set; }
    }
}
