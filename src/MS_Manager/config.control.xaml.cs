/*
 * User control that keeps one configuration produced by the wizard and moves it to and from XML
 * files. Create runs the wizard and keeps its result only when the dialog returns true. Save
 * writes the kept configuration to a chosen file. Load reads a file, runs the wizard on it, and
 * keeps the result under the same condition. Cancelling a dialog or failing to load leaves the
 * kept configuration as it was.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SharpLib;

namespace MS_Manager
{
    public partial class ConfigControl : UserControl
    {
        public ConfigControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Конфигурация, возвращенная мастером (null, пока ее нет)
        /// </summary>
        WizardData _data;

        void CreateClick(object sender, RoutedEventArgs e)
        {
            WizardWindow window = new WizardWindow(SharpLib.Program.CurrentWindow);
            // ShowDialog returns a nullable bool, so comparing with true treats both false and
            // null as a cancel.
            if (window.ShowDialog() == true)
            {
                _data = window.Data;
            }
        }

        void SaveClick(object sender, RoutedEventArgs e)
        {
            // Saving needs a configuration from Create or Load first.
            if (_data == null)
            {
                WindowMessageBox.ShowWarning("Конфигурация не создана");
                return;
            }

            string fileName = Dialogs.SaveFile(DialogFileTyp.Xml, "Сохранить конфигурацию");
            if (fileName.IsValid())
            {
                _data.Save(fileName);
            }
        }

        /// <summary>
        /// The loaded configuration opens in the wizard and is kept when it finishes.
        /// </summary>
        void LoadClick(object sender, RoutedEventArgs e)
        {
            string fileName = Dialogs.OpenFile(DialogFileTyp.Xml, "Загрузить конфигурацию");
            if (fileName.IsNotValid())
            {
                return;
            }

            WizardData data;
            try
            {
                // A file that cannot be loaded is reported and ends the click, leaving _data
                // unchanged.
                data = WizardData.Load(fileName);
            }
            catch (Exception ex)
            {
                WindowMessageBox.ShowError("Ошибка загрузки конфигурации: " + ex.Message);
                return;
            }

            // Created only now: a window never shown would keep the program from closing.
            WizardWindow window = new WizardWindow(Program.CurrentWindow);
            window.Data = data;
            if (window.ShowDialog() == true)
            {
                _data = window.Data;
            }
        }

        void SendClick(object sender, RoutedEventArgs e)
        {
        }
    }
}
