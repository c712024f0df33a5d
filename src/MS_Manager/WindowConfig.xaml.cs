/*
 * Dialog for editing database connection settings, for a working database and for a second
 * database used in comparisons. Each property reads or writes the text of its own text box, so
 * values assigned before the dialog is shown fill the fields, and values read after it closes are
 * what the user typed. The comparison group is collapsed on every load.
 */
using System.Windows;
using System.Windows.Controls;
using SharpLib;

namespace MS_Manager
{
    public partial class WindowConfig : Window
    {
        #region Свойства

        #region public string DbPath

        /// <summary>
        /// The window keeps no copy of the value. An untouched box returns an empty string, not
        /// null.
        /// </summary>
        public string DbPath { get { return PART_dbPath.Text; } set { PART_dbPath.Text = value; } }

        #endregion

        #region public string DbHost

        public string DbHost { get { return PART_dbHost.Text; } set { PART_dbHost.Text = value; } }

        #endregion

        #region public string DbLogin

        public string DbLogin { get { return PART_dbLogin.Text; } set { PART_dbLogin.Text = value; } }

        #endregion

        #region public string DbPass

        public string DbPass { get { return PART_dbPass.Text; } set { PART_dbPass.Text = value; } }

        #endregion

        #region public string DbName

        public string DbName { get { return PART_dbName.Text; } set { PART_dbName.Text = value; } }

        #endregion

        #region public string DbCompareHost

        public string DbCompareHost { get { return PART_dbCompareHost.Text; } set { PART_dbCompareHost.Text = value; } }

        #endregion

        #region public string DbCompareLogin

        public string DbCompareLogin { get { return PART_dbCompareLogin.Text; } set { PART_dbCompareLogin.Text = value; } }

        #endregion

        #region public string DbComparePass

        public string DbComparePass { get { return PART_dbComparePass.Text; } set { PART_dbComparePass.Text = value; } }

        #endregion

        #region public string DbCompareName

        public string DbCompareName { get { return PART_dbCompareName.Text; } set { PART_dbCompareName.Text = value; } }

        #endregion

        #endregion

        #region ctor

        public WindowConfig()
        {
            InitializeComponent();
            // Owned by Program.CurrentWindow, so the dialog stays above that window. It gets no
            // taskbar button of its own.
            Owner = Program.CurrentWindow;
            ShowInTaskbar = false;
        }

        #endregion

        private void OkClick(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog, and that call then
            // returns true.
            DialogResult = true;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The DbCompare properties can still be set and read even though their fields stay
            // hidden.
            PART_groupDBToCompare.Visibility = Visibility.Collapsed;
        }
    }
}
