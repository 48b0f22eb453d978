/*
 * Exercises the task-template controllers against an uploaded sample assembly: reading its task
 * types, registering them, toggling their enabled flag and listing them for grids, pickers and
 * new-task forms. The controllers are rebuilt for each test, but the registered templates persist
 * between tests. Most tests call Sample.Register first so they do not depend on test order. Tests
 * that disable a template restore it in a finally block, because other tests expect it enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xunit;

using VALRELIO.Runtime.WebUI.Direct;
using VALRELIO.ScheduleManager.Controllers;
using VALRELIO.ScheduleManager.Entities;

namespace VALRELIO.ScheduleManager.Tests
{
    public class TemplateTests
    {
        private readonly SetTaskTypeUIController setTaskType = new SetTaskTypeUIController();

        private readonly MainTaskUIController mainTask = new MainTaskUIController();

        /// <summary>
        /// Cast throws if any pager row is not a TaskType, so a wrong row type fails the test
        /// rather than being skipped.
        /// </summary>
        private static List<TaskType> Rows(IWebUIPager pager)
        {
            return pager.Rows.Cast<TaskType>().ToList();
        }

        [Fact]
        public void GetResolveAssemblyShowsTheUploadedTemplates()
        {
            // An empty folder argument reads the file straight from the upload folder.
            List<TaskType> rows = Rows(setTaskType.GetResolveAssembly("", Sample.FileName));

            TaskType append = rows.Single(t => t.TaskTemplateName == "AppendText");
            Assert.Equal("追加文本", append.TypeAlias);
            Assert.Equal("SampleTasks.AppendTextTask", append.FullTypeName);
            // Names and types are comma-joined in matching order, so Times pairs with Int32.
            Assert.Equal("FilePath,Text,Times", append.ParamName);
            Assert.Equal("String,String,Int32", append.ParamType);
            Assert.Equal("启用", append.IsEnabled);
            Assert.Equal("否", append.IsSystem);
            // Only the prefix is checked, because a .NET assembly display name carries version and
            // culture details after the first comma.
            Assert.StartsWith("SampleTasks,", append.AssemblyName);
            // A template with no alias is expected to show its short type name as the alias.
            Assert.Equal("CollectGarbageTask", rows.Single(t => t.FullTypeName == "SampleTasks.CollectGarbageTask").TypeAlias);
        }

        [Fact]
        public void SaveScheduleTaskTemplateRegistersTheTemplates()
        {
            // A return of 0 is treated as success.
            Assert.Equal(0, setTaskType.SaveScheduleTaskTemplate("", Sample.FileName));

            // Passing true lists disabled templates as well, so this check holds even if another
            // test left one disabled.
            Assert.Contains("CollectGarbageTask", Rows(setTaskType.act_GetTaskType(true)).Select(t => t.TaskTemplateName));
        }

        [Fact]
        public void SecondUploadUpdatesTheTemplatesInsteadOfAddingThem()
        {
            Sample.Register();
            // Disabling before the second upload shows whether re-registering resets the flag.
            setTaskType.UpdateTaskType("CollectGarbageTask", false);
            try
            {
                Sample.Register();

                List<TaskType> all = Rows(setTaskType.act_GetTaskType(true));
                // A second upload must update the one existing row rather than add a duplicate,
                // and must keep the disabled state.
                Assert.Single(all, t => t.TaskTemplateName == "CollectGarbageTask");
                Assert.Equal("停用", all.Single(t => t.TaskTemplateName == "CollectGarbageTask").IsEnabled);
            }
            finally
            {
                setTaskType.UpdateTaskType("CollectGarbageTask", true);
            }
        }

        [Fact]
        public void UpdateTaskTypeDisablesATemplateAndListsLeaveItOut()
        {
            Sample.Register();
            setTaskType.UpdateTaskType("AppendText", false);
            try
            {
                Assert.Equal("停用", setTaskType.GetTaskTemplate("AppendText").IsEnabled);
                // Passing false leaves out disabled templates, both here and in the picker list.
                Assert.DoesNotContain("AppendText", Rows(setTaskType.act_GetTaskType(false)).Select(t => t.TaskTemplateName));
                Assert.DoesNotContain("AppendText", mainTask.GetTaskTypeList(false).TaskTemplateName);
                Assert.Contains("AppendText", mainTask.GetTaskTypeList(true).TaskTemplateName);
            }
            finally
            {
                setTaskType.UpdateTaskType("AppendText", true);
            }
        }

        [Fact]
        public void TemplateGridShowsTheRegisteredTemplates()
        {
            Sample.Register();

            TaskType append = Rows(setTaskType.act_GetTaskType(false)).Single(t => t.TaskTemplateName == "AppendText");
            Assert.Equal("FilePath,Text,Times", append.ParamName);
            // AssemblyId holds the uploaded file name, unlike AssemblyName, which holds the
            // assembly display name.
            Assert.Equal("SampleTasks.dll", append.AssemblyId);
        }

        [Fact]
        public void TemplateParametersAreListedInOrder()
        {
            Sample.Register();

            List<TaskType> parameters = setTaskType.act_GetTaskTemplate("AppendText");
            Assert.Equal(new[] { "FilePath", "Text", "Times" }, parameters.Select(p => p.ParamName));
            // Index 2 is Times, the third parameter in declaration order.
            Assert.Equal("Int32", parameters[2].ParamType);
            Assert.Equal("次数", parameters[2].ParamDesc);
        }

        [Fact]
        public void GetTaskTemplateGivesTheTemplatesDetails()
        {
            Sample.Register();

            TaskType template = setTaskType.GetTaskTemplate("AppendText");
            Assert.Equal("SampleTasks.AppendTextTask", template.FullTypeName);
            Assert.Equal("SampleTasks.dll", template.AssemblyId);
            Assert.Equal("追加文本", template.TypeAlias);
        }

        [Fact]
        public void UnknownTemplateNameGivesAnEmptyResult()
        {
            Assert.Empty(setTaskType.act_GetTaskTemplate("NoSuchTemplate"));
            // An unknown name yields an object with empty fields, not null, so callers can read
            // its properties safely.
            Assert.Null(setTaskType.GetTaskTemplate("NoSuchTemplate").TaskTemplateName);
        }

        [Fact]
        public void TemplatePickerListsAliasesAndNames()
        {
            Sample.Register();

            TaskTypeList picker = mainTask.GetTaskTypeList(true);
            // TypeAlias and TaskTemplateName are parallel lists, so the index of a name selects
            // its alias.
            int index = picker.TaskTemplateName.IndexOf("AppendText");
            Assert.Equal("追加文本", picker.TypeAlias[index]);
        }

        [Fact]
        public void NewTaskAsksForTheTemplatesParameters()
        {
            Sample.Register();

            List<TaskType> parameters = mainTask.GetTaskTypeArgInfo("AppendText");
            Assert.Equal(new[] { "FilePath", "Text", "Times" }, parameters.Select(p => p.ParamName));
            // Each parameter starts with an empty string as its value, not null, ready for the
            // form to fill.
            Assert.All(parameters, p => Assert.Equal("", p.ParamValue));
        }

        [Fact]
        public void FileNameThatClimbsOutOfTheUploadFolderIsRefused()
        {
            // The folder and the file name are both checked, so ".." in either one is rejected.
            Assert.Throws<UnauthorizedAccessException>(() => setTaskType.GetResolveAssembly("..", Sample.FileName));
            Assert.Throws<UnauthorizedAccessException>(() => setTaskType.SaveScheduleTaskTemplate("", "../" + Sample.FileName));
        }
    }
}
