using System.Windows;
using SharpLib;

namespace MS_Manager
{
    /// <summary>
    /// Главное окно
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Файл настроек подключения к базе (рядом с программой)
        /// </summary>
        static string ConfigFileName
        {
            get { return Program.DirName + "MS_Manager.xml"; }
        }

        public MainWindow()
        {
            InitializeComponent();

            // One provider for every tab; the controls need it before their Loaded event.
            var provider = new AlmeviaDbProvider(AppDbConfig.Load(ConfigFileName));

            PART_total.Init(provider);
            PART_database.Init(provider, new AlmeviaAppProvider(AlmeviaAppProviderTyp.Server));
            PART_objects.Init(provider);
        }

        /// <summary>
        /// The file is changed, not the running provider: DatabaseControl.Init runs once, so the
        /// settings apply at the next start.
        /// </summary>
        private void SettingsClick(object sender, RoutedEventArgs e)
        {
            var config = AppDbConfig.Load(ConfigFileName);
            var window = new WindowConfig();
            window.Title = "Настройки";

            window.DbPath = config.Path;
            window.DbHost = config.Host;
            window.DbLogin = config.Login;
            window.DbPass = config.Pass;
            window.DbName = config.Name;

            if (window.ShowDialog() == true)
            {
                config.Path = window.DbPath;
                config.Host = window.DbHost;
                config.Login = window.DbLogin;
                config.Pass = window.DbPass;
                config.Name = window.DbName;
                config.Save(ConfigFileName);

                WindowMessageBox.ShowInformation("Настройки сохранены и будут применены при следующем запуске программы");
            }
        }

        private void ExitClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
