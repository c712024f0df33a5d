using System.Diagnostics;
using System.IO;

namespace SharpLib
{
    public static class Files
    {
        /// <summary>
        /// True while a process of that program runs; the process is found by the file's name
        /// without its extension, as the system names processes.
        /// </summary>
        public static bool IsRun(string fileName)
        {
            Process[] processes = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(fileName));

            foreach (Process process in processes)
            {
                process.Dispose();
            }

            return processes.Length > 0;
        }
    }
}
