using System;
using System.IO;

using VALRELIO.ScheduleManager.Controllers;

namespace VALRELIO.ScheduleManager.Tests
{
    /// <summary>
    /// The tests' upload folder, which holds the sample task assembly.
    /// </summary>
    internal static class Sample
    {
        internal static readonly string FileName = "SampleTasks.dll";

        internal static readonly string UploadFolder = Path.Combine(Path.GetTempPath(), "schedule-tests-" + Guid.NewGuid().ToString("N"));

        static Sample()
        {
            Directory.CreateDirectory(UploadFolder);
            File.Copy(Path.Combine(AppContext.BaseDirectory, FileName), Path.Combine(UploadFolder, FileName));
            Environment.SetEnvironmentVariable("VALRELIO_FILE_TEMP_DIR", UploadFolder);
        }

        /// <summary>
        /// Uploads the sample assembly and registers its templates.
        /// </summary>
        internal static void Register()
        {
            new SetTaskTypeUIController().SaveScheduleTaskTemplate("", FileName);
        }
    }
}
