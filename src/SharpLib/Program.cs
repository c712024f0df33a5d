using System;
using System.Windows;

namespace SharpLib
{
    /// <summary>
    /// Общие сведения о запущенной программе
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Каталог программы (с завершающим разделителем)
        /// </summary>
        public static string DirName { get; private set; }

        /// <summary>
        /// Главное окно: владелец всех диалогов
        /// </summary>
        public static Window CurrentWindow
        {
            get { return Application.Current != null ? Application.Current.MainWindow : null; }
        }

        static Program()
        {
            Init();
        }

        public static void Init()
        {
            DirName = AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}
