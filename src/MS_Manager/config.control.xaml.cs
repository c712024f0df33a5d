using System.Windows;
using System.Windows.Controls;

namespace MS_Manager
{
    public partial class ConfigControl : UserControl
    {
        public ConfigControl()
        {
            InitializeComponent();
        }

        void CreateClick(object sender, RoutedEventArgs e)
        {
            // The wizard gets the window from SharpLib.Program.CurrentWindow at click time, not
            // when this control is built.
            WizardWindow window = new WizardWindow(SharpLib.Program.CurrentWindow);
            // ShowDialog is modal, so this handler returns only after the wizard closes.
            window.ShowDialog();
        }

        void SaveClick(object sender, RoutedEventArgs e)
        {
        }

        void LoadClick(object sender, RoutedEventArgs e)
        {
        }

        void SendClick(object sender, RoutedEventArgs e)
        {
        }
    }
}
