/*
 * Serves the task-type page by reading an assembly file from the file service's temp area and
 * asking ScheduleTaskTypeResolver to extract the schedule task templates in it. Those templates
 * are then either previewed as TaskType rows, or the assembly is stored and each template is
 * registered or updated with ScheduleManager. Other actions list registered templates, switch one
 * on or off by name, and return a template's header fields or its parameters as one row per
 * parameter. Row-building actions flatten a ScheduleTaskTemplate into the flat TaskType entity,
 * turning booleans into display text. Both upload actions pass the client's folder and file name
 * through ResolveTempFilePath before opening any file.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Enums;
using VALRELIO.Runtime.WebUI.Controllers;
using VALRELIO.Runtime.WebUI.Direct;

using VALRELIO.ScheduleManager.Entities;

namespace VALRELIO.ScheduleManager.Controllers
{
    /// <summary>
    /// SetTaskType页面的后台控制器
    /// </summary>
    [Business("VALRELIO.ScheduleManager.SetTaskType", MetadataRuntimeType.UIController)]
    [VersionAttribute("1.0.0.0")]
    [GeneratedAttribute]
    public class SetTaskTypeUIController : VALRELIO.Runtime.WebUI.Controllers.PageUIController
    {
        #region Methods
        
        //服务器路径
        [UIAction]
        public IWebUIPager GetResolveAssembly(string pathAtServer, string fileNameAtServer)
        {
            // Resolves the client-supplied folder and file name against the temp storage
            // directory; if the result falls outside that directory, UnauthorizedAccessException
            // is thrown and no file is opened.
            string fullPath = ResolveTempFilePath(pathAtServer, fileNameAtServer);


            byte[] bytes = null;
            // The whole file is read into one byte array and the stream is disposed before
            // resolving, because ResolveAssembly takes the bytes rather than a path.
            using (System.IO.FileStream fs = System.IO.File.OpenRead(fullPath))
            {
                System.IO.BinaryReader r = new System.IO.BinaryReader(fs);
                bytes = r.ReadBytes((int)fs.Length);
            }

            string assemblyPath;
            string assemblyDisplayName;
            // ResolveAssembly returns the templates found in the bytes and, through out
            // parameters, the path value written to each row's AssemblyId and the display name
            // written to its AssemblyName.
            VALRELIO.Runtime.Schedule.Data.ScheduleTaskTemplate[] lsTaskTemplate = VALRELIO.Runtime.Schedule.ScheduleTaskTypeResolver.ResolveAssembly(bytes, out assemblyPath, out assemblyDisplayName);
            VALRELIO.Runtime.Schedule.ScheduleTaskTypeResolver.GetAssembly(assemblyPath);

            // Nothing is saved or registered here; the rows only preview the templates found in
            // the uploaded file.
            IList<VALRELIO.ScheduleManager.Entities.TaskType> list = new List<VALRELIO.ScheduleManager.Entities.TaskType>();
            for (int i = 0; i < lsTaskTemplate.Length; i++)
            {
                VALRELIO.ScheduleManager.Entities.TaskType taskType = new VALRELIO.ScheduleManager.Entities.TaskType();
                taskType.TaskTemplateName = lsTaskTemplate[i].TaskTemplateName.ToString();
                taskType.AssemblyName = assemblyDisplayName;
                taskType.FullTypeName = lsTaskTemplate[i].FullTypeName.ToString();
                // Booleans become display text: IsSystem as 是/否 (yes/no) and IsEnabled as 启用/停用
                // (enabled/disabled), the same mapping the listing and single-template actions
                // use.
                taskType.IsSystem = lsTaskTemplate[i].IsSystem ? "是" : "否";
                taskType.IsEnabled = lsTaskTemplate[i].IsEnabled ? "启用" : "停用";
                taskType.TypeAlias = lsTaskTemplate[i].TypeAlias.ToString();
                // AssemblyId comes from the resolver's out path, not from the template, unlike
                // act_GetTaskType, which reads it from each registered template.
                taskType.AssemblyId = assemblyPath;
                string typecode = "";
                string paramname = "";
                string paramdesc = "";

                // Parameters are appended in list order to three parallel strings, so the n-th
                // items of ParamType, ParamName and ParamDesc describe the same parameter.
                for (int j = 0; j < lsTaskTemplate[i].ParamInfoList.Count; j++)
                {
                    typecode = typecode + lsTaskTemplate[i].ParamInfoList[j].TypeCode.ToString() + ",";
                    paramname = paramname + lsTaskTemplate[i].ParamInfoList[j].ParamName.ToString() + ",";
                    paramdesc = paramdesc + lsTaskTemplate[i].ParamInfoList[j].Description.ToString() + ",";
                }
                // TrimEnd drops the trailing separator: type codes String and Int32 build
                // "String,Int32," and end as "String,Int32", and no parameters give an empty
                // string. TrimEnd strips every trailing comma, so a last value that itself ends in
                // commas loses them too.
                taskType.ParamType = typecode.TrimEnd(',');
                taskType.ParamName = paramname.TrimEnd(',');
                taskType.ParamDesc = paramdesc.TrimEnd(',');

                list.Add(taskType);
            }
            // The rows are handed to GetPager as a non-generic IList and returned as a pager.
            return this.GetPager(list as IList);
        }
        [UIAction]
        public int SaveScheduleTaskTemplate(string pathAtServer, string fileNameAtServer)
        {   
            // Uses the same path check and whole-file read as the preview action, so a preview and
            // a save of the same upload resolve the same bytes.
            string fullPath = ResolveTempFilePath(pathAtServer, fileNameAtServer);
            byte[] bytes = null;
            using (System.IO.FileStream fs = System.IO.File.OpenRead(fullPath))
            {
                System.IO.BinaryReader r = new System.IO.BinaryReader(fs);
                bytes = r.ReadBytes((int)fs.Length);
            }

            string path;
            string assemblyDisplayName;
            VALRELIO.Runtime.Schedule.Data.ScheduleTaskTemplate[] templates =
                VALRELIO.Runtime.Schedule.ScheduleTaskTypeResolver.ResolveAssembly(bytes, out path, out assemblyDisplayName);
            // GetAssembly with the resolved path chooses between a first save and a replacement;
            // null means nothing is stored under that path yet.
            VALRELIO.Runtime.Schedule.Data.ScheduleTaskAssembly assembly = VALRELIO.Runtime.Schedule.ScheduleTaskTypeResolver.GetAssembly(path);
            if (assembly == null)
            {
                // First save: the bytes are stored under the path and display name, then every
                // template is registered with its own assembly fields and IsSystem flag, passing
                // true as the last argument.
                VALRELIO.Runtime.Schedule.ScheduleTaskTypeResolver.SaveAssembly(path, assemblyDisplayName, bytes);

                foreach (var v in templates)
                    VALRELIO.Runtime.Schedule.ScheduleManager.RegisterTaskTemplate(v.TaskTemplateName,
                        v.FullTypeName, v.AssemblyName, v.AssemblyId, v.TypeAlias, v.ParamInfoList, v.IsSystem, true);
            }
            else
            {
                // Replacement: the stored assembly is deleted by path first, then the uploaded
                // bytes are saved under the same path and display name.
                VALRELIO.Runtime.Schedule.ScheduleTaskTypeResolver.DeleteAssembly(path);
                VALRELIO.Runtime.Schedule.ScheduleTaskTypeResolver.SaveAssembly(path, assemblyDisplayName, bytes);

                foreach (var v in templates)
                {
                    // Templates are matched by TaskTemplateName. A name not yet registered is
                    // registered as in the first-save branch. An existing one is updated with the
                    // new type, assembly, alias and parameters, and IsSystem is not passed.
                    // Registered templates whose names are absent from the new assembly are not
                    // touched.
                    if (null == VALRELIO.Runtime.Schedule.ScheduleManager.GetTaskTemplate(v.TaskTemplateName))
                        VALRELIO.Runtime.Schedule.ScheduleManager.RegisterTaskTemplate(v.TaskTemplateName,
                            v.FullTypeName, v.AssemblyName,v.AssemblyId, v.TypeAlias, v.ParamInfoList, v.IsSystem, true);
                    else
                        VALRELIO.Runtime.Schedule.ScheduleManager.UpdateTaskTemplate(v.TaskTemplateName,
                            v.FullTypeName, v.AssemblyName, v.AssemblyId, v.TypeAlias, v.ParamInfoList);
                }
            } 
            // The result is 0 whichever branch ran.
            return 0;
        }

        /// <summary>
        /// Builds baseDir/pathAtServer/fileNameAtServer and returns it only if its absolute form
        /// lies inside the temp root; callers open the combined path as built, not the normalized
        /// one.
        /// </summary>
        private static string ResolveTempFilePath(string pathAtServer, string fileNameAtServer)
        {
            string baseDir = VALRELIO.Services.FileService.Configuration.FileServerDefaultStorageDataFilesTempFullDir;
            // Path.Combine keeps a later argument that is rooted, so an absolute pathAtServer
            // replaces baseDir and the prefix check below then rejects it unless it lies under the
            // root.
            string fullPath = System.IO.Path.Combine(baseDir, pathAtServer, fileNameAtServer);
            // An empty or null base falls back to the current directory, so the root is still an
            // absolute path.
            string root = System.IO.Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
            // The trailing separator keeps a sibling from passing as inside: with root
            // /data/temp/, /data/temp2/a.dll fails while /data/temp/x/a.dll passes.
            if (!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                root += System.IO.Path.DirectorySeparatorChar;
            // GetFullPath collapses .. segments: base /data/temp with pathAtServer ../etc yields
            // /data/etc, which does not start with /data/temp/ and so throws.
            string target = System.IO.Path.GetFullPath(fullPath);
            if (!target.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                throw new UnauthorizedAccessException();
            return fullPath;
        }

        //改变状态
        [UIAction]
        public void UpdateTaskType(string name, bool isEnabled)
        {
            VALRELIO.Runtime.Schedule.ScheduleManager.UpdateTaskTemplate(name, isEnabled);
        }

        //获取信息
        [UIAction]
        public IWebUIPager act_GetTaskType(bool includeAll)
        {
            IList<VALRELIO.ScheduleManager.Entities.TaskType> list = new List<VALRELIO.ScheduleManager.Entities.TaskType>();
            IList<VALRELIO.Runtime.Schedule.Data.ScheduleTaskTemplate> taskTemplateList = VALRELIO.Runtime.Schedule.ScheduleManager.GetTaskTemplateList(includeAll);
            for (int i = 0; i < taskTemplateList.Count; i++)
            {
                VALRELIO.ScheduleManager.Entities.TaskType t = new VALRELIO.ScheduleManager.Entities.TaskType();
                t.TaskTemplateName = taskTemplateList[i].TaskTemplateName.ToString();
                t.AssemblyName = taskTemplateList[i].AssemblyName.ToString();
                t.FullTypeName = taskTemplateList[i].FullTypeName.ToString();
                t.IsSystem = taskTemplateList[i].IsSystem ? "是" : "否";
                t.IsEnabled = taskTemplateList[i].IsEnabled ? "启用" : "停用";
                t.TypeAlias = taskTemplateList[i].TypeAlias.ToString();
                // Registered templates may lack an AssemblyId; null or empty becomes an empty
                // string instead of calling ToString on null.
                if (!string.IsNullOrEmpty(taskTemplateList[i].AssemblyId))
                {
                    t.AssemblyId = taskTemplateList[i].AssemblyId.ToString();
                }
                else
                {
                    t.AssemblyId = "";
                }
                string typecode = "";
                string paramname = "";
                string paramdesc = "";
                // When a template has no parameter list, ParamType, ParamName and ParamDesc are
                // left unassigned; an empty list gives empty strings after TrimEnd.
                if (taskTemplateList[i].ParamInfoList != null)
                {
                    for (int j = 0; j < taskTemplateList[i].ParamInfoList.Count; j++)
                    {
                        typecode = typecode + taskTemplateList[i].ParamInfoList[j].TypeCode.ToString() + ",";
                        paramname = paramname + taskTemplateList[i].ParamInfoList[j].ParamName.ToString() + ",";
                        paramdesc = paramdesc + taskTemplateList[i].ParamInfoList[j].Description.ToString() + ",";
                    }
                    t.ParamType = typecode.TrimEnd(',');
                    t.ParamName = paramname.TrimEnd(',');
                    t.ParamDesc = paramdesc.TrimEnd(',');
                }
                list.Add(t);
            }
            return this.GetPager(list as IList);
        }
        //获取信息
        [UIAction]
        public List<VALRELIO.ScheduleManager.Entities.TaskType> act_GetTaskTemplate(string name)
        {
            List<VALRELIO.ScheduleManager.Entities.TaskType> list = new List<VALRELIO.ScheduleManager.Entities.TaskType>();
            // Looks up one template by name and builds one row per parameter, carrying only the
            // parameter's type code, name and description.
            VALRELIO.Runtime.Schedule.Data.ScheduleTaskTemplate scheduleTaskTemplate = VALRELIO.Runtime.Schedule.ScheduleManager.GetTaskTemplate(name);
            // An unknown name or a template without parameters yields an empty list, not null.
            if (scheduleTaskTemplate != null && scheduleTaskTemplate.ParamInfoList != null)
            {
                for (int i = 0; i < scheduleTaskTemplate.ParamInfoList.Count; i++)
                {
                    VALRELIO.ScheduleManager.Entities.TaskType t = new VALRELIO.ScheduleManager.Entities.TaskType();
                    t.ParamType = scheduleTaskTemplate.ParamInfoList[i].TypeCode.ToString();
                    t.ParamName = scheduleTaskTemplate.ParamInfoList[i].ParamName.ToString();
                    t.ParamDesc = scheduleTaskTemplate.ParamInfoList[i].Description.ToString();
                    t.ParamValue = "";
                    list.Add(t);
                }
            }
            return list;
        }
        [UIAction]
        public VALRELIO.ScheduleManager.Entities.TaskType GetTaskTemplate(string name)
        {
            // The TaskType is created up front, so the method never returns null: an unknown name
            // gives an entity with none of the fields below assigned.
            VALRELIO.ScheduleManager.Entities.TaskType t = new VALRELIO.ScheduleManager.Entities.TaskType();
            VALRELIO.Runtime.Schedule.Data.ScheduleTaskTemplate scheduleTaskTemplate = VALRELIO.Runtime.Schedule.ScheduleManager.GetTaskTemplate(name);
            if (scheduleTaskTemplate != null)
            {
                // Fields are copied as stored, without ToString or empty-string defaulting, so a
                // null AssemblyId stays null; parameter fields are not filled.
                t.AssemblyId = scheduleTaskTemplate.AssemblyId;
                t.AssemblyName = scheduleTaskTemplate.AssemblyName;
                t.FullTypeName = scheduleTaskTemplate.FullTypeName;
                t.IsEnabled = scheduleTaskTemplate.IsEnabled ? "启用" : "停用";
                t.IsSystem = scheduleTaskTemplate.IsSystem ? "是" : "否";
                t.TaskTemplateName = scheduleTaskTemplate.TaskTemplateName;
                t.TypeAlias = scheduleTaskTemplate.TypeAlias;
            }
            return t;
        }        
        #endregion
        
        #region Properties

        /// <summary>
        /// Maps the page's data item keys to entity metadata names; a new dictionary is built on
        /// every read, so edits to a returned instance do not persist.
        /// </summary>
        protected override Dictionary<string, string> DataItems
        {
            get
            {
                return new Dictionary<string, string>() { 
                
                    {"TaskType", "VALRELIO.ScheduleManager.TaskType"},
                    {"TaskTypeInfo", "VALRELIO.ScheduleManager.TaskTypeInfo"}
                };
            }
        }
        
        #endregion


    }
}
