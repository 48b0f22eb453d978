// Stand-in for the VALRELIO runtime: the module's enums, registered under their metadata names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

using VALRELIO.Runtime.Core.Loaders;

namespace VALRELIO.Runtime.DataObject.Enums
{
    /// <summary>
    /// An item of an enum that the runtime knows by its metadata name.
    /// </summary>
    [Serializable]
    public class VALRELIOEnum
    {
        private static readonly Dictionary<string, List<VALRELIOEnum>> registry = new Dictionary<string, List<VALRELIOEnum>>();

        protected VALRELIOEnum(string metadataName, string name, string value, bool isDefault)
        {
            Name = name;
            Value = value;
            lock (registry)
            {
                List<VALRELIOEnum> items;
                if (!registry.TryGetValue(metadataName, out items))
                    registry[metadataName] = items = new List<VALRELIOEnum>();
                items.Add(this);
            }
        }

        protected VALRELIOEnum(SerializationInfo info, StreamingContext context)
        {
        }

        public string Name { get; private set; }

        public string Value { get; private set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// The items of the enum in the order they are declared.
        /// </summary>
        protected internal static ArrayList InnerGetEnumItems(string metadataName)
        {
            lock (registry)
            {
                if (!registry.ContainsKey(metadataName))
                {
                    // Its class has not initialised yet: find it by its business name and run its initialiser.
                    Type type = BusinessTypes.Find((t, business) => business.Name == metadataName && typeof(VALRELIOEnum).IsAssignableFrom(t));
                    if (type != null)
                        RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                }
                List<VALRELIOEnum> items;
                return registry.TryGetValue(metadataName, out items) ? new ArrayList(items) : new ArrayList();
            }
        }
    }

    public static class EnumFactory
    {
        public static VALRELIOEnum Parse(string metadataName, string name)
        {
            return VALRELIOEnum.InnerGetEnumItems(metadataName).Cast<VALRELIOEnum>().FirstOrDefault(e => e.Name == name);
        }

        public static VALRELIOEnum ValueOf(string metadataName, string value)
        {
            return VALRELIOEnum.InnerGetEnumItems(metadataName).Cast<VALRELIOEnum>().FirstOrDefault(e => e.Value == value);
        }
    }
}
