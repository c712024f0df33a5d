/*
 * Wizard page that writes the serial-number text box into the shared WizardData each time its text
 * changes.
 */
using System.Windows;
using System.Windows.Controls;
using SharpLib;

namespace MS_Manager
{
    public partial class WizardPage2 : WizardPage
    {
        public WizardPage2()
        {
            InitializeComponent();
        }

        public override void SetData(WizardData data)
        {
            Data = data;
        }

        private void PART_textBoxSerial_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Runs on every edit, so no separate save step is needed when leaving the page.
            Data.Serial = PART_textBoxSerial.Text.ToIntEx();
        }
    }
}
