using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace MS_Manager
{
    public partial class WizardPage4 : WizardPage
    {
        public WizardPage4()
        {
            InitializeComponent();

            // Border n sets the n-th code of WizardData.IdentCodes and shows its name.
            for (int i = 0; i < Borders.Length; i++)
            {
                Borders[i].Tag = WizardData.IdentCodes[i];
                Borders[i].Child = new TextBlock { Text = WizardData.GetIdentName(WizardData.IdentCodes[i]) };
            }
        }

        public override void SetData(WizardData data)
        {
            Data = data;
            SetIdent(5);
        }

        Border[] Borders
        {
            get { return new[] { border_1, border_2, border_3 }; }
        }

        /// <summary>
        /// Stores the code and marks its border.
        /// </summary>
        void SetIdent(int ident)
        {
            Data.Ident = ident;

            foreach (Border border in Borders)
            {
                border.Background = ((int)border.Tag == ident) ? Brushes.LightBlue : Brushes.Transparent;
            }
        }

        /// <summary>
        /// The XAML wires all three borders to this handler; sender tells which one was clicked.
        /// </summary>
        private void Border_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            SetIdent((int)((Border)sender).Tag);

            // Marking the preview event handled also stops its bubbling MouseLeftButtonUp.
            e.Handled = true;
        }
    }
}
