/*
 * Shows one migration step as a labelled box whose look encodes its state: a grey body in normal
 * weight when disabled, a lime body in bold when required, and a separate border that marks the
 * current step. Every instance starts disabled. Body colour and weight are set by SetDisable and
 * SetRequire, while the border is set by SetCurrent and SetDisable, so "current" can be combined
 * with either body state.
 */
using System.Windows.Media;

namespace MS_Manager
{
    
    
    /// <summary>
    /// Interaction logic for MigrationButtonControl.xaml
    /// </summary>
    public partial class MigrationButtonControl : System.Windows.Controls.UserControl
    {
        public int Index;

        /// <summary>
        /// Reads the label's content as a string, so any content that is not a string reads back as
        /// null.
        /// </summary>
        public string Title { get { return PART_label.Content as string; } set { PART_label.Content = value; } }

        private readonly SolidColorBrush COLOR_DISABLE = Brushes.LightGray;
        private readonly SolidColorBrush COLOR_CURRENT = Brushes.Gold;
        private readonly SolidColorBrush COLOR_REQUIRE = Brushes.Lime;        

        public MigrationButtonControl()
        {
            InitializeComponent();

            // Starts each new control hidden as current and painted as disabled, before any caller
            // sets its state.
            SetDisable();
        }

        public void SetDisable()
        {
            PART_borderCurrent.Visibility = System.Windows.Visibility.Hidden;
            PART_borderBody.Background = COLOR_DISABLE;
            PART_label.FontWeight = System.Windows.FontWeights.Normal;
        }

        /// <summary>
        /// Changes only the current-step border and leaves the body colour and font weight as they
        /// were.
        /// </summary>
        public void SetCurrent(bool enable)
        {
            if (enable) PART_borderCurrent.Visibility = System.Windows.Visibility.Visible;
            else PART_borderCurrent.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// True paints the body lime and bold. False resets it to the disabled grey and normal
        /// weight.
        /// </summary>
        public void SetRequire(bool enable)
        {
            if (enable)
            {
                PART_borderBody.Background = COLOR_REQUIRE;
                PART_label.FontWeight = System.Windows.FontWeights.Bold;
            }
            else
            {
                PART_borderBody.Background = COLOR_DISABLE;
                PART_label.FontWeight = System.Windows.FontWeights.Normal;
            }
        }
    }
}
