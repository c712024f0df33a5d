/*
 * Summary wizard page that writes the device type, serial number, partition count,
 * arming/disarming method and both users from the shared WizardData into one text box, one
 * CRLF-terminated line each.
 */
using System.Windows;
using System.Windows.Controls;
using SharpLib;

namespace MS_Manager
{
    public partial class WizardPage6 : WizardPage
    {
        public WizardPage6()
        {
            InitializeComponent();
        }

        public override void SetData(WizardData data)
        {
            Data = data;
        }

        /// <summary>
        /// The text is built on each load rather than in SetData, so it shows the values the other
        /// pages have stored up to the moment the page appears.
        /// </summary>
        private void WizardPage_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            PrintInfo();
        }

        void PrintInfo()
        {
            string info = "Сводная информация\r\n";

            info += "Тип прибора: ";

            info += StelsDevices.GetDesc(Data.DeviceTyp) + "\r\n";
            info += "Серийный номер: " + Data.Serial + "\r\n";
            info += "Количество разделов: " + Data.RazdelCount + "\r\n";
            info += "Метод постановки/снятия: " + WizardData.GetIdentName(Data.Ident) + "\r\n";

            info += string.Format("Пользователь 1: {0}/{1} \r\n",
                Data.UserName1,
                Data.UserPhone1);

            info += string.Format("Пользователь 2: {0}/{1} \r\n",
                Data.UserName2,
                Data.UserPhone2);



            PART_textBoxInfo.Text = info;
        }

    }
}
