using System.Windows;
using SharpLib;

namespace MS_Manager
{
    /// <summary>
    /// Логика взаимодействия для App.xaml
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            // This runs before the StartupUri main window is created.
            Program.Init();
        }

    }
}
