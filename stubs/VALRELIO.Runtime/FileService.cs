// Stand-in for the VALRELIO runtime: the file service's settings.
using System;

namespace VALRELIO.Services.FileService
{
    public static class Configuration
    {
        /// <summary>
        /// The folder where uploaded files wait.
        /// </summary>
        public static string FileServerDefaultStorageDataFilesTempFullDir
        {
            get { return Environment.GetEnvironmentVariable("VALRELIO_FILE_TEMP_DIR") ?? System.IO.Path.GetTempPath(); }
        }
    }
}
