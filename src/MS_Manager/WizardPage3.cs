using System.Windows;
using System.Windows.Controls;

namespace MS_Manager
{
    public partial class WizardPage3 : WizardPage
    {
        public WizardPage3()
        {
            InitializeComponent();
        }

        public override void SetData(WizardData data)
        {
            Data = data;
        }

        void SetRazdel(int count)
        {
        }

        /// <summary>
        /// The four numbered borders in the XAML share this handler; sender tells which one was
        /// clicked.
        /// </summary>
        private void Border_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
        }
    }
}
