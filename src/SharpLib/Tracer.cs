/*
 * Appends one line per call to MS_Manager.log in the program directory: the local time, then
 * "[level] module (code): text". The lock keeps calls from threads of this process from
 * interleaving. A failed write throws to the caller.
 */
using System;
using System.IO;

namespace SharpLib
{
    /// <summary>
    /// Журнал программы: строки в файле MS_Manager.log каталога программы
    /// </summary>
    public static class Tracer
    {
        static readonly object _lock = new object();

        public static void TraceMod(DebugLevel level, string module, int code, string text)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2} ({3}): {4}", DateTime.Now, level, module, code, text);

            lock (_lock)
            {
                File.AppendAllText(Path.Combine(Program.DirName, "MS_Manager.log"), line + Environment.NewLine);
            }
        }
    }
}
