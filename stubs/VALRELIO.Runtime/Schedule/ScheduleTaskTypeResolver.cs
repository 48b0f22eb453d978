// Stand-in for the VALRELIO runtime: finds the task templates of an uploaded assembly and keeps
// the saved assemblies, in memory for the life of the process.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using VALRELIO.Runtime.Schedule.Data;

namespace VALRELIO.Runtime.Schedule
{
    public static class ScheduleTaskTypeResolver
    {
        private static readonly Dictionary<string, ScheduleTaskAssembly> assemblies = new Dictionary<string, ScheduleTaskAssembly>();

        private static readonly Dictionary<string, Assembly> loaded = new Dictionary<string, Assembly>();

        /// <summary>
        /// One template per task class of the assembly; its path is a key from the assembly's name.
        /// </summary>
        public static ScheduleTaskTemplate[] ResolveAssembly(byte[] bytes, out string path, out string displayName)
        {
            Assembly assembly = Assembly.Load(bytes);
            string assemblyId = assembly.GetName().Name + ".dll";
            string assemblyName = assembly.FullName;
            path = assemblyId;
            displayName = assemblyName;
            return assembly.GetExportedTypes()
                .Where(t => t.IsClass && !t.IsAbstract && typeof(IScheduleTask).IsAssignableFrom(t))
                .Select(t => CreateTemplate(t, assemblyName, assemblyId))
                .ToArray();
        }

        private static ScheduleTaskTemplate CreateTemplate(Type type, string assemblyName, string assemblyId)
        {
            ScheduleTaskAttribute task = type.GetCustomAttribute<ScheduleTaskAttribute>();
            return new ScheduleTaskTemplate
            {
                TaskTemplateName = task?.Name ?? type.Name,
                FullTypeName = type.FullName,
                AssemblyName = assemblyName,
                AssemblyId = assemblyId,
                TypeAlias = task?.TypeAlias ?? type.Name,
                IsSystem = task != null && task.IsSystem,
                IsEnabled = true,
                ParamInfoList = type.GetCustomAttributes<ScheduleTaskParamAttribute>()
                    .Select(p => new ScheduleTaskParamInfo { ParamName = p.Name, TypeCode = p.TypeCode, Description = p.Description })
                    .ToList()
            };
        }

        public static ScheduleTaskAssembly GetAssembly(string path)
        {
            lock (assemblies)
            {
                ScheduleTaskAssembly assembly;
                return assemblies.TryGetValue(path, out assembly) ? assembly : null;
            }
        }

        public static void SaveAssembly(string path, string displayName, byte[] bytes)
        {
            lock (assemblies)
            {
                assemblies[path] = new ScheduleTaskAssembly { Path = path, DisplayName = displayName, Bytes = bytes };
                loaded.Remove(path);
            }
        }

        public static void DeleteAssembly(string path)
        {
            lock (assemblies)
            {
                assemblies.Remove(path);
                loaded.Remove(path);
            }
        }

        /// <summary>
        /// A new instance of the template's class, from its saved assembly.
        /// </summary>
        internal static IScheduleTask CreateTask(ScheduleTaskTemplate template)
        {
            Assembly assembly;
            lock (assemblies)
            {
                if (!loaded.TryGetValue(template.AssemblyId, out assembly))
                {
                    ScheduleTaskAssembly saved = GetAssembly(template.AssemblyId);
                    if (saved == null)
                        throw new InvalidOperationException("任务模板的程序集不存在：" + template.AssemblyId);
                    loaded[template.AssemblyId] = assembly = Assembly.Load(saved.Bytes);
                }
            }
            return (IScheduleTask)Activator.CreateInstance(assembly.GetType(template.FullTypeName, true));
        }
    }
}
