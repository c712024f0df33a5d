using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MS_Manager
{
    public partial class WizardPage4 : WizardPage
    {
        public WizardPage4()
        {
            InitializeComponent();
        }

        public override void SetData(WizardData data)
        {
            Data = data;
            SetIdent(5);
        }

        void SetIdent(int a)
        {
        }

        /// <summary>
        /// The XAML wires all three borders to this handler, despite its name.
        /// </summary>
        private void border_1_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Marking the preview event handled also stops its bubbling MouseLeftButtonUp.
            e.Handled = true;
        }
    }
}
