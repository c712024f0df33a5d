using System.Diagnostics;
using System.IO;
using SharpLib;

namespace MS_Manager
{
    /// <summary>
    /// Программа системы мониторинга (сервер, монитор, администратор) в каталоге Менеджера
    /// </summary>
    public class AlmeviaAppProvider
    {
        #region Свойства

        public AlmeviaAppProviderTyp Typ { get; private set; }

        /// <summary>
        /// Путь к exe-файлу программы
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// Версия exe-файла, "" когда файла нет
        /// </summary>
        public string Version { get; private set; }

        #endregion

        #region Конструктор

        public AlmeviaAppProvider(AlmeviaAppProviderTyp typ)
        {
            Typ = typ;
            FileName = Path.Combine(Program.DirName, GetExeName(typ));
            Version = "";
        }

        #endregion

        #region Методы

        static string GetExeName(AlmeviaAppProviderTyp typ)
        {
            switch (typ)
            {
                case AlmeviaAppProviderTyp.Server:  return "AlmeviaServer.exe";
                case AlmeviaAppProviderTyp.Monitor: return "AlmeviaMonitor.exe";
                case AlmeviaAppProviderTyp.Admin:   return "AlmeviaAdmin.exe";
                default:                            return "";
            }
        }

        /// <summary>
        /// Reads the version again, so a file placed or removed since is seen.
        /// </summary>
        public void Init()
        {
            Version = File.Exists(FileName) ? (FileVersionInfo.GetVersionInfo(FileName).FileVersion ?? "") : "";
        }

        #endregion
    }
}
