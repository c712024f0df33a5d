/*
 * A summary panel that shows the database server version, the database version and size, and the
 * versions of three applications: server, admin and monitor. The constructor creates one
 * AlmeviaAppProvider for each application type. Init must hand over the database provider before
 * the Loaded handler runs, because that handler reads from it. On load, each application provider
 * is initialised and then read, and every value is written through a write-only property into its
 * label.
 */
using SharpLib;
using System;

using System.Windows;
using System.Windows.Controls;

namespace MS_Manager
{    
    /// <summary>
    /// Interaction logic for TotalControl.xaml
    /// </summary>
    public partial class TotalControl : System.Windows.Controls.UserControl
    {
        private AlmeviaDbProvider _provider = null;
        private AlmeviaAppProvider _providerServer = null, _providerAdmin = null, _providerMonitor = null;
      
        /// <summary>
        /// Each property only writes, sending its value through SetValue to one label.
        /// </summary>
        string PostgreVersion { set { SetValue(PART_labelPostgreVersion, value); } }
        string DatabaseInfo { set { SetValue(PART_labelBaseInfo, value); } }
        string ServerVersion { set { SetValue(PART_labelServerVersion, value); } }
        string MonitorVersion { set { SetValue(PART_labelMonitorVersion, value); } }
        string AdminVersion { set { SetValue(PART_labelAdminVersion, value); } }

        /// <summary>
        /// The server provider can be replaced from outside, and the Loaded handler initialises
        /// whichever instance is held at that moment.
        /// </summary>
        public AlmeviaAppProvider ProviderServer
        {
            get { return _providerServer; }
            set { _providerServer = value; }
        }

        public TotalControl()
        {
            InitializeComponent();
            _providerServer = new AlmeviaAppProvider(AlmeviaAppProviderTyp.Server);
            _providerAdmin = new AlmeviaAppProvider(AlmeviaAppProviderTyp.Admin);
            _providerMonitor = new AlmeviaAppProvider(AlmeviaAppProviderTyp.Monitor);
        }

        public void Init(AlmeviaDbProvider provider)
        {
            _provider = provider;
        }

        /// <summary>
        /// A value that IsValid accepts is shown in bold. Anything else shows the placeholder text
        /// in normal weight.
        /// </summary>
        private void SetValue(System.Windows.Controls.Label label, string value)
        {
            if (value.IsValid())
            {
                label.Content = value;
                label.FontWeight = System.Windows.FontWeights.Bold;
            }
            else
            {
                label.Content = "отсутствует";
                label.FontWeight = System.Windows.FontWeights.Normal;
            }
        }

        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Each provider is initialised before its Version is read below.
            _providerAdmin.Init();
            _providerServer.Init();
            _providerMonitor.Init();
  
            PostgreVersion = _provider.Database.GetVersion();
            
            AdminVersion = _providerAdmin.Version;
            MonitorVersion = _providerMonitor.Version;
            ServerVersion = _providerServer.Version;
                        
            var size = Conv.FileSizeToString(_provider.MgsSize, 1000);
            var databaseVersion = _provider.MgsVersion;
            // Version and size are shown together only when the version is valid. Otherwise
            // DatabaseInfo gets an empty string and the size is not shown.
            if (databaseVersion.IsValid()) DatabaseInfo = String.Format("Версия: {0} (размер: {1})", databaseVersion, size);
            else DatabaseInfo = "";
        }
    }
}
