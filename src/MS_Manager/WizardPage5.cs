/*
 * Wizard page for two users' names and phone numbers. SetData fills the text boxes from the shared
 * WizardData, and unloading the page copies the edited text back.
 */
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
            LoadData();
        }

        private void LoadData()
        {
            PART_textBoxUserName1.Text = Data.UserName1;
            PART_textBoxUserPhone1.Text = Data.UserPhone1;
            PART_textBoxUserName2.Text = Data.UserName2;
            PART_textBoxUserPhone2.Text = Data.UserPhone2;
        }

        /// <summary>
        /// Edits reach the data only here, when the page is unloaded, not as they are typed.
        /// </summary>
        private void WizardPage_Unloaded(object sender, RoutedEventArgs e)
        {
            Data.UserName1 = PART_textBoxUserName1.Text;
            Data.UserPhone1 = PART_textBoxUserPhone1.Text;
            Data.UserName2 = PART_textBoxUserName2.Text;
            Data.UserPhone2 = PART_textBoxUserPhone2.Text;
        }
    }
}
