/*
 * Wizard page where the user picks a partition count by clicking one of four borders. The choice
 * is stored in the shared WizardData and shown by highlighting the matching border.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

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
            // Restores the highlight for the count already in the data, so returning to the page
            // shows the earlier choice.
            SetRazdel(data.RazdelCount);
        }

        Border[] Borders
        {
            get { return new[] { border_1, border_2, border_3, border_4 }; }
        }

        /// <summary>
        /// Stores the count and marks its border (border_n is n partitions). Transparent, not
        /// null, keeps the whole border clickable.
        /// </summary>
        void SetRazdel(int count)
        {
            Data.RazdelCount = count;

            for (int i = 0; i < Borders.Length; i++)
            {
                Borders[i].Background = (i + 1 == count) ? Brushes.LightBlue : Brushes.Transparent;
            }
        }

        private void Border_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // border_3 sits at index 2, which gives a count of 3.
            SetRazdel(System.Array.IndexOf(Borders, sender) + 1);
        }
    }
}
