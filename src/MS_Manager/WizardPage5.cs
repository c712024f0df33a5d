using System.Windows;
using System.Windows.Controls;

namespace MS_Manager
{
    public partial class WizardPage5 : WizardPage
    {
        public WizardPage5()
        {
            InitializeComponent();
        }

        public override void SetData(WizardData data)
        {
            Data = data;
            // Called after Data is assigned, so the load sees the data just passed.
            LoadData();
        }

        private void LoadData()
        {
        }

        /// <summary>
        /// WPF can raise Unloaded more than once for the same page.
        /// </summary>
        private void WizardPage_Unloaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
