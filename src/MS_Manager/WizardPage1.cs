using System.Windows;
using System.Windows.Controls;

namespace MS_Manager
{
    public partial class WizardPage1 : WizardPage
    {
        public WizardPage1()
        {
            InitializeComponent();
        }

        public override void SetData(WizardData data)
        {
            Data = data;
            // Runs after Data is assigned, so the refresh sees the data just passed.
            UpdateInfo();
        }

        void UpdateInfo()
        {

        }
    }
}
