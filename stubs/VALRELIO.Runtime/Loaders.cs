// Stand-in for the VALRELIO runtime: the attributes by which it finds the module's classes.
using System;
using System.Linq;
using System.Reflection;

namespace VALRELIO.Runtime.Core.Loaders
{
    public enum MetadataRuntimeType
    {
        Web, UIController, Service, Entity, EntityEnum, Metadata, V3, Simple, Ontology, Dataset, VALRELIOEnum, VALRELIO_Enum
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public class BusinessAttribute : Attribute
    {
        public BusinessAttribute(string name, MetadataRuntimeType runtimeType)
        {
            Name = name;
            RuntimeType = runtimeType;
        }

        public string Name { get; }

        public MetadataRuntimeType RuntimeType { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public class VersionAttribute : Attribute
    {
        public VersionAttribute(string version)
        {
            Version = version;
        }

        public string Version { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public class GeneratedAttribute : Attribute
    {
    }

    internal static class BusinessTypes
    {
        /// <summary>
        /// The first loaded class whose business attribute fits, or null.
        /// </summary>
        internal static Type Find(Func<Type, BusinessAttribute, bool> fits)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                foreach (Type type in types)
                {
                    BusinessAttribute attribute = type.GetCustomAttribute<BusinessAttribute>();
                    if (attribute != null && fits(type, attribute))
                        return type;
                }
            }
            return null;
        }
    }
}
